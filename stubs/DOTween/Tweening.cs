// Stand-in for DOTween (Demigiant), as the code calls it under the namespace DG.Tweening: tweens run over the player's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
        InQuart,
        InOutExpo
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum ScrambleMode
    {
        None,
        All,
        Uppercase,
        Lowercase,
        Numerals,
        Custom
    }

    public abstract class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        internal Component target;
        internal Action begin;
        internal Action<float> apply;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        bool begun;

        internal static Tweener Run(Component target, float duration, Action begin, Action<float> apply)
        {
            Tweener t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
            running.Add(t);
            return t;
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                ConsolePlayer.Safe(() => t.Update(deltaTime));
            }
        }

        void Update(float deltaTime)
        {
            elapsed += deltaTime;
            if (target == null)
            {
                running.Remove(this);
            }
            else if (elapsed >= delay)
            {
                float done = duration <= 0 ? loops : (elapsed - delay) / duration;
                if (loops > 0 && done >= loops - 1e-4f)
                {
                    Complete();
                }
                else
                {
                    Apply(done - (int)done, (int)done);
                }
            }
        }

        void Apply(float p, int loop)
        {
            if (!begun)
            {
                begun = true;
                begin();
            }
            // Only Yoyo is handled, so LoopType.Incremental replays like Restart here. In DOTween,
            // Incremental carries each loop on from the previous loop's end value.
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                p = 1 - p;
            }
            switch (ease)
            {
                case Ease.Linear:
                    break;
                case Ease.InQuart:
                    p = p * p * p * p;
                    break;
                case Ease.InOutExpo:
                    p = p <= 0 || p >= 1 ? p : p < 0.5f ? (float)Math.Pow(2, 20 * p - 10) / 2 : (2 - (float)Math.Pow(2, -20 * p + 10)) / 2;
                    break;
                default:
                    p = p * (2 - p);
                    break;
            }
            apply(p);
        }

        internal void Complete()
        {
            running.Remove(this);
            if (!begun)
            {
                begun = true;
                begin();
            }
            apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
    }

    public static class ShortcutExtensions46
    {
        // Types the new text over the old one, as DOTween's string tween does.
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            // scrambleMode and scrambleChars are ignored, so the untyped part always shows the old
            // text. DOTween instead fills that part with random characters under a scramble mode.
            string from = "", to = endValue ?? "";
            return Tween.Run(target, duration, () => from = target.text ?? "", p =>
            {
                int n = (int)Math.Round(to.Length * p);
                target.text = p >= 1 ? to : to.Substring(0, n) + (from.Length > n ? from.Substring(n) : "");
            });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = 0;
            return Tween.Run(target, duration, () => from = target.color.a, p =>
            {
                Color c = target.color;
                c.a = from + (endValue - from) * p;
                target.color = c;
            });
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

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        // complete: sends it to its end first (no effect on infinite loops), as DOTween's Kill(true).
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null && Tween.running.Contains(t))
            {
                if (complete && t.loops > 0)
                {
                    t.Complete();
                }
                Tween.running.Remove(t);
            }
        }
    }

    // DOTween Pro's component; the code only looks it up.
    public class DOTweenAnimation : MonoBehaviour
    {
    }
}

namespace DG.Tweening.Core
{
    public class DOTweenSettings
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct StringOptions
    {
    }
}
