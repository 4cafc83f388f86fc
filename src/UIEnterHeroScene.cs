/*
 * Confirmation box that names a scene; OnOKClicked runs the pressed callback, if one is set, and
 * then destroys the box.
 */
using UnityEngine;

public class UIEnterHeroScene : MonoBehaviour 
{
    public UILabel m_SceneName;

	void Start () 
    {
	
	}

    public EnterHeroSceneBox.OnPressed pressed;
    public void PutData2UI(string scenename)
    {
        m_SceneName.text=scenename;
    }
    
    void OnOKClicked()
    {
        if (pressed != null)
        {
            pressed();
        }
        GameObject.Destroy(this.gameObject);
    }
    
}
