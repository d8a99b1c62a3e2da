// Stands in for Mono.Android's Android.Views.GestureDetector: it confirms a single tap (a Down and Up within
// the touch slop, no long press, no second tap within the double-tap timeout), reports a double tap and a
// long press, with the timing of Android's main thread (MainLooper).
using System;
using Android.Content;
using Android.OS;

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        private const long DoubleTapTimeout = 300;
        private const long LongPressTimeout = 500;
        private const float TouchSlop = 8f;

        private readonly IOnGestureListener listener;
        private readonly IOnDoubleTapListener doubleTapListener;
        private readonly float touchSlop;
        private MotionEvent currentDown;
        private MainLooper.Message tapMessage;
        private MainLooper.Message longPressMessage;
        private bool stillDown;
        private bool inTapRegion;
        private bool inLongPress;
        private bool deferConfirmSingleTap;
        private bool doubleTapping;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
            // As on Android, a listener that also listens for double taps gets the tap confirmations.
            doubleTapListener = listener as IOnDoubleTapListener;
            touchSlop = TouchSlop * (context?.Resources.DisplayMetrics.Density ?? 1f);
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnDoubleTapEvent(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            bool handled = false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // A Down while the previous tap still waits for confirmation is the second tap.
                    bool secondTap = MainLooper.Remove(tapMessage) && doubleTapListener != null;
                    // A Down while the tap message waits always counts as the second tap here.
                    // Android also requires the second Down to be near the first tap, within its
                    // double-tap slop.
                    if (secondTap)
                    {
                        doubleTapping = true;
                        handled = doubleTapListener.OnDoubleTap(currentDown);
                    }
                    else if (doubleTapListener != null)
                        tapMessage = MainLooper.PostAtTime(ConfirmTap, e.DownTime + DoubleTapTimeout);
                    currentDown = e;
                    stillDown = true;
                    inTapRegion = true;
                    inLongPress = false;
                    deferConfirmSingleTap = false;
                    MainLooper.Remove(longPressMessage);
                    longPressMessage = MainLooper.PostAtTime(LongPress, e.DownTime + LongPressTimeout);
                    handled |= listener.OnDown(e);
                    break;
                case MotionEventActions.Move:
                    float dx = e.GetX() - currentDown?.GetX() ?? 0, dy = e.GetY() - currentDown?.GetY() ?? 0;
                    // Moves past the slop never call OnScroll here, unlike Android, which reports
                    // scrolls and calls OnFling at the Up. This stub also never calls OnShowPress.
                    if (inTapRegion && dx * dx + dy * dy > touchSlop * touchSlop)
                    {
                        inTapRegion = false;
                        MainLooper.Remove(tapMessage);
                        MainLooper.Remove(longPressMessage);
                    }
                    break;
                case MotionEventActions.Up:
                    stillDown = false;
                    MainLooper.Remove(longPressMessage);
                    // Here OnDoubleTapEvent is called only at the second tap's Up. Android also
                    // calls it for that tap's Down and Moves.
                    if (doubleTapping)
                        handled = doubleTapListener.OnDoubleTapEvent(e);
                    else if (inLongPress)
                        inLongPress = false;
                    else if (inTapRegion)
                    {
                        handled = listener.OnSingleTapUp(e);
                        if (deferConfirmSingleTap)
                            handled = doubleTapListener.OnSingleTapConfirmed(e);
                    }
                    else
                        MainLooper.Remove(tapMessage);
                    doubleTapping = false;
                    deferConfirmSingleTap = false;
                    break;
                case MotionEventActions.Cancel:
                    MainLooper.Remove(tapMessage);
                    MainLooper.Remove(longPressMessage);
                    stillDown = false;
                    inTapRegion = false;
                    doubleTapping = false;
                    break;
            }
            return handled;
        }

        private void ConfirmTap()
        {
            // Still pressed: the tap is confirmed at the Up, unless it turns into a long press.
            if (stillDown)
                deferConfirmSingleTap = true;
            else
                doubleTapListener.OnSingleTapConfirmed(currentDown);
        }

        private void LongPress()
        {
            MainLooper.Remove(tapMessage);
            deferConfirmSingleTap = false;
            inLongPress = true;
            listener.OnLongPress(currentDown);
        }
    }
}
