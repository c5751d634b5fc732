/*
 * Holds playback state for video pages: Status drives three read-only flags, alongside Progress
 * and the play and replay commands assigned from outside.
 */
using System;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels
{
    public class VideoViewModelBase : NavigationViewModel
    {
        private Command playCommand;
        private Command replayCommand;
        private double progress = 0;
        private VideoStatus status;

        public double Progress
        {
            get { return this.progress; }
            set { this.SetProperty(ref this.progress, value); }
        }


        public VideoStatus Status
        {
            get { return status; }
            set
            {
                // IsLoading, IsPaused and IsPlaying have no fields of their own and are computed
                // from Status, so their notifications must be raised here whenever Status is set.
                this.SetProperty(ref this.status, value);

                this.NotifyPropertyChanged("IsLoading");
                this.NotifyPropertyChanged("IsPaused");
                this.NotifyPropertyChanged("IsPlaying");
            }
        }

        /// <summary>
        /// At most one of the three flags is true at a time, since each compares Status with a
        /// different value.
        /// </summary>
        public bool IsLoading
        {
            get { return Status == VideoStatus.Loading; }
        }

        public bool IsPaused
        {
            get { return Status == VideoStatus.Paused; }
        }

        public bool IsPlaying
        {
            get { return Status == VideoStatus.Playing; }
        }

        public Command PlayCommand
        {
            get { return this.playCommand; }

            set { this.SetProperty(ref this.playCommand, value); }
        }

        public Command ReplayCommand
        {
            get { return this.replayCommand; }

            set { this.SetProperty(ref this.replayCommand, value);}
        }
    }
}
