/*
 * Wraps an AbsoluteLayout so that added views go in front of the children the layout already had,
 * keeping those original children at the end of the list. The number of original children is
 * captured once in the constructor. Each Add inserts at Children.Count minus that number. All
 * other members pass straight through to the layout's Children collection, so indexes, Count,
 * enumeration and Clear cover every child, original ones included.
 */
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages
{
    public class ChildrenBeforeExistingList : AbsoluteLayout.IAbsoluteList<View>
    {
        /// <summary>
        /// Example: with 3 original children and 2 views added since, Count is 5, so the next Add
        /// inserts at index 2. That places it after the two added views and before the original
        /// three.
        /// </summary>
        private readonly int currentItems;

        public ChildrenBeforeExistingList(AbsoluteLayout parent)
        {
            Parent = parent;
            currentItems = parent.Children.Count;
        }

        private AbsoluteLayout Parent { get; set; }
    
        public void Add(View view, Rectangle bounds, AbsoluteLayoutFlags flags = default(AbsoluteLayoutFlags))
        {
            // Bounds and flags are attached before insertion, so the view is laid out with them as
            // soon as it joins the layout.
            AbsoluteLayout.SetLayoutBounds(view, bounds);
            AbsoluteLayout.SetLayoutFlags(view, flags);

            Parent.Children.Insert(Parent.Children.Count - currentItems, view);
        }

        public void Add(View view, Point position)
        {
            // This overload sets auto-sized bounds at the given point and leaves the view's layout
            // flags as they are.
            AbsoluteLayout.SetLayoutBounds(view, new Rectangle(position.X, position.Y, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            Parent.Children.Insert(Parent.Children.Count - currentItems, view);
        }

        /// <summary>
        /// Adds the view as given, with no layout bounds or flags set here.
        /// </summary>
        public void Add(View item)
        {
            Parent.Children.Insert(Parent.Children.Count - currentItems, item);
        }

        public IEnumerator<View> GetEnumerator()
        {
            return Parent.Children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Removes the original children too, not just the ones added through this wrapper.
        /// </summary>
        public void Clear()
        {
            Parent.Children.Clear();
        }

        public bool Contains(View item)
        {
            return Parent.Children.Contains(item);
        }

        public void CopyTo(View[] array, int arrayIndex)
        {
            Parent.Children.CopyTo(array, arrayIndex);
        }

        public bool Remove(View item)
        {
            return Parent.Children.Remove(item);
        }

        public int Count
        {
            get { return Parent.Children.Count; }
        }

        public bool IsReadOnly
        {
            get { return Parent.Children.IsReadOnly; }
        }

        public int IndexOf(View item)
        {
            return Parent.Children.IndexOf(item);
        }

        public void Insert(int index, View item)
        {
            Parent.Children.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            Parent.Children.RemoveAt(index);
        }

        public View this[int index]
        {
            get { return Parent.Children[index]; }
            set { Parent.Children[index] = value; }
        }
    }
}
