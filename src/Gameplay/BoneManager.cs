/*
 * Lazily builds Unity Bone objects for the bones of a Spine skeleton and finds the one nearest to
 * a point. PrepareBones records every skeleton bone by name as a blank. The indexer then creates a
 * Bone object for a name only when that name is first requested. Bones, ActivateAll, DeactivateAll
 * and GetNearestBone work only on the bones built so far. Any first access triggers preparation.
 */
using System;
using System.Collections.Generic;
using LogUtility;
using NewAssets.Scripts.UtilScripts;
using Spine.Unity;
using UnityEngine;

namespace Gameplay
{
    public class BoneManager : MonoBehaviourExt
    {
        readonly List<Bone>                _bones           = new List<Bone>();
        /// <summary>
        /// Holds each skeleton bone by name; an entry is turned into a Bone object on first lookup.
        /// </summary>
        readonly Dictionary<string, Spine.Bone> _dictBoneBlanks = new Dictionary<string, Spine.Bone>();
        readonly Dictionary<string, Bone>       _dictBones      = new Dictionary<string, Bone>();
        bool                               _isInit;
        public   SkeletonAnimation              SkeletonAnimation;

        public IEnumerable<Bone> Bones {
            get {
                CheckInit();
                return _bones;
            }
        }

        public Bone this[string boneName] {
            get {
                CheckInit();
                Bone bone;
                // An unknown name returns null. A known name is built once and is then served from
                // _dictBones.
                if (!_dictBones.TryGetValue(boneName, out bone) && _dictBoneBlanks.ContainsKey(boneName))
                    bone = BuildBone(_dictBoneBlanks[boneName]);

                return bone;
            }
        }

        void CheckInit()
        {
            // If SkeletonAnimation is unset, PrepareBones logs and leaves _isInit false, so every
            // later access retries and logs again.
            if (!_isInit)
                PrepareBones();
        }

        public void ResetBones()
        {
            _isInit = false;
            foreach (var bone in _bones)
                bone.Remove();

            _bones.Clear();
            _dictBones.Clear();
            _dictBoneBlanks.Clear();
        }

        public void PrepareBones()
        {
            if (SkeletonAnimation == null)
            {
                CustomLogger.LogError("SkeletonAnimation not specified");
                return;
            }
            ResetBones();

            // Dictionary.Add throws if two skeleton bones share a name.
            foreach (var bone in SkeletonAnimation.skeleton.Bones)
                _dictBoneBlanks.Add(bone.Data.Name, bone);
            
            _isInit = true;
        }

        public Bone BuildBone(Spine.Bone bone)
        {
            var neoBone = new GameObject(bone.Data.Name).AddComponent<Bone>();
            neoBone.transform.parent        = transform;
            // Activate(false) further down overwrites this position with the Spine bone's
            // coordinates.
            neoBone.transform.localPosition = Vector3.zero;
            neoBone.transform.rotation      = Quaternion.identity;
            neoBone.InitSpineBone(bone);
            neoBone.Activate(false);

            _bones.Add(neoBone);
            // Add throws if the name was already built, so callers should go through the indexer,
            // which checks first.
            _dictBones.Add(neoBone.Name, neoBone);
            return neoBone;
        }

        public void ActivateAll()
        {
            CheckInit();
            foreach (var bone in _bones)
                bone.Activate(true);
        }

        public void DeactivateAll()
        {
            CheckInit();
            foreach (var bone in _bones)
                bone.Activate(false);
        }

        public Bone GetNearestBone(Vector3 worldPosition, Func<Bone, bool> constraintHandler)
        {
            // Null when no bone passes constraintHandler.
            Bone nearestBone    = null;
            var nearestDistance = float.MaxValue;

            var prevActive = false;

            // active bone all and select nearest
            foreach (var bone in Bones)
            {
                var isActive = bone.IsActive;
                // Activating runs UpdateTransform, which moves the bone to its Spine position
                // before the constraint and distance checks read it.
                bone.Activate(true);
                if (!constraintHandler(bone))
                {
                    bone.Activate(isActive);
                    continue;
                }

                var distance = Vector3.Distance(bone.transform.position, worldPosition);
                if (distance < nearestDistance)
                {
                    // restore previous nearest bone
                    if (nearestBone != null)
                        nearestBone.Activate(prevActive);

                    // The nearest bone's original state is kept so it can be restored if a closer
                    // bone turns up. The final nearest bone is left active.
                    prevActive      = isActive;
                    nearestDistance = distance;
                    nearestBone     = bone;
                }
                else
                {
                    // reactivate current bone
                    bone.Activate(isActive);
                }
            }

            return nearestBone;
        }
    }
}
