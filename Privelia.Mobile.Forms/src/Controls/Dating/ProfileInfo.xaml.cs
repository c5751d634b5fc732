/*
 * Plays a squash, jump, hover and fall animation on a like icon whenever the bound
 * ProfileVideoViewModel raises LikedEvent, then tells the view model when it has finished. The
 * constructor sets platform-dependent offsets and subscribes to the event on each binding-context
 * change that yields that view model. The handler chooses the like or unlike animation, and both
 * are guarded by inAnimation. Each animation lays LikeImageAnimation over LikeImage's resting
 * bounds, moves it through keyframes, swaps LikeImage's final image, then calls
 * LikeAnimationFinished with the response.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Service.Domain.Messages;

namespace Privelia.Mobile.Forms.Controls.Dating
{
	public partial class ProfileInfo : StackLayout
	{
		/// <summary>
		/// How far above its resting Y the overlay jumps; OnPlatform gives 40 on iOS and Windows
		/// Phone and 20 on Android.
		/// </summary>
		readonly int MaxHeight;
		/// <summary>
		/// Downward shift during the squash keyframes; 0 on Android, so the squash stays level
		/// there.
		/// </summary>
		readonly int DecreaseY;
		readonly double MaxExpand;
		readonly int FrameDuration = 40;
		/// <summary>
		/// Upward offset used by the stretched keyframe between squash and peak.
		/// </summary>
		readonly double FirstStageY = 8.7;
		/// <summary>
		/// Scale that shrinks height in the squash and width in the stretch.
		/// </summary>
		readonly double MaxDeflate = 0.75;
		/// <summary>
		/// Set when either animation starts and cleared after its last keyframe; while it is set,
		/// new liked events are dropped and get no LikeAnimationFinished call.
		/// </summary>
		bool inAnimation;

		public ProfileInfo()
		{
			MaxHeight = Device.OnPlatform(40, 20, 40);
			DecreaseY = Device.OnPlatform(10, 0, 10);
			MaxExpand= Device.OnPlatform(1.25, 1.25, 1.25);

			InitializeComponent();

			this.BindingContextChanged += (sender, args) =>
			{
				var model = this.BindingContext as ProfileVideoViewModel;
				if (model != null)
				{
					model.LikedEvent += (liked, response) =>
					{
						if (inAnimation)
							return;
						if (liked)
							StartLikeAnimation(response);
						else
							StartUnlikeAnimation(response);
					};
				}
			};
		}

		/// <summary>
		/// Restores the not-liked images and opacities without animating; it does not touch
		/// inAnimation or any bounds.
		/// </summary>
		public void ResetAnimationToNotLiked()
		{
			LikeImage.Source = "like.png";
			LikeImage.Opacity = 1;
			LikeImageAnimation.IsVisible = false;
			LikeImageAnimation.Opacity = 0;
			LikeImageAnimation.Source = "likered.png";
		}

		void StartLikeAnimation(AddOpinionResponse response)
		{
			if (inAnimation)
				return;
			
			inAnimation = true;

			// Captured before dispatching, so every keyframe is relative to the icon's resting
			// rectangle.
			var o = LikeImage.Bounds;

			Device.BeginInvokeOnMainThread (async () =>
			{
				LikeImage.Source = "like.png";
				LikeImage.Opacity = 1;
				LikeImageAnimation.IsVisible = true;
				LikeImageAnimation.Opacity = 0;
				LikeImageAnimation.Source = "likered.png";

				LikeImageAnimation.Layout(o);
				// Not awaited, so both fades and LikeImage's squash run alongside the first
				// awaited overlay step.
				LikeImage.FadeTo (0, 200);
				LikeImageAnimation.FadeTo(1, 200);
				// Squash keeps the centre: with width 40 and MaxExpand 1.25, X moves 5 left and
				// width becomes 50, while height is scaled by 0.75.
				LikeImage.LayoutTo(new Rectangle(o.X - o.Width * (MaxExpand - 1) / 2, o.Y + DecreaseY, o.Width * MaxExpand, o.Height * MaxDeflate), 200);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X - o.Width * (MaxExpand - 1) / 2, o.Y + DecreaseY, o.Width * MaxExpand, o.Height * MaxDeflate), 200);
				// Stretch also keeps the centre: width 40 becomes 30, and X moves 5 right.
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X + o.Width * 0.25 / 2, o.Y - FirstStageY, o.Width * MaxDeflate, o.Height * MaxExpand), 120);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y - MaxHeight, o.Width, o.Height), 120);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X - o.Width * 0.05, o.Y - MaxHeight, o.Width * 1.1, o.Height * 0.9), 80);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y - MaxHeight, o.Width, o.Height), 80);
				// Same rectangle for 400 ms, so the overlay holds at the peak.
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y - MaxHeight, o.Width, o.Height), 400);
				// Fades during the fall to 0.25, the opacity LikeImage takes once the animation
				// ends.
				LikeImageAnimation.FadeTo(0.25, 280);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X + o.Width * 0.25 / 2, o.Y - FirstStageY, o.Width * MaxDeflate, o.Height * MaxExpand), 80);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X - o.Width * (MaxExpand - 1) / 2, o.Y + DecreaseY, o.Width * MaxExpand, o.Height * MaxDeflate), 80);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y, o.Width, o.Height), 120);

				LikeImage.Opacity = 0.25;
				LikeImage.Source = "likered.png";
				LikeImageAnimation.IsVisible = false;
				// Cleared before awaiting the view model, so a new event can start an animation
				// while LikeAnimationFinished runs.
				inAnimation = false;

				var model = this.BindingContext as ProfileVideoViewModel;
				if (model != null)
					await model.LikeAnimationFinished(response);
			});
		}

		/// <summary>
		/// Same keyframes as the like animation with the two images swapped; it ends with LikeImage
		/// back at full opacity.
		/// </summary>
		void StartUnlikeAnimation(AddOpinionResponse response)
		{
			if (inAnimation)
				return;
			
			inAnimation = true;

			var o = LikeImage.Bounds;

			Device.BeginInvokeOnMainThread (async () =>
			{
				LikeImage.Source = "likered.png";
				LikeImage.Opacity = 1;
				LikeImageAnimation.IsVisible = true;
				LikeImageAnimation.Opacity = 0;
				LikeImageAnimation.Source = "like.png";

				LikeImageAnimation.Layout(o);
				LikeImage.FadeTo (0, 200);
				LikeImageAnimation.FadeTo(1, 200);
				LikeImage.LayoutTo(new Rectangle(o.X - o.Width * (MaxExpand - 1) / 2, o.Y + DecreaseY, o.Width * MaxExpand, o.Height * MaxDeflate), 200);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X - o.Width * (MaxExpand - 1) / 2, o.Y + DecreaseY, o.Width * MaxExpand, o.Height * MaxDeflate), 200);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X + o.Width * 0.25 / 2, o.Y - FirstStageY, o.Width * MaxDeflate, o.Height * MaxExpand), 120);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y - MaxHeight, o.Width, o.Height), 120);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X - o.Width * 0.05, o.Y - MaxHeight, o.Width * 1.1, o.Height * 0.9), 80);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y - MaxHeight, o.Width, o.Height), 80);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y - MaxHeight, o.Width, o.Height), 400);
				// Overlay returns to full opacity here instead of dimming.
				LikeImageAnimation.FadeTo(1, 280);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X + o.Width * 0.25 / 2, o.Y - FirstStageY, o.Width * MaxDeflate, o.Height * MaxExpand), 80);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X - o.Width * (MaxExpand - 1) / 2, o.Y + DecreaseY, o.Width * MaxExpand, o.Height * MaxDeflate), 80);
				await LikeImageAnimation.LayoutTo(new Rectangle(o.X, o.Y, o.Width, o.Height), 120);

				LikeImage.Opacity = 1;
				LikeImage.Source = "like.png";
				LikeImageAnimation.IsVisible = false;
				inAnimation = false;

				var model = this.BindingContext as ProfileVideoViewModel;
				if (model != null)
					await model.LikeAnimationFinished(response);
			});
		}

	}
}
