/*
 * Plays a click sound when the attached UISlider moves more than 0.1 and less than 0.8 from the
 * value at the last click. For example, a move from 0.50 to 0.55 stays silent and a move on to
 * 0.62 clicks.
 */
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class UISliderSound : MonoBehaviourExt
{
    private float prevValue = 1;

    void Start()
    {
        gameObject.GetComponent<UISlider>().onValueChange += OnValueChanged;
        prevValue = gameObject.GetComponent<UISlider>().sliderValue;
    }

    void OnValueChanged(float val)
    {
        var delta = Mathf.Abs(prevValue - val);
        if (delta > 0.1f && delta < 0.8f)
        {
            prevValue = val;
            UtilScripts.SoundManager.Play("int_progress_bar");
        }
    }

}
