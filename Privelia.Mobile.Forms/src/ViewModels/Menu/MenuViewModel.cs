/*
 * Base for menu tab view models: it fixes the tab index to the menu tab and leaves subclasses to
 * fill MenuItems.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Forms.Views.Detail;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    public abstract class MenuViewModel : TabViewModel
    {
        private ObservableCollection<MenuItem> menuItems = new ObservableCollection<MenuItem>();

        public ObservableCollection<MenuItem> MenuItems
        {
            get
            {
                return this.menuItems;
            }

            set
            {
                this.SetProperty(ref this.menuItems, value);
            }
        }


        /// <summary>
        /// CreateMenuItems runs here, before a subclass's constructor body, but menuItems already
        /// holds an empty collection from its field initializer.
        /// </summary>
        protected MenuViewModel() : base((int)TabType.Menu)
        {
            this.CreateMenuItems();
        }

        protected abstract void CreateMenuItems();

        public abstract override string Title { get; }
    }
}
