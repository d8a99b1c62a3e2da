// Stands in for Mono.Android's property animation (Android.Animation: Animator, ValueAnimator, ObjectAnimator,
// PropertyValuesHolder, AnimatorSet) and Android.Views.Animations.DecelerateInterpolator. An animator applies
// its values to the target view's properties by name and raises AnimationEnd; it runs to its end at once,
// without frames. ObjectAnimator.Played lets a host log what was animated.
using System;
using System.Collections.Generic;

namespace Android.Animation
{
    public interface ITimeInterpolator
    {
        float GetInterpolation(float input);
    }

    public abstract class Animator : Java.Lang.Object
    {
        public event EventHandler AnimationEnd;

        public abstract void Start();

        protected void OnAnimationEnd()
        {
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ValueAnimator : Animator
    {
        public long Duration { get; private set; } = 300;
        public ITimeInterpolator Interpolator { get; private set; }

        public ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// The interpolator is only stored here and never read, whereas Android's animator passes
        /// each frame's elapsed fraction through it.
        /// </summary>
        public void SetInterpolator(ITimeInterpolator value)
        {
            Interpolator = value;
        }

        public override void Start()
        {
            OnAnimationEnd();
        }
    }

    public sealed class PropertyValuesHolder : Java.Lang.Object
    {
        private PropertyValuesHolder(string propertyName, float[] values)
        {
            PropertyName = propertyName;
            Values = values;
        }

        public string PropertyName { get; }
        public float[] Values { get; }

        public static PropertyValuesHolder OfFloat(string propertyName, params float[] values)
        {
            return new PropertyValuesHolder(propertyName, values);
        }
    }

    public sealed class ObjectAnimator : ValueAnimator
    {
        private readonly PropertyValuesHolder[] values;

        private ObjectAnimator(Java.Lang.Object target, PropertyValuesHolder[] values)
        {
            Target = target;
            this.values = values;
        }

        // Raised for every animator that has applied its values: the property, its start and its end.
        public static event Action<ObjectAnimator, IReadOnlyList<(string Property, float From, float To)>> Played;

        public Java.Lang.Object Target { get; }

        public static ObjectAnimator OfPropertyValuesHolder(Java.Lang.Object target, params PropertyValuesHolder[] values)
        {
            return new ObjectAnimator(target, values);
        }

        public override void Start()
        {
            var view = (global::Android.Views.View)Target;
            var applied = new List<(string, float, float)>();
            foreach (var holder in values)
            {
                // A single value is the end; the animation starts from the property's present value.
                float from = holder.Values.Length > 1 ? holder.Values[0] : Get(view, holder.PropertyName);
                float to = holder.Values[holder.Values.Length - 1];
                Set(view, holder.PropertyName, to);
                applied.Add((holder.PropertyName, from, to));
            }
            Played?.Invoke(this, applied);
            OnAnimationEnd();
        }

        private static float Get(global::Android.Views.View view, string property)
        {
            switch (property)
            {
                case "translationX": return view.TranslationX;
                case "scaleX": return view.ScaleX;
                case "scaleY": return view.ScaleY;
                case "alpha": return view.Alpha;
                default: throw new ArgumentException("No property " + property + " on " + view.GetType().Name);
            }
        }

        private static void Set(global::Android.Views.View view, string property, float value)
        {
            switch (property)
            {
                case "translationX": view.TranslationX = value; break;
                case "scaleX": view.ScaleX = value; break;
                case "scaleY": view.ScaleY = value; break;
                case "alpha": view.Alpha = value; break;
                default: throw new ArgumentException("No property " + property + " on " + view.GetType().Name);
            }
        }
    }

    public sealed class AnimatorSet : Animator
    {
        private Animator[] items = new Animator[0];

        public void PlayTogether(params Animator[] items)
        {
            this.items = items;
        }

        public override void Start()
        {
            foreach (var item in items)
                item.Start();
            OnAnimationEnd();
        }
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : global::Android.Animation.ITimeInterpolator
    {
    }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input)
        {
            return 1f - (1f - input) * (1f - input);
        }
    }
}
