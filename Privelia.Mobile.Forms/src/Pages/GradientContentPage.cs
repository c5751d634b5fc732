/*
 * Supplies the top bar shared by the indicator pages: a colored strip with a centered title and
 * tappable left and right images, plus a two-row grid sized to hold it. CreateTopBar must run
 * before LeftButton, RightButton or their Enabled properties are used, because it is what creates
 * the images. The title and both tap commands bind to a NavigationViewModel expected as the
 * binding context.
 */
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Converters;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages
{
	public class GradientContentPage : BaseView
	{
		public bool RightButtonEnabled
		{
			// Enabled just means an image source is set; no separate flag is kept.
			get { return RightButton.Source != null; }
			set
			{
				// The new source is applied later on the main thread, so reading
				// RightButtonEnabled right after setting it can still return the old value.
				Device.BeginInvokeOnMainThread(
					() => { RightButton.Source = value ? "more.png" : null; }
					);
			}
		}

		public bool LeftButtonEnabled
		{
			get { return LeftButton.Source != null; }
			set
			{
				Device.BeginInvokeOnMainThread(
					() => { LeftButton.Source = value ? "backwhite.png" : null; }
					);
			}
		}

		/// <summary>
		/// Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, giving
		/// 64 on iOS and 30 on the other two.
		/// </summary>
		public static readonly int TopBarHeight = Device.OnPlatform(64, 30, 30);
		private Image leftButton;

		protected Image LeftButton
		{
			get { return leftButton; }
		}

		private Image rightButton;

		protected Image RightButton
		{
			get { return rightButton; }
		}


		/// <summary>
		/// Each call replaces the leftButton and rightButton fields, so the protected properties
		/// always point at the images of the most recently created bar.
		/// </summary>
		protected AbsoluteLayout CreateTopBar()
		{
			AbsoluteLayout topBar = new AbsoluteLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				HeightRequest = TopBarHeight,
				BackgroundColor = (Color)Application.Current.Resources["DefaultColor"],
				Padding = Device.OnPlatform(new Thickness(8, 10, 8, 12), new Thickness(0), new Thickness(0))
			};

			leftButton = new Image
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = Device.OnPlatform(LayoutOptions.End, LayoutOptions.Center, LayoutOptions.Center)
			};

			// Taps are caught on the wrapping stack rather than on the image, so the whole
			// expanding half of the bar acts as the hit area.
			var leftGestureRecognizer = new TapGestureRecognizer();
			var leftStackLayout = new StackLayout
			{
				Children =	{ leftButton },
				GestureRecognizers = { leftGestureRecognizer },
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = Device.OnPlatform(LayoutOptions.EndAndExpand, LayoutOptions.CenterAndExpand, LayoutOptions.CenterAndExpand)
			};

			rightButton = new Image
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = Device.OnPlatform(LayoutOptions.End, LayoutOptions.Center, LayoutOptions.Center)
			};

			var rightGestureRecognizer = new TapGestureRecognizer();
			var rightStackLayout = new StackLayout
			{
				Children = { rightButton },
				GestureRecognizers = { rightGestureRecognizer },
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = Device.OnPlatform(LayoutOptions.EndAndExpand, LayoutOptions.CenterAndExpand, LayoutOptions.CenterAndExpand)
			};

			// The horizontal stack splits the bar between its two halves, putting the left image
			// at the start and the right image at the end.
			var stackLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					leftStackLayout,
					rightStackLayout
				}
			};

			var labelStyle = new Label
			{
				Text = AppResources.PriveliaLabel,
				FontFamily = (string)Application.Current.Resources["DefaultLightFontFamily"],
				FontSize = 18,
				YAlign = Device.OnPlatform<TextAlignment>(TextAlignment.End, TextAlignment.Center, TextAlignment.Center),
				XAlign = TextAlignment.Center,
				HeightRequest = 30,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				TextColor = (Color)Application.Current.Resources["WhiteColor"]
			};

			// The Title binding replaces the PriveliaLabel text set above, passing the view
			// model's value through DefaultTitleConverter first.
			labelStyle.SetBinding<NavigationViewModel>(Label.TextProperty, p => p.Title, BindingMode.Default, new DefaultTitleConverter());
			leftGestureRecognizer.SetBinding<NavigationViewModel>(TapGestureRecognizer.CommandProperty, p => p.LeftButtonCommand);
			rightGestureRecognizer.SetBinding<NavigationViewModel>(TapGestureRecognizer.CommandProperty, p => p.RightButtonCommand);

			// Both children cover the whole bar, and the button stack is added second, so it lies
			// above the title label.
			topBar.Children.Add(labelStyle, new Rectangle(0.5, 0.0, 1.0, 1.0), AbsoluteLayoutFlags.All);
			topBar.Children.Add(stackLayout, new Rectangle(0.0, 1.0, 1.0, 1.0), AbsoluteLayoutFlags.All);

			return topBar;
		}

		/// <summary>
		/// Row 0 is fixed at TopBarHeight with no row spacing, and row 1 takes all remaining
		/// height.
		/// </summary>
		protected Grid CreateTopBarLayout()
		{
			return new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0,
				RowDefinitions = new RowDefinitionCollection
				{
					new RowDefinition {Height = TopBarHeight},
					new RowDefinition {Height = new GridLength(1.0, GridUnitType.Star)}
				},
				ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition {Width = new GridLength(1.0, GridUnitType.Star)}
				}
			};
		}
	}
}
