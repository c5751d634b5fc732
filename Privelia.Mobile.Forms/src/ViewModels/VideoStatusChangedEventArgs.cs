/*
 * Immutable event data carrying one VideoStatus set at construction; because of the enum aliases,
 * Play and Playing compare equal here.
 */
using System;
using Privelia.Mobile.Forms.ViewModels;

namespace Privelia.Mobile.Forms.ViewModels
{
    public class VideoStatusChangedEventArgs : EventArgs
    {
        private readonly VideoStatus status;

        public VideoStatusChangedEventArgs(VideoStatus status)
        {
            this.status = status;
        }

        public VideoStatus Status
        {
            get { return status; }
        }
    }
}
