/*
 * Shows a busy spinner centered in a half-transparent black frame with a shadow, hidden until
 * IsRunningAndVisible becomes true. That one bindable flag drives both the frame's visibility and
 * the inner indicator's animation, so callers bind a single value instead of two.
 */
using System.Linq.Expressions;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls
{
    public class BorderedActivityIndicator : Frame
    {
        /// <summary>
        /// The default is false, which matches the IsVisible = false set in the constructor, so the
        /// control starts hidden and idle. The default binding mode is one-way.
        /// </summary>
        public static readonly BindableProperty IsRunningAndVisibleProperty = BindableProperty.Create<BorderedActivityIndicator, bool>(p => p.IsRunningAndVisible, false, BindingMode.OneWay);

        public bool IsRunningAndVisible
        {
            get { return (bool) GetValue(IsRunningAndVisibleProperty); }
            set { SetValue(IsRunningAndVisibleProperty, value); }
        }

        private readonly ActivityIndicator activityIndicator;
        public BorderedActivityIndicator()
        {
            BackgroundColor = new Color(0, 0, 0, 0.5);
            HasShadow = true;
            IsVisible = false;

            activityIndicator = new ActivityIndicator
            {

                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Color = (Color)Application.Current.Resources["LightGreyColor"]
            };

            Content = activityIndicator;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Changes arrive here whether the flag is set in code or through a binding. Both
            // targets are set from the same value so that the frame never shows a stopped spinner
            // and never hides a running one.
            if (propertyName == IsRunningAndVisibleProperty.PropertyName)
            {
                SetValue(IsVisibleProperty, IsRunningAndVisible);
                activityIndicator.SetValue(ActivityIndicator.IsRunningProperty, IsRunningAndVisible);
            }
        }
    }
}
