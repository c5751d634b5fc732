// Stand-in for Xamarin.Forms.Application: the main page, the modal stack as Android keeps it, the resources and the life cycle; sends Appearing/Disappearing as pages are shown.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// The app: its main page, the modal stack (as on Android, the main page is its first entry), its resources and life cycle.
    /// </summary>
    public class Application : Element
    {
        private readonly List<Page> modals = new List<Page>();
        private ResourceDictionary resources;
        private Page mainPage;
        private List<Page> shown = new List<Page>();

        public Application()
        {
            Current = this;
        }

        /// <summary>
        /// Raised after the shown page changed (main page set, page pushed or popped, carousel page changed).
        /// </summary>
        public event EventHandler ShownPageChanged;

        public static Application Current { get; set; }

        public Page MainPage
        {
            get
            {
                return this.mainPage;
            }

            set
            {
                if (this.mainPage == value)
                {
                    return;
                }

                this.OnPropertyChanging();
                foreach (var modal in this.modals.ToList())
                {
                    this.modals.Remove(modal);
                    this.RemoveLogicalChild(modal);
                }

                this.ReplaceChild(this.mainPage, value);
                this.mainPage = value;
                this.OnPropertyChanged();
                this.UpdateShownPages();
            }
        }

        public ResourceDictionary Resources
        {
            get { return this.resources ?? (this.resources = new ResourceDictionary()); }
            set { this.resources = value; }
        }

        /// <summary>
        /// Gets the modal stack: the main page, then the modal pages from the oldest.
        /// </summary>
        public IReadOnlyList<Page> ModalStack => this.mainPage == null ? this.modals : new[] { this.mainPage }.Concat(this.modals).ToList();

        /// <summary>
        /// Gets the page the user sees: the top modal page or the main page, down to the current page of navigation and carousel pages.
        /// </summary>
        public Page ShownPage => this.shown.LastOrDefault();

        /// <summary>
        /// Starts the app (the platform calls it once the app is loaded).
        /// </summary>
        public void SendStart()
        {
            this.OnStart();
        }

        public void SendSleep()
        {
            this.OnSleep();
        }

        public void SendResume()
        {
            this.OnResume();
        }

        /// <summary>
        /// The back button as Android handles it: the shown page may handle it, else the top modal page is popped.
        /// </summary>
        public bool SendBackButtonPressed()
        {
            var top = this.modals.LastOrDefault() ?? this.mainPage;
            if (top == null)
            {
                return false;
            }

            if (top.SendBackButtonPressed())
            {
                return true;
            }

            if (this.modals.Count > 0)
            {
                this.PopModal();
                return true;
            }

            return false;
        }

        internal Task PushModal(Page page)
        {
            this.modals.Add(page);
            this.InsertLogicalChild(-1, page);
            this.UpdateShownPages();
            return Task.CompletedTask;
        }

        internal Task<Page> PopModal()
        {
            if (this.modals.Count == 0)
            {
                throw new InvalidOperationException("Can't pop modal without any modals pushed");
            }

            var page = this.modals[this.modals.Count - 1];
            this.modals.RemoveAt(this.modals.Count - 1);
            this.RemoveLogicalChild(page);
            this.UpdateShownPages();
            return Task.FromResult(page);
        }

        internal void UpdateShownPages()
        {
            var now = new List<Page>();
            for (var page = this.modals.LastOrDefault() ?? this.mainPage; page != null;)
            {
                now.Add(page);
                page = page is NavigationPage navigationPage ? navigationPage.CurrentPage : (page as CarouselPage)?.CurrentPage;
            }

            var before = this.shown;
            this.shown = now;
            foreach (var page in Enumerable.Reverse(before).Where(p => !now.Contains(p)))
            {
                page.SendDisappearing();
            }

            foreach (var page in now.Where(p => !before.Contains(p)))
            {
                page.SendAppearing();
            }

            if (before.LastOrDefault() != now.LastOrDefault())
            {
                this.ShownPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }
    }
}
