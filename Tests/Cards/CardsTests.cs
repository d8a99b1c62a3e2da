using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Views;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.Cards
{
    /// <summary>
    /// The cards library's renderers driven as Android would: renderers created and attached on a screen at
    /// density 2, touches dispatched from the screen, the main thread's clock moved on between gestures.
    /// One class, so the shared clock and animation service never serve two tests at once.
    /// </summary>
    public class CardsTests
    {
        private static long now = 1000;
        private readonly Context context = new Context(density: 2f);
        private readonly Android.Views.ViewGroup screen;

        public CardsTests()
        {
            AndroidPlatform.Init(context, typeof(SfCardView).Assembly);
            screen = new Android.Views.ViewGroup(context);
        }

        // C1: a long drag dismisses a card: it moves out by its width and is hidden at the end.
        [Fact]
        public void LongDragDismissesCard()
        {
            var card = Card(swipeToDismiss: true);
            Drag(100, 100, 360, 6, 900);
            Assert.True(card.IsDismissed);
            Assert.Equal((600f, 0f), (Native(card).TranslationX, Native(card).Alpha));
        }

        [Fact]
        public void FlingDismissesCardTheWayItWent()
        {
            var card = Card(swipeToDismiss: true);
            Drag(300, 100, -80, 4, 40);
            Assert.True(card.IsDismissed);
            Assert.Equal(-600f, Native(card).TranslationX);
        }

        [Fact]
        public void ShortSlowDragSettlesCardBack()
        {
            var card = Card(swipeToDismiss: true);
            Drag(100, 100, 80, 5, 400);
            Assert.False(card.IsDismissed);
            Assert.Equal((0f, 1f), (Native(card).TranslationX, Native(card).Alpha));
            Assert.True(screen.DisallowIntercept);
            // A scrolling parent that takes a short drag sends a cancel: the card settles back too.
            Drag(100, 100, 8, 2, 400, MotionEventActions.Cancel);
            Assert.Equal((0f, 1f), (Native(card).TranslationX, Native(card).Alpha));
        }

        [Fact]
        public void CardWithoutSwipeToDismissStays()
        {
            var card = Card(swipeToDismiss: false);
            Drag(100, 100, 360, 6, 900);
            Assert.False(card.IsDismissed);
            Assert.Equal(0f, Native(card).TranslationX);
        }

        // C2: a dismissed card brought back shows again.
        [Fact]
        public void DismissedCardBroughtBackShows()
        {
            var card = Card(swipeToDismiss: true);
            Drag(100, 100, 360, 6, 900);
            card.IsDismissed = false;
            Assert.Equal((0f, 1f), (Native(card).TranslationX, Native(card).Alpha));
        }

        // C3: swiping forwards shows the card below at full size; swiping backwards brings the card back.
        [Fact]
        public void StackSwipesForwardsAndBackwards()
        {
            var stack = Stack();
            Drag(500, 700, -400, 5, 300);
            Assert.Equal(1, stack.VisibleCardIndex);
            Assert.Equal((-600f, 1f), (Native(stack.Children[2]).TranslationX, Native(stack.Children[1]).ScaleX));
            Drag(100, 700, 400, 5, 300);
            Assert.Equal(2, stack.VisibleCardIndex);
            Assert.Equal((0f, 0.9f), (Native(stack.Children[2]).TranslationX, Native(stack.Children[1]).ScaleX));
        }

        [Fact]
        public void BackwardSwipeStopsAtTheLastCard()
        {
            var stack = Stack();
            Drag(100, 700, 400, 5, 300);
            Assert.Equal(2, stack.VisibleCardIndex);
            Assert.Equal(0f, Native(stack.Children[2]).TranslationX);
            Assert.False(screen.DisallowIntercept);
        }

        [Fact]
        public void ShortSlowSwipeOnStackSettlesAndQuickOneCompletes()
        {
            var stack = Stack();
            Drag(500, 700, -60, 5, 500);
            Assert.Equal(2, stack.VisibleCardIndex);
            Assert.Equal(0f, Native(stack.Children[2]).TranslationX);
            Drag(500, 700, -60, 3, 30);
            Assert.Equal(1, stack.VisibleCardIndex);
        }

        [Fact]
        public void PressWithoutMoveAfterFlingChangesNothing()
        {
            var stack = Stack();
            Drag(500, 700, -60, 3, 30);
            long down = now;
            Send(down, MotionEventActions.Down, 100, 700, down);
            Send(down, MotionEventActions.Up, 140, 700, down + 400);
            now = down + 1400;
            Assert.Equal(1, stack.VisibleCardIndex);
        }

        // C4: a SwipeDirection set while attached reaches the renderer.
        [Fact]
        public void SwipeDirectionChangeIsFollowed()
        {
            var stack = Stack();
            stack.SwipeDirection = CardSwipeDirection.Right;
            Drag(100, 700, 400, 5, 300);
            Assert.Equal(1, stack.VisibleCardIndex);
            Assert.Equal(600f, Native(stack.Children[2]).TranslationX);
        }

        // C5: a confirmed tap reaches the layout in device-independent units from its corner.
        [Fact]
        public void TapReachesLayoutInDeviceIndependentUnits()
        {
            var stack = Stack();
            var taps = new List<CardTappedEventArgs>();
            stack.CardTapped += (sender, e) => taps.Add(e);
            Tap(120, 580);
            Assert.Equal((2, new Point(60, 40)), (taps.Single().Index, taps.Single().Position));
        }

        [Fact]
        public void DisposedStackRendererReportsNoTap()
        {
            var stack = Stack();
            int taps = 0;
            stack.CardTapped += (sender, e) => taps++;
            Platform.GetRenderer(stack).View.Dispose();
            Tap(120, 580);
            Assert.Equal(0, taps);
        }

        // C6: the cards move through AnimationExtension: translation, scale and fade, each on a card's view.
        [Fact]
        public void AnimationsRunThroughAnimationExtension()
        {
            var stack = Stack();
            var played = new List<(object Target, string Property, float To)>();
            Action<ObjectAnimator, IReadOnlyList<(string Property, float From, float To)>> log = (animator, values) =>
                played.AddRange(values.Select(v => ((object)animator.Target, v.Property, v.To)));
            ObjectAnimator.Played += log;
            try
            {
                Drag(500, 700, -400, 5, 300);
            }
            finally
            {
                ObjectAnimator.Played -= log;
            }
            Assert.Equal("AnimationExtension", DependencyService.Get<IAnimate>().GetType().Name);
            Assert.Contains((Native(stack.Children[2]), "translationX", -600f), played);
            Assert.Contains((Native(stack.Children[2]), "alpha", 0f), played);
            Assert.Contains((Native(stack.Children[1]), "scaleX", 1f), played);
        }

        private SfCardView Card(bool swipeToDismiss)
        {
            var card = new SfCardView { SwipeToDismiss = swipeToDismiss, Content = new Label { Text = "card" } };
            Attach(card);
            card.Layout(new Rectangle(0, 0, 300, 200));
            return card;
        }

        // Three cards, 300 x 400 dp at y 250 dp (500 px on the screen); the last one is on view.
        private SfCardLayout Stack()
        {
            var stack = new SfCardLayout();
            for (int i = 0; i < 3; i++)
                stack.Children.Add(new SfCardView());
            Attach(stack);
            stack.Layout(new Rectangle(0, 250, 300, 400));
            return stack;
        }

        private void Attach(VisualElement element)
        {
            var renderer = Platform.CreateRendererWithContext(element, context);
            Platform.SetRenderer(element, renderer);
            screen.AddView(renderer.View);
        }

        private static Android.Views.View Native(VisualElement element) => Platform.GetRenderer(element).View;

        // Down at (x, y) px, `moves` even steps to x + dx over `ms`, up (or `end`), then the main thread runs on.
        private void Drag(float x, float y, float dx, int moves, long ms, MotionEventActions end = MotionEventActions.Up)
        {
            long down = now;
            Send(down, MotionEventActions.Down, x, y, down);
            for (int i = 1; i <= moves; i++)
                Send(down, MotionEventActions.Move, x + dx * i / moves, y, down + ms * i / moves);
            Send(down, end, x + dx, y, down + ms);
            now = down + ms + 1000;
            MainLooper.AdvanceTo(now);
        }

        private void Tap(float x, float y) => Drag(x, y, 0, 0, 60);

        private void Send(long downTime, MotionEventActions action, float x, float y, long time)
        {
            MainLooper.AdvanceTo(time);
            screen.DispatchTouchEvent(MotionEvent.Obtain(downTime, time, action, x, y, MetaKeyStates.None));
        }
    }
}
