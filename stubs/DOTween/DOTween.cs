// Stand-in for the DOTween plug-in (DG.Tweening), written from the scripts' calls: a tween moves its
// value from where it is when it starts to its end over the engine's frames, and calls OnComplete
// when done; a sequence plays its tweens one after another; loops repeat (-1 forever).
// Every tween runs linear here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    /// <summary>Ignored: rotations here turn the literal way from start to end.</summary>
    public enum RotateMode { Fast, FastBeyond360 }

    public delegate void TweenCallback();

    public class Tween
    {
        internal object target;
        internal float duration;
        internal Func<Action<float>> begin;
        Action<float> apply;
        TweenCallback onComplete;
        internal float elapsed;
        internal int loops = 1, loopsDone;

        public Tween SetEase(Ease ease) { return this; }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tween SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        /// <summary>Moves the tween on; the time left over once it is done, or -1 while it runs.</summary>
        internal virtual float Advance(float dt)
        {
            if (apply == null) apply = begin();
            elapsed += dt;
            while (elapsed >= duration)
            {
                apply(1);
                loopsDone++;
                if (duration <= 0 || (loops != -1 && loopsDone >= loops)) return Complete(elapsed - duration);
                elapsed -= duration;
            }
            apply(elapsed / duration);
            return -1;
        }

        internal float Complete(float left)
        {
            if (onComplete != null) onComplete();
            return left;
        }

        internal void Rewind()
        {
            elapsed = 0;
            loopsDone = 0;
        }
    }

    public class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();
        int index;

        public Sequence Append(Tween tween)
        {
            DOTween.active.Remove(tween);
            tweens.Add(tween);
            return this;
        }

        internal override float Advance(float dt)
        {
            while (true)
            {
                if (index == tweens.Count)
                {
                    loopsDone++;
                    if (loops != -1 && loopsDone >= loops) return Complete(dt);
                    index = 0;
                    tweens.ForEach(t => t.Rewind());
                }
                dt = tweens[index].Advance(dt);
                if (dt < 0) return -1;
                index++;
            }
        }
    }

    public static class DOTween
    {
        internal static List<Tween> active = new List<Tween>();

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            active.Add(sequence);
            return sequence;
        }

        internal static Tween To(object target, float duration, Func<Action<float>> begin)
        {
            var tween = new Tween { target = target, duration = duration, begin = begin };
            active.Add(tween);
            return tween;
        }

        /// <summary>Called by the engine once a frame.</summary>
        internal static void Update(float dt)
        {
            foreach (var tween in active.ToArray())
            {
                if (!active.Contains(tween)) continue;
                float left = -1;
                try
                {
                    left = tween.Advance(dt);
                }
                catch (Exception e)
                {
                    Engine.Report("tween", e);
                }
                if (left >= 0) active.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform t, Vector3 end, float duration)
        {
            return DOTween.To(t, duration, () =>
            {
                var from = t.position;
                return k => t.position = Vector3.Lerp(from, end, k);
            });
        }

        public static Tween DOLocalMoveY(this Transform t, float end, float duration)
        {
            return DOTween.To(t, duration, () =>
            {
                float from = t.localPosition.y;
                return k => t.localPosition = new Vector3(t.localPosition.x, from + (end - from) * k, t.localPosition.z);
            });
        }

        public static Tween DOScale(this Transform t, float end, float duration)
        {
            return DOTween.To(t, duration, () =>
            {
                var from = t.localScale;
                return k => t.localScale = Vector3.Lerp(from, new Vector3(end, end, end), k);
            });
        }

        /// <summary>
        /// Unlike DOTween, where DOLocalRotate tweens the local rotation, this stub reads and
        /// writes t.rotation, the world rotation, so the two agree only while the parents are
        /// unrotated.
        /// </summary>
        public static Tween DOLocalRotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.To(t, duration, () =>
            {
                var from = t.rotation.eulerAngles;
                return k => t.rotation = new Quaternion { eulerAngles = Vector3.Lerp(from, end, k) };
            });
        }

        /// <summary>Alpha stays within 0 and 1, as a CanvasGroup keeps it.</summary>
        public static Tween DOFade(this CanvasGroup g, float end, float duration)
        {
            return DOTween.To(g, duration, () =>
            {
                float from = g.alpha;
                return k => g.alpha = Math.Clamp(from + (end - from) * k, 0f, 1f);
            });
        }

        /// <summary>Ends the target's tweens, first jumping them to their end when complete.</summary>
        public static int DOKill(this Transform t, bool complete = false)
        {
            var killed = DOTween.active.Where(tween => tween.target == t).ToArray();
            foreach (var tween in killed)
            {
                DOTween.active.Remove(tween);
                if (complete)
                {
                    tween.loops = 1;
                    tween.Advance(float.MaxValue);
                }
            }
            return killed.Length;
        }
    }
}
