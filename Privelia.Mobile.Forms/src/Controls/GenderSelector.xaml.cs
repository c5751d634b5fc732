/*
 * Implements a three-way selector that stores a nullable Gender in the bindable Value property and
 * shows the choice with button styles. Each button's command writes Value: Male, Female, or null
 * for the Both button. Any change to Value goes through OnPropertyChanged. That method first
 * resets all three buttons to the not-selected style, then gives the selected style to exactly one
 * of them. ShowBothButton only toggles whether the Both button is visible.
 */
using Privelia.Service.Domain.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Privelia.Mobile.Forms.Controls
{
    public partial class GenderSelector : StackLayout
    {

        /// <summary>
        /// Defaults to null, so a new selector highlights the Both button once Value changes.
        /// TwoWay means a button press writes back to the bound source.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create<GenderSelector, Gender?>(p => p.Value, null, BindingMode.TwoWay);

        /// <summary>
        /// Visibility is applied only when this value changes. Until then, the Both button shows
        /// whatever the XAML sets.
        /// </summary>
        public static readonly BindableProperty ShowBothButtonProperty = BindableProperty.Create<GenderSelector, bool>(
            p => p.ShowBothButton, false, BindingMode.TwoWay);

        public bool ShowBothButton
        {
            get { return (bool) GetValue(ShowBothButtonProperty); }
            set { SetValue(ShowBothButtonProperty, value); }
        }

        private Command maleCommand;
        private Command femaleCommand;
        private Command bothCommand;

        public GenderSelector()
        {
            // The buttons exist only after InitializeComponent, so the commands must be assigned
            // after this call.
            InitializeComponent();

            BothButton.Command = BothCommand;
            MaleButton.Command = MaleCommand;
            FemaleButton.Command = FemaleCommand;
        }

        public Gender? Value
        {
            get { return (Gender?) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Command MaleCommand
        {
            get
            {
                // Created lazily and cached, so every read returns the same Command instance.
                return maleCommand ?? (maleCommand = new Command(() =>
                {
                    Value = Gender.Male;
                }));
            }
        }

        public Command FemaleCommand
        {
            get
            {
                return femaleCommand ?? (femaleCommand = new Command(() =>
                {
                    Value = Gender.Female;
                }));
            }
        }

        public Command BothCommand
        {
            get
            {
                return bothCommand ?? (bothCommand = new Command(() =>
                {
                    // Clears the selection. The default branch of the switch then highlights the
                    // Both button.
                    Value = null;
                }));
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == ValueProperty.PropertyName)
            {
                // All three buttons are reset before one is highlighted, so at most one ever keeps
                // the selected style. Both style keys must exist in this control's Resources, or
                // the indexer throws.
                BothButton.Style = (Style) Resources["NotSelectedButtonStyle"];
                FemaleButton.Style = (Style) Resources["NotSelectedButtonStyle"];
                MaleButton.Style = (Style) Resources["NotSelectedButtonStyle"];

                switch (Value)
                {
                    case Gender.Female:
                        FemaleButton.Style = (Style) Resources["SelectedButtonStyle"];
                        break;
                    case Gender.Male:
                        MaleButton.Style = (Style) Resources["SelectedButtonStyle"];
                        break;
                    // Catches null and any other Gender value. The Both button is highlighted even
                    // when it is hidden.
                    default:
                        BothButton.Style = (Style) Resources["SelectedButtonStyle"];
                        break;
                }
            } 
            else if (propertyName == ShowBothButtonProperty.PropertyName) 
            {
                BothButton.IsVisible = ShowBothButton;
            }
        }
    }
}
