/*
 * Serializable classes describing a skeleton animation JSON document in two shapes.
 * SkeletonJsonModel mirrors the JSON directly, with string-keyed dictionaries for skins, events,
 * animations and per-animation timelines. SkeletonJsonModelInner holds the same data with most of
 * those dictionaries turned into arrays of name/value pairs, and reuses the leaf classes of the
 * first model. Unity's built-in serializer does not store Dictionary fields, and the array form
 * avoids them except for deform. Newtonsoft.Json attributes rename keys that are C# keywords and
 * send every curve value through CurveCustomConverter, while field initializers act as defaults
 * when a key is missing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Spine.Custom
{
    /// <summary>
    /// Root of the nested form; each dictionary key is the name the JSON gives that object, such as
    /// a skin or animation name.
    /// </summary>
    [Serializable]
    public class SkeletonJsonModel
    {
        public Skeleton skeleton;

        public MyBone[] bones;

        public Slot[] slots;

        public MyIkConstrant[] ik;

        public TransformConstraint[] transform;

        /// <summary>
        /// Three levels of names down to one attachment: skin, then slot, then attachment.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, SkinAttachement>>> skins;

        /// <summary>
        /// Keyed by event name; each value carries the int, float and string fields the JSON gives
        /// that event.
        /// </summary>
        public Dictionary<string, Event> events;

        /// <summary>
        /// Keyed by animation name; each Animation groups its timelines by bone, slot or constraint
        /// name.
        /// </summary>
        public Dictionary<string, Animation> animations;

        [Serializable]
        public class Skeleton
        {
            public string hash;
            public string spine;
            public float width;
            public float height;
            public string images;



        }

        [Serializable]
        public class MyBone
        {
            public string name;
            /// <summary>
            /// Defaults to an empty string, not null, so a bone with no parent key reads as having
            /// an empty parent name.
            /// </summary>
            public string parent = string.Empty;
            public float length;
            public float x;
            public float y;
            public float rotation;
            /// <summary>
            /// Scale defaults to 1 so a missing key leaves the bone unscaled instead of collapsing
            /// it to zero.
            /// </summary>
            public float scaleX = 1f;
            public float scaleY = 1f;
            public float shearX;
            public float shearY;
            /// <summary>
            /// Inheritance flags default to true; only an explicit false in the JSON turns them
            /// off.
            /// </summary>
            public bool inheritScale = true;
            public bool inheritRotation = true;
        }


        [Serializable]
        public class Slot
        {
            public string name;
            public string bone;
            public string attachment;
            /// <summary>
            /// Kept as the raw hex text from the JSON; nothing here parses it, and the initializer
            /// applies when the key is absent.
            /// </summary>
            public string color = "FFFFFFFF";
            /// <summary>
            /// Left at the enum's zero value when the JSON has no blend key.
            /// </summary>
            public BlendMode blend;

        }

        [Serializable]
        public class MyIkConstrant
        {
            public string name;
            public int order;
            /// <summary>
            /// Bone and target are names as strings, not links to MyBone objects.
            /// </summary>
            public string[] bones;
            public string target;
            /// <summary>
            /// Mix defaults to 1 and bendPositive to true when the keys are missing.
            /// </summary>
            public float mix = 1f;
            public bool bendPositive = true;
        }        

        [Serializable]
        public class TransformConstraint
        {
            public string name;
            public int order;
            /// <summary>
            /// All four mixes default to 1, but the offset values below, including scaleX and
            /// scaleY, default to 0, unlike MyBone's scale.
            /// </summary>
            public float rotateMix = 1f;
            public float translateMix = 1f;
            public float scaleMix = 1f;
            public float shearMix = 1f;
            public string bone;
            public string target;
            public float rotation;
            public float x;
            public float y;
            public float scaleX;
            public float scaleY;
            public float shearX;
            public float shearY;
        }

        /// <summary>
        /// One flat class for every attachment kind chosen by type: keys a given kind lacks keep
        /// these initializers, or null for arrays, so readers should check type before using
        /// kind-specific fields.
        /// </summary>
        [Serializable]
        public class SkinAttachement
        {
            public string name = string.Empty;
            public string path = string.Empty;
            public float scaleX = 1f;
            public float scaleY = 1f;
            public float width = 32f;
            public float height = 32f;
            public string color = "FFFFFFFF";
            public AttachmentType type;
            public float x;
            public float y;
            public float rotation;
            /// <summary>
            /// Arrays stay null when their keys are absent, so code reading them must allow for
            /// null.
            /// </summary>
            public float[] uvs;
            public int[] triangles;
            public float[] vertices;
            public int hull;
            public int[] edges;
            public string skin;
            public int vertexCount;
            public bool closed;
            public bool deform = true;
            public bool constantSpeed = true;
            public float[] lengths;
        }

        /// <summary>
        /// The JSON keys int, float and string are C# keywords, so JsonProperty maps them onto Int,
        /// Float and String.
        /// </summary>
        [Serializable]
        public class Event
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "int")]
            public int Int;
            [Newtonsoft.Json.JsonProperty(PropertyName = "float")]
            public float Float;
            [Newtonsoft.Json.JsonProperty(PropertyName = "string")]
            public string String;
        }

        [Serializable]
        public class Animation
        {
            public Dictionary<string, BoneTimeline> bones;
            public Dictionary<string, SlotTimeline> slots;
            public Dictionary<string, IkTimeline[]> ik;
            /// <summary>
            /// Three nested name levels ending in arrays of keyframes.
            /// </summary>
            public Dictionary<string, Dictionary<string, Dictionary<string, FfdTimeline[]>>> ffd;
            public Dictionary<string, TransformTimeline[]> transform;
            /// <summary>
            /// Declared as the DeformDict subclass rather than the bare nested Dictionary type that
            /// ffd uses.
            /// </summary>
            public DeformDict deform;
            public EventTimeline[] events;
            public DrawOrderTimeline[] draworder;

            [Serializable]
            public class BoneTimeline
            {
                /// <summary>
                /// Each array is one property's keyframes; translate, scale and shear share
                /// BoneCoordTimeline with its x and y.
                /// </summary>
                public BoneRotateTimeline[] rotate;
                public BoneCoordTimeline[] translate;
                public BoneCoordTimeline[] scale;
                public BoneCoordTimeline[] shear;

                [Serializable]
                public class BoneBaseTimeline
                {
                    public float time;
                    /// <summary>
                    /// CurveCustomConverter reads the curve key; since the field is a string,
                    /// whatever JSON form the curve takes ends up as text.
                    /// </summary>
                    [Newtonsoft.Json.JsonConverter(typeof(CurveCustomConverter))]
                    public string curve;

                }

                [Serializable]
                public class BoneRotateTimeline : BoneBaseTimeline
                {
                    public float angle;
                }
                [Serializable]
                public class BoneCoordTimeline : BoneBaseTimeline
                {
                    public float x;
                    public float y;
                }

            }

            [Serializable]
            public class SlotTimeline
            {
                public SlotAttachmentTimeline[] attachment;
                public SlotColorTimeline[] color;

                [Serializable]
                public class SlotBaseTimeline
                {
                    /// <summary>
                    /// The shared base holds only time; of the two slot timelines only the color
                    /// one declares a curve, so attachment keys carry none.
                    /// </summary>
                    public float time;
                }
                [Serializable]
                public class SlotAttachmentTimeline : SlotBaseTimeline
                {
                    public string name;
                }

                [Serializable]
                public class SlotColorTimeline : SlotBaseTimeline
                {
                    public string color;
                    [Newtonsoft.Json.JsonConverter(typeof(CurveCustomConverter))]
                    public string curve;
                }
            }

            [Serializable]
            public class IkTimeline
            {
                public float time;
                [Newtonsoft.Json.JsonConverter(typeof(CurveCustomConverter))]
                public string curve;
                /// <summary>
                /// mix and bendPositive default as in MyIkConstrant when a keyframe omits them.
                /// </summary>
                public float mix = 1f;
                public bool bendPositive = true;
            }

            [Serializable]
            public class FfdTimeline
            {
                public float time;
                public float[] vertices;
                public int offset;
                [Newtonsoft.Json.JsonConverter(typeof(CurveCustomConverter))]
                public string curve;
            }

            [Serializable]
            public class TransformTimeline
            {
                public float time;
                /// <summary>
                /// Mixes default to 1 when a keyframe omits them, matching TransformConstraint's
                /// defaults.
                /// </summary>
                public float rotateMix = 1f;
                public float translateMix = 1f;
                public float scaleMix = 1f;
                public float shearMix = 1f;
            }

            [Serializable]
            public class DeformTimeline
            {
            }

            /// <summary>
            /// A named subclass with no members of its own; Newtonsoft.Json fills it as the
            /// three-level dictionary it derives from.
            /// </summary>
            [Serializable]
            public class DeformDict : Dictionary<string, Dictionary<string, Dictionary<string, DeformTimeline[]>>>
            {
            }

            [Serializable]
            public class EventTimeline
            {
                public float time;
                public string name;
                [Newtonsoft.Json.JsonProperty(PropertyName = "int")]
                public int Int;
                [Newtonsoft.Json.JsonProperty(PropertyName = "float")]
                public float Float;
                [Newtonsoft.Json.JsonProperty(PropertyName = "string")]
                public string String;
            }

            [Serializable]
            public class DrawOrderTimeline
            {
                public float time;
                /// <summary>
                /// Each Offset pairs a slot name with an integer offset for that keyframe.
                /// </summary>
                public Offset[] offsets;

                [Serializable]
                public class Offset
                {
                    public string slot;
                    public int offset;
                }
            }
        }
    }

    // The same as SkeletonJsonModel but with dictionaries flattened into name/value arrays
    [Serializable]
    public class SkeletonJsonModelInner
    {
        /// <summary>
        /// Leaf types come from SkeletonJsonModel, so only the dictionary-holding members differ
        /// between the two models.
        /// </summary>
        public SkeletonJsonModel.Skeleton skeleton;

        public SkeletonJsonModel.MyBone[] bones;

        public SkeletonJsonModel.Slot[] slots;

        public SkeletonJsonModel.MyIkConstrant[] ik;

        public SkeletonJsonModel.TransformConstraint[] transform;

        /// <summary>
        /// SkinDict, SkinSlotDict and SkinAttachmentDict follow the three skins levels, outermost first.
        /// </summary>
        public SkinDict[] skins;

        public EventDict[] events;

        public AnimationDict[] animations;

        /// <summary>
        /// Innermost pair: attachment name and its data.
        /// </summary>
        [Serializable]
        public class SkinAttachmentDict
        {
            public string name;
            public SkeletonJsonModel.SkinAttachement value;
        }

        [Serializable]
        public class SkinSlotDict
        {
            public string name;
            public SkinAttachmentDict[] value;
        }

        [Serializable]
        public class SkinDict
        {
            public string name;
            public SkinSlotDict[] value;
        }

        [Serializable]
        public class EventDict
        {
            public string name;
            public SkeletonJsonModel.Event value;
        }


        /// <summary>
        /// Flattened counterpart of SkeletonJsonModel.Animation: keyed maps become arrays of pair
        /// classes, while events and draworder reuse the original arrays unchanged since they were
        /// already arrays.
        /// </summary>
        [Serializable]
        public class Animation
        {
            /// <summary>
            /// BoneDict and SlotDict name their payload value, while IkDict, FfdDict and
            /// TransformDict use values; JSON written for this model must use the matching key.
            /// </summary>
            public BoneDict[] bones;
            public SlotDict[] slots;
            public IkDict[] ik;
            public FfdDict[] ffd;
            public TransformDict[] transform;
            /// <summary>
            /// deform stays a dictionary subclass here and uses this class's own DeformTimeline, a
            /// separate type from SkeletonJsonModel.Animation.DeformTimeline.
            /// </summary>
            public DeformDict deform;
            public SkeletonJsonModel.Animation.EventTimeline[] events;
            public SkeletonJsonModel.Animation.DrawOrderTimeline[] draworder;


            [Serializable]
            public class BoneDict
            {
                public string name;
                public SkeletonJsonModel.Animation.BoneTimeline value;
            }

            [Serializable]
            public class SlotDict
            {
                public string name;
                public SkeletonJsonModel.Animation.SlotTimeline value;
            }

            [Serializable]
            public class IkDict
            {
                public string name;
                public SkeletonJsonModel.Animation.IkTimeline[] values;
            }

            [Serializable]
            public class FfdAttachmentDict
            {
                public string name;
                public SkeletonJsonModel.Animation.FfdTimeline[] values;
            }

            [Serializable]
            public class FfdSlotDict
            {
                public string name;
                public FfdAttachmentDict[] values;
            }

            [Serializable]
            public class FfdDict
            {
                public string name;
                /// <summary>
                /// FfdDict, FfdSlotDict and FfdAttachmentDict follow the three ffd levels, outermost first.
                /// </summary>
                public FfdSlotDict[] values;
            }

            [Serializable]
            public class TransformDict
            {
                public string name;
                public SkeletonJsonModel.Animation.TransformTimeline[] values;
            }

            [Serializable]
            public class DeformTimeline
            {
            }

            [Serializable]
            public class DeformDict : Dictionary<string, Dictionary<string, Dictionary<string, DeformTimeline[]>>>
            {
            }

        }

        /// <summary>
        /// value is the flattened SkeletonJsonModelInner.Animation, not
        /// SkeletonJsonModel.Animation.
        /// </summary>
        [Serializable]
        public class AnimationDict
        {
            public string name;
            public Animation value;
        }


    }
}
