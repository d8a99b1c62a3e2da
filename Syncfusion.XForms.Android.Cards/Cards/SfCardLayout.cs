using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    /// <summary>
    /// A stack of cards, the last child on top. Swiping forwards (in SwipeDirection) sends the visible card out
    /// and shows the one below; swiping backwards brings the last card sent out back, up to the last child.
    /// </summary>
    public class SfCardLayout : Layout<View>
    {
        // Cards below the visible one wait scaled down.
        private const double BackScale = 0.9;

        public static readonly BindableProperty SwipeDirectionProperty =
            BindableProperty.Create(nameof(SwipeDirection), typeof(CardSwipeDirection), typeof(SfCardLayout), CardSwipeDirection.Left,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCardLayout)bindable).Arrange(0, true));

        public static readonly BindableProperty VisibleCardIndexProperty =
            BindableProperty.Create(nameof(VisibleCardIndex), typeof(int), typeof(SfCardLayout), -1, BindingMode.TwoWay,
                coerceValue: (bindable, value) => Math.Max(-1, Math.Min((int)value, ((SfCardLayout)bindable).Children.Count - 1)),
                propertyChanged: (bindable, oldValue, newValue) => ((SfCardLayout)bindable).Arrange(CardAnimator.Duration, false));

        private bool dragged;
        private double arrangedWidth = -1;

        public event EventHandler<CardTappedEventArgs> CardTapped;

        public CardSwipeDirection SwipeDirection
        {
            get => (CardSwipeDirection)GetValue(SwipeDirectionProperty);
            set => SetValue(SwipeDirectionProperty, value);
        }

        /// <summary>The index of the card on view; -1 when every card has been swiped out.</summary>
        public int VisibleCardIndex
        {
            get => (int)GetValue(VisibleCardIndexProperty);
            set => SetValue(VisibleCardIndexProperty, value);
        }

        /// <summary>The finger has moved diff units from its touch down, to the right or not.</summary>
        public void OnTouchMove(double diff, bool isSwipedRight)
        {
            int way = IsForward(isSwipedRight) ? 1 : -1;
            // A way that has no card to move holds the cards at rest, also after a drag turned back.
            if (way > 0 ? VisibleCardIndex < 0 : VisibleCardIndex >= Children.Count - 1)
                way = 0;
            dragged = true;
            Arrange(0, false, diff, way);
        }

        /// <summary>The finger is up: a fling or half the width completes the swipe, else the cards settle.</summary>
        public void OnTouchEnded(double diff, bool isSwipedRight, bool isFling)
        {
            // A touch that the layout never followed (a tap, or a swipe blocked at an end) changes nothing.
            if (!dragged)
                return;
            dragged = false;
            int target = VisibleCardIndex + (IsForward(isSwipedRight) ? -1 : 1);
            bool complete = isFling || (Width > 0 && Math.Abs(diff) >= Width / 2);
            if (complete && target >= -1 && target < Children.Count)
                VisibleCardIndex = target;
            else
                Arrange(CardAnimator.Duration, false);
        }

        /// <summary>A confirmed tap at x, y units in the layout.</summary>
        public void OnTapped(double x, double y)
        {
            int index = VisibleCardIndex;
            if (index >= 0 && index < Children.Count && Children[index].Bounds.Contains(x, y))
                CardTapped?.Invoke(this, new CardTappedEventArgs(Children[index], index, new Point(x, y)));
        }

        protected override void OnAdded(View view)
        {
            base.OnAdded(view);
            if (view is SfCardView card)
                card.CardLayout = this;
            // A new card on top of a stack whose top card is on view is the one on view.
            if (VisibleCardIndex == Children.Count - 2)
                VisibleCardIndex = Children.Count - 1;
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            foreach (var child in Children)
                LayoutChildIntoBoundingRegion(child, new Rectangle(x, y, width, height));
            // The cards out of view wait a width away, so a new width places every card again.
            if (width != arrangedWidth)
            {
                arrangedWidth = width;
                Arrange(0, true);
            }
        }

        private bool IsForward(bool isSwipedRight)
        {
            return isSwipedRight == (SwipeDirection == CardSwipeDirection.Right);
        }

        // Places every card: at rest, or with the visible card (way 1) or the last card out (way -1) dragged
        // by diff; `all` animates every value, else only those that change.
        private void Arrange(double duration, bool all, double diff = 0, int way = 0)
        {
            int index = VisibleCardIndex;
            double width = Math.Max(Width, 0);
            double outX = SwipeDirection == CardSwipeDirection.Right ? width : -width;
            double progress = width > 0 ? Math.Min(1, Math.Abs(diff) / width) : 0;
            var animations = new List<AnimationArgs>();
            for (int i = 0; i < Children.Count; i++)
            {
                if (!(Children[i] is SfCardView card))
                    continue;
                double translationX = i > index ? outX : 0;
                double scale = i < index ? BackScale : 1;
                double opacity = i > index ? 0 : 1;
                if (way > 0 && i == index)
                {
                    translationX = diff;
                    opacity = 1 - progress;
                }
                else if (way > 0 && i == index - 1)
                    scale = BackScale + (1 - BackScale) * progress;
                else if (way < 0 && i == index + 1)
                {
                    translationX = outX * (1 - progress);
                    opacity = progress;
                }
                else if (way < 0 && i == index)
                    scale = 1 - (1 - BackScale) * progress;
                var args = card.MoveTo(translationX, scale, opacity, all);
                if (args != null)
                    animations.Add(args);
            }
            CardAnimator.AnimateTo(duration, animations.ToArray());
        }
    }

    public class CardTappedEventArgs : EventArgs
    {
        public CardTappedEventArgs(View card, int index, Point position)
        {
            Card = card;
            Index = index;
            Position = position;
        }

        public View Card { get; }
        public int Index { get; }
        /// <summary>Where the tap was, in device-independent units from the layout's corner.</summary>
        public Point Position { get; }
    }
}
