/*
 * Renders a card layout on Android and turns horizontal touch drags into swipe calls on it.
 * Touches reach OnTouch both from OnInterceptTouchEvent, which can take a drag away from child
 * views, and from OnTouchEvent. OnTouch feeds the gesture detector, whose single-tap callback
 * reports taps to the layout. It also tracks Down, Move and Up with a velocity tracker and divides
 * pixel distances by density before calling the layout. OnElementChanged and
 * OnElementPropertyChanged keep the cached layout, swipe direction and density current, and
 * Dispose releases the detector.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using System;
using System.ComponentModel;
using Syncfusion.XForms.Cards;
using Xamarin.Forms.Platform.Android;

namespace Syncfusion.XForms.Android.Cards
{
    /// <summary>
    /// Class which renders SfCardLayout
    /// </summary>
    public class SfCardLayoutRenderer : ViewRenderer<SfCardLayout, global::Android.Views.View>, GestureDetector.IOnGestureListener, GestureDetector.IOnDoubleTapListener
    {
        #region Internal Variables       
        /// <summary>
        /// Raw screen X of the last Down, reset to 0 on Up or Cancel.
        /// </summary>
        private float touchDownX;
        private bool isSwipedRight;
        private SfCardLayout cardLayout;
        private float density;
        /// <summary>
        /// Horizontal speed in pixels per second from the latest Move; Up uses it to decide on a
        /// fling.
        /// </summary>
        private float velocityOfX;
        /// <summary>
        /// Index and child count are captured at Down and used for the whole gesture.
        /// </summary>
        private int visibleCardIndex;
        private int cardsCount;
        private bool isRightDirection;
        private VelocityTracker velocityTracker;
        private GestureDetector gestureDetector;
        /// <summary>
        /// Once a move has been passed to the layout, later moves in the same gesture are passed
        /// too, even under the threshold, until Up or Cancel.
        /// </summary>
        private bool isDragging = false;
        #endregion

        #region Constructor       
        public SfCardLayoutRenderer(Context context) : base(context)
        {
            // Because this class also implements the double-tap listener, the detector delivers
            // OnSingleTapConfirmed to it.
            gestureDetector = new GestureDetector(Context, this);
        } 
        #endregion

        #region Override Methods

        /// <summary>
        /// Handles the event AT the time of OnInterceptTouchEvent Called.
        /// </summary>
        /// <param name="e">Event argument used while touch on member.</param> 
        [System.Security.SecuritySafeCritical]
        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            base.OnInterceptTouchEvent(e);
            // Only Move events handed to the layout return true, so a drag is taken from the
            // children while taps still reach them.
            if (OnTouch(e))
                return true;
            return base.OnInterceptTouchEvent(e);
        }

        /// <summary>
        /// Handles the event while changing MotionEvent.
        /// </summary>
        /// <param name="e">Event argument used while touch on member.</param> 
        public override bool OnTouchEvent(MotionEvent e)
        {
            base.OnTouchEvent(e);
            OnTouch(e);
            // Always returns true so this view keeps getting the rest of the gesture.
            return true;
        }

        #endregion

        #region Private Methods
        private bool OnTouch(MotionEvent e)
        {
            // The detector sees every event, even before a layout is attached.
            if (gestureDetector != null && gestureDetector.Handle != IntPtr.Zero)
                gestureDetector.OnTouchEvent(e);
            if (cardLayout == null)
                return false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // One tracker is obtained once and then cleared for each new gesture.
                    if (velocityTracker == null)
                        velocityTracker = VelocityTracker.Obtain();
                    else
                        velocityTracker.Clear();
                    touchDownX = e.RawX;
                    visibleCardIndex = cardLayout.VisibleCardIndex;
                    cardsCount = cardLayout.Children.Count;
                    velocityTracker.AddMovement(e);
                    break;
                case MotionEventActions.Move:
                    velocityTracker.AddMovement(e);
                    // The unit 1000 gives velocity in pixels per second.
                    velocityTracker.ComputeCurrentVelocity(1000);
                    int pointerId = e.GetPointerId(e.ActionIndex);
                    velocityOfX = velocityTracker.GetXVelocity(pointerId);
                    if (int.Parse(Build.VERSION.Sdk) <= 25)
                    {
                        velocityOfX = VelocityTrackerCompat.GetXVelocity(velocityTracker, pointerId);
                    }

                    // For example, a finger 30 pixels right of the down point at density 2 gives
                    // 15.
                    float diffence = (e.RawX - touchDownX) / density;

                    isSwipedRight = touchDownX < e.RawX;
                    // Converts the screen direction into "along the layout's swipe direction".
                    bool IsSwipedRightDirection = this.isRightDirection ? isSwipedRight : !isSwipedRight;
                    // Movement must exceed 1 unit; against the swipe direction it is allowed only
                    // when the visible card is not the last one, e.g. with 5 cards and index 4 it
                    // is refused.
                    bool allowScroll = Math.Abs(diffence) > 1 && ((IsSwipedRightDirection && visibleCardIndex >= 0) || (!IsSwipedRightDirection && visibleCardIndex != cardsCount - 1));
                    // The parent is blocked from intercepting while scrolling is allowed and
                    // released again on moves where it is not.
                    this.Parent?.RequestDisallowInterceptTouchEvent(allowScroll);
                    if (allowScroll || isDragging)
                    {
                        cardLayout.OnTouchMove(diffence, isSwipedRight);
                        isDragging = true;
                        return true;
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // The layout is told only when the finger actually moved, with a fling flag
                    // for speeds of 400 pixels per second or more.
                    float currentDiff = (e.RawX - touchDownX) / density;
                    if (Math.Abs(currentDiff) > 0)
                        cardLayout.OnTouchEnded(currentDiff, isSwipedRight, Math.Abs(velocityOfX) >= 400);
                    touchDownX = 0;
                    isDragging = false;
                    break;
            }
            return false;
        }

        /// <summary>
        /// OnTouch ignores the detector's return value, so these results have no effect; only the
        /// single-tap callback acts.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return true;
        }

        public bool OnDoubleTap(MotionEvent e)
        {
            return true;
        }

        public bool OnDoubleTapEvent(MotionEvent e)
        {
            return true;
        }

        public bool OnSingleTapConfirmed(MotionEvent e)
        {
            // Tap coordinates are local to this view and converted to device-independent units.
            cardLayout.OnTapped(e.GetX() / density, e.GetY() / density);
            return true;
        }
        #endregion

        #region Protected Methods
        [System.Security.SecuritySafeCritical]
        protected override void OnElementChanged(ElementChangedEventArgs<SfCardLayout> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                // The old layout is dropped before any new one is cached, so touches are ignored
                // while none is attached.
                cardLayout = null;
            }

            if (e.NewElement is SfCardLayout card)
            {
                cardLayout = card;
                visibleCardIndex = cardLayout.VisibleCardIndex;
                isRightDirection = cardLayout.SwipeDirection == CardSwipeDirection.Right;
                // Density is read here, so distance math before the first element change divides
                // by 0.
                density = Resources.DisplayMetrics.Density;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The direction is refreshed by matching the property name string.
            if (cardLayout != null && e.PropertyName == "SwipeDirection")
            {
                isRightDirection = cardLayout.SwipeDirection == CardSwipeDirection.Right;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (gestureDetector != null && gestureDetector.Handle != IntPtr.Zero)
                {
                    gestureDetector.Dispose();
                    // Set to null so OnTouch skips the released detector.
                    gestureDetector = null;
                }
            }
            base.Dispose(disposing);
        } 
        #endregion
    }
}
