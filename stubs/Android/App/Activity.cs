// Stand-in for Android.App (Activity, ActivityAttribute, ActionBar, Application, Result): the host runs an activity's life cycle through the Perform* methods and shows its content view on the launcher's screen.
namespace Android.App
{
    using System;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;

    /// <summary>
    /// The result an activity hands back.
    /// </summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    /// <summary>
    /// Declares an activity in the app's manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        /// <summary>Whether the activity is the one the launcher starts.</summary>
        public bool MainLauncher { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }
    }

    /// <summary>
    /// The application as a whole.
    /// </summary>
    public class Application : Context
    {
        /// <summary>The app's context: the activity created last.</summary>
        public static Context Context { get; internal set; }
    }

    /// <summary>
    /// The bar at the top of an activity.
    /// </summary>
    public class ActionBar : Java.Lang.Object
    {
        /// <summary>The resource id of the icon.</summary>
        public int Icon { get; private set; }

        public void SetIcon(int resId)
        {
            this.Icon = resId;
        }
    }

    /// <summary>
    /// One screen of the app.
    /// </summary>
    public class Activity : Context
    {
        private readonly ActionBar actionBar = new ActionBar();

        public Activity()
        {
            Application.Context = this;
        }

        public ActionBar ActionBar
        {
            get { return this.actionBar; }
        }

        /// <summary>The view shown, attached to the window and as large as the screen.</summary>
        public View ContentView { get; private set; }

        public bool IsFinishing { get; private set; }

        public void SetContentView(View view)
        {
            if (this.ContentView != null)
            {
                this.ContentView.DispatchDetachedFromWindow();
            }

            this.ContentView = view;
            var metrics = this.Resources.DisplayMetrics;
            view.Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
            view.DispatchAttachedToWindow();
        }

        /// <summary>
        /// Handles the back key: the activity finishes.
        /// </summary>
        public virtual void OnBackPressed()
        {
            this.Finish();
        }

        public void Finish()
        {
            this.IsFinishing = true;
        }

        /// <summary>Creates the activity (runs OnCreate), as the system does when it starts it.</summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            this.OnCreate(savedInstanceState);
        }

        public void PerformStart()
        {
            this.OnStart();
        }

        public void PerformResume()
        {
            this.OnResume();
        }

        public void PerformPause()
        {
            this.OnPause();
        }

        /// <summary>Stops the activity (runs OnStop), as the system does once it is no longer visible.</summary>
        public void PerformStop()
        {
            this.OnStop();
        }

        /// <summary>Restarts a stopped activity (runs OnRestart), as the system does before it starts it again.</summary>
        public void PerformRestart()
        {
            this.OnRestart();
        }

        /// <summary>Ends the activity (runs OnDestroy), as the system does when its process goes.</summary>
        public void PerformDestroy()
        {
            this.OnDestroy();
        }

        /// <summary>Hands the result of an activity started for a result back (runs OnActivityResult).</summary>
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data)
        {
            this.OnActivityResult(requestCode, resultCode, data);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }
    }
}
