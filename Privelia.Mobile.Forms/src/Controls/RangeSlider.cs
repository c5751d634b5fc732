/*
 * Describes a range slider as four bindable floats: Minimum and Maximum for the bounds, and
 * LeftValue and RightValue for the two ends of the range. Each defaults to zero and binds two-way,
 * so the control's changes flow back to the bound source. This class only stores these values and
 * applies no clamping between them.
 */
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls
{
    public class RangeSlider : View
    {
        /// <summary>
        /// Minimum and Maximum both default to 0, so the range has zero width until a binding or
        /// caller sets the bounds.
        /// </summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create<RangeSlider, float>(p => p.Minimum, 0f, BindingMode.TwoWay);

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create<RangeSlider, float>(p => p.Maximum, 0f, BindingMode.TwoWay);

        public static readonly BindableProperty LeftValueProperty =
            BindableProperty.Create<RangeSlider, float>(p => p.LeftValue, 0f, BindingMode.TwoWay);

        public static readonly BindableProperty RightValueProperty =
            BindableProperty.Create<RangeSlider, float>(p => p.RightValue, 0f, BindingMode.TwoWay);

        public float LeftValue
        {
            get => (float) GetValue(LeftValueProperty);
            set => SetValue(LeftValueProperty, value);
        }

        public float RightValue
        {
            get => (float) GetValue(RightValueProperty);
            set => SetValue(RightValueProperty, value);
        }

        public float Maximum
        {
            get => (float) GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public float Minimum
        {
            get => (float) GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }
    }
}
