/*
 * Checks when UISliderSound plays the progress tick as the slider value changes.
 */
using UnityEngine;
using Xunit;

public class UISliderSoundTests : SceneTest
{
    [Fact]
    public void MovesBetweenATenthAndEightTenthsFromTheLastTickPlayTheProgressSound()
    {
        var slider = new GameObject("Slider").AddComponent<UISliderSound>().GetComponent<UISlider>();
        EngineHost.Frame();
        AudioSource tick = Source("int_progress_bar");

        // Moving to 0.95 is too small a step to tick, while 0.85 is far enough to play.
        slider.sliderValue = 0.95f;
        Assert.False(tick.isPlaying);
        slider.sliderValue = 0.85f;
        Assert.True(tick.isPlaying);

        EngineHost.Run(0.3f);
        // A jump to 0.05 from the tick at 0.85 is at the eight-tenths limit and plays nothing.
        slider.sliderValue = 0.05f;
        Assert.False(tick.isPlaying);
    }
}
