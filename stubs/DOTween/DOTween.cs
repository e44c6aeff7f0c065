// Stand-in for the DOTween tween plug-in (DG.Tweening): DOTween.To moves a value from where it is to the
// end value over the duration, through the ease, calling the setter each frame. A hidden component on
// the player loop drives the tweens; a tween waits out its delay, starts from the getter's value then,
// and calls OnComplete when it ends. Kill stops it; Kill(true) completes it first.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly DOGetter<T1> _getter;
        private readonly DOSetter<T1> _setter;
        private readonly T1 _end;
        private readonly Func<T1, T1, float, T1> _lerp;
        private T1 _start;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T1 end, float duration, Func<T1, T1, float, T1> lerp)
            : base(duration)
        {
            _getter = getter;
            _setter = setter;
            _end = end;
            _lerp = lerp;
        }

        internal override void Begin()
        {
            _start = _getter();
        }

        internal override void Apply(float t)
        {
            _setter(_lerp(_start, _end, t));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }

    public struct NoOptions
    {
    }

    public struct VectorOptions
    {
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InSine,
        OutQuint
    }

    public abstract class Tween
    {
        private readonly float _duration;
        private float _elapsed;
        private bool _begun;

        internal float delay;
        /// <summary>
        /// In this stub a tween with no SetEase runs linearly, unlike DOTween, whose default ease
        /// is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal bool killed;

        protected Tween(float duration)
        {
            _duration = duration;
        }

        internal abstract void Begin();

        internal abstract void Apply(float t);

        /// <summary>
        /// Moves the tween on by the frame's time; true once it has ended.
        /// </summary>
        internal bool Step(float deltaTime)
        {
            _elapsed += deltaTime;
            if (_elapsed < delay)
                return false;
            if (!_begun)
            {
                _begun = true;
                Begin();
            }
            float t = _duration <= 0f ? 1f : Mathf.Clamp01((_elapsed - delay) / _duration);
            Apply(Eased(t));
            return t >= 1f;
        }

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutQuint:
                    return 1f - (float)Math.Pow(1f - t, 5);
                default:
                    return t;
            }
        }
    }

    public abstract class Tweener : Tween
    {
        protected Tweener(float duration) : base(duration)
        {
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> Tweens = new List<Tween>();
        private static DOTweenComponent _component;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new TweenerCore<int, int, NoOptions>(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t)));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, Vector3.Lerp));
        }

        private static T Add<T>(T tween) where T : Tween
        {
            if (_component == null)
            {
                // Any tweens still listed are dropped when the driver object is gone. Here that
                // object is not kept across scene loads, unlike DOTween, which keeps its own
                // driver object alive across scenes.
                Tweens.Clear();
                _component = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            Tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in Tweens.ToArray())
            {
                if (tween.killed)
                {
                    Tweens.Remove(tween);
                    continue;
                }
                if (!tween.Step(deltaTime))
                    continue;
                Tweens.Remove(tween);
                tween.killed = true;
                if (tween.onComplete != null)
                    tween.onComplete();
            }
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// Returns the tween with nothing else done. Here every tween already runs from the next
        /// frame after To.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }

        /// <summary>
        /// With complete, a running tween first jumps to its end and calls OnComplete.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (complete && !t.killed && t.Step(float.PositiveInfinity) && t.onComplete != null)
                t.onComplete();
            t.killed = true;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
