// Stand-in for Xamarin.Forms.Platform.Android.Platform: creates the registered renderer of each element of the shown page (top modal page or main page, down to the current child pages), places the renderers' views as the elements are placed, and disposes the renderers of removed elements.
namespace Xamarin.Forms.Platform.Android
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using global::Android.Content;
    using global::Android.Widget;
    using AView = global::Android.Views.View;
    using ViewGroup = global::Android.Views.ViewGroup;

    /// <summary>
    /// The renderers of an application's shown page.
    /// </summary>
    public sealed class Platform
    {
        private static readonly Dictionary<VisualElement, IVisualElementRenderer> Renderers = new Dictionary<VisualElement, IVisualElementRenderer>();
        private static Dictionary<Type, Type> registry;
        private readonly Application application;
        private HashSet<Element> shownPath = new HashSet<Element>();
        private bool refreshPosted;

        internal Platform(Context context, Application application)
        {
            this.application = application;
            this.RootView = new FrameLayout(context);
            application.ShownPageChanged += (sender, e) => this.Refresh();
            application.ChildRemoved += (sender, e) => this.Dispose(e.Element);
        }

        internal FrameLayout RootView { get; private set; }

        /// <summary>
        /// The renderer of an element that is shown, or null.
        /// </summary>
        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            IVisualElementRenderer renderer;
            return Renderers.TryGetValue(element, out renderer) ? renderer : null;
        }

        /// <summary>
        /// Creates the renderer registered for the element's type (or its nearest base type) and gives it the element.
        /// </summary>
        public static IVisualElementRenderer CreateRenderer(VisualElement element)
        {
            var type = element.GetType();
            Type rendererType;
            // When neither the element's type nor any base type has a registered renderer, the
            // loop reaches a null type and TryGetValue throws ArgumentNullException; Xamarin.Forms
            // instead falls back to a DefaultRenderer.
            while (!Registry.TryGetValue(type, out rendererType))
            {
                type = type.BaseType;
            }

            // Renderers are built only through their parameterless constructor here, while
            // Xamarin.Forms also builds renderers whose constructor takes a Context.
            var renderer = (IVisualElementRenderer)Activator.CreateInstance(rendererType);
            renderer.SetElement(element);
            return renderer;
        }

        /// <summary>
        /// Places the renderer's view at its element's bounds in its parent view (or over all of it, when the
        /// element has no bounds).
        /// </summary>
        internal static void LayoutRenderer(IVisualElementRenderer renderer)
        {
            if (renderer.ViewGroup.Parent != null)
            {
                Place(renderer, renderer.ViewGroup.Parent);
            }
        }

        /// <summary>
        /// Shows the renderers of the shown page.
        /// </summary>
        internal void Refresh()
        {
            var root = this.application.ModalStack.LastOrDefault();
            this.shownPath = new HashSet<Element>();
            for (Element element = this.application.ShownPage; element != null; element = element.Parent)
            {
                this.shownPath.Add(element);
            }

            AView rootView = null;
            if (root != null)
            {
                if (root.Width <= 0)
                {
                    root.Layout(new Rectangle(0, 0, Page.ScreenSize.Width, Page.ScreenSize.Height));
                }

                rootView = this.Show(root, this.RootView).ViewGroup;
            }

            RemoveOthers(this.RootView, new[] { rootView });
        }

        private static Dictionary<Type, Type> Registry
        {
            get
            {
                if (registry == null)
                {
                    var own = typeof(Platform).Assembly;
                    registry = new Dictionary<Type, Type>();
                    foreach (var assembly in new[] { own }.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => a != own)))
                    {
                        foreach (var export in assembly.GetCustomAttributes<ExportRendererAttribute>())
                        {
                            registry[export.Handler] = export.Target;
                        }
                    }
                }

                return registry;
            }
        }

        private static void Place(IVisualElementRenderer renderer, ViewGroup parent)
        {
            var view = renderer.ViewGroup;
            var element = renderer.Element;
            var density = view.Resources.DisplayMetrics.Density;
            if (element.Width > 0 && element.Height > 0)
            {
                view.Layout((int)(element.X * density), (int)(element.Y * density), (int)((element.X + element.Width) * density), (int)((element.Y + element.Height) * density));
            }
            else
            {
                view.Layout(0, 0, parent.Width, parent.Height);
            }
        }

        private static void RemoveOthers(ViewGroup group, IEnumerable<AView> keep)
        {
            for (var i = group.ChildCount - 1; i >= 0; i--)
            {
                var child = group.GetChildAt(i);
                if (child is IVisualElementRenderer && !keep.Contains(child))
                {
                    group.RemoveView(child);
                }
            }
        }

        private IVisualElementRenderer Show(VisualElement element, ViewGroup parent)
        {
            IVisualElementRenderer renderer;
            if (!Renderers.TryGetValue(element, out renderer))
            {
                renderer = CreateRenderer(element);
                Renderers[element] = renderer;
                element.ChildAdded += this.OnChildAdded;
                element.ChildRemoved += this.OnChildRemoved;
            }

            var view = renderer.ViewGroup;
            Place(renderer, parent);
            if (view.Parent != parent)
            {
                parent.AddView(view);
            }

            var shown = this.ShownChildren(element).Select(child => (AView)this.Show(child, view).ViewGroup).ToList();
            RemoveOthers(view, shown);
            return renderer;
        }

        private IEnumerable<VisualElement> ShownChildren(Element element)
        {
            foreach (var child in element.LogicalChildren)
            {
                if (child is Page && !this.shownPath.Contains(child))
                {
                    continue;
                }

                var visual = child as VisualElement;
                if (visual != null)
                {
                    yield return visual;
                }
                else
                {
                    foreach (var descendant in this.ShownChildren(child))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        private void OnChildAdded(object sender, ElementEventArgs e)
        {
            this.PostRefresh();
        }

        private void OnChildRemoved(object sender, ElementEventArgs e)
        {
            this.Dispose(e.Element);
            this.PostRefresh();
        }

        /// <summary>
        /// Refreshes once after the changes made in the same turn of the UI thread (a list adds its cells one by one).
        /// </summary>
        private void PostRefresh()
        {
            if (!this.refreshPosted)
            {
                this.refreshPosted = true;
                UiThread.Post(() =>
                {
                    this.refreshPosted = false;
                    this.Refresh();
                });
            }
        }

        internal void Dispose(Element element)
        {
            var visual = element as VisualElement;
            IVisualElementRenderer renderer;
            if (visual != null && Renderers.TryGetValue(visual, out renderer))
            {
                Renderers.Remove(visual);
                visual.ChildAdded -= this.OnChildAdded;
                visual.ChildRemoved -= this.OnChildRemoved;
                renderer.ViewGroup.Parent?.RemoveView(renderer.ViewGroup);
                renderer.ViewGroup.Dispose();
            }

            foreach (var child in element.LogicalChildren)
            {
                this.Dispose(child);
            }
        }
    }
}
