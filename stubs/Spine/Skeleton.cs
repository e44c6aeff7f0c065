// Stand-in for the Spine runtime (Spine): the skeleton data, read from an exported skeleton JSON through
// the game's Spine.Custom.SkeletonJsonModel, and the skeleton built from it, whose bones take their world
// positions from the parent chain (local position, rotation, setup scale and shear; inherit flags are
// not read). Skins, slots, atlas pages and attachments are only named.
using System.Collections.Generic;
using Spine.Custom;

namespace Spine
{
    public class ExposedList<T> : List<T>
    {
    }

    public class BoneData
    {
        internal readonly SkeletonJsonModel.MyBone Setup;
        internal readonly int ParentIndex;

        internal BoneData(SkeletonJsonModel.MyBone setup, int parentIndex)
        {
            Setup = setup;
            ParentIndex = parentIndex;
        }

        public string Name
        {
            get { return Setup.name; }
        }
    }

    public class Bone
    {
        private readonly Bone _parent;
        private float _a, _b, _c, _d;

        internal float x, y, rotation;

        internal Bone(BoneData data, Bone parent)
        {
            Data = data;
            _parent = parent;
            x = data.Setup.x;
            y = data.Setup.y;
            rotation = data.Setup.rotation;
        }

        public BoneData Data { get; private set; }

        public float WorldX { get; private set; }

        public float WorldY { get; private set; }

        /// <summary>
        /// The local pose placed in the parent's world transform (the skeleton's space for the root).
        /// </summary>
        internal void UpdateWorldTransform()
        {
            SkeletonJsonModel.MyBone setup = Data.Setup;
            double rx = (rotation + setup.shearX) * System.Math.PI / 180, ry = (rotation + 90 + setup.shearY) * System.Math.PI / 180;
            float la = (float)System.Math.Cos(rx) * setup.scaleX, lb = (float)System.Math.Cos(ry) * setup.scaleY;
            float lc = (float)System.Math.Sin(rx) * setup.scaleX, ld = (float)System.Math.Sin(ry) * setup.scaleY;
            float pa = 1f, pb = 0f, pc = 0f, pd = 1f, px = 0f, py = 0f;
            if (_parent != null)
            {
                pa = _parent._a; pb = _parent._b; pc = _parent._c; pd = _parent._d; px = _parent.WorldX; py = _parent.WorldY;
            }
            WorldX = pa * x + pb * y + px;
            WorldY = pc * x + pd * y + py;
            _a = pa * la + pb * lc;
            _b = pa * lb + pb * ld;
            _c = pc * la + pd * lc;
            _d = pc * lb + pd * ld;
        }
    }

    internal class SkeletonData
    {
        internal readonly List<BoneData> Bones = new List<BoneData>();
        internal readonly Dictionary<string, Animation> Animations = new Dictionary<string, Animation>();

        /// <summary>
        /// Bones come parents first, as the export writes them.
        /// </summary>
        internal SkeletonData(SkeletonJsonModel model)
        {
            foreach (SkeletonJsonModel.MyBone bone in model.bones)
                Bones.Add(new BoneData(bone, Bones.FindIndex(b => b.Name == bone.parent)));
            if (model.animations != null)
                foreach (KeyValuePair<string, SkeletonJsonModel.Animation> pair in model.animations)
                    Animations.Add(pair.Key, new Animation(pair.Key, pair.Value, this, model.events));
        }
    }

    public class Skeleton
    {
        internal readonly SkeletonData Data;

        internal Skeleton(SkeletonData data)
        {
            Data = data;
            foreach (BoneData bone in data.Bones)
                Bones.Add(new Bone(bone, bone.ParentIndex < 0 ? null : Bones[bone.ParentIndex]));
            UpdateWorldTransform();
        }

        public ExposedList<Bone> Bones { get; } = new ExposedList<Bone>();

        internal void UpdateWorldTransform()
        {
            foreach (Bone bone in Bones)
                bone.UpdateWorldTransform();
        }
    }

    public class Event
    {
        private readonly string _name;

        internal Event(string name, int intValue)
        {
            _name = name;
            Int = intValue;
        }

        public int Int { get; private set; }

        public override string ToString()
        {
            return _name;
        }
    }

    public class Skin
    {
    }

    public class Slot
    {
    }

    public class AtlasPage
    {
    }

    public class RegionAttachment
    {
    }

    public class MeshAttachment
    {
    }

    public class WeightedMeshAttachment
    {
    }

    public class BoundingBoxAttachment
    {
    }
}
