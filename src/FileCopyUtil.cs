/*
 * Mirrors a directory tree. The public FileCopy wipes and recreates the destination, then the
 * private overload copies each file and recurses into each subdirectory, extending the destination
 * path by its name. A missing source returns without touching the destination.
 */
using System.IO;
using UnityEngine;

public class FileCopyUtil
{
	public FileCopyUtil()
	{

	}

	public static void FileCopy(string srcPath, string desPath)
	{
		DirectoryInfo thedirectory = new DirectoryInfo (srcPath);
		if (false == thedirectory.Exists) {
			return;
		}
		DirectoryInfo newdirectory = new DirectoryInfo (desPath);
		if (false == newdirectory.Exists) {
			newdirectory.Create ();
		} else {
			// The recursive delete leaves no stale files, so the destination ends up holding only
			// the source's contents.
			newdirectory.Delete(true);
			newdirectory.Create ();
		}
		FileCopy (thedirectory, desPath);
	}
	
	static private void FileCopy(DirectoryInfo srcInfo, string desPath)
	{
		DirectoryInfo newdirectory = new DirectoryInfo (desPath);
		if (false == newdirectory.Exists) {
			newdirectory.Create();
		}
		FileInfo[] thefileinfo = srcInfo.GetFiles();
		foreach (FileInfo file in thefileinfo)
		{
			file.CopyTo (desPath + "/" + file.Name);
		}
		DirectoryInfo[] thesubdir = srcInfo.GetDirectories();
		foreach (DirectoryInfo subdir in thesubdir) {
			FileCopy (subdir, desPath + "/" + subdir.Name);
		}
	}
}
