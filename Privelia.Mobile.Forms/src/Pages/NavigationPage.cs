/*
 * Extends the Xamarin.Forms navigation page so its MainTabPage root keeps a reference back to it.
 * Listeners can subscribe to be told when the navigation bar should show or hide.
 * ShowNavigationBar and HideNavigationBar raise that event with true or false.
 */
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages
{
    public class NavigationPage : Xamarin.Forms.NavigationPage
    {
        public delegate void NavigationBarVisibilityChanged(bool visible);

        private NavigationBarVisibilityChanged navigationBarVisibilityChanged;

        public NavigationPage(MainTabPage root) : base(root)
        {
            root.NavigationPage = this;
            // Throws if the application resources lack DefaultColor or if that entry is not a
            // Color.
            BarBackgroundColor = (Color)Application.Current.Resources["DefaultColor"];
        }

        public event NavigationBarVisibilityChanged NavigationBarVisibilityChangedEvent
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build the combined one, and
                // store it only if no other thread changed the field in between; otherwise retry
                // with the fresh value.
                while (true)
                {
                    var handler = navigationBarVisibilityChanged;
                    var newHandler = (NavigationBarVisibilityChanged)System.Delegate.Combine(handler, value);
                    if (System.Threading.Interlocked.CompareExchange(ref navigationBarVisibilityChanged,
                            newHandler, handler) == handler)
                    {
                        return;
                    }
                }
            }
            remove
            {
                // The same retry loop for unsubscribing; Delegate.Remove returns null once the
                // last handler is gone.
                while (true)
                {
                    var handler = navigationBarVisibilityChanged;
                    var newHandler = (NavigationBarVisibilityChanged)System.Delegate.Remove(handler, value);
                    if (System.Threading.Interlocked.CompareExchange(ref navigationBarVisibilityChanged,
                            newHandler, handler) == handler)
                    {
                        return;
                    }
                }
            }
        }
		
        public void ShowNavigationBar()
        {
            // The field is null while nobody is subscribed, and in that case raising the event is
            // skipped.
            navigationBarVisibilityChanged?.Invoke(true);
        }

        public void HideNavigationBar()
        {
            navigationBarVisibilityChanged?.Invoke(false);
        }
    }
}
