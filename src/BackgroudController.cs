/*
 * Each enable sends OnSetBG to every listener with a new CListenBgOpen holding this object, width
 * and height; listeners without that handler are skipped without error.
 */
using UnityEngine;


public class CListenBgOpen{
    public GameObject bg;
    public int width;
    public int height;

    public CListenBgOpen(GameObject bg, int width, int height){
        this.bg = bg;
        this.width = width;
        this.height = height;
    }

}

public class BackgroudController : MonoBehaviour {

    public GameObject[] listener;
    public int width;
    public int height;

    void OnEnable() {
        for (int i = 0; i < this.listener.Length;i++ )
        {
            this.listener[i].SendMessage("OnSetBG", new CListenBgOpen(this.gameObject, this.width, this.height), SendMessageOptions.DontRequireReceiver);
        }
    }
}
