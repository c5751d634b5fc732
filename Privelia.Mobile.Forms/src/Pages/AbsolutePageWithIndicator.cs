/*
 * Builds a two-row page: row 0 holds the shared top bar and row 1 an absolute area where a dark,
 * semi-transparent busy indicator sits over subclass content. The indicator follows the binding
 * context's IsBusy value until ActivityIndicatorEnabled switches that off. ShowTopBar collapses
 * the first row so the content area can take the whole page.
 */
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Converters;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages
{
	public abstract class AbsolutePageWithIndicator : GradientContentPage
	{
		private readonly AbsoluteLayout.IAbsoluteList<View> children;
		private readonly AbsoluteLayout topBar;
		private readonly Grid layout;
		private readonly BorderedActivityIndicator indicator;

		private bool indicatorEnabled = true;
		
		protected AbsolutePageWithIndicator()
		{
			layout = CreateTopBarLayout();
			topBar = CreateTopBar();
			layout.Children.Add(topBar, 0, 0);

			var absLayout = new AbsoluteLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			layout.Children.Add(absLayout, 0, 1);

			indicator = new BorderedActivityIndicator
			{
				BackgroundColor = Color.FromRgba(0.0, 0.0, 0.0, 0.80)
			};
			// The bounds are proportional because of AbsoluteLayoutFlags.All, so the indicator is
			// centered and takes 40% of the area's width and 20% of its height.
			absLayout.Children.Add(indicator, new Rectangle(0.5, 0.5, 0.4, 0.2), AbsoluteLayoutFlags.All);

			// Subclasses add their views through this wrapper rather than through absLayout
			// directly.
			children = new ChildrenBeforeExistingList(absLayout);

			Content = layout;

			indicator.SetBinding(BorderedActivityIndicator.IsRunningAndVisibleProperty, "IsBusy");
		}

		public AbsoluteLayout.IAbsoluteList<View> Children
		{
			get
			{
				return children;
			}
		}

		public bool ActivityIndicatorEnabled
		{
			get { return indicatorEnabled; }
			set
			{
				// Repeated sets of the same value are skipped, so the binding is never added or
				// removed twice in a row.
				if (indicatorEnabled != value)
				{
					indicatorEnabled = value;
					if (!value)
					{
						indicator.IsVisible = false;
						// Hiding alone is not enough, because while the binding stays the next
						// IsBusy change would show the indicator again.
						indicator.RemoveBinding(BorderedActivityIndicator.IsRunningAndVisibleProperty);
					}
					else
					{
						indicator.SetBinding(BorderedActivityIndicator.IsRunningAndVisibleProperty, "IsBusy");
					}
				}
			}
		}

		public bool ShowTopBar
		{
			get { return topBar.IsVisible; }
			set
			{
				topBar.IsVisible = value;
				// The row height is zeroed too, since hiding the bar alone would still leave its
				// row reserved.
				layout.RowDefinitions[0].Height = value ? TopBarHeight : 0;
			}
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Copies the context onto the top bar so its title and button command bindings resolve
			// against the page's view model.
			topBar.BindingContext = BindingContext;
		}
	}
}
