// Stand-in for the Spine runtime's Unity part (Spine.Unity, and SkeletonAnimation in the global
// namespace): the skeleton data asset holds the exported skeleton JSON; the SkeletonAnimation component
// builds the skeleton and its animation state from it (when it wakes with the data assigned, or on
// Initialize) and advances the state each Update. Meshes are plain engine objects; nothing is drawn.
using Newtonsoft.Json;
using Spine;
using Spine.Custom;
using Spine.Unity;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : UnityEngine.Object
    {
        public TextAsset skeletonJSON;

        private SkeletonData _skeletonData;

        internal SkeletonData GetSkeletonData()
        {
            return _skeletonData ?? (_skeletonData = new SkeletonData(JsonConvert.DeserializeObject<SkeletonJsonModel>(skeletonJSON.text)));
        }
    }

    public static class SpineMesh
    {
        public static Mesh NewMesh()
        {
            return new Mesh { name = "Skeleton Mesh" };
        }
    }

    public class SubmeshedMesh
    {
    }

    public class SubmeshedMeshInstructions
    {
    }
}

public class SkeletonAnimation : MonoBehaviour
{
    public SkeletonDataAsset skeletonDataAsset;
    public Skeleton skeleton;
    public Spine.AnimationState state;

    /// <summary>
    /// True while the skeleton is built from data that is still loaded.
    /// </summary>
    public bool IsLoaded
    {
        get { return skeletonDataAsset != null && skeleton != null; }
    }

    /// <summary>
    /// Builds the skeleton and its animation state from skeletonDataAsset; an existing one is kept
    /// unless overwrite is set.
    /// </summary>
    public void Initialize(bool overwrite)
    {
        if (skeleton != null && !overwrite)
            return;
        skeleton = null;
        state = null;
        if (skeletonDataAsset == null)
            return;
        skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData());
        state = new Spine.AnimationState(skeleton);
    }

    private void Awake()
    {
        Initialize(false);
    }

    private void Update()
    {
        if (state != null)
            state.Update(Time.deltaTime);
    }
}
