// Stand-in for DOTween (namespace DG.Tweening), written from the game's calls: Image.DOColor
// moves the image's colour to the end colour over the given time in frame steps, then runs the
// tween's OnComplete callback. Not DOTween's code.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Tweener tween = new Tweener();
            Color start = target.color;
            float elapsed = 0;
            Player.Tweens.Add(() =>
            {
                elapsed += Time.deltaTime;
                float t = Math.Min(1, elapsed / duration);
                target.color = new Color(start.r + (endValue.r - start.r) * t, start.g + (endValue.g - start.g) * t,
                    start.b + (endValue.b - start.b) * t, start.a + (endValue.a - start.a) * t);
                if (t < 1)
                {
                    return true;
                }
                tween.onComplete?.Invoke();
                return false;
            });
            return tween;
        }
    }
}
