// Stand-in for the Xamarin.Forms controls (Label, Button, Entry, Editor, Image, Switch, Slider, DatePicker, Picker, ProgressBar, ActivityIndicator, BoxView, WebView): their properties and events, without drawing.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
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

        public FontAttributes FontAttributes
        {
            get { return (FontAttributes)this.GetValue(FontAttributesProperty); }
            set { this.SetValue(FontAttributesProperty, value); }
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

        public FontAttributes FontAttributes
        {
            get { return (FontAttributes)this.GetValue(FontAttributesProperty); }
            set { this.SetValue(FontAttributesProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)this.GetValue(BorderColorProperty); }
            set { this.SetValue(BorderColorProperty, value); }
        }

        public int BorderRadius
        {
            get { return (int)this.GetValue(BorderRadiusProperty); }
            set { this.SetValue(BorderRadiusProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)this.GetValue(BorderWidthProperty); }
            set { this.SetValue(BorderWidthProperty, value); }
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
        public static Keyboard Default { get; } = new Keyboard();

        public static Keyboard Email { get; } = new Keyboard();

        public static Keyboard Text { get; } = new Keyboard();

        public static Keyboard Url { get; } = new Keyboard();

        public static Keyboard Numeric { get; } = new Keyboard();

        public static Keyboard Telephone { get; } = new Keyboard();

        public static Keyboard Chat { get; } = new Keyboard();
    }

    /// <summary>
    /// The text, colour and font that entries and editors share.
    /// </summary>
    public abstract class InputView : View
    {
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create("Keyboard", typeof(Keyboard), typeof(InputView), Keyboard.Default);

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler Completed;

        public Keyboard Keyboard
        {
            get { return (Keyboard)this.GetValue(KeyboardProperty); }
            set { this.SetValue(KeyboardProperty, value); }
        }

        /// <summary>
        /// Reports that the user finished the text (the keyboard's done key).
        /// </summary>
        public void SendCompleted()
        {
            this.Completed?.Invoke(this, EventArgs.Empty);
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
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create("PlaceholderColor", typeof(Color), typeof(Entry), Color.Default);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create("FontFamily", typeof(string), typeof(Entry), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double), typeof(Entry), -1.0);
        public static readonly BindableProperty XAlignProperty = BindableProperty.Create("XAlign", typeof(TextAlignment), typeof(Entry), TextAlignment.Start);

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

        public Color PlaceholderColor
        {
            get { return (Color)this.GetValue(PlaceholderColorProperty); }
            set { this.SetValue(PlaceholderColorProperty, value); }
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
    }

    /// <summary>
    /// A multi-line text input.
    /// </summary>
    public class Editor : InputView
    {
        public static readonly BindableProperty TextProperty = CreateText(typeof(Editor));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(Editor), Color.Default);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create("FontFamily", typeof(string), typeof(Editor), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double), typeof(Editor), -1.0);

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
    }

    /// <summary>
    /// Where an image comes from.
    /// </summary>
    public abstract class ImageSource : Element
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };

        public static ImageSource FromUri(Uri uri) => new UriImageSource { Uri = uri };

        public static implicit operator ImageSource(string source)
        {
            if (source == null)
            {
                return null;
            }

            return Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme != "file" ? FromUri(uri) : FromFile(source);
        }

        public static implicit operator ImageSource(Uri uri) => uri == null ? null : FromUri(uri);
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
    /// An image from an address.
    /// </summary>
    public sealed class UriImageSource : ImageSource
    {
        public Uri Uri { get; set; }

        public override string ToString() => this.Uri?.ToString();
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
    /// Tells whether a switch was turned on.
    /// </summary>
    public class ToggledEventArgs : EventArgs
    {
        public ToggledEventArgs(bool value)
        {
            this.Value = value;
        }

        public bool Value { get; }
    }

    /// <summary>
    /// An on/off switch.
    /// </summary>
    public class Switch : View
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create("IsToggled", typeof(bool), typeof(Switch), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Switch)b).Toggled?.Invoke(b, new ToggledEventArgs((bool)n)));

        public event EventHandler<ToggledEventArgs> Toggled;

        public bool IsToggled
        {
            get { return (bool)this.GetValue(IsToggledProperty); }
            set { this.SetValue(IsToggledProperty, value); }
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
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create("Minimum", typeof(double), typeof(Slider), 0.0);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create("Maximum", typeof(double), typeof(Slider), 1.0);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(double), typeof(Slider), 0.0, BindingMode.TwoWay, coerceValue: (b, v) => Math.Min(((Slider)b).Maximum, Math.Max(((Slider)b).Minimum, (double)v)), propertyChanged: (b, o, n) => ((Slider)b).ValueChanged?.Invoke(b, new ValueChangedEventArgs((double)o, (double)n)));

        public Slider()
        {
        }

        public Slider(double min, double max, double val)
        {
            this.Maximum = max;
            this.Minimum = min;
            this.Value = val;
        }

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
    /// Tells the old and the new date of a date picker.
    /// </summary>
    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(DateTime oldDate, DateTime newDate)
        {
            this.OldDate = oldDate;
            this.NewDate = newDate;
        }

        public DateTime OldDate { get; }

        public DateTime NewDate { get; }
    }

    /// <summary>
    /// Chooses a date between a minimum and a maximum.
    /// </summary>
    public class DatePicker : View
    {
        public static readonly BindableProperty FormatProperty = BindableProperty.Create("Format", typeof(string), typeof(DatePicker), "d");
        public static readonly BindableProperty MinimumDateProperty = BindableProperty.Create("MinimumDate", typeof(DateTime), typeof(DatePicker), new DateTime(1900, 1, 1));
        public static readonly BindableProperty MaximumDateProperty = BindableProperty.Create("MaximumDate", typeof(DateTime), typeof(DatePicker), new DateTime(2100, 12, 31));
        public static readonly BindableProperty DateProperty = BindableProperty.Create("Date", typeof(DateTime), typeof(DatePicker), null, BindingMode.TwoWay, coerceValue: (b, v) => ((DateTime)v).Date, propertyChanged: (b, o, n) => ((DatePicker)b).DateSelected?.Invoke(b, new DateChangedEventArgs((DateTime)o, (DateTime)n)), defaultValueCreator: b => DateTime.Today);

        public event EventHandler<DateChangedEventArgs> DateSelected;

        public string Format
        {
            get { return (string)this.GetValue(FormatProperty); }
            set { this.SetValue(FormatProperty, value); }
        }

        public DateTime MinimumDate
        {
            get { return (DateTime)this.GetValue(MinimumDateProperty); }
            set { this.SetValue(MinimumDateProperty, value); }
        }

        public DateTime MaximumDate
        {
            get { return (DateTime)this.GetValue(MaximumDateProperty); }
            set { this.SetValue(MaximumDateProperty, value); }
        }

        public DateTime Date
        {
            get { return (DateTime)this.GetValue(DateProperty); }
            set { this.SetValue(DateProperty, value); }
        }
    }

    /// <summary>
    /// Chooses one text of a list.
    /// </summary>
    public class Picker : View
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(Picker), null);
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create("SelectedIndex", typeof(int), typeof(Picker), -1, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Picker)b).SelectedIndexChanged?.Invoke(b, EventArgs.Empty));

        public event EventHandler SelectedIndexChanged;

        public IList<string> Items { get; } = new ObservableCollection<string>();

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)this.GetValue(SelectedIndexProperty); }
            set { this.SetValue(SelectedIndexProperty, value); }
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

        public System.Threading.Tasks.Task<bool> ProgressTo(double value, uint length, Easing easing)
        {
            this.Progress = value;
            return System.Threading.Tasks.Task.FromResult(true);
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
        public static implicit operator WebViewSource(string url) => new UrlWebViewSource { Url = url };
    }

    /// <summary>
    /// Web content given as HTML.
    /// </summary>
    public class HtmlWebViewSource : WebViewSource
    {
        public string Html { get; set; }

        public string BaseUrl { get; set; }
    }

    /// <summary>
    /// Web content at an address.
    /// </summary>
    public class UrlWebViewSource : WebViewSource
    {
        public string Url { get; set; }
    }

    /// <summary>
    /// Shows web content.
    /// </summary>
    public class WebView : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(WebViewSource), typeof(WebView), null);

        public WebViewSource Source
        {
            get { return (WebViewSource)this.GetValue(SourceProperty); }
            set { this.SetValue(SourceProperty, value); }
        }
    }
}
