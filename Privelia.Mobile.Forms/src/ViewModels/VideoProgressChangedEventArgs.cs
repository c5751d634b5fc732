/*
 * Event data carrying a playback progress value fixed at construction; the value is stored exactly
 * as given, with no range check.
 */
using System;

namespace Privelia.Mobile.Forms.ViewModels
{
    public class VideoProgressChangedEventArgs : EventArgs
    {
        private readonly double progress;

        public VideoProgressChangedEventArgs(double progressPercentage)
        {
            progress = progressPercentage;
        }

        public double Progress
        {
            get { return progress; }
        }
    }
}
