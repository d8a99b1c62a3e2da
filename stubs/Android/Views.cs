// Stands in for Mono.Android's Android.Views (View, ViewGroup, IViewParent, MotionEvent, VelocityTracker) and
// Android.Support.V4.View.VelocityTrackerCompat: views with a position, a translation, scale and alpha, and a
// reduced touch dispatch that follows Android's rules for intercepting a child's touches. Events reach a
// child offset by its position; a child's own transform (translation, scale) is not inverted.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public enum MetaKeyStates
    {
        None = 0
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly float x;
        private readonly float y;

        private MotionEvent(long downTime, long eventTime, MotionEventActions action, float x, float y, float rawX, float rawY)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            this.x = x;
            this.y = y;
            RawX = rawX;
            RawY = rawY;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
        {
            return new MotionEvent(downTime, eventTime, action, x, y, x, y);
        }

        public long DownTime { get; }
        public long EventTime { get; }
        public MotionEventActions Action { get; }
        public float RawX { get; }
        public float RawY { get; }
        public int ActionIndex => 0;

        public float GetX() => x;

        public float GetY() => y;

        public int GetPointerId(int pointerIndex) => 0;

        // The copy a parent hands to a child: in the child's coordinates, raw values unchanged.
        internal MotionEvent ForChild(View child, MotionEventActions action)
        {
            return new MotionEvent(DownTime, EventTime, action, x - child.Left, y - child.Top, RawX, RawY);
        }
    }

    public interface IViewParent
    {
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public global::Android.Content.Res.Resources Resources => Context?.Resources;
        public IViewParent Parent { get; internal set; }
        public float TranslationX { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Alpha { get; set; } = 1f;
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }

        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> children = new List<View>();
        private View touchTarget;

        public ViewGroup(Context context) : base(context)
        {
        }

        // The last request of a child not to intercept; kept until the next Down so a host can read it.
        public bool DisallowIntercept { get; private set; }
        public int ChildCount => children.Count;

        public View GetChildAt(int index) => children[index];

        public void AddView(View child)
        {
            children.Add(child);
            child.Parent = this;
        }

        public void RemoveView(View child)
        {
            if (children.Remove(child))
                child.Parent = null;
        }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            DisallowIntercept = disallowIntercept;
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent e)
        {
            return false;
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            bool down = e.Action == MotionEventActions.Down;
            if (down)
            {
                touchTarget = null;
                DisallowIntercept = false;
            }
            // Only a gesture that a child took can be intercepted; one that no child took stays here.
            bool intercepted = down || touchTarget != null ? !DisallowIntercept && OnInterceptTouchEvent(e) : true;
            if (down && !intercepted)
            {
                // The top-most child under the finger that consumes the Down receives the gesture.
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    var child = children[i];
                    if (e.GetX() >= child.Left && e.GetX() < child.Right && e.GetY() >= child.Top && e.GetY() < child.Bottom
                        && child.DispatchTouchEvent(e.ForChild(child, e.Action)))
                    {
                        touchTarget = child;
                        return true;
                    }
                }
            }
            if (touchTarget == null)
                return base.DispatchTouchEvent(e);
            var target = touchTarget;
            if (intercepted || e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
                touchTarget = null;
            // An intercepted gesture is cancelled for the child; its later events come to OnTouchEvent.
            return target.DispatchTouchEvent(e.ForChild(target, intercepted ? MotionEventActions.Cancel : e.Action)) || intercepted;
        }
    }

    public sealed class VelocityTracker : Java.Lang.Object
    {
        // Android estimates from the samples of the last 100 ms.
        private const long Horizon = 100;
        private readonly List<(long Time, float X)> samples = new List<(long Time, float X)>();
        private float xVelocity;

        private VelocityTracker()
        {
        }

        public static VelocityTracker Obtain() => new VelocityTracker();

        public void Clear()
        {
            samples.Clear();
            xVelocity = 0;
        }

        public void AddMovement(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
                samples.Clear();
            samples.Add((e.EventTime, e.GetX()));
        }

        // Least-squares slope of x over time, in pixels per `units` milliseconds.
        public void ComputeCurrentVelocity(int units)
        {
            xVelocity = 0;
            if (samples.Count == 0)
                return;
            long last = samples[samples.Count - 1].Time;
            double n = 0, st = 0, sx = 0, stt = 0, stx = 0;
            foreach (var (time, x) in samples)
            {
                if (last - time > Horizon)
                    continue;
                double t = time - last;
                n++;
                st += t;
                sx += x;
                stt += t * t;
                stx += t * x;
            }
            double denominator = n * stt - st * st;
            if (n >= 2 && denominator != 0)
                xVelocity = (float)((n * stx - st * sx) / denominator * units);
        }

        public float GetXVelocity(int id) => xVelocity;
    }
}

namespace Android.Support.V4.View
{
    public static class VelocityTrackerCompat
    {
        public static float GetXVelocity(global::Android.Views.VelocityTracker tracker, int pointerId)
        {
            return tracker.GetXVelocity(pointerId);
        }
    }
}
