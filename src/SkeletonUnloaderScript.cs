/*
 * Loads skeleton data by lowercase animation name from AnimationAssetManager into the sibling
 * SkeletonAnimation, hiding the MeshRenderer until the data arrives. On enable it requests a load
 * unless stayLocal is set or forceLoad is off. It then checks again at 0.2, 0.4 and 0.6 seconds
 * and requests again while the skeleton still reports not loaded. The load and unload inspector
 * flags trigger the same actions from Update.
 */
using System.Collections;

using Assets.Scripts.UtilScripts.Loaders;

using NewAssets.Scripts.UtilScripts;

using UnityEngine;

public class SkeletonUnloaderScript : MonoBehaviourExt
{
    public bool stayLocal;
    public string animationName;

    private SkeletonAnimation _animation;
    private MeshRenderer _meshRenderer;

    /// <summary>
    /// Set only inside the load callback and cleared by Unload; it does not follow
    /// animation.IsLoaded.
    /// </summary>
    private bool _loaded;

    public bool forceLoad = true;

    public bool load;
    public bool unload;

    private Coroutine _checkLoadCoroutine;

    private SkeletonAnimation animation
    {
        get { return _animation == null ? _animation = GetComponent<SkeletonAnimation>() : _animation; }
    }

    private MeshRenderer meshRenderer
    {
        get { return _meshRenderer == null ? _meshRenderer = GetComponent<MeshRenderer>() : _meshRenderer; }
    }

    public bool Loaded { get { return _loaded; } }

    private void OnEnable()
    {
        if (!stayLocal && forceLoad)
        {
            Load();
        }
        _checkLoadCoroutine = StartCoroutine(CheckLoadCoroutine());
    }

    private void OnDisable()
    {
        if (_checkLoadCoroutine != null)
        {
            StopCoroutine(_checkLoadCoroutine);
            // Stopping the coroutine here means every enable restarts the three checks.
            _checkLoadCoroutine = null;
        }
    }

    private IEnumerator CheckLoadCoroutine()
    {
        yield return new WaitForSeconds(0.2f);
        CheckIfNeedLoad();
        yield return new WaitForSeconds(0.2f);
        CheckIfNeedLoad();
        yield return new WaitForSeconds(0.2f);
        CheckIfNeedLoad();
    }

    private void CheckIfNeedLoad()
    {
        if (!stayLocal && forceLoad && animation != null && !animation.IsLoaded)
        {
            Load();
        }
    }

    private void Update()
    {
        if (load)
        {
            // Each flag is cleared before it acts, so ticking the box triggers exactly one call.
            load = false;
            Load();
        }

        if (unload)
        {
            unload = false;
            Unload();
        }
    }

    private void Load()
    {
        // The renderer stays hidden until the manager invokes the callback.
        meshRenderer.enabled = false;

        AnimationAssetManager.Instance.GetElement(animationName.ToLower(), (skeletonData, isRightBundle) =>
        {
            animation.skeletonDataAsset = skeletonData;
            animation.Initialize(true);
            meshRenderer.enabled = true;
            _loaded = true;
        });
    }

    private void Unload()
    {
        AnimationAssetManager.Instance.UnloadElement(animationName.ToLower());
        // Only the shared asset is released; the renderer and the assigned skeleton data are left
        // as they are.
        _loaded = false;
    }
}
