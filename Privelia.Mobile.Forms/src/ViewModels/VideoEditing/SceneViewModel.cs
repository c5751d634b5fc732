namespace Privelia.Mobile.Forms.ViewModels.VideoEditing
{
    using System;
    using System.Threading.Tasks;
    using Privelia.Mobile.Model;
    using Xamarin.Forms;

    /// <summary>
    /// View model of one of the four scenes of the profile video.
    /// </summary>
    public class SceneViewModel : ViewModel
    {
        /// <summary>
        /// Supplied by the owner. It receives the held scene when a tap is accepted.
        /// </summary>
        private readonly Func<VideoScene, Task> sceneTap;

        private VideoScene videoScene;
        private bool isMoving;
        private Command<VideoScene> tappedCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="SceneViewModel"/> class.
        /// </summary>
        /// <param name="sceneTap">Opens the scene when it is tapped.</param>
        public SceneViewModel(Func<VideoScene, Task> sceneTap)
        {
            this.sceneTap = sceneTap;
        }

        /// <summary>
        /// Gets or sets the scene.
        /// </summary>
        public VideoScene VideoScene
        {
            get
            {
                return this.videoScene;
            }

            set
            {
                // Every dependent property reads through the scene, so all of them are notified
                // together.
                this.SetProperty(ref this.videoScene, value);
                this.NotifyPropertyChanged(nameof(this.Filename));
                this.NotifyPropertyChanged(nameof(this.SceneDuration));
                this.NotifyPropertyChanged(nameof(this.IsFilled));
                this.NotifyPropertyChanged(nameof(this.Position));
            }
        }

        /// <summary>
        /// Gets the file name of the scene's video.
        /// </summary>
        public string Filename
        {
            get { return this.videoScene != null ? this.videoScene.Filename : null; }
        }

        /// <summary>
        /// Gets the length of the selected part of the scene in seconds.
        /// </summary>
        public double SceneDuration
        {
            // Example: a selection from 2.5 to 7 gives 4.5. Without a scene the result is 0.
            get { return this.videoScene != null ? this.videoScene.SelectionEnd - this.videoScene.SelectionStart : 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the scene has a video.
        /// </summary>
        public bool IsFilled
        {
            get { return this.videoScene != null && this.videoScene.IsFilled; }
        }

        /// <summary>
        /// Gets or sets the scene's position in the profile video (1 to 4).
        /// </summary>
        public int Position
        {
            get
            {
                // A value of 0 means that no scene is set.
                return this.videoScene != null ? this.videoScene.Position : 0;
            }

            set
            {
                // Without a scene the value is dropped. Setting an equal value raises no notice.
                if (this.videoScene != null && this.videoScene.Position != value)
                {
                    this.videoScene.Position = value;
                    this.NotifyPropertyChanged(nameof(this.Position));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scenes are being reordered (taps are ignored then).
        /// </summary>
        public bool IsMoving
        {
            get { return this.isMoving; }
            set { this.SetProperty(ref this.isMoving, value); }
        }

        /// <summary>
        /// Gets the command that opens the scene.
        /// </summary>
        public Command<VideoScene> TappedCommand
        {
            get
            {
                return this.tappedCommand ?? (this.tappedCommand = new Command<VideoScene>(
                    async scene =>
                    {
                        // The command parameter is ignored and the held scene is passed instead.
                        // Taps made while reordering do nothing.
                        if (!this.IsMoving && this.videoScene != null)
                        {
                            await this.sceneTap(this.videoScene);
                        }
                    }));
            }
        }
    }
}
