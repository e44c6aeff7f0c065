// Stand-in for the Spine runtime (Spine): animations, played by the animation state on a skeleton. An
// animation lasts until its last key; its bone rotate and translate keys move the bones (a "stepped"
// key holds, any other curve is taken as linear) and its event keys fire events. The state holds a
// track of entries: it advances on Update, starts queued entries after their delay and raises Event
// and End.
using System;
using System.Collections.Generic;
using System.Linq;
using Spine.Custom;
using BoneKey = Spine.Custom.SkeletonJsonModel.Animation.BoneTimeline.BoneBaseTimeline;

namespace Spine
{
    internal class Animation
    {
        private readonly List<Timeline> _timelines = new List<Timeline>();

        internal Animation(string name, SkeletonJsonModel.Animation model, SkeletonData data, Dictionary<string, SkeletonJsonModel.Event> events)
        {
            Name = name;
            foreach (KeyValuePair<string, SkeletonJsonModel.Animation.BoneTimeline> pair in Of(model.bones))
            {
                int boneIndex = data.Bones.FindIndex(b => b.Name == pair.Key);
                if (pair.Value.rotate != null)
                    _timelines.Add(new BoneTimeline(boneIndex, pair.Value.rotate, (b, angle, _) => b.rotation = b.Data.Setup.rotation + angle));
                if (pair.Value.translate != null)
                    _timelines.Add(new BoneTimeline(boneIndex, pair.Value.translate, (b, x, y) =>
                    {
                        b.x = b.Data.Setup.x + x;
                        b.y = b.Data.Setup.y + y;
                    }));
            }
            if (model.events != null)
                _timelines.Add(new EventTimeline(model.events, events));
            Duration = Of(model.bones?.Values).SelectMany(b => new BoneKey[][] { b.rotate, b.translate, b.scale, b.shear }).SelectMany(Of).Select(k => k.time)
                .Concat(Of(model.slots?.Values).SelectMany(s => new SkeletonJsonModel.Animation.SlotTimeline.SlotBaseTimeline[][] { s.attachment, s.color }).SelectMany(Of).Select(k => k.time))
                .Concat(Of(model.ik?.Values).SelectMany(k => k).Select(k => k.time))
                .Concat(Of(model.transform?.Values).SelectMany(k => k).Select(k => k.time))
                .Concat(Of(model.ffd?.Values).SelectMany(s => s.Values).SelectMany(s => s.Values).SelectMany(k => k).Select(k => k.time))
                .Concat(Of(model.events).Select(k => k.time))
                .Concat(Of(model.draworder).Select(k => k.time))
                .DefaultIfEmpty(0f).Max();
        }

        internal string Name { get; private set; }

        internal float Duration { get; private set; }

        private static IEnumerable<T> Of<T>(IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Poses the skeleton at time and collects the events keyed from lastTime on; a looping animation
        /// wraps, one that has ended holds its last keys.
        /// </summary>
        internal void Apply(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events)
        {
            if (loop && Duration > 0f)
            {
                lastTime %= Duration;
                time %= Duration;
            }
            else if (time >= Duration)
                time = float.PositiveInfinity;
            foreach (Timeline timeline in _timelines)
                timeline.Apply(skeleton, lastTime, time, events, 1f);
        }
    }

    internal class BoneTimeline : Timeline
    {
        private readonly int _boneIndex;
        private readonly BoneKey[] _keys;
        private readonly Action<Bone, float, float> _set;

        internal BoneTimeline(int boneIndex, BoneKey[] keys, Action<Bone, float, float> set)
        {
            _boneIndex = boneIndex;
            _keys = keys;
            _set = set;
        }

        public void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha)
        {
            int i = Array.FindLastIndex(_keys, k => k.time <= time);
            BoneKey key = _keys[Math.Max(i, 0)];
            float x = X(key), y = Y(key);
            if (i >= 0 && i < _keys.Length - 1 && key.curve != "stepped")
            {
                BoneKey next = _keys[i + 1];
                float t = (time - key.time) / (next.time - key.time);
                x += (X(next) - x) * t;
                y += (Y(next) - y) * t;
            }
            _set(skeleton.Bones[_boneIndex], x, y);
        }

        private static float X(BoneKey key)
        {
            var rotate = key as SkeletonJsonModel.Animation.BoneTimeline.BoneRotateTimeline;
            return rotate != null ? rotate.angle : ((SkeletonJsonModel.Animation.BoneTimeline.BoneCoordTimeline)key).x;
        }

        private static float Y(BoneKey key)
        {
            var coord = key as SkeletonJsonModel.Animation.BoneTimeline.BoneCoordTimeline;
            return coord != null ? coord.y : 0f;
        }
    }

