#region NameSpace
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Syncfusion.XForms.Android.Border;
using Syncfusion.XForms.Cards;
using System;
using Xamarin.Forms.Platform.Android; 
#endregion

namespace Syncfusion.XForms.Android.Cards
{
    /// <summary>
    /// Class which renders SfCardView.
    /// </summary>
    public class SfCardViewRenderer : SfBorderRenderer
    {
        #region Internal Variables        
        private float touchDownX;
        private bool isSwipedRight;
        private SfCardView cardView;
        private float density;
        private float velocityOfX;
        private VelocityTracker velocityTracker;
        #endregion

        #region Constructor
        public SfCardViewRenderer(Context context) : base(context)
        {
        } 
        #endregion

        #region Override Methods 
        /// <summary>
        /// Handles the event while changing members withing the control.
        /// </summary>
        /// <param name="e">Event argument used while touch on member.</param> 
        [System.Security.SecuritySafeCritical]
        public override bool OnTouchEvent(MotionEvent e)
        {
            // Cards inside a layout take every touch without handling it, so the layout renderer
            // alone drives swiping.
            if (cardView.CardLayout != null)
                return true;
            // Touches are consumed only when the card can be dismissed by swiping; otherwise the
            // border renderer handles them.
            if (cardView?.SwipeToDismiss == true)
            {
                HandleTouchForCardView(e);
                return true;
            }
            else
                return base.OnTouchEvent(e);
        } 
        #endregion

        #region Protected Methods       
        /// <summary>
        ///  Handles the event AT the time of CardView render Called.
        /// </summary>
        /// <param name="e">Event argument which have element changed event.</param>  
        [System.Security.SecuritySafeCritical]
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement is SfCardView card)
            {
                cardView = card;
                density = this.Resources.DisplayMetrics.Density;
            }
        }
        private void HandleTouchForCardView(MotionEvent e)
        {

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // The Down event is not added to the tracker, so velocity is measured from the
                    // first Move only.
                    touchDownX = e.RawX;
                    if (velocityTracker == null)
                        velocityTracker = VelocityTracker.Obtain();
                    else
                        velocityTracker.Clear();
                    break;
                case MotionEventActions.Move:
                    velocityTracker.AddMovement(e);
                    velocityTracker.ComputeCurrentVelocity(1000);
                    int pointerId = e.GetPointerId(e.ActionIndex);
                    velocityOfX = velocityTracker.GetXVelocity(pointerId);
                    if (int.Parse(Build.VERSION.Sdk) <= 25)
                    {
                        velocityOfX = VelocityTrackerCompat.GetXVelocity(velocityTracker, pointerId);
                    }
                    float curentX = e.RawX;
                    isSwipedRight = touchDownX < curentX;
                    float diffence = (curentX - touchDownX) / density;
                    // The parent is told to stop intercepting only after 5 units of horizontal
                    // movement, which leaves small or vertical moves to a scrolling container.
                    if (Math.Abs(diffence) > 5)
                    {
                        Parent.RequestDisallowInterceptTouchEvent(true);
                    }
                    // During a drag the card follows the finger without committing a dismissal.
                    cardView.Swipe(diffence, false, false, isSwipedRight);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // On release or cancel the swipe is finished, and a speed of 400 pixels per second or
                    // more counts as a fling; the velocity is then reset so it does not carry into
                    // the next gesture.
                    cardView.Swipe((e.RawX - touchDownX) / density, true, Math.Abs(velocityOfX) >= 400, isSwipedRight);
                    velocityOfX = 0;
                    break;
            }
        } 
        #endregion
    }
}
