using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    /// <summary>
    /// A card. On its own it can be swiped away (SwipeToDismiss); in an SfCardLayout the layout moves it.
    /// </summary>
    public class SfCardView : ContentView
    {
        public static readonly BindableProperty SwipeToDismissProperty =
            BindableProperty.Create(nameof(SwipeToDismiss), typeof(bool), typeof(SfCardView), false);

        public static readonly BindableProperty IsDismissedProperty =
            BindableProperty.Create(nameof(IsDismissed), typeof(bool), typeof(SfCardView), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCardView)bindable).OnIsDismissedChanged((bool)newValue));

        private bool dismissToRight = true;

        public bool SwipeToDismiss
        {
            get => (bool)GetValue(SwipeToDismissProperty);
            set => SetValue(SwipeToDismissProperty, value);
        }

        public bool IsDismissed
        {
            get => (bool)GetValue(IsDismissedProperty);
            set => SetValue(IsDismissedProperty, value);
        }

        /// <summary>The layout that holds this card, or null for a card on its own.</summary>
        public SfCardLayout CardLayout { get; internal set; }

        // The values an animation runs from and to, in device-independent units.
        public double PrevTranslationX { get; internal set; }
        public double CurrentTranslationX { get; internal set; }
        public double CurrentScale { get; internal set; } = 1;
        public double PrevOpacity { get; internal set; } = 1;
        public double CurrentOpacity { get; internal set; } = 1;

        /// <summary>
        /// A horizontal swipe of a card on its own, diff units from the touch down. While dragging the card
        /// follows the finger; at the end a fling or a drag of half its width dismisses it, else it settles back.
        /// </summary>
        public void Swipe(double diff, bool isEnded, bool isFling, bool isSwipedRight)
        {
            if (!SwipeToDismiss || IsDismissed || CardLayout != null)
                return;
            if (isEnded && ((isFling && diff != 0) || (Width > 0 && Math.Abs(diff) >= Width / 2)))
            {
                dismissToRight = isSwipedRight;
                IsDismissed = true;
                return;
            }
            Slide(isEnded ? 0 : diff, isEnded ? CardAnimator.Duration : 0, false);
        }

        // Dismissed: the card leaves by its width and is hidden at the end; brought back: it returns and shows.
        private void OnIsDismissedChanged(bool dismissed)
        {
            if (CardLayout == null)
                Slide(dismissed ? (dismissToRight ? Width : -Width) : 0, CardAnimator.Duration, dismissed);
        }

        private void Slide(double translationX, double duration, bool hide)
        {
            var args = MoveTo(translationX, CurrentScale, CurrentOpacity, false);
            if (args == null)
                return;
            args.HideOnDismissed = hide;
            CardAnimator.AnimateTo(duration, args);
        }

        // Sets the next values and says which of them change; null when none does.
        internal AnimationArgs MoveTo(double translationX, double scale, double opacity, bool all)
        {
            var args = new AnimationArgs
            {
                CardView = this,
                AllowTranslation = all || translationX != CurrentTranslationX,
                AllowScaling = all || scale != CurrentScale,
                AllowFading = all || opacity != CurrentOpacity,
            };
            PrevTranslationX = CurrentTranslationX;
            CurrentTranslationX = translationX;
            CurrentScale = scale;
            PrevOpacity = CurrentOpacity;
            CurrentOpacity = opacity;
            // Fading travels with a translation or a scaling, never alone.
            if (args.AllowFading && !args.AllowScaling)
                args.AllowTranslation = true;
            return args.AllowTranslation || args.AllowScaling ? args : null;
        }
    }
}
