/*
 * Turns card animation requests into Android property animations on each card's native view and
 * plays them all at once. AnimateTo looks up each card's renderer view and reads the display
 * density from the first usable context. It builds one ObjectAnimator per card from whichever of
 * translation, scale and fade the request allows, queues it, and then calls Animate. Animate
 * starts the queued animators together in one AnimatorSet and empties the queue. Translation-only
 * requests also record their card and native view, which Animate uses to reset or hide the card's
 * alpha.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Syncfusion.XForms.Cards;

namespace Syncfusion.XForms.Android.Cards
{
    internal class AnimationExtension : IAnimate
    {
        /// <summary>
        /// Queue for a single AnimateTo call; Animate clears it after starting, so nothing carries
        /// into the next call.
        /// </summary>
        private List<ObjectAnimator> objectAnimators = new List<ObjectAnimator>();
        /// <summary>
        /// After the loop this holds the last animator built, which is the one Animate attaches the
        /// hide-on-end handler to.
        /// </summary>
        private ObjectAnimator objectAnimator;
        /// <summary>
        /// Stays 0 until a renderer with a context is found, and translation holders multiply by
        /// it.
        /// </summary>
        private float density;
        /// <summary>
        /// These three are written only by translation-only requests and keep their values across
        /// calls.
        /// </summary>
        private bool hideCardOnDismissed;
        private global::Android.Views.View nativeCardView;
        private SfCardView formsCardView;

        /// <summary>
        /// Items that are null, have no card, or whose native view is missing or has a zero handle
        /// are skipped.
        /// </summary>
        public void AnimateTo(double duration, params AnimationArgs[] animationArgs)
        {
            foreach (var item in animationArgs)
            {
                if (item != null && item.CardView != null)
                {
                    var renderer = Xamarin.Forms.Platform.Android.Platform.GetRenderer(item.CardView) as global::Android.Views.View;
                    if(renderer != null && renderer.Handle != IntPtr.Zero)
                    {
                        if(this.density == 0 && renderer.Context != null)
                            this.density = renderer.Context.Resources.DisplayMetrics.Density;
                        // When no animation is allowed for the item, nothing is queued for it.
                        if (item.AllowTranslation && item.AllowScaling && item.AllowFading)
                            objectAnimator = ObjectAnimator.OfPropertyValuesHolder(renderer, GetTranslationHolder(item.CardView), GetScaleXHolder(item.CardView), GetScaleYHolder(item.CardView), GetAlphaHolder(item.CardView));
                        else if (item.AllowTranslation && item.AllowScaling)
                            objectAnimator = ObjectAnimator.OfPropertyValuesHolder(renderer, GetTranslationHolder(item.CardView), GetScaleXHolder(item.CardView), GetScaleYHolder(item.CardView));
                        else if (item.AllowScaling && item.AllowFading)
                            objectAnimator = ObjectAnimator.OfPropertyValuesHolder(renderer, GetScaleXHolder(item.CardView), GetScaleYHolder(item.CardView), GetAlphaHolder(item.CardView));
                        else if (item.AllowTranslation && item.AllowFading)
                            objectAnimator = ObjectAnimator.OfPropertyValuesHolder(renderer, GetTranslationHolder(item.CardView), GetAlphaHolder(item.CardView));
                        else if (item.AllowTranslation)
                        {
                            objectAnimator = ObjectAnimator.OfPropertyValuesHolder(renderer, GetTranslationHolder(item.CardView));
                            hideCardOnDismissed = item.HideOnDismissed;
                            nativeCardView = renderer;
                            formsCardView = item.CardView;
                        }
                        else if (item.AllowScaling)
                            objectAnimator = ObjectAnimator.OfPropertyValuesHolder(renderer, GetScaleXHolder(item.CardView), GetScaleYHolder(item.CardView));
                        else if (item.AllowFading)
                            objectAnimator = ObjectAnimator.OfPropertyValuesHolder(renderer, GetAlphaHolder(item.CardView));
                        else
                            continue;
                        // SetDuration takes milliseconds as a long, so a fractional duration is
                        // truncated, e.g. 250.7 becomes 250.
                        this.objectAnimator.SetDuration((long)duration);
                        // The motion starts fast and slows toward the end value.
                        this.objectAnimator.SetInterpolator(new DecelerateInterpolator());
                        this.objectAnimators.Add(this.objectAnimator);
                    }
                }
            }
            // Called even when nothing was queued; Animate then does nothing.
            this.Animate();
        }

        private PropertyValuesHolder GetTranslationHolder(SfCardView cardView)
        {
            // Converts device-independent units to pixels, e.g. from 0 to 100 at density 2
            // animates translationX from 0 to 200 pixels.
            return PropertyValuesHolder.OfFloat("translationX", (float)cardView.PrevTranslationX * density, (float)cardView.CurrentTranslationX * density);
        }

        private PropertyValuesHolder GetScaleXHolder(SfCardView cardView)
        {
            // Only an end value is given, so the scale animates from whatever the view currently
            // shows.
            return PropertyValuesHolder.OfFloat("scaleX", (float)(cardView.CurrentScale));
        }

        private PropertyValuesHolder GetScaleYHolder(SfCardView cardView)
        {
            return PropertyValuesHolder.OfFloat("scaleY", (float)(cardView.CurrentScale));
        }
        
        private PropertyValuesHolder GetAlphaHolder(SfCardView cardView)
        {
            // Opacity is already in the 0 to 1 range, so no density scaling applies here.
            return PropertyValuesHolder.OfFloat("alpha", (float)cardView.PrevOpacity, (float)cardView.CurrentOpacity);
        }
        
        private void Animate()
        {
            EventHandler handler = null;
            AnimatorSet animatorSet = new AnimatorSet();
            if (objectAnimators.Count > 0)
            {
                var animatorsArray = objectAnimators.ToArray();
                // A remembered card that is not dismissed and not inside a card layout is made
                // fully opaque before the animation plays.
                if (nativeCardView != null && nativeCardView.Handle != IntPtr.Zero && !formsCardView.IsDismissed && formsCardView.CardLayout == null)
                    nativeCardView.Alpha = 1;
                if (hideCardOnDismissed)
                {
                    // The handler is declared as null first so the lambda can refer to itself and
                    // unsubscribe after its first run.
                    handler = (sender, args) =>
                    {
                        if (nativeCardView != null && nativeCardView.Handle != IntPtr.Zero)
                        {
                            nativeCardView.Alpha = 0;
                            objectAnimator.AnimationEnd -= handler;
                        }
                    };
                    objectAnimator.AnimationEnd += handler;
                }
                // Every queued animator starts at the same moment.
                animatorSet.PlayTogether(animatorsArray);
                animatorSet.Start();
                this.objectAnimators.Clear();
            }
        }
    }
}
