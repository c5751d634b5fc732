// Stand-in for what the phone's screen shows: the visible elements of the shown page in order, each with its name, text or value and state.
namespace Launcher
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    using Xamarin.Forms;

    /// <summary>
    /// One visible element of the shown page as the screen prints it.
    /// </summary>
    internal sealed class ShownElement
    {
        private static readonly PropertyInfo NameScopeProperty = typeof(Element).GetProperty("NameScope", BindingFlags.Instance | BindingFlags.NonPublic);

        public Element Element { get; private set; }

        /// <summary>
        /// Gets the name to use the element by: its x:Name, else its type and number on the screen (Label#2).
        /// </summary>
        public string Handle { get; private set; }

        public bool IsNamed { get; private set; }

        public int Depth { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// Gets the visible elements of the page (the page itself first), in order.
        /// </summary>
        public static List<ShownElement> Take(Page page)
        {
            var shown = new List<ShownElement> { new ShownElement { Element = page, Handle = page.GetType().Name, IsNamed = true, Depth = -1, Text = page.Title } };
            Walk(page, 0, shown, new Dictionary<object, string>(), new Dictionary<string, int>());
            return shown;
        }

        public override string ToString()
        {
            var line = new string(' ', 2 * this.Depth) + (this.IsNamed ? this.Element.GetType().Name + " " + this.Handle : this.Handle);
            if (this.Text != null)
            {
                line += " \"" + this.Text + "\"";
            }

            var entry = this.Element as Entry;
            if (entry != null && string.IsNullOrEmpty(entry.Text) && entry.Placeholder != null)
            {
                line += " placeholder \"" + entry.Placeholder + "\"";
            }

            var list = this.Element as ListView;
            if (list != null)
            {
                line += " (" + list.Cells.Count + " items)";
            }

            return (this.Element as VisualElement)?.IsEnabled == false ? line + " disabled" : line;
        }

        private static void Walk(Element parent, int depth, List<ShownElement> shown, Dictionary<object, string> names, Dictionary<string, int> counts)
        {
            var scope = NameScopeProperty.GetValue(parent) as Dictionary<string, object>;
            foreach (var name in scope ?? new Dictionary<string, object>())
            {
                if (!names.ContainsKey(name.Value))
                {
                    names[name.Value] = name.Key;
                }
            }

            foreach (var child in parent.LogicalChildren)
            {
                if (child is Page || (child as VisualElement)?.IsVisible == false)
                {
                    continue;
                }

                string name;
                var isNamed = names.TryGetValue(child, out name);
                var childDepth = depth;
                if (isNamed || IsShown(child))
                {
                    var type = child.GetType().Name;
                    counts[type] = counts.TryGetValue(type, out var count) ? count + 1 : 1;
                    shown.Add(new ShownElement { Element = child, Handle = isNamed ? name : type + "#" + counts[type], IsNamed = isNamed, Depth = depth, Text = TextOf(child) });
                    childDepth++;
                }

                Walk(child, childDepth, shown, names, counts);
            }
        }

        private static bool IsShown(Element element)
        {
            if (element is Layout || element.GetType() == typeof(BoxView))
            {
                return (element as View)?.GestureRecognizers.Count > 0;
            }

            return element is View || element is Cell;
        }

        private static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label:
                    return label.Text;
                case Button button:
                    return button.Text;
                case Entry entry:
                    return entry.IsPassword && entry.Text != null ? new string('*', entry.Text.Length) : entry.Text ?? string.Empty;
                case Editor editor:
                    return editor.Text ?? string.Empty;
                case TextCell cell:
                    return cell.Detail == null ? cell.Text : cell.Text + " | " + cell.Detail;
                case Slider slider:
                    return slider.Value.ToString(CultureInfo.InvariantCulture);
                case DatePicker picker:
                    return picker.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                case ProgressBar bar:
                    return bar.Progress.ToString("P0", CultureInfo.InvariantCulture);
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? "running" : "stopped";
                case Image image:
                    return image.Source?.ToString();
                default:
                    // The values of the app's own controls (a range slider's LeftValue and RightValue).
                    var values = element.GetType().GetProperties()
                        .Where(p => p.Name.EndsWith("Value") && p.DeclaringType.Assembly != typeof(Element).Assembly && p.GetIndexParameters().Length == 0)
                        .Select(p => p.Name + "=" + Convert.ToString(p.GetValue(element), CultureInfo.InvariantCulture))
                        .ToList();
                    return values.Count == 0 ? null : string.Join(" ", values);
            }
        }
    }
}
