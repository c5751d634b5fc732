// Stand-in for the Xamarin.Forms controls (Label, Button, Entry, Editor, Image, Slider, DatePicker, ProgressBar, ActivityIndicator, BoxView, HtmlWebViewSource): their properties and events, without drawing.
namespace Xamarin.Forms
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Shows a text.
    /// </summary>
    [ContentProperty("Text")]
    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(Label), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(Label), Color.Default);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create("FontFamily", typeof(string), typeof(Label), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double), typeof(Label), -1.0);
        public static readonly BindableProperty XAlignProperty = BindableProperty.Create("XAlign", typeof(TextAlignment), typeof(Label), TextAlignment.Start);
        public static readonly BindableProperty YAlignProperty = BindableProperty.Create("YAlign", typeof(TextAlignment), typeof(Label), TextAlignment.Start);
        public static readonly BindableProperty LineBreakModeProperty = BindableProperty.Create("LineBreakMode", typeof(LineBreakMode), typeof(Label), LineBreakMode.WordWrap);

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)this.GetValue(TextColorProperty); }
            set { this.SetValue(TextColorProperty, value); }
        }

        public string FontFamily
        {
            get { return (string)this.GetValue(FontFamilyProperty); }
            set { this.SetValue(FontFamilyProperty, value); }
        }

        public double FontSize
        {
            get { return (double)this.GetValue(FontSizeProperty); }
            set { this.SetValue(FontSizeProperty, value); }
        }

        public TextAlignment XAlign
        {
            get { return (TextAlignment)this.GetValue(XAlignProperty); }
            set { this.SetValue(XAlignProperty, value); }
        }

        public TextAlignment YAlign
        {
            get { return (TextAlignment)this.GetValue(YAlignProperty); }
            set { this.SetValue(YAlignProperty, value); }
        }

        public LineBreakMode LineBreakMode
        {
            get { return (LineBreakMode)this.GetValue(LineBreakModeProperty); }
            set { this.SetValue(LineBreakModeProperty, value); }
        }
    }

    /// <summary>
    /// A button: a click runs its command and its Clicked handlers; its command's can-execute sets IsEnabled.
    /// </summary>
    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(Button), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(Button), Color.Default);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create("FontFamily", typeof(string), typeof(Button), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double), typeof(Button), -1.0);
        public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(FileImageSource), typeof(Button), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(Button), null, propertyChanged: (b, o, n) => ((Button)b).CommandCanExecuteChanged(b, EventArgs.Empty));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(Button), null, propertyChanging: (b, o, n) => ((Button)b).CommandChanging((ICommand)o), propertyChanged: (b, o, n) => ((Button)b).CommandChanged((ICommand)n));

        public event EventHandler Clicked;

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)this.GetValue(TextColorProperty); }
            set { this.SetValue(TextColorProperty, value); }
        }

        public string FontFamily
        {
            get { return (string)this.GetValue(FontFamilyProperty); }
            set { this.SetValue(FontFamilyProperty, value); }
        }

        public double FontSize
        {
            get { return (double)this.GetValue(FontSizeProperty); }
            set { this.SetValue(FontSizeProperty, value); }
        }

        public FileImageSource Image
        {
            get { return (FileImageSource)this.GetValue(ImageProperty); }
            set { this.SetValue(ImageProperty, value); }
        }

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

        /// <summary>
        /// Reports a click, as the platform does: runs the command and the Clicked handlers when the button is enabled.
        /// </summary>
        public void SendClicked()
        {
            if (!this.IsEnabled)
            {
                return;
            }

            var command = this.Command;
            if (command != null && command.CanExecute(this.CommandParameter))
            {
                command.Execute(this.CommandParameter);
            }

            this.Clicked?.Invoke(this, EventArgs.Empty);
        }

        private void CommandChanging(ICommand old)
        {
            if (old != null)
            {
                old.CanExecuteChanged -= this.CommandCanExecuteChanged;
            }
        }

        private void CommandChanged(ICommand command)
        {
            if (command != null)
            {
                command.CanExecuteChanged += this.CommandCanExecuteChanged;
                this.CommandCanExecuteChanged(this, EventArgs.Empty);
            }
            else
            {
                this.IsEnabled = true;
            }
        }

        private void CommandCanExecuteChanged(object sender, EventArgs e)
        {
            var command = this.Command;
            if (command != null)
            {
                this.IsEnabled = command.CanExecute(this.CommandParameter);
            }
        }
    }

    /// <summary>
    /// Tells the old and the new text of an entry or editor.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue)
        {
            this.OldTextValue = oldTextValue;
            this.NewTextValue = newTextValue;
        }

        public string OldTextValue { get; }

        public string NewTextValue { get; }
    }

    /// <summary>
    /// The kind of on-screen keyboard an entry asks for.
    /// </summary>
    public class Keyboard
    {
        /// <summary>
        /// This stub has only Default and Email, each a single shared instance; the library's
        /// Keyboard also offers Chat, Numeric, Telephone, Text, Url and Create.
        /// </summary>
        public static Keyboard Default { get; } = new Keyboard();

        public static Keyboard Email { get; } = new Keyboard();
    }

    /// <summary>
    /// What entries and editors share: the keyboard and the TextChanged event.
    /// </summary>
    public abstract class InputView : View
    {
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create("Keyboard", typeof(Keyboard), typeof(InputView), Keyboard.Default);

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public Keyboard Keyboard
        {
            get { return (Keyboard)this.GetValue(KeyboardProperty); }
            set { this.SetValue(KeyboardProperty, value); }
        }

        internal static BindableProperty CreateText(Type owner)
        {
            return BindableProperty.Create("Text", typeof(string), owner, null, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((InputView)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)o, (string)n)));
        }
    }

    /// <summary>
    /// A one-line text input.
    /// </summary>
    public class Entry : InputView
    {
        public static readonly BindableProperty TextProperty = CreateText(typeof(Entry));
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create("Placeholder", typeof(string), typeof(Entry), null);
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create("IsPassword", typeof(bool), typeof(Entry), false);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(Entry), Color.Default);

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public string Placeholder
        {
            get { return (string)this.GetValue(PlaceholderProperty); }
            set { this.SetValue(PlaceholderProperty, value); }
        }

        public bool IsPassword
        {
            get { return (bool)this.GetValue(IsPasswordProperty); }
            set { this.SetValue(IsPasswordProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)this.GetValue(TextColorProperty); }
            set { this.SetValue(TextColorProperty, value); }
        }
    }

    /// <summary>
    /// A multi-line text input.
    /// </summary>
    public class Editor : InputView
    {
        public static readonly BindableProperty TextProperty = CreateText(typeof(Editor));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(Editor), Color.Default);

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)this.GetValue(TextColorProperty); }
            set { this.SetValue(TextColorProperty, value); }
        }
    }

    /// <summary>
    /// Where an image comes from.
    /// </summary>
    public abstract class ImageSource : Element
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };

        /// <summary>
        /// Every non-null string becomes a file source in this stub; Xamarin.Forms turns a string
        /// that parses as an absolute address with a scheme other than file into a URI image source
        /// instead.
        /// </summary>
        public static implicit operator ImageSource(string source) => source == null ? null : FromFile(source);
    }

    /// <summary>
    /// An image from a file of the app.
    /// </summary>
    public sealed class FileImageSource : ImageSource
    {
        public static readonly BindableProperty FileProperty = BindableProperty.Create("File", typeof(string), typeof(FileImageSource), null);

        public string File
        {
            get { return (string)this.GetValue(FileProperty); }
            set { this.SetValue(FileProperty, value); }
        }

        public static implicit operator FileImageSource(string file) => file == null ? null : new FileImageSource { File = file };

        public static implicit operator string(FileImageSource file) => file?.File;

        public override string ToString() => this.File;
    }

    /// <summary>
    /// Shows an image.
    /// </summary>
    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(ImageSource), typeof(Image), null);
        public static readonly BindableProperty AspectProperty = BindableProperty.Create("Aspect", typeof(Aspect), typeof(Image), Aspect.AspectFit);

        public ImageSource Source
        {
            get { return (ImageSource)this.GetValue(SourceProperty); }
            set { this.SetValue(SourceProperty, value); }
        }

        public Aspect Aspect
        {
            get { return (Aspect)this.GetValue(AspectProperty); }
            set { this.SetValue(AspectProperty, value); }
        }
    }

    /// <summary>
    /// Tells the old and the new value of a slider.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(double oldValue, double newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public double OldValue { get; }

        public double NewValue { get; }
    }

    /// <summary>
    /// Chooses a value between a minimum and a maximum.
    /// </summary>
    public class Slider : View
    {
        /// <summary>
        /// Minimum and Maximum have no coercion or validation here, so changing them does not
        /// re-clamp Value: with Value 0.8, setting Maximum to 0.5 leaves Value at 0.8.
        /// Xamarin.Forms clamps Value again when either bound changes.
        /// </summary>
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create("Minimum", typeof(double), typeof(Slider), 0.0);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create("Maximum", typeof(double), typeof(Slider), 1.0);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(double), typeof(Slider), 0.0, BindingMode.TwoWay, coerceValue: (b, v) => Math.Min(((Slider)b).Maximum, Math.Max(((Slider)b).Minimum, (double)v)), propertyChanged: (b, o, n) => ((Slider)b).ValueChanged?.Invoke(b, new ValueChangedEventArgs((double)o, (double)n)));

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public double Minimum
        {
            get { return (double)this.GetValue(MinimumProperty); }
            set { this.SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)this.GetValue(MaximumProperty); }
            set { this.SetValue(MaximumProperty, value); }
        }

        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }
    }

    /// <summary>
    /// Chooses a date.
    /// </summary>
    public class DatePicker : View
    {
        /// <summary>
        /// This coercion only drops the time of day; this stub has no MinimumDate or MaximumDate,
        /// whereas Xamarin.Forms also clamps the date to that range.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create("Date", typeof(DateTime), typeof(DatePicker), null, BindingMode.TwoWay, coerceValue: (b, v) => ((DateTime)v).Date, defaultValueCreator: b => DateTime.Today);

        public DateTime Date
        {
            get { return (DateTime)this.GetValue(DateProperty); }
            set { this.SetValue(DateProperty, value); }
        }
    }

    /// <summary>
    /// Shows progress between 0 and 1.
    /// </summary>
    public class ProgressBar : View
    {
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create("Progress", typeof(double), typeof(ProgressBar), 0.0, coerceValue: (b, v) => Math.Min(1, Math.Max(0, (double)v)));

        public double Progress
        {
            get { return (double)this.GetValue(ProgressProperty); }
            set { this.SetValue(ProgressProperty, value); }
        }
    }

    /// <summary>
    /// Shows that something is busy.
    /// </summary>
    public class ActivityIndicator : View
    {
        public static readonly BindableProperty IsRunningProperty = BindableProperty.Create("IsRunning", typeof(bool), typeof(ActivityIndicator), false);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(ActivityIndicator), Color.Default);

        public bool IsRunning
        {
            get { return (bool)this.GetValue(IsRunningProperty); }
            set { this.SetValue(IsRunningProperty, value); }
        }

        public Color Color
        {
            get { return (Color)this.GetValue(ColorProperty); }
            set { this.SetValue(ColorProperty, value); }
        }
    }

    /// <summary>
    /// A coloured rectangle.
    /// </summary>
    public class BoxView : View
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(BoxView), Color.Default);

        public Color Color
        {
            get { return (Color)this.GetValue(ColorProperty); }
            set { this.SetValue(ColorProperty, value); }
        }
    }

    /// <summary>
    /// Where a web view's content comes from.
    /// </summary>
    public abstract class WebViewSource : BindableObject
    {
    }

    /// <summary>
    /// Web content given as HTML.
    /// </summary>
    public class HtmlWebViewSource : WebViewSource
    {
        /// <summary>
        /// These are plain properties in this stub, so changing them notifies no one; in
        /// Xamarin.Forms, Html and BaseUrl are bindable properties whose changes tell the web view
        /// to reload its source.
        /// </summary>
        public string Html { get; set; }

        public string BaseUrl { get; set; }
    }
}
