/*
 * Feeds mouse-down and mouse-up positions to a horizontal swiper with a 10-unit band and counts
 * its swipe and antiswipe callbacks.
 */
using UnityEngine;
using UtilScripts;
using Xunit;

public class SwiperTests : SceneTest
{
    private int _swipes;
    private int _antiswipes;
    private bool _allowed = true;

    public SwiperTests()
    {
        var swiper = new GameObject("Swiper").AddComponent<Swiper>();
        swiper.swipeType = Swiper.SwipeType.Horisontal;
        swiper.topShift = 10;
        swiper.botShift = 10;
        swiper.Init(() => _swipes++, () => _antiswipes++, () => _allowed);
    }

    private void Swipe(Vector3 from, Vector3 to)
    {
        EngineHost.Mouse(from, true);
        EngineHost.Frame();
        EngineHost.Mouse(to, false);
        EngineHost.Frame();
    }

    [Fact]
    public void ALongMoveInsideTheBandSwipesByItsDirection()
    {
        // A rightward move of 50 with y 5 swipes, and a leftward move of 70 antiswipes.
        Swipe(new Vector3(0, 0, 0), new Vector3(50, 5, 0));
        Assert.Equal((1, 0), (_swipes, _antiswipes));

        Swipe(new Vector3(100, 0, 0), new Vector3(30, 0, 0));
        Assert.Equal((1, 1), (_swipes, _antiswipes));
    }

    [Fact]
    public void ShortMovesPointsOutsideTheBandAndDisallowedSwipesCallNothing()
    {
        // A move of 49 falls short, a y of 10 lies outside the band, and a disallowed swipe is
        // ignored, so nothing is counted.
        Swipe(new Vector3(0, 0, 0), new Vector3(49, 0, 0));
        Swipe(new Vector3(0, 0, 0), new Vector3(80, 10, 0));
        _allowed = false;
        Swipe(new Vector3(0, 0, 0), new Vector3(80, 0, 0));

        Assert.Equal((0, 0), (_swipes, _antiswipes));
    }
}
