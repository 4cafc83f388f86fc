/*
 * Spawns a frame-animated effect under a parent and, for one-shot playback, calls a completion
 * handler. PlayEffect loads the effect prefab, fills its BoultAnimation with 16 frame names chosen
 * by EffectType, and either loops the animation or plays it for 1.5 seconds. After one-shot
 * playback it calls handle with the given id and data, clears the animation and destroys the
 * object. Disabling an instance stops its coroutines and destroys its GameObject.
 */
using UnityEngine;
using System.Collections;
using net_protocol;
using System.Collections.Generic;

public class MineEffect : MonoBehaviour
{
    public delegate void OnPlayEffectEnd(int id,S2CHoleList data1,S2CLandList data2);
    public AudioClip audioClip;
    void OnDisable()
    {
        base.StopAllCoroutines();
        Destroy(this.gameObject);
    }

    public void PlayAudio()
    {
        StartCoroutine(PlaySound());
    }

    IEnumerator PlaySound()
    {
               
        // The sound starts 0.5 seconds after the effect, at the music-effect volume from Helper.
        yield return new WaitForSeconds(0.5f);
        NGUITools.PlaySound(audioClip, (float)Helper.GetMusicEffectVal());
       
    }

    public static void PlayEffect(int id, S2CHoleList data1, S2CLandList data2, GameObject parent, Vector3 pos,EffectType type, bool loop, OnPlayEffectEnd handle)
    {
        //特效
        GameObject EffectPrefab = Resources.Load("Prefab/UI/GvG/GvgRes/MineEffect") as GameObject;
        GameObject EffectObj = NGUITools.AddChild(parent, EffectPrefab);
        EffectObj.transform.localPosition = pos;

        //持续时间
        float holdTime = 1.5f;
        List<string> spList = new List<string>();
        
        switch (type)
        {
            case EffectType.Mine:
                {
                    
                    //获取连续贞spriteName
                    for (int i = 0; i < 16; i++)
                    {
                        // The d2 format pads the index, so the names end in 00 through 15.
                        spList.Add(string.Format("KCCJ_{0:d2}", i));
                    }
                    
                }
                break;
            case EffectType.FarmHarvest: //收获
                {
                    
                    //获取连续贞spriteName
                    for (int i = 0; i < 16; i++)
                    {
                        spList.Add(string.Format("NCCJ{0:d2}", i));
                    }
                    
                }
                break;
            case EffectType.FarmFood:
                {
                    
                    //获取连续贞spriteName
                    for (int i = 0; i < 16; i++)
                    {
                        spList.Add(string.Format("NCLZ_{0:d2}", i));
                    }

                }
                break;
            // Any other type adds no frames.
            default:
                break;
        }

        BoultAnimation ani = EffectObj.GetComponent<BoultAnimation>();
        ani.ClearSpriteList();

        for (int i = 0; i < spList.Count; i++)
        {
            ani.ScaleX = 1.0f;
            ani.ScaleY = 1.0f;
            ani.SetSpriteName(spList[i]);
        }
        //设置帧率
        ani.mFPS = 10;
        // A looping effect never calls handle and is not destroyed here.
        if (loop)
        {
            ani.Play();
        }
        else
        {
            //audio file
            MineEffect me = EffectObj.GetComponent<MineEffect>();
            if (me != null)
            { 
                // Only Mine plays a sound, and only for one-shot playback on a prefab that carries
                // MineEffect.
                if(type == EffectType.Mine)
                    me.PlayAudio();
            }
            
            // One-shot playback needs a non-null handle; the callback runs it before clearing and
            // destroying the effect.
            ani.PlayOneMoment(holdTime, -1, () =>
            {
                handle(id, data1, data2);
                ani.DestroyAll();
                ani = null;
                Destroy(EffectObj);
            });


        }


    }
    
   
}
