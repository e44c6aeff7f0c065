using UnityEngine;
using Xunit;

public class UISliderSoundTests : SceneTest
{
    [Fact]
    public void MovesBetweenATenthAndEightTenthsFromTheLastTickPlayTheProgressSound()
    {
        var slider = new GameObject("Slider").AddComponent<UISliderSound>().GetComponent<UISlider>();
        EngineHost.Frame();
        AudioSource tick = GameObject.Find("SOUND_int_progress_bar").GetComponent<AudioSource>();

        slider.sliderValue = 0.95f;
        Assert.False(tick.isPlaying);
        slider.sliderValue = 0.85f;
        Assert.True(tick.isPlaying);

        EngineHost.Run(0.3f);
        slider.sliderValue = 0.05f;
        Assert.False(tick.isPlaying);
    }
}
