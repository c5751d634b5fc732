/*
 * Renders a VideoTile as a swipeable video card. Touches on the native VideoTileView go first to a
 * gesture detector. If the detector does not consume them, drags in the element's allowed
 * direction move the view, darken a background colour and fade in a rotated label. Releasing past
 * a third of the width reports a swipe to the element, and then everything snaps back. The element
 * also controls mosaic playback and the current video, and its allowed direction sets the label's
 * rotation.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Privelia.Mobile.Droid.Listeners;
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls.Dating;
using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Forms.Resources;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using TextAlignment = Android.Views.TextAlignment;
using TextView = Android.Widget.TextView;
using View = Android.Views.View;

namespace Privelia.Mobile.Droid.Renderers
{
    public class VideoTileRenderer : VideoPlayerRenderer<VideoTile, VideoTileView>
    {
        #region Globals

        /// <summary>
        /// Created once per renderer; the listener receives the element on the first attach.
        /// </summary>
        private readonly GestureDetector detector;
        private readonly GestureBoxListener listener;
        /// <summary>
        /// Horizontal drag state: originalPoint is the view's X at touch-down, lastPoint its X
        /// after the latest accepted move, and startMousePoint the touch X at touch-down.
        /// </summary>
        private float lastPoint;
        private float startMousePoint;
        private float originalPoint;
        private TextView nopeText;

        #endregion

        public VideoTileRenderer()
        {
            listener = new GestureBoxListener();
            detector = new GestureDetector(listener);
        }

        /// <summary>
        /// Fraction of the renderer's width the view has moved from its starting X, in either
        /// direction; for example, a 100 px drag on a 400 px tile gives 0.25.
        /// </summary>
        private float RelativeScrolledPosition
        {
            get { return Java.Lang.Math.Abs(originalPoint - lastPoint)/Width; }
        }

        #region VideoPlayerRenderer implementation

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == VideoTile.CurrentVideoProperty.PropertyName)
            {
                Control.CurrentVideo = Element.CurrentVideo;
            }
            // Showing the mosaic resumes playback; hiding it pauses playback and also sends the
            // view to the background.
            if (e.PropertyName == VideoTile.MosaicVisibleProperty.PropertyName)
            {
                Control.MosaicVisible = Element.MosaicVisible;
                if (Element.MosaicVisible)
                {
                    Control.Play();
                }
                else
                {
                    Control.Pause();
                    Control.SendToBackground();
                }
            }
            // The label's rotation depends on the swipe direction, so it is recomputed when the
            // direction changes.
            if (e.PropertyName == GestureBox.AllowedSwipeDirectionProperty.PropertyName)
            {
                SetTextRotation();
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            // The label exists only after the first attach, so an earlier layout pass leaves it
            // alone.
            if (nopeText == null)
                return;
            SetTextRotation();
            // Adding 1 << 30 sets Android's EXACTLY measure mode, so the label is measured at
            // exactly the renderer's width and height.
            nopeText.Measure(r - l + (1 << 30), b - t + (1 << 30));
            nopeText.Layout(0, 0, r - l, b - t);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoTile> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement == null)
            {
                // The label starts transparent and rotates about its top-left corner (pivot 0,0);
                // SetTextRotation offsets this with translations.
                nopeText = new TextView(Context)
                {
                    Text = AppResources.SwipeTextLabel,
                    TextSize = 28,
                    Gravity = GravityFlags.Top,
                    TextAlignment = TextAlignment.Center,
                    PivotX = 0,
                    PivotY = 0,
                    Typeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Exo2-Bold.ttf")
                };
                SetTextRotation();
                nopeText.SetTextColor(Color.Transparent);
                // Index 0 makes the label the first child, so it is drawn beneath the video view.
                AddView(nopeText, 0);

                listener.AddElement(Element);
                // A video is pushed only when it has a non-blank mosaic URL.
                if (Element.CurrentVideo != null && !string.IsNullOrWhiteSpace(Element.CurrentVideo.MosaicVideoUrl))
                {
                    Control.CurrentVideo = Element.CurrentVideo;
                }
            }
        }

        protected override VideoTileView CreateElement()
        {
            VideoTileView view = new VideoTileView(Context);
            
            
            view.Touch += OnTouchEvent;
            // When the view cancels a load, the element is told that too many videos were started.
            view.OnLoadCancelled = () => { Element.TooManyVideosStarted(); };
            // The drag background uses the app's DarkestColor resource and starts fully
            // transparent; OnTouchEvent raises its alpha during a drag and resets it on release.
            ColorDrawable backgroundDrawable = new ColorDrawable(((Xamarin.Forms.Color) Xamarin.Forms.Application.Current.Resources["DarkestColor"]).ToAndroid());
            backgroundDrawable.SetAlpha(0);
            SetBackgroundDrawable(backgroundDrawable);
            return view;
        }

        #endregion

        #region GestureDetection

        private void OnTouchEvent(object sender, TouchEventArgs touchEventArgs)
        {
            // Events the gesture detector consumes skip the drag handling entirely.
            if (detector.OnTouchEvent(touchEventArgs.Event))
            {
                return;
            }
            MotionEvent e = touchEventArgs.Event;
            ColorDrawable background = (ColorDrawable) Background;
            switch (e.Action)
            {
                case MotionEventActions.Move:
                    // The touch offset from the down point is added to the view's last X, and the
                    // move is applied only if the new X falls on the allowed side of the start.
                    // For example, with Left allowed, originalPoint 0 and an offset of -50, left
                    // is true and the view moves to -50.
                    float newPosJump = e.GetX() - startMousePoint;
                    bool left = lastPoint + newPosJump < originalPoint;
                    if (left && Element.AllowedSwipeDirection == SwipeGestureDirection.Left ||
                        !left && Element.AllowedSwipeDirection == SwipeGestureDirection.Right)
                    {
                        Control.SetX((int) (lastPoint + newPosJump));
                        lastPoint = Control.GetX();

                        // Background alpha and label opacity reach full strength at a quarter of
                        // the width: at 0.1 the alpha is 102, and at 0.25 or more it is 255.
                        if (RelativeScrolledPosition*4 > 1f)
                        {
                            background.SetAlpha(255);
                        }
                        else
                        {
                            background.SetAlpha((int) (RelativeScrolledPosition*4*255));
                        }
                        nopeText.SetTextColor(((Xamarin.Forms.Color) Xamarin.Forms.Application.Current.Resources["WhiteColor"])
                            .MultiplyAlpha(RelativeScrolledPosition*4).ToAndroid());
                    }
                    break;
                case MotionEventActions.Down:
                    startMousePoint = e.GetX();
                    lastPoint = Control.GetX();
                    originalPoint = lastPoint;
                    break;
                case MotionEventActions.Up:
                    // A release beyond a third of the width (more than about 133 px on a 400 px
                    // tile) counts as a swipe in the allowed direction; in every case control then
                    // falls through to the Cancel reset.
                    if (RelativeScrolledPosition > 1.0/3.0)
                    {
                        Element.OnSwipe(Element.AllowedSwipeDirection);
                    }
                    goto case MotionEventActions.Cancel;
                case MotionEventActions.Cancel:
                    // Returns the view to its starting X and hides the background and the label.
                    Control.SetX(originalPoint);
                    background.SetAlpha(0);
                    nopeText.SetTextColor(Color.Transparent);
                    break;
            }
        }

        private void SetTextRotation()
        {
            // For Left the label turns 90° and shifts right by its width and down 60 px; otherwise
            // it turns -90° and shifts down by its height minus 60.
            if (Element.AllowedSwipeDirection == SwipeGestureDirection.Left)
            {
                nopeText.Rotation = 90;
                nopeText.TranslationX = nopeText.Width;
                nopeText.TranslationY = 60;
            }
            else
            {
                nopeText.Rotation = -90;
                nopeText.TranslationY = nopeText.Height - 60;
            }
        }

        #endregion
    }
}
