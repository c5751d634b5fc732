// Stand-in for what the phone's screen shows: the visible elements of the shown page in order, each with its name, text or value and state.
namespace Launcher
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text.RegularExpressions;

    using Xamarin.Forms;
    using XLabs.Forms.Controls;

    /// <summary>
    /// One visible element of the shown page as the screen prints it.
    /// </summary>
    internal sealed class ShownElement
    {
        private static readonly PropertyInfo NameScopeProperty = typeof(Element).GetProperty("NameScope", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly Regex Link = new Regex("<a [^>]*href=\"javascript:Native\\('(?<callback>[^']*)'[^>]*>(?<text>.*?)</a>");
        private static readonly Regex Tag = new Regex("<[^>]*>");

        public Element Element { get; private set; }

        /// <summary>
        /// Gets the name to use the element by: its x:Name, else its type and number on the screen (Label#2).
        /// </summary>
        public string Handle { get; private set; }

        public bool IsNamed { get; private set; }

        public int Depth { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// Gets the callback that a link of a web page calls (the element is then the web view), or null.
        /// </summary>
        public string Callback { get; private set; }

        /// <summary>
        /// Gets the visible elements of the page (the page itself first), in order.
        /// </summary>
        public static List<ShownElement> Take(Page page)
        {
            var shown = new List<ShownElement> { new ShownElement { Element = page, Handle = page.GetType().Name, IsNamed = true, Depth = -1 } };
            var names = new Dictionary<object, string>();
            for (var outer = page.Parent; outer != null; outer = outer.Parent)
            {
                AddNames(outer, names);
            }

            Walk(page, 0, shown, names, new Dictionary<string, int>());
            return shown;
        }

        public override string ToString()
        {
            var line = new string(' ', 2 * this.Depth) + (this.Callback != null ? "Link" : this.IsNamed ? this.Element.GetType().Name + " " + this.Handle : this.Handle);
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
            AddNames(parent, names);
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
                    // A name that several controls of the page give their parts gets its number from the second on.
                    var key = isNamed ? name : child.GetType().Name;
                    counts[key] = counts.TryGetValue(key, out var count) ? count + 1 : 1;
                    var handle = isNamed && counts[key] == 1 ? name : key + "#" + counts[key];
                    shown.Add(new ShownElement { Element = child, Handle = handle, IsNamed = isNamed, Depth = depth, Text = TextOf(child) });
                    childDepth++;
                }

                var html = ((child as HybridWebView)?.Source as HtmlWebViewSource)?.Html;
                foreach (Match link in Link.Matches(html ?? string.Empty))
                {
                    shown.Add(new ShownElement { Element = child, Handle = "Link", Depth = childDepth, Text = Plain(link.Groups["text"].Value), Callback = link.Groups["callback"].Value });
                }

                Walk(child, childDepth, shown, names, counts);
            }
        }

        /// <summary>
        /// Adds the names of the element's XAML name scope, if it has one.
        /// </summary>
        private static void AddNames(Element element, Dictionary<object, string> names)
        {
            var scope = NameScopeProperty.GetValue(element) as Dictionary<string, object>;
            foreach (var name in scope ?? new Dictionary<string, object>())
            {
                if (!names.ContainsKey(name.Value))
                {
                    names[name.Value] = name.Key;
                }
            }
        }

        private static string Plain(string html)
        {
            return WebUtility.HtmlDecode(Tag.Replace(html, string.Empty)).Trim();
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
                case HybridWebView web:
                    return Plain(((web.Source as HtmlWebViewSource)?.Html ?? web.Uri?.ToString()) ?? string.Empty);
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
