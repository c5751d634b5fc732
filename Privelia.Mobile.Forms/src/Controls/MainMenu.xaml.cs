namespace Privelia.Mobile.Forms.Controls
{
    using Xamarin.Forms;
    using MenuItem = Privelia.Mobile.Forms.ViewModels.Menu.MenuItem;

    /// <summary>
    /// The items of a menu; a tapped item opens its page.
    /// </summary>
    public partial class MainMenu : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainMenu"/> class.
        /// </summary>
        public MainMenu()
        {
            this.InitializeComponent();
        }

        private void MenuList_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Tapped items that are not a menu item are ignored, though the selection is still
            // cleared.
            var item = e.Item as MenuItem;
            if (item != null && item.LoadPageCommand.CanExecute(null))
            {
                item.LoadPageCommand.Execute(null);
            }

            // Clearing the selection lets the same item be tapped again and leaves no row
            // highlighted.
            this.MenuList.SelectedItem = null;
        }
    }
}
