/*
 * Downloads and installs a replacement APK, resuming interrupted downloads. Start ensures the
 * cache folder exists and calls DoUpdateSelf. It installs a downloaded package whose MD5 matches
 * the server list, resumes a partial file when the stored package version still matches, or
 * otherwise clears state and starts over. HttpDownLoad opens a ranged request from the saved
 * offset and starts DownloadData. That coroutine appends 64 KB chunks, persists the offset, then
 * renames the finished file and calls DoUpdateSelf again to verify and install it.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using UnityEngine;

public class SelfUpdateController : MonoBehaviour
{
    public UILabel infoLabel;
    public UISlider progressBar;

    private bool mStartDownload;

    /// <summary>
    /// Both paths are built from GameDefine.BUNDLE_LOCAL_CACHE_PATH when the component is created,
    /// so that value must already be set; the partial download lives at mCachePath plus ".wzzj".
    /// </summary>
    private string mPkgPath = GameDefine.BUNDLE_LOCAL_CACHE_PATH + "temp.apk";
    private string mCachePath = GameDefine.BUNDLE_LOCAL_CACHE_PATH + "WZZJ";
    private string mDownloadpath;
    private string mFormattxt;
    /// <summary>
    /// Stays -1 until a response arrives; it then holds the remaining ContentLength plus the resume
    /// offset, the whole package size.
    /// </summary>
    private int mToltalSize = -1;
    private ServerlistAnalyse mListResult;
    private int updateposition;
    private GameVersion mServerVersion;
    public GameObject Star;

    /// <summary>
    /// With a total of 52,428,800 bytes and 26,214,400 written, this shows 50 MB and 50 percent;
    /// the MB figure uses integer division.
    /// </summary>
    private float UpdateSizeLable()
    {
        float _progress = (float)updateposition / (float)mToltalSize;
        progressBar.sliderValue = _progress;
        infoLabel.text = string.Format(mFormattxt, mToltalSize / 1024 / 1024, (int)(_progress * 100));
       
        return _progress;
    }

    void Update()
    {
        if (!mStartDownload)
        {
            return;
        }

        float progress = UpdateSizeLable();
        // Moves the marker across the bar's full width as progress rises, but never less than 17
        // units from the left edge.
        this.Star.transform.localPosition = new Vector3(Mathf.Max(progress * progressBar.fullSize.x, 17), 0, 0);
    }

    /// <summary>
    /// The offset saved by DownloadData becomes the Range start, so the server sends only the
    /// remainder. A request failure shows an error dialog whose OK button quits the app.
    /// </summary>
    public void HttpDownLoad(string mURL, string tempfilePath)
    {
        Debug.Log("down pkg from: " + mURL);
        HttpWebResponse hwrp = null;

        try
        {
            //支持断点续传
            updateposition = PlayerPrefs.GetInt("updateposition");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new System.Uri(System.Uri.EscapeUriString(mURL)));
            Debug.Log("start with" + updateposition);
            request.AddRange(updateposition);
            hwrp = (HttpWebResponse)request.GetResponse();
            mToltalSize = (int)hwrp.ContentLength + updateposition;
        }
        catch (WebException e)
        {
            Debug.Log(e.ToString());
            //create a ok Dialog
            MessageBox mb = new MessageBox();

            mb.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText( "UpdateError"), this.gameObject
                , () => 
                { 
                    Application.Quit(); 
                    return; 
                }, Singleton<InnerLocalization>.Instance.GetLocalizationText( "OK"));
            return;
        }

        // On mobile data the user is first asked, with the remaining size in MB shown; Cancel
        // quits and OK starts the download.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            MessageBox mb = new MessageBox();
            string info = string.Format(Singleton<InnerLocalization>.Instance.GetLocalizationText("NetTypePromptInfo"), ((mToltalSize - updateposition) / 1024 / 1024));
            mb.Show(info, this.gameObject, () =>
            {
                StartCoroutine(DownloadData(hwrp, tempfilePath));
            },
            () =>
            {
                Application.Quit();
            }, Singleton<InnerLocalization>.Instance.GetLocalizationText("OK"), Singleton<InnerLocalization>.Instance.GetLocalizationText( "Cancel"));
        }
        else
        {
            StartCoroutine(DownloadData(hwrp, tempfilePath));
        }
        UpdateSizeLable();
    }

    IEnumerator DownloadData(WebResponse Response, string tempfilePath)
    {

        byte[] bBuffer = new byte[1024 * 64];
        Stream sReader = Response.GetResponseStream();

        if (null == sReader)
        {
            yield return false;
        }

        mStartDownload = true;
        this.Star.SetActive(true);

        while (true)
        {
            int nRealReadCount = sReader.Read(bBuffer, 0, 1024 * 64);
            // A read of zero marks the end. Unless the written total equals mToltalSize, an error
            // dialog appears and the coroutine stops, leaving the partial file and the saved
            // offset behind.
            if (nRealReadCount <= 0)
            {
                if (updateposition != mToltalSize)
                {
                    MessageBox mb = new MessageBox();
                    mb.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateError"), this.gameObject
                    , () =>
                    {
                        Application.Quit();
                        return;
                    }, Singleton<InnerLocalization>.Instance.GetLocalizationText("OK"));

                    Debug.Log("error: " + nRealReadCount);
                    yield break;
                }
                else
                {
                    yield return 0;
                    break;
                }
            }


            // The file is reopened for each chunk and written at the saved offset, so a resumed
            // run appends after the bytes already on disk; the offset is persisted after every
            // chunk.
            using (FileStream sw = new FileStream(tempfilePath + ".wzzj", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {                
                sw.Position = updateposition;
                sw.Write(bBuffer, 0, nRealReadCount);
                sw.Flush();
                sw.Close();
                updateposition += nRealReadCount;
                PlayerPrefs.SetInt("updateposition", updateposition);
            }
            yield return 0;
        }

        // Resets the offset and renames the partial file to the package path. It then reruns
        // DoUpdateSelf, so the MD5 check decides between installing and downloading afresh.
        PlayerPrefs.SetInt("updateposition", 0);
        Debug.Log("finishi");
        mStartDownload = false;
        FileInfo fi = new FileInfo(tempfilePath + ".wzzj");
        fi.MoveTo(mPkgPath);
        DoUpdateSelf();
    }

    /// <summary>
    ///  返回文件的MD5校验值（32位十六进制字符串）
    /// </summary>
    private static string GetChecksum(string file)
    {
        using (FileStream stream = File.OpenRead(file))
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            stream.Seek(0, SeekOrigin.Begin);
           var checksum = md5.ComputeHash(stream);
            // BitConverter gives uppercase hex, and DoUpdateSelf lowercases it, so the server's
            // pkgMD5 must be lowercase to match.
            return BitConverter.ToString(checksum).Replace("-", String.Empty);
        }

    }

    void Start()
    {

        this.infoLabel.text = "";
        this.mFormattxt = Singleton<InnerLocalization>.Instance.GetLocalizationText("LoadingPercent", "{0} {1}" );
        Helper.SetGameObjVisibleIfNot(this.Star, false);

        if (null == Singleton<Client>.Instance.ServerlistResult)
        {
            Debug.Log("download self error....");
            return;
        }

        DirectoryInfo wzzjCacheDir = new DirectoryInfo(GameDefine.BUNDLE_LOCAL_CACHE_PATH);
        if (!wzzjCacheDir.Exists)
        {
            wzzjCacheDir.Create();
        }

        DoUpdateSelf();
    }

    private void DoUpdateSelf()
    {
        mListResult = Singleton<Client>.Instance.ServerlistResult;
        if (null != mListResult)
        {
            mServerVersion = new GameVersion(mListResult.gameversion);
            // Tiny is zeroed before ToString, so the version string stored and compared in
            // PlayerPrefs is built from the zeroed value.
            mServerVersion.Tiny = 0;
            if (File.Exists(mPkgPath))
            {
                string md5 = GetChecksum(mPkgPath).ToLower();
                Debug.Log("checke md5, server is: " + mListResult.pkgMD5);

                // On a match the installer is launched and the app quits. On a mismatch the
                // package and any partial file are discarded and the download restarts.
                if (md5.Equals(mListResult.pkgMD5))
                {
                    Debug.Log("okbegin Install: " + mPkgPath);
                    Singleton<PluginTool>.Instance.Install(mPkgPath);
                    Application.Quit();
                }
                else
                {
                    Debug.Log("md5 diff server: " + mListResult.pkgMD5 + "||but local: " + md5);
                    File.Delete(mPkgPath);
                    ClearAllCache();
                    DownLoadFromBegin();
                }
            }
            else if (File.Exists(mCachePath + ".wzzj"))
            {
                // Resumes only when the saved pkgversion equals the server version; otherwise the
                // partial bytes are treated as another package's and discarded.
                if (PlayerPrefs.GetString("pkgversion").Equals(mServerVersion.ToString()))
                {
                    this.HttpDownLoad(mListResult.pkgURL, mCachePath);
                }
                else
                {
                    ClearAllCache();
                    DownLoadFromBegin();
                }

            }
            else //nothing from context
            {
                DownLoadFromBegin();
            }

        }
        else //can't analyse the serverlist info....
        {
            Debug.Log("serverlist Analyse error !!!!");
            Application.Quit();
        }
    }

    /// <summary>
    /// Records the server version before downloading, so a later run can tell whether the partial
    /// file may be resumed.
    /// </summary>
    private void DownLoadFromBegin()
    {
        updateposition = 0;
        PlayerPrefs.SetInt("updateposition", 0); //如何是新的则直接删除原来的
        PlayerPrefs.SetString("pkgversion", mServerVersion.ToString());
        PlayerPrefs.Save();
        this.HttpDownLoad(mListResult.pkgURL, mCachePath);
    }

    /// <summary>
    /// Sets pkgversion to "0.0.0" so that no resume check matches until DownLoadFromBegin stores a
    /// real version.
    /// </summary>
    private void ClearAllCache()
    {
        PlayerPrefs.SetInt("updateposition", 0); //如何是新的则直接删除原来的
        updateposition = 0;

        if (File.Exists(mCachePath + ".wzzj"))
        {
            File.Delete(mCachePath + ".wzzj");
        }
        PlayerPrefs.SetString("pkgversion", "0.0.0");
        PlayerPrefs.Save();
    }

}
