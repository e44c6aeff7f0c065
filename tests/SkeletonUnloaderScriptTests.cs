/*
 * Tests SkeletonUnloaderScript on the scene's Spineboy and on objects built inactive, so that
 * activating them drives the load. unload and load are one-shot flags the script clears after
 * acting on them in a frame. A name with no skeleton data is retried and keeps the renderer
 * hidden, while stayLocal keeps the component's own data asset and skips loading.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

public class SkeletonUnloaderScriptTests : SceneTest
{
    private readonly GameObject _spineboy;

    public SkeletonUnloaderScriptTests()
    {
        _spineboy = GameObject.Find("Spineboy");
    }

    private SkeletonUnloaderScript Unloader
    {
        get { return _spineboy.GetComponent<SkeletonUnloaderScript>(); }
    }

    private SkeletonAnimation Animation
    {
        get { return _spineboy.GetComponent<SkeletonAnimation>(); }
    }

    [Fact]
    public void EnablingLoadsTheSkeletonForItsNameAndShowsTheRenderer()
    {
        Assert.True(Unloader.Loaded);
        Assert.True(Animation.IsLoaded);
        // The loaded Spineboy data has five bones.
        Assert.Equal(5, Animation.skeleton.Bones.Count);
        Assert.True(_spineboy.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void TheUnloadAndLoadTogglesFireOnceEach()
    {
        // unload acts on the next frame and clears itself, and load then reloads the same way.
        Unloader.unload = true;
        EngineHost.Frame();
        Assert.False(Unloader.unload);
        Assert.False(Unloader.Loaded);
        Assert.False(Animation.IsLoaded);

        Unloader.load = true;
        EngineHost.Frame();
        Assert.False(Unloader.load);
        Assert.True(Animation.IsLoaded);
    }

    [Fact]
    public void ANameWithoutDataKeepsTheRendererHiddenAndIsTriedThreeTimesMore()
    {
        var ghost = new GameObject("Ghost");
        // Built inactive so every component is in place before activation starts the load.
        ghost.SetActive(false);
        ghost.AddComponent<MeshRenderer>();
        ghost.AddComponent<SkeletonAnimation>();
        ghost.AddComponent<SkeletonUnloaderScript>().animationName = "Ghost";

        string log = CaptureLog(() =>
        {
            ghost.SetActive(true);
            EngineHost.Run(1f);
        });

        // The message, with the name lowercased, appears four times within one second: the first
        // try plus three retries.
        Assert.Equal(4, log.Split("no skeleton data named ghost").Length - 1);
        Assert.False(ghost.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void AStayLocalSkeletonLoadsNothingAndPlaysItsOwnData()
    {
        var local = new GameObject("Local");
        local.SetActive(false);
        local.AddComponent<MeshRenderer>();
        var animation = local.AddComponent<SkeletonAnimation>();
        // Gives the component its own data so stayLocal has something to play.
        animation.skeletonDataAsset = new SkeletonDataAsset { skeletonJSON = Resources.Load<TextAsset>("Animations/spineboy") };
        var unloader = local.AddComponent<SkeletonUnloaderScript>();
        unloader.stayLocal = true;
        unloader.animationName = "Ghost";

        string log = CaptureLog(() =>
        {
            local.SetActive(true);
            animation.state.SetAnimation(0, "run", true);
            EngineHost.Run(1f);
        });

        Assert.False(unloader.Loaded);
        Assert.DoesNotContain("no skeleton data named ghost", log);
        Assert.True(local.GetComponent<MeshRenderer>().enabled);
        // run plays from the object's own data.
        Assert.Equal("run", animation.state.GetCurrent(0).ToString());
    }
}
