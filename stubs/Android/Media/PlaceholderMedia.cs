// Stand-in for recorded media files: the recorder writes a blank placeholder naming the clip's frame size and length, and the players read it back to know how long to play. Anything else cannot be decoded.
namespace Android.Media
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// The facts a placeholder clip carries.
    /// </summary>
    internal sealed class PlaceholderMedia
    {
        private const string Header = "placeholder video";

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int DurationMilliseconds { get; private set; }

        public static void Write(string path, int width, int height, long durationMilliseconds)
        {
            File.WriteAllText(path, string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3}\n", Header, width, height, durationMilliseconds));
        }

        /// <summary>
        /// Reads the clip at a local path, file URI or http(s) URL.
        /// </summary>
        public static async Task<PlaceholderMedia> Open(string location)
        {
            string text;
            if (location.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || location.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                using (var client = new HttpClient())
                {
                    text = await client.GetStringAsync(location).ConfigureAwait(false);
                }
            }
            else
            {
                var path = location.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(location).LocalPath : location;
                text = File.ReadAllText(path);
            }

            var parts = text.Split('\n')[0].Split(';');
            if (parts.Length != 4 || parts[0] != Header)
            {
                throw new InvalidDataException("Cannot decode " + location);
            }

            return new PlaceholderMedia
            {
                Width = int.Parse(parts[1], CultureInfo.InvariantCulture),
                Height = int.Parse(parts[2], CultureInfo.InvariantCulture),
                DurationMilliseconds = int.Parse(parts[3], CultureInfo.InvariantCulture)
            };
        }
    }
}
