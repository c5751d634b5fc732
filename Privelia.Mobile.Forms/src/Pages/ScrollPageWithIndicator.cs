/*
 * Puts the top bar inside a scrolling vertical stack so that it scrolls away with the content. A
 * centered busy indicator bound to IsBusy is laid over the scroll view. Views added through
 * Children follow the top bar in that stack.
 */
using System.Collections.Generic;
using System.Linq;
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.ViewModels;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages
{
	public abstract class ScrollPageWithIndicator : GradientContentPage
	{
		private readonly StackLayout stackLayout;
		private readonly Grid layout;
		private readonly AbsoluteLayout topBar;

		protected ScrollPageWithIndicator()
		{
			var absLayout = new AbsoluteLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.Transparent
			};

			stackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0
			};

			var scrollView = new ScrollView
			{
				Content = stackLayout
			};

			layout = CreateTopBarLayout();
			topBar = CreateTopBar();
			layout.Children.Add(topBar, 0, 0);
			// The grid holding the bar is the stack's first child, so Children[0] is that grid and
			// not subclass content.
			stackLayout.Children.Add(layout);

			absLayout.Children.Add(scrollView, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

			var indicator = new BorderedActivityIndicator
			{
				BackgroundColor = Color.FromRgba(0.0, 0.0, 0.0, 0.80)
			};
			// Added after the scroll view, so it is drawn over it.
			absLayout.Children.Add(indicator, new Rectangle(0.5, 0.5, 0.4, 0.2), AbsoluteLayoutFlags.All);

			Content = absLayout;
			indicator.SetBinding(BorderedActivityIndicator.IsRunningAndVisibleProperty, "IsBusy");
		}
		
		public IList<View> Children
		{
			get
			{
				return stackLayout.Children;
			}
		}

		public bool ShowTopBar
		{
			get { return topBar.IsVisible; }
			set
			{
				topBar.IsVisible = value;
				// The row is zeroed as well, because hiding the bar alone would leave its height
				// reserved.
				layout.RowDefinitions[0].Height = value ? TopBarHeight : 0;
			}
		}
	}
}
