/*
 * Loads asset bundles from a local copy or from the bundle server and keeps each bundle's main
 * asset in an in-memory dictionary keyed by bundle name. A request enters through
 * DownLoadBundlesAndDependency as a request-level mission in DManager.AllMissionList.
 * DownLoadSubMission adds dependency and reference-clip bundles to it and hands per-file missions
 * to DownLoadManager, which caps concurrent WWW downloads with a counter that DownLoadOneBundle
 * raises and its callbacks lower. When a per-file mission ends, CollectBundleAsset moves its
 * bundles into the cache and finished requests fire their callbacks. ForceDownLoadManager
 * separately runs one retrying queue, while timed invokes copy packaged files into the cache and
 * rewrite the version list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, which supplies the StartCoroutine, InvokeRepeating and LateUpdate
/// hooks that the download, copy and UI code below depends on. The UI loaders in this class go
/// through Singleton&lt;Client&gt;.Instance.BundleManager, not through this, so they act on
/// whichever instance the client holds.
/// </summary>
public class BundleManager : MonoBehaviour
{
    #region 委托类型定义

    /// <summary>
    /// The errorType values produced in this class are: ErrorTryTime (3) from WWWDownLoad on any
    /// WWW error, 1 from DownLoadMap when a local file yields no asset bundle, 5 from
    /// MissionRoutine when it starts while force downloads are still counted, and 0 when a force
    /// run ends in failure.
    /// </summary>
    public delegate void FailCallBack(string Url, string error, int errorType);

    public delegate void ForceFailCallBack(ForceUrl url, string error, int errorType);

    public delegate void DownLoadCallBack(object userData);

    public delegate void DownLoadCallBackPerAsset(object userData, int listCount, int index);

    public delegate void LoaderCallback(UnityEngine.Object obj, object userData);

    public delegate void BeginCallBack(WWW bconnect);

    public delegate void SucceedCallBack(WWW connect);

    public delegate void BeginMissionCallBack();

    /// <summary>
    /// The dependency list arrives with the main bundle first and its dependencies after it, and
    /// the dictionary holds the bundles downloaded for that list keyed by name. DownLoadSubMission
    /// supplies CollectBundleAsset here, which relies on that order.
    /// </summary>
    public delegate void MissionFinishedCallBack(List<string> dependyList, Dictionary<string, AssetBundle> dic);

    public delegate void WWWDataCallBack(WWW www, float progress);

    public delegate void BundleCallBack(string url, WWW www);

    /// <summary>
    /// A mission calls this after each finished file while files remain. DownLoadManager passes
    /// ContinueMission, so the next files of the same mission start as soon as download slots free
    /// up.
    /// </summary>
    public delegate void ContinueMissionCallBack(DownLoadMission mission);

    #endregion

    public enum LoadResultEnum { SUCC, LOADING, FAIL, Init };

    #region bundle文件定义策略

    /// <summary>
    /// AssetBundle文件后缀
    /// </summary>
    public const string AssetBundleExtension = ".as";

    /// <summary>
    /// BundleDepend依赖文件
    /// </summary>
    public const string AssetBundleDependFile = "bundleDepend.xml.as";

    public const string VersionFile = "version.txt.as";

    public const string VersionTxt = "version.txt";

    public const string DataFile = "data.as";

    public const string BUND_DATA = "data";

    public const string BUND_VERSION = "version";

    public const string BUND_BUNDLE_DEPEND = "bundleDepend.xml";

    public const string BUND_VERSION_CONFIG = "versionConfig";

    #endregion

    // 重试上限
    private const int ErrorTryTime = 3;

    // 初始化完毕标记
    private bool inited = false;
    public bool Inited
    {
        get
        {
            return inited;
        }
    }

    /// <summary>
    /// Set before the background version write starts and cleared only in its completion delegate,
    /// so the 10-second timer skips its ticks while a write is still running and two writes never
    /// overlap.
    /// </summary>
    private bool mIsWritingVersiongText;

    /// <summary>
    /// HoleVersionCopySingle takes one name from this queue per tick. The setter replaces the whole
    /// queue object, and once the queue is empty the copy timer cancels itself and does not restart
    /// unless SetLocalBundleInfo schedules it again.
    /// </summary>
    private static Queue<string> m_HoleVersionNeedCopyFileQueue = new Queue<string>();
    public static Queue<string> HoleVersionNeedCopyFileQueue
    {
        set
        {
            m_HoleVersionNeedCopyFileQueue = value;
        }
    }

    public static bool HoleVersion = false;
    /// <summary>
    /// GetDownloadNewPath joins these two values with the bundle's relative file path, for example
    /// HttpBaseUrl + DeciceKind + "ui/bg.as", before escaping. They are static so that the static
    /// GetDownloadNewPath can read them.
    /// </summary>
    public static string HttpBaseUrl = GameDefine.BUNDLE_SERVER_URL;
    public static string DeciceKind = GameDefine.BUNDLE_DEVECE_KIND;

    // 资源缓存
    [HideInInspector]
    public Dictionary<string, UnityEngine.Object> m_mCacheBundle = new Dictionary<string, UnityEngine.Object>();

    // 本地AssetBundle信息表
    private Dictionary<string, BundleFileInfo> m_mAllLocalBundleInfoMap = new Dictionary<string, BundleFileInfo>();

    // 需要后台下载的Bundle列表
    private List<string> m_NeedDownloadBundleList = new List<string>();

    // 下载完毕标识
    private LoadResultEnum m_bIsDone = LoadResultEnum.Init;

    // 下载管理
    public DownLoadManager DManager = new DownLoadManager();
    /// <summary>
    /// After DoInit this list object also becomes DManager.AllMissionList, so Reset here and the
    /// loops in StopMission and DownLoadSubMission all act on the same request-level missions.
    /// </summary>
    public List<DownLoadMission> DownMissionList = new List<DownLoadMission>();
    /// <summary>
    /// Set by DownLoadMap. While it is non-null, DownLoadMap skips loading and just calls its
    /// completion callback.
    /// </summary>
    public AssetBundle CacheMapBundle = null;
    public int mBundlelistSize = 0;
    public ForceDownLoadManager ForceDManager = new ForceDownLoadManager();

    //墙内墙外更改，获取任何文件都要从错外cdn获取
    private string GetServerListUrl()
    {
        return GameDefine.SERVERLIST_URL_OUT;
    }

    /// <summary>
    /// Holds bundle names that DownLoadSubMission has handed to a per-file mission. Another request
    /// skips any name found here, so one bundle is not fetched twice at the same time. When a
    /// per-file mission ends, only names that did not reach the cache are removed, so a failed name
    /// can be requested again. DestoryAllBundle clears the list.
    /// </summary>
    private List<string> mMissionUrlList = new List<string>();

    /// <summary>
    /// Raised when a bundle's FileFrom is promoted to cache or when a broken map entry is dropped
    /// in DownLoadMap. WriteToTheVersionTxt writes only while it is set, and the write's completion
    /// clears it.
    /// </summary>
    private bool mNeedToWriteVersionTxt = false;

    public bool NeedToWriteVersionTxt
    {
        set { mNeedToWriteVersionTxt = value; }
    }

    private GameObject mLoadingUI;

    /// <summary>
    /// AddWidget, AddPanel and AddUiTexrture fill these three collections, and LateUpdate drains
    /// them. Requests made during a frame are therefore issued together once per frame.
    /// </summary>
    private List<AtlasInfo> mAtlasInfos = new List<AtlasInfo>();
    private Dictionary<UIPanel, ArrayList> mPanelDic = new Dictionary<UIPanel, ArrayList>();
    private ArrayList mUiTextures = new ArrayList();

    /// <summary>
    /// Limits HoleVersionCopySingle to one copy at a time. It is set before a copy starts and
    /// cleared in that copy's completion, whether the copy succeeded or not.
    /// </summary>
    bool mIsCopyingFile = false;

  
    public void AddUiTexrture(AtlasInfo info)
    {
        mUiTextures.Add(info);
    }

    public void AddWidget(string key, AtlasInfo path)
    {
        // Stores the key on the AtlasInfo that is passed in. The same object is both the pending
        // request and the userData that LoadAtlasCallback later receives.
        path.Key = key;
        mAtlasInfos.Add(path);
    }

    public bool IsContainWidget(string path)
    {
        bool bContain = false;
        // Scans only requests still pending, which are the ones LateUpdate has not yet drained
        // this frame, and skips entries with a null key. string.CompareTo compares
        // culture-sensitively and returns 0 only for keys that compare equal.
        for (int i = 0; i < mAtlasInfos.Count; i++)
        {
            if (mAtlasInfos[i] == null || mAtlasInfos[i].Key == null)
            {
                continue;
            }

            if (mAtlasInfos[i].Key.CompareTo(path) == 0)
            {
                bContain = true;
                break;
            }
        }
        return bContain;
    }

    public bool ContainPanel(UIPanel pl)
    {
        return mPanelDic.ContainsKey(pl);
    }

    public void AddPanel(PanelInfo pi)
    {
        // Keeps one list of PanelInfo per panel. LateUpdate releases a panel only after every
        // atlas entry in its list reports loaded.
        if (!mPanelDic.ContainsKey(pi.Panel))
        {
            mPanelDic.Add(pi.Panel, new ArrayList());
            mPanelDic[pi.Panel].Add(pi);
        }
        else
        {
            mPanelDic[pi.Panel].Add(pi);
        }
    }

    public void ShowLoadingUI(bool bShow)
    {
        // Does nothing, even when hiding, unless a UIRoot exists in the scene. The loading prefab
        // is instantiated once under that root, with scale 1 and local z of -100, and later calls
        // only toggle it active or inactive.
        UIRoot root = (UIRoot)GameObject.FindObjectOfType(typeof(UIRoot));
        if (root != null)
        {
            if (mLoadingUI == null)
            {
                GameObject pref = Resources.Load("Prefab/UILoading", typeof(GameObject)) as GameObject;
                mLoadingUI = Instantiate(pref, pref.transform.position, pref.transform.rotation) as GameObject;
                mLoadingUI.transform.parent = root.gameObject.transform;
                mLoadingUI.transform.localScale = new Vector3(1, 1, 1);
                mLoadingUI.transform.localPosition = new Vector3(0, 0, -100);
            }

            if (mLoadingUI != null)
            {
                mLoadingUI.SetActive(bShow);
            }
        }
    }


    /// <summary>
    /// 根据文件名获取文件
    /// </summary>
    /// <param name="s"></param>
    /// <param name="LoadBack"></param>
    /// <param name="userData"></param>
    private void DownLoad(string s, DownLoadCallBack LoadBack, object userData)
    {
        // Wraps the single name in a list and goes through the full dependency path. The callback
        // therefore fires once the bundle and its dependencies are cached, or once the request
        // ends with an error.
        List<string> list = new List<string> { s };
        Singleton<Client>.Instance.BundleManager.DownLoadBundlesAndDependency(list, LoadBack, userData);
    }

    public bool CheckLoadCache(string file)
    {
        BundleFileInfo info;
        // Returns true only for listed bundles that are not marked downnew. For cache entries the
        // file on disk must also exist with exactly the listed size. For example, a listed Size of
        // 2048 and a 1024-byte file demotes the entry to downnew and returns false, so later loads
        // use the server path. Other FileFrom values return true without any disk check, and names
        // missing from the map return false.
        if (m_mAllLocalBundleInfoMap.TryGetValue(file, out info))
        {
            if (info.FileFrom == FileFrom.downnew)
            {
                return false;
            }

            if (info.FileFrom == FileFrom.cache)
            {
                string fileName = BundleLocalIOManager.GetAssetBundlePath(file);
                FileInfo fi = new FileInfo(GameDefine.BUNDLE_LOCAL_CACHE_PATH + fileName);
                if (!fi.Exists || fi.Length != info.Size)
                {
                    Debug.LogWarning("CheckLoadCache Need To Download : " + GameDefine.BUNDLE_LOCAL_CACHE_PATH + fileName);

                    m_mAllLocalBundleInfoMap[file].FileFrom = FileFrom.downnew;

                    return false;
                }
            }
            return true;
        }
        return false;
    }

    //刷新引用的图集，如果图集重新加载，界上使用到该图集的地方要刷新
    private void RefreshSprite(UIAtlas atlas)
    {
        MonoBehaviour[] list = Resources.FindObjectsOfTypeAll(typeof(UISprite)) as MonoBehaviour[];

        for (int i = 0; i < list.Length; ++i)
        {
            UISprite sprite = list[i] as UISprite;

            if (sprite != null && sprite.atlas == atlas)
            {
                sprite.MarkAsChanged();

                if (sprite.panel != null)
                {
                    sprite.panel.ChangeMtl = true;
                }
            }
        }
    }

    void LateUpdate()
    {
        // Handles texture requests first, then atlas requests, then panels waiting on atlases.
        // Each request list is cleared after its downloads are issued, so every request is sent
        // once and must be added again to be retried.
        if (mUiTextures.Count > 0)
        {
            for (int i = 0; i < mUiTextures.Count; i++)
            {
                AtlasInfo info = mUiTextures[i] as AtlasInfo;

                if (info != null && info.Tex != null)
                {
                    // A texture is requested under its MaterialPath, and the same AtlasInfo comes
                    // back as userData to LoadUITextureCallback.
                    DownLoad(info.Tex.MaterialPath, LoadUITextureCallback, info);
                }
            }

            mUiTextures.Clear();
        }

        if (mAtlasInfos.Count > 0)
        {
            for (int i = 0; i < mAtlasInfos.Count; i++)
            {
                if (mAtlasInfos[i] == null || mAtlasInfos[i].Key == null)
                {
                    continue;
                }
                DownLoad(mAtlasInfos[i].Key, LoadAtlasCallback, mAtlasInfos[i]);

            }

            mAtlasInfos.Clear();
        }

        if (mPanelDic.Count > 0)
        {
            // Panels still waiting go into a fresh dictionary that replaces mPanelDic. A panel
            // whose atlases have all loaded therefore gets its position set exactly once and then
            // leaves the wait list.
            Dictionary<UIPanel, ArrayList> tDic = new Dictionary<UIPanel, ArrayList>();

            foreach (KeyValuePair<UIPanel, ArrayList> kvp in mPanelDic)
            {
                bool b = true;

                Vector3 pos = Vector3.zero;

                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    PanelInfo info = kvp.Value[i] as PanelInfo;

                    // pos ends up as the PanelPos of the last atlas entry checked. For example,
                    // entries A at (0,10,0) and B at (0,20,0), both loaded, move the panel to
                    // (0,20,0). A list with no atlas entries moves the panel to Vector3.zero.
                    if (info != null && info.IsAtlas)
                    {
                        pos = info.PanelPos;

                        if (info.Atlas.IsNoLoaded())
                        {
                            b = false;
                            break;
                        }
                    }
                }

                if (b)
                {
                    if (kvp.Key != null)
                    {
                        kvp.Key.cachedTransform.localPosition = pos;
                    }
                }
                else
                {
                    // A destroyed panel compares equal to null under Unity's equality, so it is
                    // dropped here and not kept waiting.
                    if (kvp.Key != null && !tDic.ContainsKey(kvp.Key))
                    {
                        tDic.Add(kvp.Key, kvp.Value);
                    }
                }
            }

            mPanelDic.Clear();

            mPanelDic = tDic;
        }
    }

    void LoadAtlasCallback(object userData)
    {
        // this == null uses Unity's overloaded equality, which is true once the component is
        // destroyed. A download that completes after destruction therefore changes nothing.
        if (this == null || base.gameObject == null) return;

        AtlasInfo info = userData as AtlasInfo;

        UIAtlas at = info.Atlas;

        // The material is fetched only while the atlas still reports not loaded.
        // LoadBundleResource returns whatever object is cached under MaterialPath, or null; that
        // value is assigned as is and the atlas is marked dirty.
        if (at != null && at.IsNoLoaded())
        {
            Material mat = Singleton<Client>.Instance.BundleManager.LoadBundleResource(at.MaterialPath, string.Empty, true, typeof(Material)) as Material;

            at.spriteMaterial = mat;

            at.MarkAsDirty();
        }
        Singleton<Client>.Instance.BundleManager.DestroyBundle(at.MaterialPath, false, false, false);
    }

    void LoadUITextureCallback(object userData)
    {
        if (this == null || base.gameObject == null) return;

        AtlasInfo info = userData as AtlasInfo;

        UITexture ut = info.Tex;

        if (ut != null)
        {
            Material mat = ut.material;
            ut.material = null;
            ut.material = mat;

            // The texture comes from the cache under the widget's MaterialPath. It replaces
            // mainTexture only when both the texture and the widget's material exist, and only
            // then is the owning panel flagged with ChangeMtl.
            Texture2D t2d = Singleton<Client>.Instance.BundleManager.LoadBundleResource(ut.MaterialPath, string.Empty, true, typeof(Texture2D)) as Texture2D;

            if (t2d != null && ut.material != null)
            {
                ut.material.mainTexture = t2d;

                ut.MarkAsChanged();

                if (ut.panel != null)
                {
                    ut.panel.ChangeMtl = true;
                }
            }
            Singleton<Client>.Instance.BundleManager.DestroyBundle(ut.MaterialPath, false, false, false);

        }
    }

    /// <summary>
    /// 重置，删除当前下载队列
    /// </summary>
    public void Reset()
    {
        // DisPose nulls each mission's callbacks and empties its URL list. Downloads already
        // running that finish later therefore call nothing on these missions.
        foreach (DownLoadMission mission in DownMissionList)
        {
            mission.DisPose();
        }

        DownMissionList.Clear();
    }

    public void WriteToTheVersionTxt()
    {
        // Runs from the 10-second repeating invoke set up in SetLocalBundleInfo. On the Android
        // formal version the first tick cancels that invoke, and nothing is written.
        if (ClientInitController.IsAndroidFormalVersion())
        {
            CancelInvoke("WriteToTheVersionTxt");
            return;
        }

        if (!mNeedToWriteVersionTxt || mIsWritingVersiongText)
        {
            return;
        }

        mIsWritingVersiongText = true;
        // The whole bundle map is written on a background thread. The completion delegate clears
        // both flags, so a later tick writes again only after another change raises
        // mNeedToWriteVersionTxt.
        BundleLocalIOManager.WriteCacheVersionTxtThread(m_mAllLocalBundleInfoMap, delegate(string res)
        {
            mIsWritingVersiongText = false;
            mNeedToWriteVersionTxt = false;
        });
    }

    void OnDestroy()
    {
        mAtlasInfos.Clear();
        mUiTextures.Clear();
        mPanelDic.Clear();
        DestoryAllBundle(true);

        // Removes the VerSionDiffQuit handler that DoInit adds to VersionChange.
        Singleton<Client>.Instance.VersionChange -= VerSionDiffQuit;

        mLoadingUI = null;
    }

    public void ClearPanel()
    {
        mAtlasInfos.Clear();
        mUiTextures.Clear();
        mPanelDic.Clear();
    }

    void VerSionDiffQuit()
    {
        // Runs when Client raises VersionChange and schedules QuitGame three seconds later.
        InvokeRepeating("QuitGame", 3f, 0f);
    }

    void QuitGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// 强制销毁所有缓存内存，回收，场景切换的时候调用
    /// </summary>
    public void DestoryAllBundle(bool unloadAllLoadObjects)
    {
        mAtlasInfos.Clear();

        // DestroyImmediate with allowDestroyingAssets set destroys the cached asset objects
        // themselves, so any object previously handed out from the cache becomes invalid. Clearing
        // mMissionUrlList afterwards lets the same names be requested again.
        foreach (UnityEngine.Object var in m_mCacheBundle.Values)
        {
            DestroyImmediate(var, true);
        }

        m_mCacheBundle.Clear();
        mMissionUrlList.Clear();
        if (CacheMapBundle != null)
        {
            CacheMapBundle.Unload(true);
        }
    }

    public void StopMission()
    {
        // StopAllCoroutines ends every WWW download and the force routine running on this
        // component, and their callbacks never run. FiniShDownOne is then never reached for those
        // downloads, which is why ClearThread resets the counter to zero at the end.
        StopAllCoroutines();

        foreach (DownLoadMission mission in DManager.AllMissionList)
        {
            mission.DisPose();
        }

        DManager.AllMissionList.Clear();

        foreach (DownLoadMission mission in DManager.MissionList)
        {
            mission.DisPose();
        }

        DManager.MissionList.Clear();

        DManager.ClearThread();
    }

    /// <summary>
    /// 获取asset文件路径
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetDownLoadAssetPath(string name)
    {
        // For example, "ui/bg" gives "Assets/Resources/ui/bg.asset". A null or empty name gives
        // String.Empty.
        if (String.IsNullOrEmpty(name))
            return String.Empty;
        return "Assets/Resources/" + name + ".asset";
    }

    public UnityEngine.Object GetMapBundle()
    {
        UnityEngine.Object go = null;

        if (CacheMapBundle != null)
        {
            // The main asset is read before Unload(false), which frees the bundle's data but keeps
            // objects already loaded from it, so the returned object stays usable.
            go = CacheMapBundle.mainAsset;

            CacheMapBundle.Unload(false);
        }

        return go;
    }

    public void DestroyBundle(string bundleName, bool unloadAllLoadObjects = false, bool unloadDependency = false, bool unloadAllLoadDependencyObjects = false)
    {
    }

    #region 下载
    /// <summary>
    /// 下载AssetBundle
    /// </summary>
    /// <param name="Url"></param>
    /// <param name="success"></param>
    /// <param name="failed"></param>
    /// <returns></returns>
    private IEnumerator WWWDownLoad(BeginCallBack bc, string Url, SucceedCallBack success, FailCallBack failed)
    {
        // The begin callback receives the WWW before the yield, so callers can read its progress
        // while it loads. The yield resumes once the request completes. On error the failure
        // callback gets ErrorTryTime (3) as errorType, and nothing here retries. The WWW is not
        // disposed here; success callbacks decide what to do with it.
        WWW connect = new WWW(Url);
        if (bc != null)
        {
            bc(connect);
        }
        yield return connect;


        if (connect.error != null)
        {
            string errorMessage = connect.error != null ? connect.error : string.Empty;
            CheckDownLoadError(errorMessage);
            if (failed != null)
            {
                failed(Url, errorMessage, ErrorTryTime);
            }
        }
        else
        {
            if (success != null)
            {
                success(connect);
            }
        }
    }

    private void CheckDownLoadError(string errstr)
    {
    }
    #endregion


    private void DownLoadError(string Url, string error, int errorType)
    {
        // Both DownLoadMp3 overloads use this as their failure callback. It only logs, so after a
        // failed download their success callbacks never run.
        Debug.LogWarning("down error " + Url);
        Debug.LogWarning(error);
    }

    private void UpdateError(string Url, string error, int errorType)
    {
        Debug.LogWarning("update error " + Url);
        Debug.LogWarning(error);

        ShowUpdateErrorMessageBox();
    }

    private void GotoUpdateSelf()
    {
        // 返回检测版本号界面!
        Application.LoadLevel("SelfUpdate");
    }


    /// <summary>
    /// 更新队列初始化
    /// </summary>
    public void DoInit()
    {
        // Must run before any download. It links DManager.AllMissionList to DownMissionList and
        // gives both managers this component, which they use for cache lookups, download calls and
        // coroutines.
        Singleton<Client>.Instance.VersionChange += VerSionDiffQuit;

        DManager.Init(DownMissionList, this);
        ForceDManager.Init(this);
    }

    private void ShowUpdateErrorMessageBox()
    {
        MessageBox msgbox = new MessageBox();

        msgbox.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateError")
                             , GameObject.Find("Main")
                             , delegate()
                             {
                                 DoInit();
                             }
                             , Singleton<InnerLocalization>.Instance.GetLocalizationText("Retry"));

    }

    /// <summary>
    /// 首次进入游戏未编程 
    /// </summary>
    /// <param name="localBundleMap"></param>
    public void SetLocalBundleInfo(Dictionary<string, BundleFileInfo> localBundleMap, bool isHoleVersion, List<string> downloadList)
    {
        // Keeps the caller's map and list objects themselves, so changes made through
        // UpdateLocalCache and GetDownLoadBackResourse are visible to the caller. It then starts
        // two timers: the version writer every 10 s after a 10 s delay, and the copier every 0.5 s
        // after a 5 s delay.
        m_mAllLocalBundleInfoMap = localBundleMap;
        HoleVersion = isHoleVersion;
        m_NeedDownloadBundleList = downloadList;
        InvokeRepeating("WriteToTheVersionTxt", 10f, 10);
        InvokeRepeating("HoleVersionCopySingle", 5f, 0.5f);
    }


    private void HoleVersionCopySingle()
    {
        // Copies at most one file per 0.5 s tick, and only when no copy is running and the client
        // is in the Hall state. For example, four queued names need at least four ticks, about two
        // seconds, and longer if a copy outlasts a tick or the client leaves the Hall.
        if (m_HoleVersionNeedCopyFileQueue.Count <= 0)
        {
            Debug.Log("Cancle Call HoleVersionCopySingle");

            CancelInvoke("HoleVersionCopySingle");

            return;
        }

        if (mIsCopyingFile)
        {
            return;
        }

        if (Singleton<Client>.Instance.CurrentState != EClientState.E_CS_Hall)
        {
            return;
        }

        mIsCopyingFile = true;

        string bundle = m_HoleVersionNeedCopyFileQueue.Dequeue();

        AndroidCopySingleFile(bundle);
    }

    void AndroidCopySingleFile(string bundle)
    {
        // GetWWWLoadPath picks the local path when the map marks the bundle as not downnew, and
        // the server URL otherwise. On success the bytes are written on a worker thread, and only
        // after the write is the entry promoted to cache. On error the entry is promoted without
        // any write, and the copying flag is cleared so the queue keeps moving.
        string wwwPath = GetWWWLoadPath(bundle);

        StartCoroutine(EasyDownload(wwwPath, (WWW connect) =>
        {
            if (connect.error == null)
            {
                BundleLocalIOManager.WriteThread(connect.bytes, bundle, delegate(string file)
                {
                    UpdateLocalCache(file);

                    mIsCopyingFile = false;
                }, true);
            }
            else
            {
                UpdateLocalCache(bundle);

                mIsCopyingFile = false;

                Debug.Log("This Should Be Merger Befor : " + bundle);
            }

            connect.Dispose();
        }));
    }

    public static IEnumerator EasyDownload(string url, SucceedCallBack cb)
    {
        WWW www = new WWW(url);
        yield return www;
        if (cb != null)
        {
            cb(www);
        }

        if (www != null)
        {
            www.Dispose();
        }
    }

    void WindowsCopySingleFile(string bundle)
    {
        ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(System.Object x)
        {
            string fileName = BundleLocalIOManager.GetAssetBundlePath(bundle);

            string androidPath = GameDefine.BUN_LOCAL_ASSET_PATH_NO_FILE + fileName;

            string localPath = GameDefine.BUNDLE_LOCAL_CACHE_PATH + fileName;

            string localFolder = localPath.Substring(0, localPath.LastIndexOf('/') + 1);
            DirectoryInfo localDir = new DirectoryInfo(localFolder);
            if (!localDir.Exists)
            {
                localDir.Create();
            }

            FileInfo now = new FileInfo(androidPath);
            now.CopyTo(localPath, true);

            UpdateLocalCache(bundle);

            mIsCopyingFile = false;
        }));
    }

    private void WriteNewVersion(bool flag, GameVersion version)
    {
        if (flag)
        {
            //写入新的version.txt
            BundleLocalIOManager.WriteCacheVersionFile(version.ToString());
        }
        //版本写入新的
        Singleton<Client>.Instance.gameversion = version;
    }

    public void ParseBundleDepend(AssetBundle ab)
    {
        // The XML text is read from the main TextAsset before Unload(true), which frees the bundle
        // together with the objects loaded from it, the TextAsset included.
        TextAsset data = ab.mainAsset as TextAsset;
        string xml = data.text;

        Singleton<BundleDependencyManager>.Instance.Start(false, xml);

        ab.Unload(true);
    }

    public LoadResultEnum GetIsDone()
    {
        return m_bIsDone;
    }

    public bool CheckBundleExist(string bundleName)
    {
        // Also returns true for names cached with a null value, which CollectBundleAsset stores
        // when loading fails.
        return m_mCacheBundle.ContainsKey(bundleName);
    }

    public UnityEngine.Object LoadBundleResource(string bundleName, string resName = "", bool isMainAsset = true, Type type = null)
    {
        // Returns the object cached under bundleName, or null when there is none. Callers cast the
        // result with as, so a stored object of another type also comes back as null.
        return GetAsset(bundleName);
    }

    private UnityEngine.Object GetAsset(string assetName)
    {
        UnityEngine.Object asset = null;

        m_mCacheBundle.TryGetValue(assetName, out asset);

        return asset;
    }

    #region  下载管理，目前有主队列、副队列，后台下载队列，强制下载队列
    #region 判断本地版本
    /// <summary>
    /// 判断bundlename是否为最新版本文件
    /// </summary>
    /// <param name="bundleName"></param>
    /// <returns></returns>
    private bool IsLocalNewVersion(string bundleName)
    {
        BundleFileInfo fInfo;
        // For example, an entry marked cache returns true, so the bundle is read locally. An entry
        // marked downnew, or a name not in the map, returns false, so the bundle is fetched from
        // the server.
        if (m_mAllLocalBundleInfoMap.TryGetValue(bundleName, out fInfo))
        {
            if (fInfo.FileFrom != FileFrom.downnew)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region BundleManager提供给外部下载的接口方法
    /// <summary>
    /// 下载一个AB包下的所有资源
    /// </summary>
    /// <param name="bundleList"></param>
    /// <param name="callback"></param>
    /// <param name="userData"></param>
    /// <returns></returns>
    public bool DownLoadBundlesAndDependency(List<string> bundleList, DownLoadCallBack callback, object userData = null)
    {
        // Always returns true. The outcome arrives only through the callback.
        DownLoadBundlesAndDependencyPerCallback(bundleList, callback, null, userData, null, null);
        return true;
    }
    /// <summary>
    /// 下载一个AB包下的所有资源
    /// </summary>
    /// <param name="path"></param>
    /// <param name="callback"></param>
    /// <param name="userData"></param>
    /// <returns></returns>
    public bool DownLoadBundlesAndDependency(string path, DownLoadCallBack callback, object userData)
    {
        List<string> bundleList = new List<string>();
        bundleList.Add(path);
        DownLoadBundlesAndDependencyPerCallback(bundleList, callback, null, userData, null, null);
        return true;
    }

    public void DownLoadBundlesAndDependencyPerCallback(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, object userData, BeginCallBack begin, FailCallBack fail)
    {
        // With an empty list the callback fires synchronously and no mission is created.
        if (bundleList.Count == 0)
        {
            if (callback != null)
            {
                callback(userData);
            }

            return;
        }

        DownLoadMission info = new DownLoadMission();
        info.SetMission(bundleList, null, null, callback, percallback, userData, null, false, begin, fail);

        // The mission may start at once if slots are free. Otherwise it starts when a later
        // completion inside DownLoadSubMission calls PushSubMission again.
        DManager.AllMissionList.Add(info);

        PushSubMission();
    }

    private void PushSubMission()
    {
        // Walks request missions in order, skipping those already Working or finished, and stops
        // once the shared counter reaches the cap. DownLoadSubMission does not raise the counter
        // itself; slots fill only as per-file downloads start inside DownLoadManager.
        if (DManager.Full)
        {
            return;
        }

        for (int i = 0; i < DManager.AllMissionList.Count; i++)
        {
            if (DManager.AllMissionList[i].Working || DManager.AllMissionList[i].bDownOver)
            {
                continue;
            }

            DownLoadSubMission(DManager.AllMissionList[i]);

            if (DManager.Full)
            {
                break;
            }
        }
    }

    private void DownLoadSubMission(DownLoadMission mission)
    {
        // Working is set first so that a PushSubMission call made re-entrantly, from the
        // nothing-queued path or from a completion, does not start this mission a second time.
        mission.Working = true;

        // CheckAssetRefClips inserts reference-clip bundles at the front of mission.Urls, so
        // allMission on the next line already counts them.
        CheckAssetRefClips(mission.Urls);

        int beginIndex = 0;
        int allMission = mission.Urls.Count;
        int DownLoadMissionCount = 0;

        bool isSucc = false;
        bool bError = false;

        for (int i = 0; i < mission.Urls.Count; i++)
        {
            string bundleName = mission.Urls[i];

            // Empty names, cached names and names another request already queued count as done
            // straight away. For example, Urls ["a","b","c"] with "a" cached and "b" queued
            // elsewhere starts the count at 2, only "c" gets a per-file mission, and the request
            // completes when the count reaches 3.
            if (string.IsNullOrEmpty(bundleName) || m_mCacheBundle.ContainsKey(bundleName) || mMissionUrlList.Contains(bundleName))
            {
                DownLoadMissionCount++;
                continue;
            }

            isSucc = true;

            // AllList holds what this step actually downloads. DependAssets keeps the main bundle
            // first and its dependencies after it, the order CollectBundleAsset relies on. For
            // example, "hero" depending on cached "tex_a" and uncached "tex_b" gives DependAssets
            // [hero, tex_a, tex_b] and AllList [tex_b, hero].
            List<string> AllList = new List<string>();

            List<string> DependAssets = new List<string>();

            List<string> assetList = Singleton<BundleDependencyManager>.Instance.GetDependencyList(bundleName);

            DependAssets.Add(bundleName);

            if (assetList != null)
            {
                for (int index = 0; index < assetList.Count; index++)
                {
                    string dependUrl = assetList[index];

                    if (!string.IsNullOrEmpty(dependUrl) && !DependAssets.Contains(dependUrl))
                    {
                        DependAssets.Add(dependUrl);

                        if (!AllList.Contains(dependUrl) && !m_mCacheBundle.ContainsKey(dependUrl) && !mMissionUrlList.Contains(dependUrl))
                        {
                            AllList.Add(dependUrl);

                            mMissionUrlList.Add(dependUrl);
                        }
                    }
                }
            }

            AllList.Add(bundleName);

            mMissionUrlList.Add(bundleName);

            // The delegates passed, in order: collect the downloaded bundles into the cache,
            // flagging bError if that fails; finish the per-file mission; report progress; pass
            // the first begin event on; and record a download failure.
            DManager.DownLoadBundles(AllList, DependAssets, delegate(List<string> dependyList, Dictionary<string, AssetBundle> dic)
                                                        {
                                                            if (!CollectBundleAsset(dependyList, dic))
                                                            {
                                                                bError = true;
                                                            }
                                                        },
                                                        delegate(object userdata)
                                                        {
                                                            // Drops only names that did not reach the cache, so
                                                            // they can be requested again. Cached names stay
                                                            // listed, and the cache check skips them in any
                                                            // case.
                                                            mMissionUrlList.RemoveAll(name => AllList.Contains(name) && !m_mCacheBundle.ContainsKey(name));
                                                            DownLoadMissionCount++;
                                                            beginIndex++;

                                                            // The request completes once every URL, skipped or
                                                            // downloaded, has been counted.
                                                            if (DownLoadMissionCount == allMission)
                                                            {
                                                                bool check = true;

                                                                for (int j = 0; j < mission.Urls.Count; j++)
                                                                {
                                                                    if (!string.IsNullOrEmpty(mission.Urls[j]) && !m_mCacheBundle.ContainsKey(mission.Urls[j]))
                                                                    {
                                                                        check = false;
                                                                        break;
                                                                    }
                                                                }

                                                                //精灵包无论是否下载成功，都要调用成功回调，否则一只卡在主界面的过度界面。
                                                                if (check || bError)
                                                                {
                                                                    // The request's own success runs first. The backward
                                                                    // loop then finishes other requests marked bDowning
                                                                    // whose URLs are now all cached; it runs backwards
                                                                    // because it removes items as it goes.
                                                                    if (mission.success != null)
                                                                    {
                                                                        mission.success(userdata);
                                                                    }

                                                                    for (int ii = DManager.AllMissionList.Count - 1; ii >= 0; ii--)
                                                                    {
                                                                        DownLoadMission temp = DManager.AllMissionList[ii];

                                                                        if (temp.bDowning)
                                                                        {
                                                                            bool tismain = true;

                                                                            foreach (string str in temp.Urls)
                                                                            {
                                                                                if (!string.IsNullOrEmpty(str) && !m_mCacheBundle.ContainsKey(str))
                                                                                {
                                                                                    tismain = false;
                                                                                    break;
                                                                                }
                                                                            }

                                                                            if (tismain)
                                                                            {
                                                                                if (temp.success != null)
                                                                                {
                                                                                    temp.success(temp.userdata);
                                                                                }

                                                                                temp.DisPose();
                                                                                DManager.AllMissionList.Remove(temp);
                                                                            }
                                                                        }
                                                                    }


                                                                    mission.DisPose();
                                                                    DManager.AllMissionList.Remove(mission);
                                                                }
                                                                else
                                                                {
                                                                    // Some URL here is still being downloaded for
                                                                    // another request, so this one waits marked
                                                                    // bDowning. The sweep in that other request's
                                                                    // completion finishes it.
                                                                    mission.bDowning = true;
                                                                }

                                                                // Each completion frees the request and may free
                                                                // download slots, so waiting request missions are
                                                                // tried again.
                                                                PushSubMission();
                                                            }
                                                        },
                                                        delegate(object userdata, int listCount, int index)
                                                        {
                                                            if (mission.perfile != null)
                                                            {
                                                                // Progress is reported as the request's total URL
                                                                // count, clip bundles included, and its completed
                                                                // count, not the per-file mission's own counters.
                                                                mission.perfile(userdata, allMission, DownLoadMissionCount);
                                                            }
                                                        },
                                                        mission.userdata,
                                                        delegate(WWW bconnect)
                                                        {
                                                            // The begin callback is forwarded only while
                                                            // beginIndex is 0, that is, before the first
                                                            // per-file mission of this request has finished.
                                                            if (beginIndex == 0)
                                                            {
                                                                if (mission.bc != null)
                                                                {
                                                                    mission.bc(bconnect);
                                                                }
                                                            }
                                                        }
                                                        , delegate(string url, string error, int errorType)
                                                        {
                                                            // Setting bError makes the completion take the
                                                            // success path even though some URLs are not cached.
                                                            bError = true;

                                                            if (mission.failed != null)
                                                            {
                                                                mission.failed(url, error, errorType);
                                                            }
                                                        }
                                                        );
        }

        // Nothing was queued by this call. If every URL is already cached the request succeeds
        // now. Otherwise it waits marked bDowning for another request's sweep.
        if (!isSucc)
        {
            bool bsucc = true;

            foreach (string str in mission.Urls)
            {
                if (!string.IsNullOrEmpty(str) && !m_mCacheBundle.ContainsKey(str))
                {
                    bsucc = false;
                    mission.bDowning = true;
                    break;
                }
            }

            if (bsucc)
            {
                if (mission.success != null)
                {
                    mission.success(mission.userdata);
                }

                mission.DisPose();

                DManager.AllMissionList.Remove(mission);
            }

            PushSubMission();
        }
    }

    private void CheckAssetRefClips(List<string> list)
    {
        // For example, list ["hero"] with GetRefClip("hero") returning ["run","idle"] gathers both
        // names once. Each is then inserted at index 0, giving ["idle","run","hero"]. The caller's
        // list itself is changed.
        List<string> ReflClips = new List<string>();

        for (int i = 0; i < list.Count; i++)
        {
            List<string> cliplist = Singleton<BundleDependencyManager>.Instance.GetRefClip(list[i]);

            if (cliplist != null && cliplist.Count > 0)
            {
                foreach (string str in cliplist)
                {
                    if (!string.IsNullOrEmpty(str) && !ReflClips.Contains(str))
                    {
                        ReflClips.Add(str);
                    }
                }
            }
        }

        //add to top
        for (int i = 0; i < ReflClips.Count; i++)
        {
            if (!list.Contains(ReflClips[i]))
            {
                list.Insert(0, ReflClips[i]);
            }
        }
    }

    private bool CollectBundleAsset(List<string> dependyList, Dictionary<string, AssetBundle> dic)
    {
        // Returns false without caching anything when either argument is null or no bundle was
        // collected.
        if (dependyList == null || dic == null || dic.Count == 0)
        {
            return false;
        }

        string path = string.Empty;

        // With more than one entry, the first is the main bundle and the rest are its
        // dependencies. Dependencies are cached first, as their main asset followed by
        // Unload(false), so that the lookup loop below finds them.
        if (dependyList.Count > 1)
        {
            path = dependyList[0];

            //cache dependence first
            foreach (KeyValuePair<string, AssetBundle> kvp in dic)
            {
                if (!kvp.Key.Equals(path) && !m_mCacheBundle.ContainsKey(kvp.Key))
                {
                    m_mCacheBundle.Add(kvp.Key, kvp.Value.mainAsset);
                    kvp.Value.Unload(false);
                }
            }

            List<Texture2D> depends = new List<Texture2D>();

            for (int i = 1; i < dependyList.Count; i++)
            {
                // Audio dependencies are recognised by a name substring and are not attached to
                // the main asset. They are still cached by the loop above if they were downloaded.
                if (dependyList[i].Contains(".wav") || dependyList[i].Contains(".ogg") || dependyList[i].Contains(".mp3"))
                {
                    continue;
                }

                UnityEngine.Object dependAsset = null;
                m_mCacheBundle.TryGetValue(dependyList[i], out dependAsset);

                if (dependAsset != null)
                {
                    // The as cast adds null for a dependency that is not a Texture2D, so the
                    // positions in depends still follow the dependency order with audio left out.
                    depends.Add(dependAsset as Texture2D);
                }
                else
                {
                    // When a dependency is missing, the main bundle is unloaded with its objects
                    // and the dictionary is cleared. The path is then cached as null, so later
                    // requests skip it and LoadBundleResource returns null for it until
                    // DestoryAllBundle clears the cache. The false result sets bError in
                    // DownLoadSubMission.
                    Debug.LogWarning("DependAsset: + " + path + "    No depend asset: + " + dependyList[i]);

                    AssetBundle depenbd = null;
                    dic.TryGetValue(path, out depenbd);
                    if (depenbd != null)
                    {
                        depenbd.Unload(true);
                    }

                    dic.Clear();

                    if (!m_mCacheBundle.ContainsKey(path))
                    {
                        m_mCacheBundle.Add(path, null);
                    }

                    return false;
                }
            }

            AssetBundle abBundle = null;
            dic.TryGetValue(path, out abBundle);

            if (abBundle != null)
            {
                // The main asset is taken before Unload(false) so it stays usable. GetAttachAsset
                // then receives it together with the dependency textures.
                UnityEngine.Object mainAsset = abBundle.mainAsset;
                abBundle.Unload(false);

                mainAsset = Singleton<BundleDependencyManager>.Instance.GetAttachAsset(path, mainAsset, depends);

                List<RefClip> RefClipList = Singleton<BundleDependencyManager>.Instance.AttachRefAnimationClip(path);

                if (RefClipList != null && RefClipList.Count > 0)
                {
                    List<UnityEngine.Object> clips = new List<UnityEngine.Object>();
                    List<int> listpos = new List<int>();

                    // Reference clips are looked up in the cache by name, and missing ones are
                    // logged and skipped. Each found clip and its Pos are added together, so clips
                    // and listpos stay aligned.
                    foreach (RefClip str in RefClipList)
                    {
                        UnityEngine.Object clip = null;
                        m_mCacheBundle.TryGetValue(str.Name, out clip);

                        if (clip == null)
                        {
                            Debug.LogWarning("Attach Animation: + " + path + " No Child Animation: +" + str.Name);
                        }
                        else
                        {
                            clips.Add(clip);
                            listpos.Add(str.Pos);
                        }
                    }

                    if (mainAsset == null)
                    {
                        Debug.LogWarning("Depend Asset error: + " + path);
                    }

                    if (clips.Count > 0 && mainAsset != null)
                    {
                        mainAsset = Singleton<BundleDependencyManager>.Instance.SetRefClips(mainAsset, clips, listpos);
                    }
                }

                //去除重复加载
                if (mainAsset != null)
                {
                    // Only the first result for a name is stored. A null placeholder that is
                    // already present is not replaced.
                    if (!m_mCacheBundle.ContainsKey(path))
                    {
                        m_mCacheBundle.Add(path, mainAsset);
                    }
                }
                else
                {
                    if (!m_mCacheBundle.ContainsKey(path))
                    {
                        m_mCacheBundle.Add(path, null);
                    }

                    Debug.LogWarning("Attach depend Asset error + " + path);
                }
            }
            else
            {
                if (!m_mCacheBundle.ContainsKey(path))
                {
                    m_mCacheBundle.Add(path, null);
                }

                Debug.LogWarning("DownLoad depend Asset Error + " + path);
            }
        }
        else
        {
            // With a single entry there is no main or dependency split, and every collected bundle
            // is cached under its own name.
            foreach (KeyValuePair<string, AssetBundle> kvp in dic)
            {
                if (!m_mCacheBundle.ContainsKey(kvp.Key))
                {
                    m_mCacheBundle.Add(kvp.Key, kvp.Value.mainAsset);
                    kvp.Value.Unload(false);
                }
            }
        }

        // dic is the mission's tmpBundles dictionary itself, so clearing it leaves nothing for
        // DisPose to unload later.
        dic.Clear();

        return true;
    }

    /// <summary>
    /// 下载主场景切换
    /// </summary>
    /// <param name="url"></param>
    /// <param name="overCallBack"></param>
    /// <param name="userData"></param>
    public void DownLoadMap(string url, BeginCallBack beginCallback, DownLoadCallBack overCallBack, FailCallBack failCallBack, object userData)
    {
        // The map download goes through BenginDownOne and FiniShDownOne, so it counts against the
        // same cap, but it does not wait in any mission queue.
        if (CacheMapBundle == null && !string.IsNullOrEmpty(url))
        {
            DManager.BenginDownOne();

            bool LocalHave = IsLocalNewVersion(url);

            StartCoroutine(WWWDownLoad(delegate(WWW connect0)
            {
                // The begin callback is forwarded only for a server download.
                if (!LocalHave)
                {
                    if (beginCallback != null)
                    {
                        beginCallback(connect0);
                    }
                }
            }, GetWWWLoadPath(url), delegate(WWW connect)
            {
                if (LocalHave)
                {
                    // A null assetBundle from a local file means the data cannot be used. When a
                    // fail callback is given, the map entry is removed so later loads go to the
                    // server, a version write is flagged, and the failure is reported with type 1.
                    // The completion callback still runs afterwards.
                    if (connect.assetBundle != null)
                    {
                        CacheMapBundle = connect.assetBundle;
                    }
                    else
                    {
                        if (failCallBack != null)
                        {
                            mNeedToWriteVersionTxt = true;
                            m_mAllLocalBundleInfoMap.Remove(url);

                            failCallBack(url, "file data error", 1);
                        }
                    }
                }
                else
                {

                    //大小对比
                    bool bDiff = connect.size != m_mAllLocalBundleInfoMap[url].Size;
                    if (!bDiff)
                    {
                        CacheMapBundle = connect.assetBundle;

                        BundleLocalIOManager.Write(connect.bytes, url, UpdateLocalCache, true);
                    }
                    else
                    {
                        Debug.LogWarning("load size error:" + url);
                    }
                }

                DManager.FiniShDownOne();
                if (overCallBack != null)
                {
                    overCallBack(userData);
                }

            }, delegate(string Url, string error, int errorType)
            {
                if (failCallBack != null)
                {
                    failCallBack(Url, error, errorType);
                }

                DManager.FiniShDownOne();

            }));
        }
        else
        {
            if (overCallBack != null)
            {

                overCallBack(userData);
            }
        }
    }

    public bool DownLoadBundles(List<string> bundleList)
    {
        return DownLoadBundlesAndDependency(bundleList, null, null);
    }

    /// <summary>
    /// 下载一个bundle，先到缓存，如果缓存没有，再加入队列；如果队列已满，用WWW加载
    /// 需要传递当前正在加载的选项  PriorityQueue，插入
    /// </summary>
    /// <returns></returns>
    public bool DownLoadOneBundleInBack(string url, BundleManager.BundleCallBack callback, BundleManager.FailCallBack faild)
    {
        // Works like DownLoadOneBundle, but only a server download of a listed bundle whose size
        // matches is written. The write happens on a worker thread, and the WWW is disposed in
        // that write's completion.
        DManager.BenginDownOne();
        bool isNewVersion = IsLocalNewVersion(url);
        string wwwUrl = GetWWWLoadPath(url);

        StartCoroutine(WWWDownLoad(null, wwwUrl,
            delegate(WWW connect)
            {
                if (!isNewVersion)
                {
                    if (connect != null)
                    {
                        if (!m_mAllLocalBundleInfoMap.ContainsKey(url))
                        {
                            Debug.Log("(m_mCacheMd5 size" + m_mAllLocalBundleInfoMap.Count + ") no this file in version assetbundle!!!!!!" + url);
                        }
                        else if (connect.size == m_mAllLocalBundleInfoMap[url].Size)
                        {
                            BundleLocalIOManager.WriteThread(connect.bytes, url, delegate(string file)
                            {
                                UpdateLocalCache(file);
                                connect.Dispose();
                            }, true);
                        }
                        else
                        {
                            Debug.Log("size diff*****************" + url);
                            Debug.Log(connect.bytes.LongLength + "||" + m_mAllLocalBundleInfoMap[url].Size);
                        }
                    }
                    else
                    {
                        Debug.Log("the connet who sucsess but is null");
                    }

                }
                DManager.FiniShDownOne();
                // The callback runs right after the counter drops, which can be before the
                // background write has finished.
                callback(url, connect);
            }, delegate(string Url, string error, int errorType)
            {
                DManager.FiniShDownOne();
                if (faild != null)
                {
                    faild(Url, error, errorType);
                }
            }));

        return true;
    }

    private string GetWWWLoadPath(string bundleName)
    {
        string url = string.Empty;

        // A bundle held locally gets a local path from BundleLocalIOManager, escaped only on
        // Android. Otherwise the server URL is returned, already escaped by GetDownloadNewPath.
        bool bLocal = IsLocalNewVersion(bundleName);

        if (bLocal)
        {
            url = GetLocalPath(bundleName);
        }
        else
        {
            url = GetDownloadNewPath(bundleName);

            return url;
        }

        // 平台不同，加载路径不一样
        if (Application.platform == RuntimePlatform.Android)
        {
            return Uri.EscapeUriString(url);
        }

        return url;
    }

    public static string GetDownloadNewPath(string bundleName)
    {
        string url = string.Empty;

        string fileName = BundleLocalIOManager.GetAssetBundlePath(bundleName);

        // Uri.EscapeUriString percent-encodes characters such as spaces in the joined URL, so "a
        // b.as" becomes "a%20b.as".
        url = HttpBaseUrl + DeciceKind + fileName;

        return Uri.EscapeUriString(url);
    }

    private string GetLocalPath(string bundleName)
    {
        BundleFileInfo fInfo;

        // A name missing from the map is looked up in the cache location.
        if (m_mAllLocalBundleInfoMap.TryGetValue(bundleName, out fInfo))
        {
            return BundleLocalIOManager.GetAssetLocalPath(bundleName, fInfo.FileFrom);
        }
        else
        {
            return BundleLocalIOManager.GetAssetLocalPath(bundleName, FileFrom.cache);
        }
    }

    public void UpdateLocalCache(string file)
    {
        BundleFileInfo fInfo;

        // Serves as the completion of disk writes, so an entry is promoted to cache only after its
        // data has been written. Unlisted names are ignored, and entries already marked cache are
        // only logged.
        if (m_mAllLocalBundleInfoMap.TryGetValue(file, out fInfo))
        {
            if (fInfo.FileFrom != FileFrom.cache)
            {
                fInfo.FileFrom = FileFrom.cache;

                mNeedToWriteVersionTxt = true;
            }
            else
            {
                Debug.Log("Why This In List But Aleady Cache : : " + file);
            }
        }
    }

    public void UpdateLocalCache(string file, FileFrom from)
    {
        BundleFileInfo fInfo;

        // Sets any FileFrom without flagging a version write, unlike the single-argument overload.
        if (m_mAllLocalBundleInfoMap.TryGetValue(file, out fInfo))
        {
            fInfo.FileFrom = from;
        }
    }

    /// <summary>
    /// 下载一个bundle，先到缓存，如果缓存没有，再加入队列；如果队列已满，用WWW加载
    /// 需要传递当前正在加载的选项  PriorityQueue，插入
    /// </summary>
    /// <returns></returns>
    public bool DownLoadOneBundle(string url, BundleCallBack callback, FailCallBack faild, BeginCallBack begin)
    {
        // DownLoadOneMission calls this for each file. The counter is raised synchronously, before
        // the coroutine starts, which is what lets the loop in DownLoadOneMission see Full.
        DManager.BenginDownOne();
        bool LocalHave = IsLocalNewVersion(url);
        string wwwUrl = GetWWWLoadPath(url);
        StartCoroutine(WWWDownLoad(LocalHave ? null : begin, wwwUrl,
            delegate(WWW connect)
            {

                // A name missing from the map is only logged, except for the version file, and its
                // WWW still goes to the callback.
                bool tmpbool = m_mAllLocalBundleInfoMap.ContainsKey(url);
                if (!tmpbool)
                {
                    if (!url.EndsWith(VersionFile))
                    {
                        Debug.LogWarning("All Count In Local Resouce : " + m_mAllLocalBundleInfoMap.Count + "        have no this in versionassetbundle:" + url);
                    }
                }
                else
                {
                    if (!LocalHave)
                    {
                        //大小对比
                        bool bDiff = connect.size != m_mAllLocalBundleInfoMap[url].Size;
                        if (!bDiff)
                        {
                            //大小对比完成后才写入本地
                            BundleLocalIOManager.Write(connect.bytes, url, UpdateLocalCache, true);
                        }
                    }
                }

                // The counter drops before the callback runs. FinishOne then calls
                // ContinueMission, and DownLoadOneMission sees a free slot. For example, with the
                // cap of 5 reached, one finishing file brings the count to 4 and the callback
                // starts the next file, taking it back to 5.
                DManager.FiniShDownOne();
                callback(url, connect);

            }, delegate(string Url, string error, int errorType)
            {
                DManager.FiniShDownOne();
                if (faild != null)
                {
                    faild(Url, error, errorType);
                }
                else
                {
                    Debug.Log("DownLoadOneBundle(have no failed callback): " + url);
                }
            }));
        return true;
    }

    /// <summary>
    /// 将缓存加入缓存字典
    /// </summary>
    /// <param name="url"></param>
    /// <param name="asset"></param>
    public void AddCache(string url, UnityEngine.Object asset)
    {
        // Dictionary.Add throws ArgumentException for a name already cached, unlike the
        // ContainsKey-guarded adds in CollectBundleAsset.
        m_mCacheBundle.Add(url, asset);
    }

    public void DownLoadMp3(string bundleName, SucceedCallBack callback, BeginCallBack bc)
    {
        AudioType audiotype = AudioType.MPEG;  //声音类型
        string url = string.Empty;

        bool isNewVersion = IsLocalNewVersion(bundleName);
        if (isNewVersion)
        {
            if (callback != null)
            {
                callback(null);
            }
            return;
        }

        url = HttpBaseUrl + DeciceKind + bundleName;

        StartCoroutine(WWWDownLoad(bc, url, delegate(WWW connect)
        {
            if (!isNewVersion)
            {
                BundleLocalIOManager.Write(connect.bytes, bundleName, UpdateLocalCache, true);
            }
            if (callback != null)
            {
                callback(null);
            }
        }, DownLoadError));

    }

    public void DownLoadMp3(string bundleName, LoaderCallback callback, object userData, BeginCallBack bc = null)
    {
        AudioType audiotype = AudioType.MPEG;  //声音类型
        bool stream = true;  //是否流化

        bool isNewVersion = IsLocalNewVersion(bundleName);
        string wwwPath = GetWWWLoadPath(bundleName);

        // Loads from either the local or the server path and writes only when the data came from
        // the server. The clip is created with 3D off, streaming on and MPEG format.
        StartCoroutine(WWWDownLoad(bc, wwwPath, delegate(WWW connect)
        {
            if (!isNewVersion)
            {
                BundleLocalIOManager.Write(connect.bytes, bundleName, UpdateLocalCache, true);
            }
            if (callback != null)
            {
                AudioClip clip = connect.GetAudioClip(false, stream, audiotype);
                callback(clip, userData);
            }
        }, DownLoadError));
    }

    /// <summary>
    /// 获取后台需要下载的资源的名
    /// </summary>
    /// <returns></returns>
    public string GetDownLoadBackResourse()
    {
        // Takes names from the front of the list, discarding those already held locally. For
        // example, ["a"(cache), "b"(downnew), "c"] removes "a" and "b", returns "b" and leaves
        // ["c"]. A name missing from the map is returned too. String.Empty means nothing is left.
        if (m_NeedDownloadBundleList.Count == 0)
        {
            return string.Empty;
        }

        while (true)
        {
            string bundleName = m_NeedDownloadBundleList[0];
            BundleFileInfo fInfo;
            if (m_mAllLocalBundleInfoMap.TryGetValue(bundleName, out fInfo))
            {
                if (fInfo.FileFrom == FileFrom.downnew)
                {
                    m_NeedDownloadBundleList.RemoveAt(0);
                    return bundleName;
                }
                else
                {
                    m_NeedDownloadBundleList.RemoveAt(0);
                }
            }
            else
            {
                m_NeedDownloadBundleList.RemoveAt(0);
                return bundleName;
            }

            if (m_NeedDownloadBundleList.Count == 0)
            {
                return string.Empty;
            }
        }
    }
    /// <summary>
    /// 获取后台下载列表
    /// </summary>
    /// <returns></returns>
    public List<string> GetNeedDownBundleList()
    {
        // Returns the live list. Changes made by the caller affect what GetDownLoadBackResourse
        // hands out next.
        return m_NeedDownloadBundleList;
    }

    /// <summary>
    /// 强制下载一个bundle，下载成功且大小一致时写入本地缓存
    /// </summary>
    /// <returns></returns>
    public bool ForceDownLoadOne(ForceUrl url, SucceedCallBack callback, ForceFailCallBack faild, BeginCallBack begin)
    {
        // Counts on ForceDManager's counter, not DManager's. It uses the same size-checked
        // background write as DownLoadOneBundleInBack.
        ForceDManager.IncThread();
        bool isNewVersion = IsLocalNewVersion(url.url);
        string wwwUrl = GetWWWLoadPath(url.url);

        StartCoroutine(WWWDownLoad(null, wwwUrl,
            delegate(WWW connect)
            {
                if (!isNewVersion)
                {
                    if (connect != null)
                    {
                        if (!m_mAllLocalBundleInfoMap.ContainsKey(url.url))
                        {
                            Debug.Log("(m_mCacheMd5 size" + m_mAllLocalBundleInfoMap.Count + ") no this file in version assetbundle!!!!!!" + url.url);
                        }
                        else if (connect.size == m_mAllLocalBundleInfoMap[url.url].Size)
                        {
                            BundleLocalIOManager.WriteThread(connect.bytes, url.url, delegate(string file)
                            {
                                UpdateLocalCache(file);
                                connect.Dispose();
                            }, true);
                        }
                        else
                        {
                            Debug.Log("size diff*****************" + url.url);
                            Debug.Log(connect.bytes.LongLength + "||" + m_mAllLocalBundleInfoMap[url.url].Size);
                        }
                    }
                    else
                    {
                        Debug.Log("the connet who sucsess but is null");
                    }
                }
                ForceDManager.DecThread();
                callback(connect);
            }, delegate(string Url, string error, int errorType)
            {
                ForceDManager.DecThread();
                Debug.Log(Url + "||" + error);
                if (faild != null)
                {
                    // The ForceUrl object itself is passed on, not the URL string, so FaildOne can
                    // raise that entry's failCount.
                    faild(url, error, errorType);
                }
            }));

        return true;
    }

    /// <summary>
    /// 加载贴图，缓存中没有时从本地包内异步读取并写入缓存
    /// </summary>
    /// <returns></returns>
    public Texture2D SyncLoadTex(string path, bool transparent = false)
    {
        // Returns a 1×1 placeholder straight away: RGBA32 when transparent, RGBA4444 otherwise. If
        // no cached file exists, the packaged image is loaded asynchronously into this same
        // Texture2D, so holders see the picture once it arrives, and the bytes are written to the
        // cache for next time.
        Texture2D tex;
        if (transparent)
        {
            tex = new Texture2D(1, 1, TextureFormat.RGBA32, false);
        }
        else
        {
            tex = new Texture2D(1, 1, TextureFormat.RGBA4444, false);
        }
        tex.wrapMode = TextureWrapMode.Clamp;

        string cachePath = UIPathManager.GetCacheStreamAssetPath(path);
        if (!File.Exists(cachePath))
        {
            string localPath = UIPathManager.GetLocalStreamingAssetTexturePath(path);
            StartCoroutine(EasyDownload(localPath, delegate(WWW www)
            {
                if (www.error != null)
                {
                    Debug.LogWarning("Error Load Texture: " + www.url);
                }
                else
                {
                    tex.LoadImage(www.bytes);
                    BundleLocalIOManager.WriteThread(www.bytes, UIPathManager.GetUITextureAssetNameInAssetbunlde(path), Singleton<Client>.Instance.BundleManager.UpdateLocalCache, false);
                }
            }));
            return tex;
        }

        // With a cached file the image is read synchronously in a single Read of the whole length.
        FileStream fs = File.Open(cachePath, FileMode.Open);
        int length = (int)fs.Length;
        byte[] bytes = new byte[length];
        fs.Read(bytes, 0, length);
        fs.Close();
        tex.LoadImage(bytes);
        return tex;
    }
    #endregion
    #endregion

    /// <summary>
    /// Holds per-file missions in MissionList and, after Init, the request missions in
    /// AllMissionList. TreadCount counts WWW downloads started by DownLoadOneBundle,
    /// DownLoadOneBundleInBack and DownLoadMap against a cap of 5.
    /// </summary>
    public class DownLoadManager
    {
        //暂时不set
        private int mMaxTread = 5;
        private int TreadCount = 0;
        public List<DownLoadMission> MissionList = new List<DownLoadMission>();
        public List<DownLoadMission> AllMissionList = new List<DownLoadMission>();
        /// <summary>
        /// When true, DoNextMission starts a background download once no mission has work left.
        /// </summary>
        public bool backDownloadToogle = true;

        //检查队列，如果为满，拿下一个，满一个就拿两个
        private BundleManager mBundlemanager;

        public DownLoadManager()
        {
        }

        public void Init(List<DownLoadMission> missionList, BundleManager bm)
        {
            AllMissionList = missionList;
            mBundlemanager = bm;
        }

        public void ClearFiniShMission(DownLoadMission d)
        {
            AllMissionList.Remove(d);
        }

        public void DoNextMission(DownLoadMission okmiss)
        {
            // Disposes okmiss if all its files are done. It then continues the first mission that
            // still has files to start, otherwise the first mission in the list. Only when the
            // list is empty and every checked mission had finished does it start a background
            // download.
            bool isdie = true;

            if (okmiss.finishcount == okmiss.Urls.Count)
            {
                okmiss.DisPose();
                MissionList.Remove(okmiss);
            }

            foreach (DownLoadMission mission in MissionList)
            {
                if (mission == null)
                {
                }
                else
                {
                    //有一个任务完成与否都会影响马上执行其他任务
                    if (mission.finishcount != mission.Urls.Count)
                    {
                        //当前任务有未成功的需要下载的文件
                        isdie = false;
                    }
                    //在该任务中开始下一个文件下载
                    if (mission.haveFileNeedToDown)
                    {
                        DownLoadOneMission(mission);
                        return;
                    }
                }
            }
            //如果当前下载队列有任务，且任务还有待下载中，继续任务
            if (MissionList.Count != 0)
            {
                DownLoadOneMission(MissionList[0]);
                return;
            }

            if (!isdie)
            {
                return;
            }

            if (backDownloadToogle)
            {
                BeginDownLoadBack();
            }
        }

        public void ContinueMission(DownLoadMission mission)
        {
            DownLoadOneMission(mission);
        }

        //判断下载列表是否为空，如果为空，进入后台拆线
        public void BeginDownLoadBackIfNot()
        {
            if (MissionList == null)
            {
                BeginDownLoadBack();
            }
        }

        //开始后台拆线
        public void BeginDownLoadBack()
        {
            //欢迎界面状态下不进行后台拆线
            if (Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Welcome)
            {
                return;
            }

            // Does nothing in the Welcome state. Clearing list after SetMission is harmless
            // because SetMission copies the names into the mission's own Urls.
            string u = mBundlemanager.GetDownLoadBackResourse();
            //判断拆线资源是否已经下载了，如果是，就删除
            if (u != string.Empty)
            {
                DownLoadMission mission = new DownLoadMission();
                List<string> list = new List<string>();
                list.Add(u);
                mission.SetMission(list, null, null, null, null, null, ContinueMission, true, null, null);
                list.Clear();
                MissionList.Add(mission);
                PushMission();
            }
        }
        //加载入队列两种情况
        //1资源不足,此时callback,userData
        //2资源足够，不推入
        public bool DownLoadBundles(List<string> bundleList, List<string> dependcyList, MissionFinishedCallBack mfCallBack, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, object userData, BeginCallBack begin, FailCallBack fail)
        {
            if (bundleList.Count > 0)
            {
                DownLoadMission newMission = new DownLoadMission();
                // The success wrapper disposes and removes the mission, refills slots, and then
                // calls the caller's callback. missionFinish runs before it inside FinishOne, so
                // collection sees tmpBundles before DisPose clears them.
                newMission.SetMission(bundleList, dependcyList, mfCallBack, delegate(object userdata)
                {
                    newMission.DisPose();
                    MissionList.Remove(newMission);
                    PushMission();

                    if (callback != null)
                    {
                        callback(userdata);
                    }
                },
                                      delegate(object userdata, int listCount, int index)
                                      {
                                          // Slots are refilled after each finished file, so
                                          // waiting missions can start as soon as downloads free
                                          // up.
                                          PushMission();

                                          if (percallback != null)
                                          {
                                              percallback(userdata, listCount, index);
                                          }
                                      },
                                      userData,
                                      ContinueMission, false, begin, fail);
                //把任务丢到队列后代执行
                MissionList.Add(newMission);
                //最大线程申请完毕，释放资源
                PushMission();
            }
            else
            {
                Debug.LogWarning("Down Url Null !!!");
            }

            return true;
        }

        /// <summary>
        /// 下载新场景所需要的内容，新场景不判断是否有缓存，是有先加载。
        /// 当剩余空余量小于bundleList（其中如果有已经在下载队列中的资源，那么就下载一份）   则递归下载BundleList
        /// </summary>
        /// <param name="bundleList"></param>
        /// <returns></returns>
        public bool DownLoadBundlesDontLoad(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, object userData, BeginCallBack begin)
        {
            // No missionFinish is given, so downloaded bundles are not cached; they stay in
            // tmpBundles until the mission is disposed.
            DownLoadMission mission = new DownLoadMission();
            mission.SetMission(bundleList, null, null, callback, percallback, userData, ContinueMission, true, begin, null);

            // A null list leaves Urls null and an empty list leaves it empty; either way the
            // callback runs immediately.
            if (mission.Urls == null || mission.Urls.Count == 0)
            {
                Debug.Log("have no resouse to load");

                if (callback != null)
                {
                    callback(userData);
                }
            }
            else
            {
                MissionList.Add(mission);
                PushMission();
            }

            return true;
        }

        #region 下载
        //精灵动画主从关系：从必须后于依赖表中全部下载完毕。主优先于副
        private void PushMission()
        {
            //没有空位
            if (Full)
            {
                // Walks idle missions in order. Each may be held back by a dependency that another
                // working mission is downloading, or by reference clips that are not cached yet.
                return;
            }
            //如果队列不为空
            for (int i = 0; i < MissionList.Count; i++)
            {
                //不在下载状态，且不在下载完毕状态
                if (!(MissionList[i].Working || MissionList[i].bDownOver))
                {
                    bool isstart = true;
                    // The main bundle is the first name in the mission's dependency list. Missions
                    // created without one use the empty string.
                    string mainBundle = MissionList[i].CurdependcyList.Count > 0 ? MissionList[i].CurdependcyList[0] : string.Empty;
                    List<string> str = Singleton<BundleDependencyManager>.Instance.GetDependencyList(mainBundle);
                    if (str != null && str.Count > 0)
                    {
                        // If a working mission is downloading a dependency of this main bundle,
                        // that name is removed from this mission and the mission waits. For
                        // example, B's "hero" depends on "tex_b" while A is downloading "tex_b": B
                        // drops "tex_b" and starts on a later pass.
                        for (int j = 0; j < MissionList.Count; j++)
                        {
                            if (MissionList[j].Working)
                            {
                                for (int kk = 0; kk < MissionList[j].Urls.Count; kk++)
                                {
                                    if (str.Contains(MissionList[j].Urls[kk]))
                                    {
                                        if (MissionList[i].Urls.Contains(MissionList[j].Urls[kk]))
                                        {
                                            MissionList[i].Urls.Remove(MissionList[j].Urls[kk]);
                                        }
                                        isstart = false;
                                    }
                                }
                            }
                        }

                        if (isstart)
                        {
                            // Once nothing conflicts, uncached dependencies missing from Urls are
                            // inserted at the front. Dependencies that are already listed but now
                            // cached are removed.
                            for (int jj = 0; jj < str.Count; jj++)
                            {
                                if (!string.IsNullOrEmpty(str[jj]))
                                {
                                    if (!MissionList[i].Urls.Contains(str[jj]))
                                    {
                                        if (!mBundlemanager.m_mCacheBundle.ContainsKey(str[jj]))
                                        {
                                            MissionList[i].Urls.Insert(0, str[jj]);
                                        }
                                    }
                                    else
                                    {
                                        //如果依赖的包已经在列表里面出现
                                        if (mBundlemanager.m_mCacheBundle.ContainsKey(str[jj]))
                                        {
                                            MissionList[i].Urls.Remove(str[jj]);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (isstart)
                    {
                        // The mission also waits until every reference clip of its main bundle is
                        // in the cache.
                        List<string> listrefcilp = Singleton<BundleDependencyManager>.Instance.GetRefClip(mainBundle);
                        if (listrefcilp.Count > 0)
                        {
                            for (int j = 0; j < listrefcilp.Count; j++)
                            {
                                if (!string.IsNullOrEmpty(listrefcilp[j]))
                                {
                                    if (!mBundlemanager.m_mCacheBundle.ContainsKey(listrefcilp[j]))
                                    {
                                        isstart = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }


                    if (isstart)
                    {
                        //任务可以开始，开始一个任务
                        DownLoadOneMission(MissionList[i]);
                    }
                    // Stops as soon as the counter reaches the cap. Missions not reached are tried
                    // on the next PushMission.
                    if (Full)
                    {
                        break;
                    }
                }
            }
        }

        #region 队列方法

        /// <summary>
        /// 两种情况：1下载队列空位>需要下载的个数
        /// 2下载队列<需要下载的个数
        /// <returns></returns>
        public bool DownLoadOneMission(DownLoadMission mission)
        {
            // Starts files until the cap is reached. For example, with the cap at 5, a count of 3
            // and four files left, two start now. The other two start from FinishOne through
            // ContinueMission as slots free.
            while (mission.haveFileNeedToDown)
            {
                if (Full)
                {
                    break;
                }
                //播放预加载位置
                mission.Working = true;
                //下载一个文件
                string url = mission.Urls[mission.DownIndex++];
                mBundlemanager.DownLoadOneBundle(url, new BundleCallBack(mission.FinishOne), new FailCallBack(mission.FaildOne), mission.bc);
            }
            // Working stays true once the mission has started any file, so the result does not say
            // whether a file started in this call.
            return mission.Working;
        }

        public void BenginDownOne()
        {
            TreadCount++;
        }

        public void FiniShDownOne()
        {
            TreadCount--;
        }

        public bool Free
        {
            get
            {
                // Free means the count is below the cap. Full is true only when the count equals
                // the cap exactly.
                return TreadCount < mMaxTread;
            }
        }

        public bool Full
        {
            get
            {
                return TreadCount == mMaxTread;
            }
        }

        public int MaxThread
        {
            get
            {
                return mMaxTread;
            }
            set
            {
                mMaxTread = value;
            }
        }
        #endregion

        public void ClearThread()
        {
            TreadCount = 0;
        }
        #endregion
    }

    /// <summary>
    /// Tracks one list of URLs with two counters: DownIndex counts files started and finishcount
    /// counts files ended by either success or failure.
    /// </summary>
    public class DownLoadMission
    {
        public List<string> Urls;
        private List<string> mCurdependcyList = new List<string>();

        public DownLoadCallBack success;
        public FailCallBack failed;
        public DownLoadCallBackPerAsset perfile;
        public BeginCallBack bc;
        public object userdata;
        public int finishcount;
        public int DownIndex;
        public MissionFinishedCallBack missionFinish;
        private ContinueMissionCallBack continueMission;

        public bool backmission;
        public bool Working;
        public bool bDownOver;
        /// <summary>
        /// Used only on request missions, by DownLoadSubMission, to mark a request waiting for
        /// bundles another request is downloading.
        /// </summary>
        public bool bDowning = false;

        /// <summary>
        /// Bundles from successful files, kept until missionFinish consumes them or DisPose unloads
        /// them.
        /// </summary>
        private Dictionary<string, AssetBundle> tmpBundles = new Dictionary<string, AssetBundle>();

        public DownLoadMission()
        {
            Working = false;
            bDownOver = false;
            finishcount = 0;
            DownIndex = 0;
            success = null;
            failed = null;
            perfile = null;
            userdata = null;
            Urls = new List<string>(); ;
        }

        public List<string> CurdependcyList
        {
            get
            {
                return mCurdependcyList;
            }
        }

        public void DisPose()
        {
            // DisPose marks the mission finished and drops every callback. Remaining bundles get
            // Unload(false), which frees their data but keeps any objects already loaded from
            // them.
            Working = false;
            bDownOver = true;
            bDowning = false;
            success = null;
            failed = null;
            perfile = null;
            userdata = null;
            missionFinish = null;
            continueMission = null;
            Urls.Clear();
            mCurdependcyList.Clear();

            foreach (AssetBundle bundle in tmpBundles.Values)
            {
                bundle.Unload(false);
            }
            tmpBundles.Clear();
        }

        /// <summary>
        /// 设置当前任务
        /// </summary>
        /// <param name="bundleList"></param>
        /// <param name="dependcyList"></param>
        /// <param name="callback"></param>
        /// <param name="userData"></param>
        /// <param name="cmCallBack"></param>
        public void SetMission(List<string> bundleList, List<string> dependcyList, MissionFinishedCallBack mfCallBack, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, object userData, ContinueMissionCallBack cmCallBack, bool downloadback, BeginCallBack begin, FailCallBack fail)
        {
            if (bundleList == null)
            {
                Debug.Log("bundlelist is null");

                Urls = null;
            }
            else
            {
                // Names are copied into Urls, so the caller may clear or reuse its own list
                // afterwards.
                foreach (string str in bundleList)
                {
                    Urls.Add(str);
                }
            }

            success = callback;
            perfile = percallback;
            userdata = userData;
            missionFinish = mfCallBack;
            continueMission = cmCallBack;
            backmission = downloadback;
            bc = begin;
            failed = fail;

            if (dependcyList != null)
            {
                // The dependency list is kept by reference. DisPose clears it, which also empties
                // the caller's list.
                mCurdependcyList = dependcyList;
            }
        }
        /// <summary>
        /// 判断当前当前开始下一个文件下载
        /// </summary>
        public bool haveFileNeedToDown
        {
            // For example, with three URLs, DownIndex 2 gives true and DownIndex 3 gives false. An
            // empty list is always false.
            get
            {
                //初始值为0
                return Urls.Count != 0 && DownIndex < Urls.Count;
            }
        }

        public void FaildOne(string Url, string error, int errorType)
        {
            // A failure counts as a finished file. When the last file fails, success runs but
            // missionFinish does not, so collection is skipped for that mission.
            finishcount++;
            Debug.Log(Url + "||" + error);

            if (failed != null)
            {
                failed(Url, error, errorType);
            }

            if (finishcount < Urls.Count)
            {
                if (continueMission != null)
                {
                    continueMission(this);
                }
            }

            if (perfile != null)
            {
                perfile(userdata, Urls.Count, finishcount);
            }

            if (finishcount == Urls.Count)
            {
                Working = false;
                bDownOver = true;

                if (success != null)
                {
                    success(userdata);
                }
            }
        }

        public void FinishOne(string url, WWW w)
        {
            // Duplicate URLs and downloads without an asset bundle are logged and not stored, but
            // they still count as finished.
            finishcount++;
            //加载完毕，将相应资源存起来，相应下标合并
            if (!string.IsNullOrEmpty(url))
            {
                if (w != null)
                {
                    if (w.assetBundle != null)
                    {
                        if (!tmpBundles.ContainsKey(url))
                        {
                            tmpBundles.Add(url, w.assetBundle);
                        }
                        else
                        {
                            Debug.LogWarning("DownLoadMiss Error1 +  Url = " + url);
                        }
                    }
                    else
                    {
                        Debug.LogWarning("DownLoadMiss Error2 +  Url = " + url);
                    }
                }
                else
                {
                    Debug.LogWarning("DownLoadMiss Error3 +  Url = " + url);
                }
            }
            else
            {
                Debug.LogWarning("DownLoadMission Null Url Error");
            }

            // The next file is started before progress and completion are reported, so a slot
            // freed by this file is reused at once.
            if (finishcount < Urls.Count)
            {
                if (continueMission != null)
                {
                    continueMission(this);
                }
            }

            if (perfile != null)
            {
                perfile(userdata, Urls.Count, finishcount);
            }

            if (finishcount == Urls.Count)
            {
                Working = false;
                bDownOver = true;

                // missionFinish runs before success so the bundles are collected before a success
                // wrapper disposes the mission.
                if (missionFinish != null)
                {
                    missionFinish(mCurdependcyList, tmpBundles);
                }

                if (success != null)
                {
                    success(userdata);
                }
            }
        }
    }

    #region Force one
    /// <summary>
    /// failCount counts failed attempts of one URL within a run. Retry resets it to 0.
    /// </summary>
    public class ForceUrl
    {
        public string url;
        public int failCount;

        public ForceUrl(string url)
        {
            this.url = url;
            failCount = 0;
        }
    }

    public class ForceDownLoadManager
    {
        /// <summary>
        /// Raised by ForceDownLoadOne and lowered in its callbacks. MissionRoutine keeps it below
        /// MaxTread, which is 3.
        /// </summary>
        public int RunningTread = 0;
        //暂时不set
        public int MaxTread = 3;
        //强制下载只允许开一个线程
        public ForceDownLoadMission runningMission;
        //检查队列，如果为满，拿下一个，满一个就拿两个
        private BundleManager mBundlemanager;

        public ForceDownLoadManager()
        {
        }

        public void Init(BundleManager bm)
        {
            mBundlemanager = bm;
        }

        public bool DownLoadBundlesDontLoad(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, object userData, BeginCallBack begin, FailCallBack fail)
        {
            // A mission with no URLs calls back immediately. Otherwise it is handed to AddMission,
            // which may decline it.
            ForceDownLoadMission mission = new ForceDownLoadMission();
            mission.SetMission(bundleList, callback, percallback, userData, true, begin, fail);

            if (mission.Urls == null || mission.Urls.Count == 0)
            {
                Debug.Log("have no resouse to load");

                if (callback != null)
                {
                    callback(userData);
                }
            }
            else
            {
                AddMission(mission);
            }

            return true;
        }

        public void Retry(DownLoadCallBack callback)
        {
            // Puts previously failed URLs back in the queue with zero attempts, sets the new
            // callback, and restarts the routine. Because runningMission is cleared first,
            // AddMission always accepts the mission.
            if (runningMission != null)
            {
                runningMission.Retry(callback);
                ForceDownLoadMission tmp = runningMission;
                runningMission = null;
                Debug.Log("Retry mission urls size = " + tmp.Urls.Count);
                AddMission(tmp);
            }
        }

        private void AddMission(ForceDownLoadMission mission)
        {
            if (mission == null)
            {
                return;
            }

            // A mission is started when none is running or no downloads are counted. Otherwise the
            // call returns without keeping the new mission.
            if (runningMission == null || RunningTread == 0)
            {
                runningMission = mission;
                mBundlemanager.StartCoroutine(MissionRoutine());
            }
            else
            {
                return;
            }
        }

        #region CoRoutine

        public IEnumerator MissionRoutine()
        {
            // Three cases: no mission ends at once; downloads still counted at start report error
            // 5; otherwise the queue is processed.
            if (runningMission == null)
            {
            }
            else if (RunningTread != 0)
            {
                if (runningMission.failed != null)
                {
                    //内部错误码
                    runningMission.failed(null, "SystemError", 5);
                }
            }
            else
            {
                //线程数 = 0;
                RunningTread = 0;
                while (true)
                {
                    while (RunningTread >= MaxTread)
                    {
                        //超过线程数等待 0.5s
                        yield return new WaitForSeconds(0.5f);
                    }
                    // The loop ends only when the queue is empty with no downloads outstanding, or
                    // when Failed() trips, which leaves the remaining queued URLs undone.
                    if (runningMission.Urls.Count == 0)
                    {
                        if (RunningTread == 0)
                        {
                            break;
                        }
                        // A failed download is queued again only when it ends, so wait for those still running.
                        yield return new WaitForSeconds(0.5f);
                        continue;
                    }
                    //执行过程中如果任务批判定任务失败则失败退出
                    if (runningMission.Failed())
                    {
                        break;
                    }
                    ForceUrl url = runningMission.Urls.Dequeue();
                    //除去空条目
                    if (url.url != string.Empty)
                    {
                        if (!mBundlemanager.m_mCacheBundle.ContainsKey(url.url))
                        {
                            // A name already cached counts as finished through FinishOne(null)
                            // without downloading.
                            mBundlemanager.ForceDownLoadOne(url, runningMission.FinishOne, runningMission.FaildOne, runningMission.bc);
                        }
                        else
                        {
                            runningMission.FinishOne(null);
                        }
                    }
                }
                //当所有资源已经开开始时执行done+run=0等待所有阿草量
                while (RunningTread > 0)
                {
                    // Waits in 2-second steps for downloads still running, for example after an
                    // early exit on Failed().
                    yield return new WaitForSeconds(2f);
                }
                //当所有资源已经下载操作结束后，开始做后续动作，如果成功则进入大厅，失败则提示错误
                if (runningMission.Success())
                {
                    Debug.Log("runningMission.success(runningMission.userdata);");
                    // Success() only checks the failure counters. A run in which some URLs used up
                    // all three attempts still reports success while fewer than 30 did and the
                    // streak is below 10.
                    runningMission.success(runningMission.userdata);
                }
                else
                {
                    Debug.Log("runningMission.failed(runningMission.lastErrorUrl, runningMission.lastError);");
                    runningMission.failed(runningMission.lastErrorUrl, runningMission.lastError, 0);
                }
            }
            Debug.Log("down load mission end");
        }

        #endregion

        public void IncThread()
        {
            RunningTread++;
        }

        public void DecThread()
        {
            RunningTread--;
        }
    }

    public class ForceDownLoadMission
    {
        /// <summary>
        /// 进入强制下载模式条件：全表下载表中内容一旦失败则失败， 搜柬埔寨出错,主界面下载
        /// </summary>
        public Queue<ForceUrl> Urls = new Queue<ForceUrl>();//如果连续10次下载失败，将该实体销毁

        /// <summary>
        /// 连续错误文件计数器
        /// </summary>
        public int mContineFailCount;//mContineFailCount 连续失败数

        /// <summary>
        /// 下载失败队列（每个Url最大三次机会；整个队列不能等于10）
        /// 在强制下载队列判断是不是全部下载完成的依据是      1urlqueue+failurl==count &&  failurlingcount==0
        /// </summary>
        public Queue<ForceUrl> UrlsFailed = new Queue<ForceUrl>();

        /// <summary>
        /// 错误条目达到10，将该部分的两个Queue销毁，重置暂时同样适用连续失败数方式
        /// </summary>
        public int MaxRetryCount = 3;

        /// <summary>
        /// 错误上限，超过上限则底ForceDownLoadMission实体
        /// </summary>
        public int MaxUnloadUrl = 30;

        /// <summary>
        /// 连续错误上限，取消，让他不重试，到结束时依然连续错误，则讲所有资源归零（本队列本次的size）重来
        /// </summary>
        public int MaxCoutineFail = 10;

        /// <summary>
        /// Queue size at SetMission, used as the progress total. Requeued retries do not change it.
        /// </summary>
        private int totalUrlCount;

        //确切的任务 在整个队列结束完成后执行
        public DownLoadCallBack success;
        public FailCallBack failed;
        public DownLoadCallBackPerAsset perfile;
        public BeginCallBack bc;
        public object userdata;
        public int finishcount;
        public string lastErrorUrl;
        public string lastError;




        private void DisPose()
        {
            // Resets the streak, callbacks and queue. UrlsFailed and finishcount are kept.
            mContineFailCount = 0;
            success = null;
            failed = null;
            perfile = null;
            userdata = null;
            Urls.Clear();
        }

        /// <summary>
        /// For example, queue [c,d] with UrlsFailed [a] becomes [a,c,d] in the queue, each with
        /// failCount reset to 0, and an empty failure queue.
        /// </summary>
        public void Retry(DownLoadCallBack callback)
        {
            mContineFailCount = 0;
            success = callback;

            while (Urls.Count > 0)
            {
                ForceUrl tmp = Urls.Dequeue();
                UrlsFailed.Enqueue(tmp);
            }
            while (UrlsFailed.Count > 0)
            {
                ForceUrl tmp = UrlsFailed.Dequeue();
                tmp.failCount = 0;
                Urls.Enqueue(tmp);
            }
        }
        /// <summary>
        /// 设置当前任务,失败回调要重写
        /// </summary>
        /// <param name="bundleList"></param>
        /// <param name="callback"></param>
        /// <param name="userData"></param>
        public void SetMission(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, object userData, bool downloadback, BeginCallBack begin, FailCallBack fail)
        {
            // Resets the mission first, so reusing a mission drops its earlier queue and
            // callbacks.
            DisPose();
            if (bundleList == null)
            {
                Debug.Log("bundlelist is null");
            }
            else
            {
                foreach (string str in bundleList)
                {
                    Urls.Enqueue(new ForceUrl(str));
                }
            }
            totalUrlCount = Urls.Count;
            failed = fail;
            success = callback;
            perfile = percallback;
            userdata = userData;
        }

        /// <summary>
        /// For example, one URL failing three times is requeued after its first and second failures
        /// and moved to UrlsFailed after the third. Each failure also adds 1 to the streak.
        /// </summary>
        public void FaildOne(ForceUrl Url, string error, int errorType)
        {
            //连续失败数每次失败递增
            mContineFailCount++;

            Debug.Log(Url.url + "||" + error);

            lastErrorUrl = Url.url;
            lastError = error;
            Url.failCount++;
            if (Url.failCount < MaxRetryCount)
            {
                Urls.Enqueue(Url);
            }
            else
            {
                UrlsFailed.Enqueue(Url);
            }
        }
        public void FinishOne(WWW w)
        {

            // Once the failure limits are reached, later completions are ignored and progress is
            // not reported.
            if (Failed())
            {
                return;
            }

            //一次下载成功，结束本次索引，开始下次加载
            finishcount++;
            //并且连续失败数清零
            mContineFailCount = 0;
            //完成一个丢出结果回馈,强制下载不丢结果，因为对过程不敢兴趣
            if (perfile != null)
            {
                perfile(userdata, totalUrlCount, finishcount);
            }
        }

        //当满足连续10条或者累计结束数为30一个时，条目失败，不再循环
        public bool Failed()
        {
            // For example, 10 failures in a row without a success between them, or 30 URLs that
            // used up their attempts, end the run.
            if (mContineFailCount >= MaxCoutineFail)
            {
                return true;
            }
            if (UrlsFailed.Count >= MaxUnloadUrl)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 连续失败必须小于10个；强制下载队列中仍然下载失败的条目必须小于三十个
        /// </summary>
        public bool Success()
        {
            // Exactly the negation of Failed(), checked after all downloads have ended.
            if (mContineFailCount < MaxCoutineFail && UrlsFailed.Count < MaxUnloadUrl)
            {
                return true;
            }
            return false;
        }
    }
    #endregion
}
