/*
 * Controls one instantiated box. SetMessage and SetTitle fill its labels and skip empty strings.
 * OK runs the stored callback and then destroys the box.
 */
using UnityEngine;

public class StoreHouseBoxController : MonoBehaviour
{
    public UILabel boxContent;
    public UILabel hpContent;
    public UILabel titleLabel;
    public StoreHouseBox.OnBtnPressed pressed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetMessage(string content1, string content2, bool colorGreen)
    {
        if (!string.IsNullOrEmpty(content1))
        {
            boxContent.text = content1;
        }
        if (!string.IsNullOrEmpty(content2))
        {
            hpContent.text = content2;
            // Green is applied only when the second line has text; false leaves the label's
            // existing color.
            if (colorGreen)
            {
                hpContent.color = Color.green;
            }
        }
    }

    public void SetTitle(string title)
    {
        if (!string.IsNullOrEmpty(title))
        {
            titleLabel.text = title;
        }
    }

    /// <summary>
    /// The callback runs before Destroy; with no callback set, the click just closes the box.
    /// </summary>
    void OnOKClicked()
    {
        if (pressed != null)
        {
            pressed();
        }
        Destroy(this.gameObject);
    }
}
