/*
 * Caches one material per key. On the first request for a key, it creates a material showing a
 * default icon, starts a bundle download, and stores an entry marked as not loaded. When the
 * download finishes, the real texture replaces the default and the bundle is destroyed. The entry
 * is then marked loaded, and the requesting UITexture and any that asked during loading are
 * refreshed. Release methods destroy the materials and drop their entries.
 */
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 图片管理
/// </summary>
public class TextureMgr : Singleton<TextureMgr>
{
	/// <summary>
	/// 纹理贴图集合
	/// </summary>
	private Dictionary<string, MaterialData> mTextures = new Dictionary<string, MaterialData>();

	public UnityEngine.Material GetMaterialPath(string PathName,UITexture text,bool bSetSize = false)
	{
		string resname = "Assets/Resources/" + PathName + ".png" ;
		// Only the file name is the key, so two paths with the same file name share one entry.
		string sKey = GetFileName(PathName) ;
		return GetMaterialBase(sKey,resname,text,bSetSize);
	}

	private string GetFileName(string path)
	{
		return Path.GetFileName(path); 
	}

	/// <summary>
	/// 获取图片
	/// </summary>
	/// <param name="TextName">文件名字</param>
	/// <returns></returns>
	public UnityEngine.Material GetMaterial(string TextName,UITexture text)
	{
		string resname = "Assets/Resources/Textures/UI/Icon/" + TextName + ".png" ;
		return GetMaterialBase(TextName,resname,text);
	}

	public UnityEngine.Material GetMaterialSkill(string TextName,UITexture text)
	{
		string resname = "Assets/Resources/Textures/UI/SkillIcon/" + TextName + ".png" ;
		// The "SkillIcon/" prefix keeps skill keys apart from icon keys of the same name.
		return GetMaterialBase("SkillIcon/" + TextName,resname,text);
	}

	private UnityEngine.Material GetMaterialBase(string textname, string pathname,UITexture text,bool bSetSize = false)
	{
		// Repeat requests get the same material, and while it loads the asking texture is queued
		// for a refresh.
		if (mTextures.ContainsKey(textname))
		{
			MaterialData data;
			mTextures.TryGetValue(textname,out data);
			if(!data.load)
			{
				//正在加载中时 将所有使用此图片的UITexture 加入需求表
				data.needs.Add(text);
			}
			return data.material;
		}

		//未创建贴图 先创建贴图 		
		UnityEngine.Shader shader = UnityEngine.Shader.Find( "Unlit/Transparent Colored" );
		UnityEngine.Material mat = new UnityEngine.Material(shader);
		mat.mainTexture = UnityEngine.Resources.Load("DefaultAsset/icon/Default_icon") as UnityEngine.Texture;
		//加载图片
		List<string> bundles = new List<string>(){pathname};
		// The callback looks the entry up by key again and acts only when it finds one.
		// ReleaseMaterial removing the key therefore leaves the callback doing nothing.
		Singleton<Client>.Instance.BundleManager.DownLoadBundlesAndDependency(bundles,(context)=>{
			MaterialData matdata = null;
			if(mTextures.ContainsKey(textname))
			{
				mTextures.TryGetValue(textname,out matdata);
			}
			if(matdata != null)
			{			
				mat.mainTexture = Singleton<Client>.Instance.BundleManager.LoadBundleResource(pathname) as UnityEngine.Texture;
				//卸载图片资源
				Singleton<Client>.Instance.BundleManager.DestroyBundle(pathname);
				//修改标记，表示图片已加载完
				matdata.load = true;
				//刷新调用此图片的UITexture
				if(null != text)
				{
					text.MarkAsChanged();
					if(null != text.panel)
					{
						text.panel.ChangeMtl = true;
					}
					// Scales the widget to the texture's pixel size and keeps its z scale, or uses
					// 0 by 0 when no texture was loaded.
					if(bSetSize)
					{
						float w = 0;
						float h = 0;
						if(null != matdata.material.mainTexture)
						{
							w = matdata.material.mainTexture.width;
							h = matdata.material.mainTexture.height;
						}
						float depth = text.transform.localScale.z;
						text.transform.localScale = new UnityEngine.Vector3(w,h, depth);
					}
				}

				foreach(UITexture t in matdata.needs)
				{
					if(null != t)
					{
						t.MarkAsChanged();
						if(null != t.panel)
						{
							t.panel.ChangeMtl = true;
						}
					}
				}
				// Cleared after the refresh so that no texture is refreshed twice.
				matdata.needs.Clear();
			}
		});

		MaterialData newData = new MaterialData();
		newData.material = mat;
		newData.load = false;
		newData.needs = new List<UITexture>();
		mTextures.Add(textname,newData);
		return mat;
	}

	/// <summary>
	/// 释放贴图
	/// </summary>
	public void ReleaseMaterial(string textname)
	{
		MaterialData data; 
		if(mTextures.TryGetValue(textname,out data))
		{
			// Destroys the material, not its texture, and removes the key so that a later request
			// creates a new one.
			UnityEngine.Object.Destroy(data.material);
			mTextures.Remove(textname);
		}
	}

	/// <summary>
	/// 释放一切贴图
	/// </summary>
	public void ReleaseAll()
	{
		// Destroys only materials that have a main texture, but clears every entry afterwards.
		foreach(MaterialData data in mTextures.Values)
		{
			if(data != null){
				if(data.material != null)
				{
					if(data.material.mainTexture != null)
					{
						UnityEngine.Object.Destroy(data.material);
					}
				}
			}				
		}
		mTextures.Clear();
	}	
}
