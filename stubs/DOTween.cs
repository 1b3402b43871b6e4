// A small working replacement for DOTween (DG.Tweening), not the library itself: the tweens the
// scripts start. They advance each frame in scaled time from the frame after they are made, land
// on their end value, and loop (-1 forever), yoyo going back and forth. Easing is linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public class Tweener
    {
        readonly Action<float> apply;
        readonly float duration;
        readonly int frame = Time.frameCount;
        int loops = 1;
        LoopType loopType;
        float elapsed;
        internal bool killed;

        internal Tweener(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            DOTween.Add(this);
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public void Kill() => killed = true;

        internal void Advance(float dt)
        {
            if (Time.frameCount <= frame) return;
            elapsed += dt;
            if (duration <= 0 || (loops >= 0 && elapsed >= duration * loops))
            {
                apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                killed = true;
                return;
            }
            int lap = (int)(elapsed / duration);
            float t = elapsed / duration - lap;
            apply(loopType == LoopType.Yoyo && lap % 2 == 1 ? 1 - t : t);
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static Updater updater;

        internal static void Add(Tweener t)
        {
            if (!updater)
            {
                tweens.Clear();
                updater = new GameObject("[DOTween]").AddComponent<Updater>();
            }
            tweens.Add(t);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = getter();
            return new Tweener(duration, t => setter(start + (endValue - start) * t));
        }

        class Updater : MonoBehaviour
        {
            void Update()
            {
                foreach (Tweener t in tweens.ToArray())
                {
                    if (!t.killed) t.Advance(Time.deltaTime);
                }
                tweens.RemoveAll(t => t.killed);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = target.alpha;
            return new Tweener(duration, t => target.alpha = start + (endValue - start) * t);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.y;
            return new Tweener(duration, t => target.localPosition = new Vector3(target.localPosition.x, start + (endValue - start) * t, target.localPosition.z));
        }
    }
}
