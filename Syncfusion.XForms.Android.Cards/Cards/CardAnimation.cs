using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    /// <summary>
    /// The side a card of a card layout leaves by when it is swiped forwards.
    /// </summary>
    public enum CardSwipeDirection
    {
        Left,
        Right
    }

    /// <summary>
    /// The platform service that moves, scales and fades the native views of cards.
    /// </summary>
    public interface IAnimate
    {
        void AnimateTo(double duration, params AnimationArgs[] animationArgs);
    }

    /// <summary>
    /// One card's part of an animation: which of its previous/current values to animate.
    /// </summary>
    public class AnimationArgs
    {
        public SfCardView CardView { get; set; }
        public bool AllowTranslation { get; set; }
        public bool AllowScaling { get; set; }
        public bool AllowFading { get; set; }
        /// <summary>Hide the card when its translation ends (a dismissed card).</summary>
        public bool HideOnDismissed { get; set; }
    }

    internal static class CardAnimator
    {
        internal const double Duration = 250;

        // The platform registers its IAnimate as a dependency; without one the values only change.
        internal static void AnimateTo(double duration, params AnimationArgs[] animationArgs)
        {
            if (animationArgs.Length > 0)
                DependencyService.Get<IAnimate>()?.AnimateTo(duration, animationArgs);
        }
    }
}
