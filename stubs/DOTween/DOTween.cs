// Stand-in for DOTween: DOFade on Image and Text, with SetDelay and OnComplete, run on the
// engine stand-in's frames as a coroutine of the faded component. Not the DOTween library.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal float delay;
        internal TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Fade(target, () => target.color, color => target.color = color, endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Fade(target, () => target.color, color => target.color = color, endValue, duration);
        }

        private static Tweener Fade(MonoBehaviour target, Func<Color> get, Action<Color> set, float endValue, float duration)
        {
            Tweener tween = new Tweener();
            // As a coroutine of the target, the fade stops without OnComplete when its object is
            // deactivated; DOTween's tweens run on regardless.
            target.StartCoroutine(FadeAlpha(tween, get, set, endValue, duration));
            return tween;
        }

        private static IEnumerator FadeAlpha(Tweener tween, Func<Color> get, Action<Color> set, float endValue, float duration)
        {
            float startTime = Time.time;
            float startValue = get().a;
            float part;
            do
            {
                yield return null;
                part = Math.Clamp((Time.time - startTime - tween.delay) / duration, 0, 1);
                Color color = get();
                // Linear, unlike DOTween's default OutQuad ease.
                color.a = startValue + (endValue - startValue) * part;
                set(color);
            }
            while (part < 1);
            if (tween.onComplete != null)
            {
                tween.onComplete();
            }
        }
    }
}

namespace DG.Tweening.Core
{
}

namespace DG.Tweening.Plugins.Options
{
}
