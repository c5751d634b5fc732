// Stand-in for the Xamarin.Forms pages (Page, ContentPage, NavigationPage, MultiPage, CarouselPage) and INavigation, with Appearing/Disappearing and alerts answered by the screen.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Pushes and pops pages, on a navigation page's stack and on the application's modal stack.
    /// </summary>
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }

        IReadOnlyList<Page> ModalStack { get; }

        void RemovePage(Page page);

        void InsertPageBefore(Page page, Page before);

        Task PushAsync(Page page);

        Task PushAsync(Page page, bool animated);

        Task<Page> PopAsync();

        Task<Page> PopAsync(bool animated);

        Task PopToRootAsync();

        Task PopToRootAsync(bool animated);

        Task PushModalAsync(Page page);

        Task PushModalAsync(Page page, bool animated);

        Task<Page> PopModalAsync();

        Task<Page> PopModalAsync(bool animated);
    }

    /// <summary>
    /// The navigation of one element: the navigation page it is in, and the application's modal stack.
    /// </summary>
    internal sealed class NavigationProxy : INavigation
    {
        private readonly Element owner;

        public NavigationProxy(Element owner)
        {
            this.owner = owner;
        }

        public IReadOnlyList<Page> NavigationStack => (IReadOnlyList<Page>)this.FindNavigationPage()?.Stack ?? new Page[0];

        public IReadOnlyList<Page> ModalStack => Application.Current?.ModalStack ?? new Page[0];

        public void RemovePage(Page page) => this.RequireNavigationPage().RemovePage(page);

        public void InsertPageBefore(Page page, Page before) => this.RequireNavigationPage().InsertPageBefore(page, before);

        public Task PushAsync(Page page) => this.PushAsync(page, true);

        public Task PushAsync(Page page, bool animated) => this.RequireNavigationPage().PushAsync(page, animated);

        public Task<Page> PopAsync() => this.PopAsync(true);

        public Task<Page> PopAsync(bool animated) => this.RequireNavigationPage().PopAsync(animated);

        public Task PopToRootAsync() => this.PopToRootAsync(true);

        public Task PopToRootAsync(bool animated) => this.RequireNavigationPage().PopToRootAsync(animated);

        public Task PushModalAsync(Page page) => this.PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated) => Application.Current.PushModal(page);

        public Task<Page> PopModalAsync() => this.PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated) => Application.Current.PopModal();

        private NavigationPage FindNavigationPage()
        {
            for (var element = this.owner; element != null; element = element.Parent)
            {
                if (element is NavigationPage navigationPage)
                {
                    return navigationPage;
                }
            }

            return null;
        }

        private NavigationPage RequireNavigationPage()
        {
            return this.FindNavigationPage() ?? throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
        }
    }

    /// <summary>
    /// A screen of the app: title, busy state, Appearing/Disappearing, back button and alerts.
    /// </summary>
    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(Page), null);
        /// <summary>
        /// Here IsBusy only stores the value, whereas the real page also sends a busy message
        /// through MessagingCenter when the value changes while the page is shown.
        /// </summary>
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create("IsBusy", typeof(bool), typeof(Page), false);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(Page), default(Thickness));
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(FileImageSource), typeof(Page), null);

        /// <summary>
        /// The size of the screen that pages get.
        /// </summary>
        public static readonly Size ScreenSize = new Size(360, 640);

        private bool hasAppeared;

        public event EventHandler Appearing;

        public event EventHandler Disappearing;

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        public bool IsBusy
        {
            get { return (bool)this.GetValue(IsBusyProperty); }
            set { this.SetValue(IsBusyProperty, value); }
        }

        public Thickness Padding
        {
            get { return (Thickness)this.GetValue(PaddingProperty); }
            set { this.SetValue(PaddingProperty, value); }
        }

        public FileImageSource Icon
        {
            get { return (FileImageSource)this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return Alert.Open(this, title, message, new[] { cancel }, cancel, false);
        }

        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return await Alert.Open(this, title, message, new[] { accept, cancel }, cancel, false) == accept;
        }

        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            var all = new List<string>();
            if (destruction != null)
            {
                all.Add(destruction);
            }

            all.AddRange(buttons ?? new string[0]);
            if (cancel != null)
            {
                all.Add(cancel);
            }

            return Alert.Open(this, title, null, all, cancel, true);
        }

        /// <summary>
        /// This does nothing here, whereas the real page lays out its children again at its current
        /// width and height.
        /// </summary>
        public void ForceLayout()
        {
        }

        /// <summary>
        /// Tells the page that it is now shown (once until it disappears).
        /// </summary>
        public void SendAppearing()
        {
            if (this.hasAppeared)
            {
                return;
            }

            this.hasAppeared = true;
            // A page that was never sized is laid out at ScreenSize here before it appears; the
            // real SendAppearing does no layout, and it also passes the call on to the current
            // page of a page that holds pages.
            if (this.Width < 0)
            {
                this.Layout(new Rectangle(0, 0, ScreenSize.Width, ScreenSize.Height));
            }

            this.OnAppearing();
            this.Appearing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Tells the page that it is no longer shown.
        /// </summary>
        public void SendDisappearing()
        {
            if (!this.hasAppeared)
            {
                return;
            }

            this.hasAppeared = false;
            this.OnDisappearing();
            this.Disappearing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lets the page handle the back button; true when it did.
        /// </summary>
        public bool SendBackButtonPressed()
        {
            return this.OnBackButtonPressed();
        }

        protected virtual void OnAppearing()
        {
        }

        protected virtual void OnDisappearing()
        {
        }

        /// <summary>
        /// This always returns false here, whereas the real page, when it is a modal page of the
        /// application other than its main page, pops itself off the modal stack and returns true.
        /// </summary>
        protected virtual bool OnBackButtonPressed()
        {
            return false;
        }
    }

    /// <summary>
    /// A page that shows one view.
    /// </summary>
    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create("Content", typeof(View), typeof(ContentPage), null, propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));

        public View Content
        {
            get { return (View)this.GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }

        internal override void ArrangeChildren()
        {
            this.Content?.Layout(Arrangement.Inner(this, this.Padding));
        }
    }

    /// <summary>
    /// A page that keeps a stack of pages and shows the top one.
    /// </summary>
    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty BarBackgroundColorProperty = BindableProperty.Create("BarBackgroundColor", typeof(Color), typeof(NavigationPage), Color.Default);

        private static readonly BindablePropertyKey CurrentPagePropertyKey = BindableProperty.CreateReadOnly("CurrentPage", typeof(Page), typeof(NavigationPage), null);

        public static readonly BindableProperty CurrentPageProperty = CurrentPagePropertyKey.BindableProperty;

        private readonly List<Page> stack = new List<Page>();

        public NavigationPage()
        {
        }

        public NavigationPage(Page root)
        {
            this.Insert(0, root);
        }

        public Color BarBackgroundColor
        {
            get { return (Color)this.GetValue(BarBackgroundColorProperty); }
            set { this.SetValue(BarBackgroundColorProperty, value); }
        }

        public Page CurrentPage => (Page)this.GetValue(CurrentPageProperty);

        internal IReadOnlyList<Page> Stack => this.stack;

        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);

        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);

        public Task PushAsync(Page page) => this.PushAsync(page, true);

        public Task<Page> PopAsync() => this.PopAsync(true);

        public Task PopToRootAsync() => this.PopToRootAsync(true);

        internal Task PushAsync(Page page, bool animated)
        {
            this.Insert(this.stack.Count, page);
            return Task.CompletedTask;
        }

        internal Task<Page> PopAsync(bool animated)
        {
            if (this.stack.Count <= 1)
            {
                return Task.FromResult<Page>(null);
            }

            var page = this.stack[this.stack.Count - 1];
            this.RemovePage(page);
            return Task.FromResult(page);
        }

        internal Task PopToRootAsync(bool animated)
        {
            while (this.stack.Count > 1)
            {
                this.RemovePage(this.stack[this.stack.Count - 1]);
            }

            return Task.CompletedTask;
        }

        internal void RemovePage(Page page)
        {
            // A page that is not on the stack is silently ignored here, whereas the real
            // navigation page throws an ArgumentException for it.
            if (this.stack.Remove(page))
            {
                this.RemoveLogicalChild(page);
                this.StackChanged();
            }
        }

        internal void InsertPageBefore(Page page, Page before)
        {
            // If the before page is not on the stack, IndexOf gives -1 here and List.Insert throws
            // ArgumentOutOfRangeException, whereas the real navigation page throws an
            // ArgumentException naming the before argument.
            this.Insert(this.stack.IndexOf(before), page);
        }

        protected override bool OnBackButtonPressed()
        {
            if (this.CurrentPage != null && this.CurrentPage.SendBackButtonPressed())
            {
                return true;
            }

            if (this.stack.Count > 1)
            {
                this.PopAsync(true);
                return true;
            }

            return false;
        }

        internal override void ArrangeChildren()
        {
            foreach (var page in this.stack)
            {
                page.Layout(new Rectangle(0, 0, this.Width, this.Height));
            }
        }

        private void Insert(int index, Page page)
        {
            this.stack.Insert(index, page);
            this.InsertLogicalChild(index, page);
            this.StackChanged();
        }

        private void StackChanged()
        {
            this.SetValue(CurrentPagePropertyKey, this.stack.LastOrDefault());
            this.ArrangeIfSized();
            Application.Current?.UpdateShownPages();
        }
    }

    /// <summary>
    /// A page made of child pages, one of which is shown.
    /// </summary>
    [ContentProperty("Children")]
    public abstract class MultiPage<T> : Page
        where T : Page
    {
        private readonly ChildCollection<T> children;
        private T currentPage;

        protected MultiPage()
        {
            this.children = new ChildCollection<T>(this, this.ChildrenChanged);
        }

        public event EventHandler CurrentPageChanged;

        public IList<T> Children => this.children;

        public T CurrentPage
        {
            get
            {
                return this.currentPage;
            }

            set
            {
                if (this.currentPage == value)
                {
                    return;
                }

                this.OnPropertyChanging();
                this.currentPage = value;
                this.OnPropertyChanged();
                this.OnCurrentPageChanged();
                Application.Current?.UpdateShownPages();
            }
        }

        internal override void ArrangeChildren()
        {
            foreach (var page in this.children)
            {
                page.Layout(new Rectangle(0, 0, this.Width, this.Height));
            }
        }

        protected virtual void OnCurrentPageChanged()
        {
            this.CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ChildrenChanged()
        {
            if (this.currentPage == null || !this.children.Contains(this.currentPage))
            {
                this.CurrentPage = this.children.FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// A page whose content pages are swiped through.
    /// </summary>
    public class CarouselPage : MultiPage<ContentPage>
    {
    }
}
