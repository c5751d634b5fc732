namespace Privelia.Mobile.Forms.Controls
{
    using System;
    using Xamarin.Forms;

    /// <summary>
    /// An editor with a text colour and a border colour, that tells when the keyboard changes its size.
    /// </summary>
    public class ExtendedEditor : Editor
    {
        /// <summary>
        /// The text colour property.
        /// </summary>
        public static new readonly BindableProperty TextColorProperty =
            BindableProperty.Create<ExtendedEditor, Color>(p => p.TextColor, Color.Black, BindingMode.OneWay);

        /// <summary>
        /// The border colour property.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create<ExtendedEditor, Color>(p => p.BorderColor, Color.Transparent, BindingMode.OneWay);

        /// <summary>
        /// Occurs when the keyboard shown for the editor changes its size.
        /// </summary>
        public event Action<Rectangle> KeyboardSizeChanged;

        /// <summary>
        /// Gets or sets the text colour.
        /// </summary>
        public new Color TextColor
        {
            // This hides Editor.TextColor with its own bindable property, so values set here are
            // stored apart from the base one. Code that reaches this control typed as Editor reads
            // and writes the base property instead.
            get { return (Color)this.GetValue(TextColorProperty); }
            set { this.SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border colour.
        /// </summary>
        public Color BorderColor
        {
            // Transparent by default, so no border colour shows until one is set.
            get { return (Color)this.GetValue(BorderColorProperty); }
            set { this.SetValue(BorderColorProperty, value); }
        }
    }
}
