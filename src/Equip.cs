/*
 * Swaps sprites in animation clips from a default body and weapon set to an equipped set.
 * SetDefault and SetEquip load sprite lists from bundles by name. Change then works on a duplicate
 * of a clip and swaps each keyframe sprite whose name matches a default sprite for the equipped
 * sprite at the same array index. A part is replaced only when both its default and its equipped
 * set are loaded, and the two arrays are paired by position.
 */
using UnityEngine;
using EasyMotion2D;

public class Equip {
	EquipAsset m_DefaultBody = null;
	EquipAsset m_DefaultWeapon = null;
	
	EquipAsset m_EquipBody = null;
	EquipAsset m_EquipWeapon = null;

    public void SetDefault(string strBody,string strWeapon)
    {
        // A null, empty or "0" name leaves the earlier value in place instead of clearing it; a
        // loaded object that is not an EquipAsset is stored as null.
        if (!string.IsNullOrEmpty(strBody) && strBody != "0")
        {
            m_DefaultBody = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strBody), string.Empty, true, typeof(Object)) as EquipAsset;
        }

        if (!string.IsNullOrEmpty(strWeapon) && strWeapon != "0")
        {
            m_DefaultWeapon = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strWeapon), string.Empty, true, typeof(Object)) as EquipAsset;
        }
    }

    

    public void SetEquip(string strBody, string strWeapon)
    {
        if (!string.IsNullOrEmpty(strBody) && strBody != "0" )
        {
            m_EquipBody = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strBody), string.Empty, true, typeof(Object)) as EquipAsset;
        }

        if (!string.IsNullOrEmpty(strWeapon) && strWeapon != "0")
        {
            m_EquipWeapon = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strWeapon), string.Empty, true, typeof(Object)) as EquipAsset;
            
        }
    }

    public SpriteAnimationClip Change(SpriteAnimationClip clip)
    {
    
		// With no equipment loaded, the caller gets back the very clip it passed in.
		if(m_EquipBody == null && m_EquipWeapon == null)
		{
			return clip;
		}
		
        // Replacement works on the clip returned by Duplicate, not on the one passed in.
        SpriteAnimationClip newClip = SpriteAnimationClip.Duplicate(clip,true);
		if(m_DefaultBody != null && m_EquipBody != null)
			ReplaceSpriteInClipKeyframe(newClip,m_EquipBody.m_Sprites,m_DefaultBody);
		
		if(m_DefaultWeapon != null && m_EquipWeapon != null)
			ReplaceSpriteInClipKeyframe(newClip,m_EquipWeapon.m_Sprites,m_DefaultWeapon);

        return newClip;
    }

    public static void ReplaceSpriteInClipKeyframe(SpriteAnimationClip clip, EasyMotion2D.Sprite[] dest, EquipAsset defaultEquip)
    {
        // Sprite names are compared by string hash code, so two names with equal hashes count as
        // the same sprite.
        int[] srccodes = new int[defaultEquip.m_Sprites.Length];
        for (int k = 0; k < srccodes.Length; k++)
        {
            srccodes[k] = defaultEquip.m_Sprites[k].name.GetHashCode();

        }

        foreach (SpriteAnimationComponent component in clip.subComponents)
        {
            ReplaceSpriteInComponent(component, dest, srccodes);
        }
    }

    public static void ReplaceSpriteInComponent(SpriteAnimationComponent component,EasyMotion2D.Sprite[] dest, int[] srccodes)
    {
        int[] codes = new int[component.keyFrames.Length];
        for (int i = 0; i < codes.Length; i++)
        {
            if (component.keyFrames[i].sprite != null)
            {
                codes[i] = component.keyFrames[i].sprite.name.GetHashCode();
            }
            else
            {
                // int.MinValue marks a keyframe with no sprite; it matches only if some default
                // sprite's name hashes to that value.
                codes[i] = int.MinValue;
            }
        }

        for (int i = 0; i < codes.Length; i++)
        {
            int index = -1;
            // The first match wins, so if default names repeat, the lower index is used; a
            // keyframe matching default index 2 takes dest[2].
            for (int j = 0; j < srccodes.Length; j++)
            {
                if (codes[i] == srccodes[j])
                {
                    index = j;
                    break;
                }
            }

            // If nothing matches, or the match lies beyond the end of the equipped array, the
            // keyframe keeps its sprite.
            if (index >= 0 && index < dest.Length)
            {
                component.keyFrames[i].sprite = dest[index];
            }

        }
    }
}
