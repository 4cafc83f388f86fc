/*
 * Holds a bundle file's MD5, size and FileFrom source, set through the constructors or SetInfo.
 */
using UnityEngine;

public class BundleFileInfo
{
    public string MD5 = string.Empty;

    public int Size;

    /// <summary>
    /// Default source when no FileFrom is given.
    /// </summary>
    public FileFrom FileFrom = FileFrom.cache;

    public BundleFileInfo()
    {

    }

    public BundleFileInfo(string md5, FileFrom fileFrom)
    {
        this.MD5 = md5;
        this.FileFrom = fileFrom;
    }


    public BundleFileInfo(string md5, FileFrom fileFrom,int size)
    {
        this.MD5 = md5;
        this.FileFrom = fileFrom;
        this.Size = size;
    }

    public void SetInfo(string md5, FileFrom ffrom)
    {
        this.MD5 = md5;
        this.FileFrom = ffrom;
    }

    /// <summary>
    /// The two-argument SetInfo leaves Size unchanged; only this overload or the three-argument
    /// constructor sets it.
    /// </summary>
    public void SetInfo(string md5, FileFrom ffrom,int size)
    {
        SetInfo(md5,ffrom);
        this.Size = size;
    }

}