    internal class EventTimeline : Timeline
    {
        private readonly SkeletonJsonModel.Animation.EventTimeline[] _keys;
        private readonly Dictionary<string, SkeletonJsonModel.Event> _events;

        internal EventTimeline(SkeletonJsonModel.Animation.EventTimeline[] keys, Dictionary<string, SkeletonJsonModel.Event> events)
        {
            _keys = keys;
            _events = events;
        }

        /// <summary>
        /// The keys from lastTime up to time; when time has wrapped below lastTime, those to the end and
        /// those from the start. A key without an int takes the event's own.
        /// </summary>
        public void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha)
        {
            foreach (SkeletonJsonModel.Animation.EventTimeline key in _keys)
                if (lastTime <= time ? key.time >= lastTime && key.time < time : key.time >= lastTime || key.time < time)
                    events.Add(new Event(key.name, key.Int != 0 ? key.Int : _events[key.name].Int));
        }
    }

    public class TrackEntry
    {
        internal readonly Animation animation;
        internal readonly bool loop;
        internal float time;
        internal float delay;
        internal TrackEntry next;

        internal TrackEntry(Animation animation, bool loop)
        {
            this.animation = animation;
            this.loop = loop;
        }

        public override string ToString()
        {
            return animation.Name;
        }
    }

    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);

        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

        private readonly Skeleton _skeleton;
        private readonly List<TrackEntry> _tracks = new List<TrackEntry>();

        internal AnimationState(Skeleton skeleton)
        {
            _skeleton = skeleton;
        }

        public event EventDelegate Event;

        public event StartEndDelegate End;

        /// <summary>
        /// The entry playing on the track, or null (also while the first entry waits out its delay).
        /// </summary>
        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry = Track(trackIndex);
            return entry != null && entry.time >= 0f ? entry : null;
        }

        /// <summary>
        /// Ends the track's entry and drops its queue; the animation plays at once.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry(Find(animationName), loop);
            if (GetCurrent(trackIndex) != null)
                End?.Invoke(this, trackIndex);
            _tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>
        /// Queues the animation after the track's last entry: delay seconds after that one starts, or for a
        /// delay of 0 or less, that much after it ends. On an empty track it starts after delay.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = new TrackEntry(Find(animationName), loop);
            TrackEntry last = Track(trackIndex);
            if (last == null)
            {
                entry.time = -Math.Max(delay, 0f);
                _tracks[trackIndex] = entry;
                return entry;
            }
            while (last.next != null)
                last = last.next;
            entry.delay = delay > 0f ? delay : last.animation.Duration + delay;
            last.next = entry;
            return entry;
        }

        private Animation Find(string animationName)
        {
            Animation animation;
            if (!_skeleton.Data.Animations.TryGetValue(animationName, out animation))
                throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            return animation;
        }

        private TrackEntry Track(int trackIndex)
        {
            while (_tracks.Count <= trackIndex)
                _tracks.Add(null);
            return _tracks[trackIndex];
        }

        /// <summary>
        /// Advances each track: the current entry poses the skeleton and fires its events, up to the
        /// switch when a queued entry's delay has passed; it then ends and the queued one plays on. One
        /// that does not loop ends after its last key when nothing is queued. Then the bones take their
        /// world positions.
        /// </summary>
        internal void Update(float delta)
        {
            for (int i = 0; i < _tracks.Count; i++)
            {
                TrackEntry entry = _tracks[i];
                if (entry == null)
                    continue;
                float lastTime = entry.time;
                entry.time += delta;
                if (entry.next != null && entry.time >= entry.next.delay)
                {
                    Apply(i, entry, lastTime, entry.next.delay);
                    entry.next.time = entry.time - entry.next.delay;
                    lastTime = 0f;
                    End?.Invoke(this, i);
                    _tracks[i] = entry = entry.next;
                }
                if (entry.time < 0f)
                    continue;
                Apply(i, entry, lastTime, entry.time);
                if (!entry.loop && entry.next == null && entry.time >= entry.animation.Duration)
                {
                    End?.Invoke(this, i);
                    _tracks[i] = null;
                }
            }
            _skeleton.UpdateWorldTransform();
        }

        /// <summary>
        /// Poses the skeleton with the entry from lastTime to time and fires the events keyed between.
        /// </summary>
        private void Apply(int trackIndex, TrackEntry entry, float lastTime, float time)
        {
            if (time < 0f)
                return;
            var events = new ExposedList<Event>();
            entry.animation.Apply(_skeleton, Math.Max(lastTime, 0f), time, entry.loop, events);
            foreach (Event e in events)
                Event?.Invoke(this, trackIndex, e);
        }
    }
}
