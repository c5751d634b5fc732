// Stand-in for Xamarin.Forms.ListView, DataTemplate and the cells: one cell is made from the template for each item of ItemsSource and bound to it.
namespace Xamarin.Forms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Input;

    /// <summary>
    /// Makes the content of one list item.
    /// </summary>
    public class DataTemplate
    {
        private readonly Func<object> loadTemplate;

        public DataTemplate(Func<object> loadTemplate)
        {
            this.loadTemplate = loadTemplate;
        }

        public object CreateContent()
        {
            return this.loadTemplate();
        }
    }

    /// <summary>
    /// One row of a list view.
    /// </summary>
    public abstract class Cell : Element
    {
        public event EventHandler Tapped;

        protected internal virtual void OnTapped()
        {
            this.Tapped?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A row that shows a view.
    /// </summary>
    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        private View view;

        public View View
        {
            get
            {
                return this.view;
            }

            set
            {
                this.ReplaceChild(this.view, value);
                this.view = value;
            }
        }
    }

    /// <summary>
    /// A row that shows a text and a detail.
    /// </summary>
    public class TextCell : Cell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(TextCell), null);
        public static readonly BindableProperty DetailProperty = BindableProperty.Create("Detail", typeof(string), typeof(TextCell), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(TextCell), Color.Default);
        public static readonly BindableProperty DetailColorProperty = BindableProperty.Create("DetailColor", typeof(Color), typeof(TextCell), Color.Default);

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public string Detail
        {
            get { return (string)this.GetValue(DetailProperty); }
            set { this.SetValue(DetailProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)this.GetValue(TextColorProperty); }
            set { this.SetValue(TextColorProperty, value); }
        }

        public Color DetailColor
        {
            get { return (Color)this.GetValue(DetailColorProperty); }
            set { this.SetValue(DetailColorProperty, value); }
        }
    }

    /// <summary>
    /// Tells which item of a list was tapped.
    /// </summary>
    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item)
        {
            this.Group = group;
            this.Item = item;
        }

        public object Group { get; }

        public object Item { get; }
    }

    /// <summary>
    /// Tells which item of a list is now selected.
    /// </summary>
    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem)
        {
            this.SelectedItem = selectedItem;
        }

        public object SelectedItem { get; }
    }

    /// <summary>
    /// A list of items, each shown by a cell made from the item template; its cells are its logical children.
    /// </summary>
    public class ListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(ListView), null, propertyChanged: (b, o, n) => ((ListView)b).ItemsSourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(ListView), null, propertyChanged: (b, o, n) => ((ListView)b).RemakeCells());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create("SelectedItem", typeof(object), typeof(ListView), null, BindingMode.OneWayToSource, propertyChanged: (b, o, n) => ((ListView)b).ItemSelected?.Invoke(b, new SelectedItemChangedEventArgs(n)));
        public static readonly BindableProperty RowHeightProperty = BindableProperty.Create("RowHeight", typeof(int), typeof(ListView), -1);
        public static readonly BindableProperty IsPullToRefreshEnabledProperty = BindableProperty.Create("IsPullToRefreshEnabled", typeof(bool), typeof(ListView), false);
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create("IsRefreshing", typeof(bool), typeof(ListView), false, BindingMode.TwoWay);
        public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Create("RefreshCommand", typeof(ICommand), typeof(ListView), null);

        /// <summary>The height of a row whose height is not given, as Android's list rows have.</summary>
        internal const double DefaultRowHeight = 44;

        private readonly List<Cell> cells = new List<Cell>();

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        public event EventHandler Refreshing;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)this.GetValue(ItemTemplateProperty); }
            set { this.SetValue(ItemTemplateProperty, value); }
        }

        public object SelectedItem
        {
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        public int RowHeight
        {
            get { return (int)this.GetValue(RowHeightProperty); }
            set { this.SetValue(RowHeightProperty, value); }
        }

        public bool IsPullToRefreshEnabled
        {
            get { return (bool)this.GetValue(IsPullToRefreshEnabledProperty); }
            set { this.SetValue(IsPullToRefreshEnabledProperty, value); }
        }

        public bool IsRefreshing
        {
            get { return (bool)this.GetValue(IsRefreshingProperty); }
            set { this.SetValue(IsRefreshingProperty, value); }
        }

        public ICommand RefreshCommand
        {
            get { return (ICommand)this.GetValue(RefreshCommandProperty); }
            set { this.SetValue(RefreshCommandProperty, value); }
        }

        /// <summary>
        /// Gets the cells made for the items, in the order of the items.
        /// </summary>
        public IReadOnlyList<Cell> Cells => this.cells;

        /// <summary>
        /// Starts a refresh as the pull gesture does: IsRefreshing, the Refreshing handlers and the refresh command.
        /// </summary>
        public void BeginRefresh()
        {
            this.IsRefreshing = true;
            this.Refreshing?.Invoke(this, EventArgs.Empty);
            var command = this.RefreshCommand;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        public void EndRefresh()
        {
            this.IsRefreshing = false;
        }

        /// <summary>
        /// Reports a tap on the row of the given item, as the platform does: it becomes the selected item, then ItemTapped.
        /// </summary>
        public void NotifyRowTapped(int index)
        {
            var cell = this.cells[index];
            var item = cell.BindingContext;
            this.SelectedItem = item;
            cell.OnTapped();
            this.ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item));
        }

        private void ItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
        {
            if (oldSource is INotifyCollectionChanged oldNotifier)
            {
                oldNotifier.CollectionChanged -= this.ItemsCollectionChanged;
            }

            if (newSource is INotifyCollectionChanged newNotifier)
            {
                newNotifier.CollectionChanged += this.ItemsCollectionChanged;
            }

            this.MakeCells();
        }

        private void RemakeCells()
        {
            foreach (var cell in this.cells.ToList())
            {
                this.cells.Remove(cell);
                this.RemoveLogicalChild(cell);
            }

            this.MakeCells();
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.MakeCells();
        }

        private void MakeCells()
        {
            var items = this.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var shown = new HashSet<object>(items, ReferenceEqualityComparer.Instance);
            var reused = new Dictionary<object, Cell>(ReferenceEqualityComparer.Instance);
            var kept = new List<Cell>();
            foreach (var cell in this.cells)
            {
                var item = cell.BindingContext;
                if (item != null && shown.Contains(item) && reused.TryAdd(item, cell))
                {
                    kept.Add(cell);
                }
                else
                {
                    this.RemoveLogicalChild(cell);
                }
            }

            this.cells.Clear();
            this.cells.AddRange(kept);
            for (var i = 0; i < items.Count; i++)
            {
                Cell cell;
                if (items[i] != null && reused.Remove(items[i], out cell))
                {
                    if (this.cells[i] == cell)
                    {
                        continue;
                    }

                    this.cells.Remove(cell);
                    this.MoveLogicalChild(cell, i);
                }
                else
                {
                    cell = this.CreateCell(items[i]);
                    cell.BindingContext = items[i];
                    this.InsertLogicalChild(i, cell);
                }

                this.cells.Insert(i, cell);
            }

            this.ArrangeIfSized();
        }

        internal override void ArrangeChildren()
        {
            var height = this.RowHeight > 0 ? this.RowHeight : DefaultRowHeight;
            for (var i = 0; i < this.cells.Count; i++)
            {
                (this.cells[i] as ViewCell)?.View?.Layout(new Rectangle(0, i * height, this.Width, height));
            }
        }

        private Cell CreateCell(object item)
        {
            // When the template's content is a View, this stub wraps it in a ViewCell, whereas the
            // real ListView casts the template's content to Cell, so a View fails there. With no
            // template, the stub sets the TextCell's text once from ToString, whereas the real one
            // binds the text to the item.
            var content = this.ItemTemplate?.CreateContent();
            if (content is Cell cell)
            {
                return cell;
            }

            if (content is View view)
            {
                return new ViewCell { View = view };
            }

            return new TextCell { Text = item?.ToString() };
        }
    }
}
