// Stand-in for Xamarin.Forms animations (Animation, Easing, ViewExtensions): every animation sets its final value and finishes at once.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// How an animation's progress runs over time.
    /// </summary>
    public class Easing
    {
        public static readonly Easing CubicInOut = new Easing(x => x < 0.5 ? Math.Pow(x * 2, 3) / 2 : (Math.Pow((x - 1) * 2, 3) + 2) / 2);
        public static readonly Easing BounceOut = new Easing(x => x < 1 / 2.75 ? 7.5625 * x * x : x < 2 / 2.75 ? 7.5625 * (x -= 1.5 / 2.75) * x + 0.75 : x < 2.5 / 2.75 ? 7.5625 * (x -= 2.25 / 2.75) * x + 0.9375 : 7.5625 * (x -= 2.625 / 2.75) * x + 0.984375);

        private readonly Func<double, double> easingFunc;

        public Easing(Func<double, double> easingFunc)
        {
            this.easingFunc = easingFunc;
        }

        public double Ease(double v) => this.easingFunc(v);
    }

    /// <summary>
    /// An animation of a value from start to end, with child animations; committed, it reaches its end at once.
    /// </summary>
    public class Animation
    {
        private readonly Action<double> callback;
        private readonly double end;
        private readonly Action finished;
        private readonly List<Animation> children = new List<Animation>();

        public Animation()
            : this(null)
        {
        }

        public Animation(Action<double> callback, double start = 0, double end = 1, Easing easing = null, Action finished = null)
        {
            this.callback = callback;
            this.end = end;
            this.finished = finished;
        }

        public void Add(double beginAt, double finishAt, Animation animation)
        {
            this.children.Add(animation);
        }

        /// <summary>
        /// Runs the animation on the UI thread: sets the end values, then calls finished.
        /// </summary>
        public void Commit(IAnimatable owner, string name, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
        {
            UiThread.Post(() =>
            {
                this.Finish();
                finished?.Invoke(this.end, false);
            });
        }

        private void Finish()
        {
            this.callback?.Invoke(this.end);
            foreach (var child in this.children)
            {
                child.Finish();
            }

            this.finished?.Invoke();
        }
    }

    /// <summary>
    /// The animations of a view; each sets its final value and finishes at once.
    /// </summary>
    public static class ViewExtensions
    {
        public static Task<bool> FadeTo(this VisualElement view, double opacity, uint length = 250, Easing easing = null)
        {
            view.Opacity = opacity;
            return Task.FromResult(false);
        }

        public static Task<bool> ScaleTo(this VisualElement view, double scale, uint length = 250, Easing easing = null)
        {
            view.Scale = scale;
            return Task.FromResult(false);
        }

        public static Task<bool> TranslateTo(this VisualElement view, double x, double y, uint length = 250, Easing easing = null)
        {
            view.TranslationX = x;
            view.TranslationY = y;
            return Task.FromResult(false);
        }

        public static Task<bool> RotateTo(this VisualElement view, double rotation, uint length = 250, Easing easing = null)
        {
            view.Rotation = rotation;
            return Task.FromResult(false);
        }

        public static Task<bool> LayoutTo(this VisualElement view, Rectangle bounds, uint length = 250, Easing easing = null)
        {
            view.Layout(bounds);
            return Task.FromResult(false);
        }
    }
}
