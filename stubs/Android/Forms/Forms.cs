// Stand-in for Xamarin.Forms.Forms, ExportRendererAttribute, FormsApplicationActivity, ColorExtensions and ResourceManager of Xamarin.Forms.Platform.Android.
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XLabs.Forms.Controls;

[assembly: ExportRenderer(typeof(VisualElement), typeof(DefaultRenderer))]
[assembly: ExportRenderer(typeof(Page), typeof(PageRenderer))]
[assembly: ExportRenderer(typeof(NavigationPage), typeof(NavigationRenderer))]
[assembly: ExportRenderer(typeof(Frame), typeof(FrameRenderer))]
[assembly: ExportRenderer(typeof(ScrollView), typeof(ScrollViewRenderer))]
[assembly: ExportRenderer(typeof(BoxView), typeof(BoxRenderer))]
[assembly: ExportRenderer(typeof(Label), typeof(LabelRenderer))]
[assembly: ExportRenderer(typeof(Button), typeof(ButtonRenderer))]
[assembly: ExportRenderer(typeof(Entry), typeof(EntryRenderer))]
[assembly: ExportRenderer(typeof(Editor), typeof(EditorRenderer))]
[assembly: ExportRenderer(typeof(Image), typeof(ImageRenderer))]
[assembly: ExportRenderer(typeof(HybridWebView), typeof(HybridWebViewRenderer))]

namespace Xamarin.Forms
{
    using System;
    using global::Android.App;
    using global::Android.Content;
    using global::Android.OS;

    /// <summary>
    /// Registers a renderer for an element type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute
    {
        public ExportRendererAttribute(Type handler, Type target)
        {
            this.Handler = handler;
            this.Target = target;
        }

        /// <summary>The element type.</summary>
        public Type Handler { get; private set; }

        /// <summary>The renderer type.</summary>
        public Type Target { get; private set; }
    }

    /// <summary>
    /// Starts Xamarin.Forms on Android.
    /// </summary>
    public static class Forms
    {
        /// <summary>The activity that hosts the app.</summary>
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            Context = activity;
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using System.IO;
    using global::Android.Content.Res;
    using global::Android.Graphics.Drawables;
    using AColor = global::Android.Graphics.Color;

    /// <summary>
    /// The activity that shows a Forms application: the application's shown page, through its renderers, is the
    /// activity's content view.
    /// </summary>
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        private Application application;
        private Platform platform;
        private bool started;
        private bool sleeping;

        /// <summary>
        /// Goes back as Android does: the application handles the back key, or the activity finishes.
        /// </summary>
        public override void OnBackPressed()
        {
            if (this.application == null || !this.application.SendBackButtonPressed())
            {
                base.OnBackPressed();
            }
        }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            this.platform = new Platform(this, application);
            this.SetContentView(this.platform.RootView);
            this.platform.Refresh();
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (this.application != null && !this.started)
            {
                this.started = true;
                this.application.SendStart();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (this.application != null)
            {
                this.sleeping = true;
                this.application.SendSleep();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (this.application != null && this.sleeping)
            {
                this.sleeping = false;
                this.application.SendResume();
            }
        }

        /// <summary>
        /// Disposes the renderers of the application's pages, so their players and handlers stop.
        /// </summary>
        protected override void OnDestroy()
        {
            this.platform?.Dispose(this.application);
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Converts Forms colours to Android colours.
    /// </summary>
    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
        {
            if (self.IsDefault)
            {
                return AColor.Transparent;
            }

            return AColor.Argb((int)(255 * self.A), (int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B));
        }
    }

    /// <summary>
    /// Finds the app's resources by file name.
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>
        /// The drawable of a file name ("error.png" is the drawable "error"); null when the app has none.
        /// </summary>
        public static Drawable GetDrawable(this Resources resource, string name)
        {
            var id = resource.GetIdentifier(Path.GetFileNameWithoutExtension(name).ToLowerInvariant(), "drawable", null);
            return id == 0 ? null : resource.GetDrawable(id);
        }
    }
}
