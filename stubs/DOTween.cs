// Small working replacement for DOTween, written from the scripts' calls: each tween goes from the
// present value to the end value over its duration in scaled time, moved on every frame by the
// engine stand-in's loop, eased OutQuad unless SetEase says otherwise; a duration of 0 lands at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, OutBack }

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        Ease ease = Ease.OutQuad;

        internal Tween(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            if (duration <= 0) apply(1);
            else running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        internal static void Advance(float deltaTime)
        {
            foreach (var t in running.ToArray())
            {
                var k = Math.Min(1, (t.elapsed += deltaTime) / t.duration);
                t.apply(t.ease == Ease.OutBack ? 1 + 2.70158f * (k - 1) * (k - 1) * (k - 1) + 1.70158f * (k - 1) * (k - 1) : 1 - (1 - k) * (1 - k));
                if (k >= 1) running.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            var from = target.localScale;
            return new Tween(duration, k => target.localScale = from + (Vector3.one * endValue - from) * k);
        }

        public static Tween DOMoveX(this Transform target, float endValue, float duration)
        {
            var from = target.position.x;
            return new Tween(duration, k => target.position.x = from + (endValue - from) * k);
        }

        public static Tween DOMoveY(this Transform target, float endValue, float duration)
        {
            var from = target.position.y;
            return new Tween(duration, k => target.position.y = from + (endValue - from) * k);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration) => target.DOMoveY(endValue, duration);

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var from = target.alpha;
            return new Tween(duration, k => target.alpha = from + (endValue - from) * k);
        }
    }
}
