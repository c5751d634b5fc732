using System;
using System.ComponentModel;
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls;
using Xamarin.Forms.Platform.Android;
using Xamarin.Auth;
using RangeSlider = Privelia.Mobile.Forms.Controls.RangeSlider;

namespace Privelia.Mobile.Droid.Renderers
{
    public class RangeSliderRenderer : ViewRenderer<RangeSlider, RangeSliderView>
    {


        protected override void Dispose(bool disposing)
        {
            // Handlers are removed before the base disposal, while Control is still there.
            if (Control != null)
            {
                Control.LeftValueChanged -= LeftValueChanged;
                Control.RightValueChanged -= RightValueChanged;
            }

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<RangeSlider> e)
        {
            base.OnElementChanged(e);

            // The native view is created only once. Later element changes only copy values into
            // it.
            if (e.OldElement == null)
            {
                var nativeControl = new RangeSliderView(
                    Context,
                    0,
                    1,
                    0)
                {
                    SliderInnerColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["DefaultColor"]).ToAndroid(),
                    SliderOuterColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["WhiteColor"]).ToAndroid(),
                    SliderSelectedColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["WhiteColor"]).ToAndroid(),
                    GrayColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["WhiteColor"]).ToAndroid()
                };

                SetNativeControl(nativeControl);

                // This range holds only until a new element's range is copied below.
                nativeControl.MaxValue = 1000;
                nativeControl.MinValue = 0;
                nativeControl.LeftValueChanged += LeftValueChanged;
                nativeControl.RightValueChanged += RightValueChanged;
            }

            var rangeSlider = e.NewElement;
            if (rangeSlider == null)
            {
                return;
            }
            // The range is copied before the values, so the values are set against the element's
            // range and not the 0..1000 one.
            Control.MaxValue = rangeSlider.Maximum;
            Control.MinValue = rangeSlider.Minimum;
            Control.LeftValue = rangeSlider.LeftValue;
            Control.RightValue = rangeSlider.RightValue;


        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var model = Element;
            // These strings must match the RangeSlider property names, or the change is not
            // copied.
            switch (e.PropertyName)
            {
                case "Maximum":
                    // Range changes are copied while the handlers stay attached.
                    Control.MaxValue = model.Maximum;
                    break;
                case "Minimum":
                    Control.MinValue = model.Minimum;
                    break;
                case "LeftValue":
                    if (!Control.LeftValue.Equals(model.LeftValue))
                    {
                        //We don't want the slider change event handler
                        //to get fired this cause the conversion from form to native units
                        //can lose precision. This also avoids cases when the user's values
                        //are unchanged (by definition of the control they cannot be outside
                        //of range) but we are updating these every time the control is 
                        //redrawn.
                        Control.LeftValueChanged -= LeftValueChanged;
                        Control.RightValueChanged -= RightValueChanged;
                        Control.LeftValue = model.LeftValue;
                        // Both handlers are attached again after the set, so later user changes
                        // reach the element.
                        Control.LeftValueChanged += LeftValueChanged;
                        Control.RightValueChanged += RightValueChanged;
                    }
                    break;
                case "RightValue":
                    if (!Control.RightValue.Equals(model.RightValue))
                    {
                        //We don't want the slider change event handler
                        //to get fired this cause the conversion from form to native units
                        //can lose precision. This also avoids cases when the user's values
                        //are unchanged (by definition of the control they cannot be outside
                        //of range) but we are updating these every time the control is 
                        //redrawn.
                        Control.LeftValueChanged -= LeftValueChanged;
                        Control.RightValueChanged -= RightValueChanged;
                        Control.RightValue = model.RightValue;
                        Control.RightValueChanged += RightValueChanged;
                        Control.LeftValueChanged += LeftValueChanged;
                    }
                    break;
            }
        }

        private void RightValueChanged(float value)
        {
            // The event argument is ignored and Control's value is used. Only a differing value is
            // written back, so a value this renderer just pushed does not loop back.
            if (!Element.RightValue.Equals(Control.RightValue))
            {
                Element.RightValue = Control.RightValue;
            }
        }

        private void LeftValueChanged(float value)
        {
            // Same write-back rule as RightValueChanged.
            if (!Element.LeftValue.Equals(Control.LeftValue))
            {
                Element.LeftValue = Control.LeftValue;
            }
        }
    }
}
