/*
 * Loops a slider. Its value is accumulated seconds times the frame delta and drops back to 0 on
 * reaching 1, so at 60 fps one cycle takes about a minute.
 */
using UnityEngine;

public class UILoad : MonoBehaviour
{
    public UISlider Slider;
    float mTotalTime = 0f;
    void Start()
    {
    }

    void Update()
    {
        if (Slider.sliderValue < 1)
        {
            mTotalTime += Time.deltaTime;
            Slider.sliderValue = mTotalTime * Time.deltaTime;
        }
        else
        {
            Slider.sliderValue = 0;
            mTotalTime = 0;
        }
    }
}
