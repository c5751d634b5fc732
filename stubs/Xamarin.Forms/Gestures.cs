// Stand-in for Xamarin.Forms.TapGestureRecognizer: a tap on a view runs its Tapped handlers and its command.
namespace Xamarin.Forms
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Recognizes a gesture on a view.
    /// </summary>
    public interface IGestureRecognizer
    {
    }

    /// <summary>
    /// The base of the gesture recognizers.
    /// </summary>
    public class GestureRecognizer : Element, IGestureRecognizer
    {
    }

    /// <summary>
    /// A tap on a view: runs its Tapped handlers and its command.
    /// </summary>
    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(TapGestureRecognizer), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(TapGestureRecognizer), null);
        public static readonly BindableProperty NumberOfTapsRequiredProperty = BindableProperty.Create("NumberOfTapsRequired", typeof(int), typeof(TapGestureRecognizer), 1);

        public event EventHandler Tapped;

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        public int NumberOfTapsRequired
        {
            get { return (int)this.GetValue(NumberOfTapsRequiredProperty); }
            set { this.SetValue(NumberOfTapsRequiredProperty, value); }
        }

        /// <summary>
        /// Reports a tap on the given view, as the platform does.
        /// </summary>
        public void SendTapped(View sender)
        {
            var command = this.Command;
            if (command != null && command.CanExecute(this.CommandParameter))
            {
                command.Execute(this.CommandParameter);
            }

            // Handlers get EventArgs.Empty in this stub, while Xamarin.Forms passes
            // TappedEventArgs carrying the CommandParameter.
            this.Tapped?.Invoke(sender, EventArgs.Empty);
        }
    }
}
