/*
 * Stores one scene of a video in the VideoScenes table: its file, its Position value, a selected
 * start and end and the clip's duration. The two computed properties are kept out of the table.
 */
using System.IO;

using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    [Preserve]
    [Table ("VideoScenes")]
    public class VideoScene : LocalEntity
    {
        public string Filename { get; set; }
        public int Position { get; set; }
        public double SelectionStart { get; set; }
        public double SelectionEnd { get; set; }
        public double VideoDuration { get; set; }

        [Ignore]
        public bool IsFilled { get { return !string.IsNullOrEmpty(Filename); }}
        [Ignore]
        public string StillFilename
        {
            get
            {
                // Path and extension are dropped, so "/videos/clip.mp4" gives "clip_still.png"; a
                // null or empty Filename gives null.
                if (!string.IsNullOrEmpty(Filename))
                {
                    string filename = Path.GetFileNameWithoutExtension(Filename);
                    filename = filename + "_still.png";
                    return filename;
                }
                return null;
            }
        }
    }
}
