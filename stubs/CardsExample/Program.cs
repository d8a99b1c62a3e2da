// Plays Android's part for the cards library (Syncfusion.XForms.Android.Cards): an activity at density 2
// creates the renderers of a card and of a stack of cards, attaches them, sends them touches and prints what
// the cards did. The animations are logged as the stand-in's animators apply them.
using System;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Views;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace CardsExample
{
    public static class Program
    {
        private static long now = 1000;
        private static ViewGroup screen;

        public static void Main()
        {
            // On Android the system supplies the Context, and its display density depends on the
            // device; here one is built with a fixed density of 2, so each dp is 2 px and every
            // distance in px below is half as long in dp, e.g. the 80 px drag is 40 dp.
            var context = new Context(density: 2f);
            AndroidPlatform.Init(context, typeof(SfCardView).Assembly);
            // Android's ViewGroup is abstract and can't be created like this; here it serves as
            // the screen that every attached renderer joins.
            screen = new ViewGroup(context);
            ObjectAnimator.Played += (animator, values) =>
            {
                // Moves that follow the finger have no duration; only the others are shown.
                if (animator.Duration > 0)
                    Console.WriteLine("    animate " + ((IVisualElementRenderer)animator.Target).Element.StyleId + ": "
                        + string.Join(", ", values.Select(v => $"{v.Property} {v.From:0.##} -> {v.To:0.##}")) + $" ({animator.Duration} ms)");
            };

            Console.WriteLine("C1  A card on its own, 300 x 200 dp, SwipeToDismiss");
            var card = new SfCardView { StyleId = "card", SwipeToDismiss = true, Content = new Label { Text = "Swipe me" } };
            Attach(card, context);
            card.Layout(new Rectangle(0, 0, 300, 200));
            Say("short drag 40 dp right, slow", () => Drag(100, 100, 80, 5, 400), card);
            Say("long drag 180 dp right, slow", () => Drag(100, 100, 360, 6, 900), card);
            Console.WriteLine("C2  The dismissed card brought back");
            Say("IsDismissed = false", () => card.IsDismissed = false, card);
            Say("fling 40 dp left in 40 ms", () => Drag(300, 100, -80, 4, 40), card);
            Say("IsDismissed = false", () => card.IsDismissed = false, card);

            Console.WriteLine("C3  A stack of 3 cards, 300 x 400 dp at y 250 dp, SwipeDirection Left");
            var stack = new SfCardLayout { StyleId = "stack" };
            for (int i = 0; i < 3; i++)
                stack.Children.Add(new SfCardView { StyleId = "card " + i, Content = new Label { Text = "Card " + i } });
            var stackRenderer = Attach(stack, context);
            stack.Layout(new Rectangle(0, 250, 300, 400));
            stack.CardTapped += (sender, e) => Console.WriteLine($"    CardTapped: {e.Card.StyleId}, index {e.Index}, at ({e.Position.X:0.##}, {e.Position.Y:0.##}) dp");
            Show(stack);
            Say("swipe left 200 dp", () => Drag(500, 700, -400, 5, 300), stack);
            Say("swipe left 200 dp", () => Drag(500, 700, -400, 5, 300), stack);
            Say("swipe right 30 dp, slow (settles)", () => Drag(200, 700, 60, 5, 500), stack);
            Say("swipe right 200 dp (back)", () => Drag(100, 700, 400, 5, 300), stack);
            Say("swipe right 200 dp (back)", () => Drag(100, 700, 400, 5, 300), stack);
            Say("swipe right 200 dp at the last card", () => Drag(100, 700, 400, 5, 300), stack);
            Console.WriteLine($"    the stack let its parent scroll: {!screen.DisallowIntercept}");

            Console.WriteLine("C4  SwipeDirection changed to Right while attached");
            Say("SwipeDirection = Right", () => stack.SwipeDirection = CardSwipeDirection.Right, stack);
            Say("swipe right 200 dp", () => Drag(100, 700, 400, 5, 300), stack);
            Say("swipe left 200 dp (back)", () => Drag(500, 700, -400, 5, 300), stack);

            Console.WriteLine("C5  A tap on the stack at (120, 80) px of the stack, i.e. (120, 580) px on the screen");
            Say("tap", () => Tap(120, 580), stack);

            Console.WriteLine("C6  Every move above ran through AnimationExtension (the lines 'animate ...'); a dismissed");
            Console.WriteLine("    card ended at alpha 0, hidden when its animation ended.");
            Console.WriteLine("  the stack renderer disposed, then a tap");
            stackRenderer.View.Dispose();
            Tap(120, 580);
            Console.WriteLine($"    no tap reported; the stack has no renderer: {Platform.GetRenderer(stack) == null}");
        }

        private static IVisualElementRenderer Attach(VisualElement element, Context context)
        {
            var renderer = Platform.CreateRendererWithContext(element, context);
            Platform.SetRenderer(element, renderer);
            screen.AddView(renderer.View);
            return renderer;
        }

        private static void Say(string what, Action action, VisualElement element)
        {
            Console.WriteLine("  " + what);
            action();
            Show(element);
        }

        private static void Show(VisualElement element)
        {
            if (element is SfCardLayout stack)
                Console.WriteLine($"    VisibleCardIndex {stack.VisibleCardIndex}; "
                    + string.Join("; ", stack.Children.Select(c => c.StyleId + " " + Native(c))));
            else
                Console.WriteLine($"    IsDismissed {((SfCardView)element).IsDismissed}; {Native(element)}");
        }

        private static string Native(VisualElement element)
        {
            var view = Platform.GetRenderer(element).View;
            return $"translationX {view.TranslationX:0.##} px, scale {view.ScaleX:0.##}, alpha {view.Alpha:0.##}";
        }

        // A finger on the screen: down at (x, y) px, `moves` even steps to x + dx over `ms`, then up.
        private static void Drag(float x, float y, float dx, int moves, long ms)
        {
            long down = now;
            Send(down, MotionEventActions.Down, x, y, down);
            for (int i = 1; i <= moves; i++)
                Send(down, MotionEventActions.Move, x + dx * i / moves, y, down + ms * i / moves);
            Send(down, MotionEventActions.Up, x + dx, y, down + ms);
            Settle(down + ms);
        }

        private static void Tap(float x, float y)
        {
            long down = now;
            Send(down, MotionEventActions.Down, x, y, down);
            Send(down, MotionEventActions.Up, x, y, down + 60);
            Settle(down + 60);
        }

        private static void Send(long downTime, MotionEventActions action, float x, float y, long time)
        {
            MainLooper.AdvanceTo(time);
            screen.DispatchTouchEvent(MotionEvent.Obtain(downTime, time, action, x, y, MetaKeyStates.None));
        }

        // Lets the main thread run what waits (a tap's confirmation) before the next gesture.
        private static void Settle(long time)
        {
            now = time + 1000;
            MainLooper.AdvanceTo(now);
        }
    }
}
