// Stand-in for Xamarin.Forms.Element: a node of the element tree with its parent, logical children and names.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A node of the element tree: its parent, its logical children and the names given in its XAML.
    /// </summary>
    public abstract class Element : BindableObject
    {
        private readonly List<Element> logicalChildren = new List<Element>();

        private Element parent;

        public event EventHandler<ElementEventArgs> ChildAdded;

        public event EventHandler<ElementEventArgs> ChildRemoved;

        public Element Parent
        {
            get
            {
                return this.parent;
            }

            set
            {
                if (this.parent == value)
                {
                    return;
                }

                this.OnPropertyChanging();
                this.parent = value;
                if (value != null)
                {
                    SetInheritedBindingContext(this, value.BindingContext);
                }

                this.OnParentSet();
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is a plain auto-property, so setting it raises no PropertyChanging or
        /// PropertyChanged. The Xamarin.Forms StyleId raises both.
        /// </summary>
        public string StyleId { get; set; }

        /// <summary>
        /// Gets the children of this element in the element tree (layout children, content, pages, list cells), in order.
        /// </summary>
        public IReadOnlyList<Element> LogicalChildren => this.logicalChildren;

        internal Dictionary<string, object> NameScope { get; set; }

        /// <summary>
        /// When no element up the parent chain has a name scope, this returns null, where
        /// Xamarin.Forms throws InvalidOperationException. As in Xamarin.Forms, the search stops at
        /// the nearest scope it finds, so a name that scope lacks gives null even if an outer scope
        /// holds it.
        /// </summary>
        public object FindByName(string name)
        {
            for (var element = this; element != null; element = element.Parent)
            {
                if (element.NameScope != null)
                {
                    return element.NameScope.TryGetValue(name, out var found) ? found : null;
                }
            }

            return null;
        }

        internal void InsertLogicalChild(int index, Element child)
        {
            this.logicalChildren.Insert(index < 0 ? this.logicalChildren.Count : index, child);
            child.Parent = this;
            this.OnChildAdded(child);
        }

        internal void RemoveLogicalChild(Element child)
        {
            if (!this.logicalChildren.Remove(child))
            {
                return;
            }

            if (child.Parent == this)
            {
                child.Parent = null;
            }

            this.OnChildRemoved(child);
        }

        internal void ReplaceChild(Element oldChild, Element newChild)
        {
            if (oldChild != null)
            {
                this.RemoveLogicalChild(oldChild);
            }

            if (newChild != null)
            {
                this.InsertLogicalChild(-1, newChild);
            }

            (this as VisualElement)?.ArrangeIfSized();
        }

        internal void MoveLogicalChild(Element child, int index)
        {
            if (this.logicalChildren.Remove(child))
            {
                this.logicalChildren.Insert(Math.Min(index, this.logicalChildren.Count), child);
            }
        }

        protected virtual void OnChildAdded(Element child)
        {
            this.ChildAdded?.Invoke(this, new ElementEventArgs(child));
        }

        protected virtual void OnChildRemoved(Element child)
        {
            this.ChildRemoved?.Invoke(this, new ElementEventArgs(child));
        }

        protected virtual void OnParentSet()
        {
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var child in this.logicalChildren.ToArray())
            {
                SetInheritedBindingContext(child, this.BindingContext);
            }

            base.OnBindingContextChanged();
        }
    }

    /// <summary>
    /// Names the element that was added or removed.
    /// </summary>
    public class ElementEventArgs : EventArgs
    {
        public ElementEventArgs(Element element)
        {
            this.Element = element;
        }

        public Element Element { get; }
    }
}
