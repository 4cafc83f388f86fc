/*
 * Loads named assets from the asset bundle of a download held in mWWWdata, which callers assign;
 * Load returns null when there is no download or no bundle.
 */
using UnityEngine;

public class DataLoader : Singleton<DataLoader> 
{
    public WWW mWWWdata;

    public object Load(string filename)
    {
        if(mWWWdata == null)
        {
            return null;
        }

        AssetBundle assetBundle = mWWWdata.assetBundle;

        if (assetBundle != null)
        {
            Object x = assetBundle.Load(filename);
            return x;
        }
		
		return null;
	}

    public void UnLoad()
    {
        AssetBundle assetBundle = mWWWdata.assetBundle;
        assetBundle.Unload(true);
    }

    public void CloseData()
    {
		if (mWWWdata == null) return;

		if (mWWWdata.assetBundle != null)
		{
			mWWWdata.assetBundle.Unload(true);
			// Cleared only after a successful unload.
			mWWWdata = null;
		}
        
    }
}
