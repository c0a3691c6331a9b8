// Stand-in for the DOTween tweening library (namespace DG.Tweening): DOTween.To for float, Color and
// Vector3 through getter/setter delegates, and the UI shortcuts DOAnchorPos (RectTransform) and
// DOFade (Image, Text: the Graphic's color alpha). Every tween runs linearly over game time
// (Time.deltaTime, so it stands still at timeScale 0), from the value it reads on its first step
// to the end value. A hidden runner component on a GameObject kept by DontDestroyOnLoad, made on
// first use, steps them each frame. A tween whose target object was destroyed stops.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    /// <summary>A running tween. The game discards these; the runner steps them.</summary>
    public abstract class Tween
    {
        private readonly object target;
        private readonly float duration;
        private float elapsed;
        private bool begun;

        internal Tween(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
        }

        internal bool TargetGone
        {
            get
            {
                UnityEngine.Object unityTarget = target as UnityEngine.Object;
                // A UnityEngine.Object target compares equal to null once destroyed.
                return !ReferenceEquals(unityTarget, null) && unityTarget == null;
            }
        }

        // Advances by dt seconds of game time and returns true when the tween is complete.
        internal bool Step(float dt)
        {
            if (!begun)
            {
                begun = true;
                Begin();
            }
            elapsed += dt;
            // Progress here grows linearly with time, so each step moves the value by an equal
            // share. DOTween's default ease is OutQuad, under which a tween that sets no ease
            // moves fast at first and slows toward its end.
            float t = duration <= 0f ? 1f : elapsed / duration;
            if (t > 1f)
            {
                t = 1f;
            }
            Apply(t);
            return t >= 1f;
        }

        protected abstract void Begin();

        protected abstract void Apply(float t);
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(object target, float duration) : base(target, duration)
        {
        }
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, float, T> lerp;
        private T startValue;

        internal ValueTweener(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
            : base(target, duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.lerp = lerp;
        }

        protected override void Begin()
        {
            startValue = getter();
        }

        protected override void Apply(float t)
        {
            setter(t >= 1f ? endValue : lerp(startValue, endValue, t));
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenRunner.Add(new ValueTweener<float>(setter.Target, getter, setter, endValue, duration, Lerp.Float));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return TweenRunner.Add(new ValueTweener<Color>(setter.Target, getter, setter, endValue, duration, Lerp.Colour));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return TweenRunner.Add(new ValueTweener<Vector3>(setter.Target, getter, setter, endValue, duration, Lerp.Vector));
        }
    }

    /// <summary>The UI shortcuts.</summary>
    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Add(new ValueTweener<Vector2>(target,
                () => target.anchoredPosition,
                v => target.anchoredPosition = v,
                endValue, duration,
                (a, b, t) =>
                {
                    Vector2 v = Lerp.Plane(a, b, t);
                    if (snapping)
                    {
                        v.x = (float)Math.Round(v.x);
                        v.y = (float)Math.Round(v.y);
                    }
                    return v;
                }));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Fade(target, endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Fade(target, endValue, duration);
        }

        private static Tweener Fade(Graphic target, float endValue, float duration)
        {
            return TweenRunner.Add(new ValueTweener<float>(target,
                () => target.color.a,
                a =>
                {
                    Color c = target.color;
                    c.a = a;
                    target.color = c;
                },
                endValue, duration, Lerp.Float));
        }
    }

    internal static class Lerp
    {
        internal static float Float(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        internal static Color Colour(Color a, Color b, float t)
        {
            Color c = a;
            c.r = Float(a.r, b.r, t);
            c.g = Float(a.g, b.g, t);
            c.b = Float(a.b, b.b, t);
            c.a = Float(a.a, b.a, t);
            return c;
        }

        internal static Vector2 Plane(Vector2 a, Vector2 b, float t)
        {
            Vector2 v = a;
            v.x = Float(a.x, b.x, t);
            v.y = Float(a.y, b.y, t);
            return v;
        }

        internal static Vector3 Vector(Vector3 a, Vector3 b, float t)
        {
            Vector3 v = a;
            v.x = Float(a.x, b.x, t);
            v.y = Float(a.y, b.y, t);
            v.z = Float(a.z, b.z, t);
            return v;
        }
    }

    /// <summary>The hidden component that steps every tween once a frame.</summary>
    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner instance;

        private readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Tweener tween)
        {
            if (!Alive(instance))
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
            return tween;
        }

        private static bool Alive(TweenRunner runner)
        {
            if (runner == null)
            {
                return false;
            }
            // After Engine.Reset the old runner is no longer among the engine's objects.
            foreach (GameObject go in Engine.Objects)
            {
                if (ReferenceEquals(go, runner.gameObject))
                {
                    return true;
                }
            }
            return false;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            Tween[] running = tweens.ToArray();
            for (int i = 0; i < running.Length; i++)
            {
                Tween tween = running[i];
                bool done;
                if (tween.TargetGone)
                {
                    done = true;
                }
                else
                {
                    try
                    {
                        done = tween.Step(dt);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("DOTween: a tween's getter or setter threw, the tween stops: " + e);
                        done = true;
                    }
                }
                if (done)
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
