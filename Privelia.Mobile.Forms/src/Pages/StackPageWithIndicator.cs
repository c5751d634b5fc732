/*
 * Fills the base page's content area with a vertical stack and exposes that stack's children, so
 * subclasses lay out views top to bottom instead of by absolute bounds.
 */
using System.Collections.Generic;
using System.Linq;
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.ViewModels;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages
{
	public abstract class StackPageWithIndicator : AbsolutePageWithIndicator
	{
		private readonly StackLayout stackLayout;

		protected StackPageWithIndicator()
		{
			stackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0
			};

			// Bounds of (0, 0, 1, 1) with all flags proportional make the stack cover the whole
			// area.
			base.Children.Add(stackLayout, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
		}

		public double Spacing
		{
			get { return stackLayout.Spacing; }
			set { stackLayout.Spacing = value; }
		}

		/// <summary>
		/// Hides the base Children, and the absolute list stays reachable through base.Children.
		/// </summary>
		public IList<View> Children
		{
			get
			{
				return stackLayout.Children;
			}
		}
	}
}
