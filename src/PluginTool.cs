/*
 * Wraps an Android Java plugin object and Android context calls in a singleton. Init creates the
 * plugin object once, passes it the alert title, button label and indexed error strings, and asks
 * it to initialise. If that works, or the object already exists, it reads the app's external files
 * directory into the static persistentDataPath. Several other methods call the plugin object
 * without a null check, so Init must run first. GetDllMd5 hashes the managed game assembly, but
 * only on formal Android builds.
 */
using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

#pragma warning disable 0162 //不会执行的语句的警告
public class PluginTool : Singleton<PluginTool>
{
    private AndroidJavaObject m_Obj_Activity;

    /// <summary>
    /// Set these before Init: they are copied into the Java object only when it is first created,
    /// one index at a time.
    /// </summary>
    public string[] errorInfos = null;
    public string errorTitle = string.Empty;
    public string okLabel = string.Empty;

    public static string persistentDataPath;

    public bool Init()
    {
        return InitAndroidPlugin();
    }

    private bool InitAndroidPlugin()
    {
        if (m_Obj_Activity == null)
        {
            m_Obj_Activity = new AndroidJavaObject("com.lk.arthur.PluginTool");
            m_Obj_Activity.Set("alertTitle",errorTitle);
            m_Obj_Activity.Set("okBtnLabel",okLabel);
            if(errorInfos != null)
            {
                for(int i = 0,count = errorInfos.Length;i < count;i ++)
                {
                    m_Obj_Activity.Call("SetInfoString", i, errorInfos[i]);
                }
            }
            // If this returns false, Init exits without setting persistentDataPath but keeps the
            // object, so a later Init skips creation and goes straight to reading the path.
            if(!m_Obj_Activity.Call<bool>("Init"))
                return false;

        }

        //get persistentDataPath from java code directly
        persistentDataPath = GetAndroidPersistentDataPath();
        return true;
    }

    string GetAndroidPersistentDataPath()        
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");            
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");            
        AndroidJavaObject context = jo.Call<AndroidJavaObject>("getBaseContext");               
        //此处取出了外部存储设备中2级目录
        AndroidJavaObject file = context.Call<AndroidJavaObject>("getExternalFilesDir",null);
        // A trailing slash is added so file names can be appended directly.
        string cachePath = file.Call<string>("getPath") + "/";           
        Debug.LogWarning("persistentDataPath : "+ cachePath);
        return cachePath;            
    }            

    public void HitHard()
    {
        // The device vibrates only when a system config exists and has Shake turned on.
        if(Singleton<Client>.Instance.systemConfig != null && Singleton<Client>.Instance.systemConfig.Shake)
        {
            m_Obj_Activity.Call("HitHard");
        }
    }

    public bool HasDataFile(string path)
    {
            return m_Obj_Activity.Call<bool>("DataExist", path);
    }

    //得到正式包所在路径
    public string GetAndroidFormalVersionDataPath()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        string cachePath = jo.Call<string>("getPackageCodePath");
        // Builds a jar:file URL pointing at the assetbundles folder inside the installed package's
        // assets.
        cachePath = "jar:file://" + cachePath + "!/assets/assetbundles/";

        Debug.LogWarning("AndroidFormalVersionDataPath : " + cachePath);

        return cachePath;
    }

    public bool HasFile(string path)
    {
        return m_Obj_Activity.Call<bool>("FileExist",path);
    }

    void DisableLockScreen()
    {
    }

    void EnableLockScreen()
    {
    }

    static int TraceMemory()
    {
        return 0;
    }	

    public void LockScreen(bool bEnable)
    {
        if(bEnable)
            EnableLockScreen();
        else
        {
            DisableLockScreen();
        }
    }

    public void TraceMemoryInfo(string info)
    {
        if(info != null)
            MonoBehaviour.print(info);
        // GetTotalMemory(true) forces a collection before measuring; integer division rounds down
        // to whole megabytes, so 3.9 MB prints as 3M.
        MonoBehaviour.print("gc use: "+ System.GC.GetTotalMemory(true)/1024/1024+"M");
        
        TraceMemory();
    }

    public int GetMemory()
    {
        return TraceMemory();
    }
	
    public void Install(string file)
    {
         m_Obj_Activity.Call("InstallApk",file);
     }

     public string GetMacAddress()
     {

         string address = string.Empty;
         address = string.Empty;
         return address;
    }

     public bool IsRunning(string apk)
     {
          return m_Obj_Activity.Call<bool>("IsRunning", apk);
     }
    
    string GetAndroidDLLMd5()
    {
        string strPath = Application.dataPath + "assets/bin/Data/Managed/Assembly-CSharp.dll";
        // A missing assembly file gives an empty string with a warning, the same result as on
        // non-formal builds.
        if (!File.Exists(strPath))
        {
            Debug.LogWarning("DLL Not Exist :" + strPath);
            return string.Empty;
        }

        FileStream fs = File.Open(strPath, FileMode.Open);
        int iLen = (int)fs.Length;
        byte[] buf = new byte[iLen];
        fs.Read(buf, 0, iLen);
        fs.Close();
        return MD5.Encrypt(buf);
    }

    public string GetDllMd5()
    {
        // Outside formal Android builds the result is always an empty string.
        if (ClientInitController.IsAndroidFormalVersion())
        {
            return GetAndroidDLLMd5();
        }
        else
        {
            return string.Empty;
        }
    }
}
#pragma warning restore 0162
