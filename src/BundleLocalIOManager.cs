/*
 * Manages the local bundle cache. It maps bundle names to load paths by source, reads and writes
 * the client version file, and parses version listings into maps from names to BundleFileInfo. It
 * writes bundle bytes into the cache either inline or on the thread pool, and rewrites version.txt
 * from the cache entries. The static constructor creates the cache directory before any member
 * runs. GetAssetBundlePath appends ".as" to names whose extension is not in the filter list; the
 * write methods apply it too, so the names written to disk and the looked-up paths agree.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using UnityEngine;

public static class BundleLocalIOManager
{
    
    const string protocol = "file:///";
	
	const string fileName = "version.txt";

	static string localDataPath;
	
    /// <summary>
    /// Compared case-sensitively with the text after the last '.' of a bundle name.
    /// </summary>
    static string[] FilterExtensions = new string[] { "mp3", "ogg", "MP3", "as", "/StreamingAssets/", "pkg" }; //	过滤器
	static BundleLocalIOManager()
	{
		localDataPath = GameDefine.BUNDLE_LOCAL_CACHE_PATH;
		DirectoryInfo directoryInfo = new DirectoryInfo(localDataPath);
		if (!directoryInfo.Exists)
			directoryInfo.Create();
	}

    public static string GetAssetLocalPath(string bundleName,FileFrom ffrom)
    {
        string assetbundlePath = GetAssetBundlePath(bundleName);
        switch (ffrom)
        {
            case FileFrom.resourse:
			 return GameDefine.BUN_LOCAL_ASSET_PATH + assetbundlePath;
            case FileFrom.cache:                
                return protocol + localDataPath + assetbundlePath;
            case FileFrom.downnew:
                UnityEngine.Debug.LogWarning("This File Should Be Download Before, While Local Cache Do Not Contain It : " + assetbundlePath);
                return Singleton<Client>.Instance.ServerlistResult.updatepath + GameDefine.BUNDLE_DEVECE_KIND + assetbundlePath;
            default:
                return protocol + localDataPath + assetbundlePath;
        }
    }

	/// <summary>
	/// Reads the whole file; any exception, such as a missing file, is swallowed, and empty content
	/// falls back to "0.0.0" before parsing.
	/// </summary>
	public static GameVersion GetCacheVersion()
	{
        string path = GameDefine.BUNDLE_LOCAL_CACHE_PATH + "ClientVersion.txt";
        string ver = string.Empty;

        try
        {
            StreamReader sr = new StreamReader(path);
            while (!sr.EndOfStream)
            {
                ver = sr.ReadToEnd();
                break;
            }
            sr.Close();
        }
        catch { }

        if (string.IsNullOrEmpty(ver))
        {
            ver = "0.0.0";
        }

        return GameVersion.AnalyseVersion(ver);
	}

	public static bool CacheVerionIsExist()
	{
		string path = localDataPath + "ClientVersion.txt";
		FileInfo info = new FileInfo(path);
		if (info.Exists)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns only the first line, or an empty string for an empty file; unlike GetCacheVersion, a
	/// missing file throws.
	/// </summary>
	public static string ReadCacheVersionFile()
	{
		string path = localDataPath + "ClientVersion.txt";
        StreamReader sr= new StreamReader(path);
		string ver = string.Empty;
		while (!sr.EndOfStream)
		{
			ver = sr.ReadLine();
			break;
		}
		sr.Close();
		return ver;
	}

	/// <summary>
	/// Overwrites the file with the version followed by a line break.
	/// </summary>
	public static void WriteCacheVersionFile(string version)
	{
		string path = localDataPath + "ClientVersion.txt";
        StreamWriter sw = new StreamWriter(path);
        sw.WriteLine (version);
		sw.Close();
	}

    /// <summary>
    /// Returns an empty map when version.txt is absent; entries are parsed without size.
    /// </summary>
    public static Dictionary<string, BundleFileInfo> PraseCacheVersionText()
    {
        Dictionary<string, BundleFileInfo> fileList = new Dictionary<string, BundleFileInfo>();

        string path = localDataPath + fileName;

        UnityEngine.Debug.Log("Cache Version.txt Path : " + path);

        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path);

            string fileText = sr.ReadToEnd();

            fileList = PraseVersionFileMap(fileText, FileFrom.cache, false);

            sr.Close();
        }

        return fileList;
    }

    public static Dictionary<string, BundleFileInfo> PraseVersionAsset(TextAsset textAsset, FileFrom fileFrom)
    {
        Dictionary<string, BundleFileInfo> fileList = new Dictionary<string, BundleFileInfo>();

        MemoryStream stream = new MemoryStream(textAsset.bytes);
        StreamReader sr = new StreamReader(stream);

        string fileText = sr.ReadToEnd();

        fileList = PraseVersionFileMap(fileText, fileFrom, true);

        sr.Close();
        stream.Close();

        return fileList;
    }

    /// <summary>
    /// Each line is "name$md5$size". For example, "ui/a.unity3d$ab12$1024" becomes key
    /// "ui/a.unity3d" with the second field as info and, when containeSize is set, 1024 as size.
    /// Lines with fewer than three fields, including a trailing empty line, are skipped. A
    /// non-numeric size throws, and so does a duplicate name. Splitting on '\n' leaves any '\r' in
    /// the last field.
    /// </summary>
    private static Dictionary<string, BundleFileInfo> PraseVersionFileMap(string fileText, FileFrom fileFrom, bool containeSize)
    {
        Dictionary<string, BundleFileInfo> fileList = new Dictionary<string, BundleFileInfo>();

        string[] content = fileText.Split('\n');

        char seg = '$';

        for (int i = 0; i < content.Length; i++)
        {
            string bundle = content[i];

            //针对android 正式版本的特殊处理，本地资源不存在，只存在cache中
            if (ClientInitController.IsAndroidFormalVersion() && fileFrom == FileFrom.cache)
            {
                // In this case each whole line is a key with an empty info and is not split, so an
                // empty trailing line becomes an "" key and repeated lines throw.
                fileList.Add(bundle, new BundleFileInfo(string.Empty, fileFrom));
            }
            else
            {
                string[] data = bundle.Split(seg);

                BundleFileInfo fileinfo = new BundleFileInfo();

                if (data.Length >= 3)
                {
                    if (!containeSize)
                    {
                        fileinfo.SetInfo(data[1], fileFrom);
                    }
                    else
                    {
                        fileinfo.SetInfo(data[1], fileFrom, System.Convert.ToInt32(data[2]));
                    }

                    fileList.Add(data[0], fileinfo);
                }
            }
        }

        return fileList;
    }

	/// <summary>
	/// Creates the parent directory, overwrites the file, then invokes ok with the original
	/// bundleName rather than the stored name.
	/// </summary>
	public static void Write(byte[] bytes, string bundleName,okcallback ok, bool checkExtension = true)
	{
        string filename = bundleName;

        if (checkExtension)
        {
            filename = GetAssetBundlePath(bundleName);
        }

		string fullPath = PathUtil.UnifyPathNoLower(localDataPath + filename);
		fullPath = fullPath.Substring(0, fullPath.LastIndexOf('/'));

		DirectoryInfo directoryInfo = new DirectoryInfo(fullPath);
		if (!directoryInfo.Exists)
			directoryInfo.Create();
		FileStream stream = new FileStream(localDataPath + filename, FileMode.Create);
		stream.Write(bytes, 0, bytes.Length);
		stream.Flush();
		stream.Close();

		if (ok != null)
		{
			ok(bundleName);
		}
	}

	/// <summary>
	/// The directory is created on the calling thread; the file write and ok run later on a pool
	/// thread, so ok is called off the caller's thread after this method has returned.
	/// </summary>
	public static void WriteThread(byte[] bytes, string bundleName, okcallback ok, bool checkExtension = true)
	{
        string fullPath = bundleName;

        if (checkExtension)
        {
            fullPath = GetAssetBundlePath(bundleName);
        }

		string bundleFullPath = PathUtil.UnifyPathNoLower(localDataPath + fullPath);
		bundleFullPath = bundleFullPath.Substring(0, bundleFullPath.LastIndexOf('/'));
		DirectoryInfo directoryInfo = new DirectoryInfo(bundleFullPath);
		if (!directoryInfo.Exists)
			directoryInfo.Create();

		ThreadPool.QueueUserWorkItem((x) =>
		{
			FileStream stream = new FileStream(localDataPath + fullPath, FileMode.Create);
			stream.Write(bytes, 0, bytes.Length);
			stream.Flush();
			stream.Close();

			if (ok != null)
			{
				ok(bundleName);
			}
		});
	}

    /// <summary>
    /// 写入cache下的文件，由于资源下载完毕后会执行WriteCacheVersionTxtThread（写入cachever.txt），如果此时还有文件任然需要写入，将会因为文件
    /// 无法写入而报错，只能将这一部分文件进行单线程的形分写入
    /// </summary>
    public static void WriteFileWithoutThread(byte[] bytes, string bundleName, okcallback ok)
    {
        // Unlike Write, there is no checkExtension option; the name always goes through the
        // extension rule.
        string fullPath = GetAssetBundlePath(bundleName);

        string bundleFullPath = PathUtil.UnifyPathNoLower(localDataPath + fullPath);
        bundleFullPath = bundleFullPath.Substring(0, bundleFullPath.LastIndexOf('/'));
        DirectoryInfo directoryInfo = new DirectoryInfo(bundleFullPath);
        if (!directoryInfo.Exists)
            directoryInfo.Create();

        FileStream stream = new FileStream(localDataPath + fullPath, FileMode.Create);
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
        stream.Close();

        if (ok != null)
        {
            ok(bundleName);
        }
    }

    //过滤后缀名
    private static bool IsInFilterExtensions(string extend)
    {
        for (int i = 0; i < FilterExtensions.Length; i++)
        {
            if (FilterExtensions[i].Equals(extend))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Names containing StreamingAssets pass unchanged. Otherwise the extension is the text after
    /// the last '.', or the whole name when there is no dot. So "ui/a.unity3d" becomes
    /// "ui/a.unity3d.as", while "bgm/town.ogg" and "x.as" stay as they are.
    /// </summary>
    public static string GetAssetBundlePath(string bundleName)
    {
        if (bundleName.Contains("StreamingAssets"))
            return bundleName;

        string tempStringName;
        int lastPointIndex = bundleName.LastIndexOf('.');
        string extend = bundleName.Substring(lastPointIndex + 1);

        if (!IsInFilterExtensions(extend))
        {
            tempStringName = bundleName + ".as"; //让其成为不可识别的文件类型
        }
        else
        {
            tempStringName = bundleName;
        }

        return tempStringName;
    }

	/// <summary>
	/// On a pool thread, writes only entries whose FileFrom is cache, as "name$MD5$1", overwriting
	/// version.txt, then calls ok(null). The dictionary is enumerated on that thread, so it must
	/// not be modified until ok fires.
	/// </summary>
	public static void WriteCacheVersionTxtThread(Dictionary<string, BundleFileInfo> cacheFileList, okcallback ok)
	{
		ThreadPool.QueueUserWorkItem((x) =>
		{
			StringBuilder sb = new StringBuilder();
			foreach (string name in cacheFileList.Keys)
			{
                if (cacheFileList[name].FileFrom != FileFrom.cache)
                {
                    continue;
                }

				sb.Append(name);
				sb.Append("$");
				sb.Append(cacheFileList[name].MD5);
                sb.Append("$1\n");
			}
			StreamWriter sw = new StreamWriter(GameDefine.BUNDLE_LOCAL_CACHE_PATH + fileName);
			sw.Write(sb.ToString());
			sw.Flush();
			sw.Close();

			if (ok != null)
			{
				ok(null);
			}
		});
	}

    /// <summary>
    /// Receives the bundle name from the write methods, or null from WriteCacheVersionTxtThread.
    /// </summary>
    public delegate void okcallback(string file);
}
