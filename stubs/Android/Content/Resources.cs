// Stand-in for Android.Content.Res (Resources, AssetManager): resources are looked up by the ids of the app's Resource class; colour values come from the app's embedded Resources/values/colors.xml.
namespace Android.Content.Res
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Runtime;
    using Android.Util;

    /// <summary>
    /// The app's resources and the screen's metrics.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        private static readonly Resources system = new Resources();
        private Dictionary<string, string> colors;

        public static Resources System
        {
            get { return system; }
        }

        /// <summary>The screen: 720 x 1280 pixels at density 2 (360 x 640 dp).</summary>
        public DisplayMetrics DisplayMetrics
        {
            get { return new DisplayMetrics { WidthPixels = 720, HeightPixels = 1280, Density = 2 }; }
        }

        public Color GetColor(int id)
        {
            var name = NameOf("Color", id);
            string value;
            if (name == null || !this.Colors.TryGetValue(name, out value))
            {
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            }

            var argb = Convert.ToUInt32(value.TrimStart('#'), 16);
            return new Color((int)(value.Length <= 7 ? argb | 0xff000000 : argb));
        }

        public Drawable GetDrawable(int id)
        {
            var name = NameOf("Drawable", id);
            if (name == null)
            {
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            }

            return new Drawable(name);
        }

        /// <summary>
        /// The id of a resource of the app by its kind ("drawable", "color", ...) and name; 0 when there is none.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var kind = ResourceIdManager.ApplicationResourceClass?.GetNestedTypes().FirstOrDefault(t => string.Equals(t.Name, defType, StringComparison.OrdinalIgnoreCase));
            var field = kind?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return field == null ? 0 : (int)field.GetValue(null);
        }

        private Dictionary<string, string> Colors
        {
            get
            {
                if (this.colors == null)
                {
                    this.colors = new Dictionary<string, string>();
                    var assembly = ResourceIdManager.ApplicationResourceClass?.Assembly;
                    var resource = assembly?.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("colors.xml", StringComparison.Ordinal));
                    if (resource != null)
                    {
                        using (var stream = assembly.GetManifestResourceStream(resource))
                        {
                            foreach (var color in XElement.Load(stream).Elements("color"))
                            {
                                this.colors[(string)color.Attribute("name")] = color.Value.Trim();
                            }
                        }
                    }
                }

                return this.colors;
            }
        }

        private static string NameOf(string kind, int id)
        {
            var type = ResourceIdManager.ApplicationResourceClass?.GetNestedType(kind);
            var field = type?.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id);
            return field?.Name;
        }

        /// <summary>
        /// Thrown for an id that names no resource.
        /// </summary>
        public class NotFoundException : Exception
        {
            public NotFoundException(string message)
                : base(message)
            {
            }
        }
    }

    /// <summary>
    /// The app's bundled asset files.
    /// </summary>
    public class AssetManager : Java.Lang.Object
    {
    }
}
