/*
 * Lets the user edit one video scene, picked by its position. Setting Position loads that scene
 * from the repository on a background task. It copies the scene's stored selection into
 * StartPosition and EndPosition, and opens the recorder when the scene is not filled yet. The two
 * bounds drive CurrentSceneTime and TotalTime. Saving writes the bounds back into the scene,
 * updates it through the repository and raises VideoChanged. A save runs from the left button,
 * during delete, or in the background when the page disappears without having been saved.
 */
namespace Privelia.Mobile.Forms.ViewModels.VideoEditing
{
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Repository.Contracts;
    using Privelia.Mobile.Services.Contracts;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>Scene edit viewModel.</summary>
    public class SceneEditViewModel : VideoViewModelBase
    {
        /// <summary>The videoScenesRepository.</summary>
        private readonly IVideoScenesRepository videoScenesRepository;

        /// <summary>The localFileService.</summary>
        private readonly ILocalFileService localFileService;

        /// <summary>The scene position.</summary>
        private int position;

        /// <summary>The videoScene.</summary>
        private VideoScene videoScene = null;

        /// <summary>The record command.</summary>
        private Command recordCommand;

        /// <summary>The start position.</summary>
        private double startPosition;

        /// <summary>The end position.</summary>
        private double endPosition;

        /// <summary>The delete command.</summary>
        private Command deleteCommand;

        /// <summary>The otherScenesTime.</summary>
        private double otherScenesTime;

        /// <summary>The savedBeforeDisappearing.</summary>
        private bool savedBeforeDisappearing = false;

        /// <summary>Initializes a new instance of the <see cref="SceneEditViewModel" /> class.</summary>
        /// <param name="videoScenesRepository">The videoScenesRepository.</param>
        /// <param name="localFileService">The localFileService.</param>
        public SceneEditViewModel(IVideoScenesRepository videoScenesRepository, ILocalFileService localFileService)
        {
            this.videoScenesRepository = videoScenesRepository;
            this.localFileService = localFileService;
            this.Title = Resources.AppResources.SceneEditorTitle;
            // savedBeforeDisappearing is set before saving and popping, so the OnDisappearing that
            // follows the pop does not start a second background save of the same scene.
            this.LeftButtonCommand = new Command(
                async () =>
                {
                    this.savedBeforeDisappearing = true;
                    Logger.Current.Info("saving scene on left button.");
                    await this.SaveScene();
                    await this.Navigation.TryPopModalAsync(true);
                });
        }

        /// <summary>Occurs when the video scene has changed.</summary>
        public event VideoSceneChanged VideoChanged;

        /// <summary>Gets the videoScene.</summary>
        public VideoScene VideoScene => this.videoScene;

        /// <summary>Gets a value indicating whether the scene has a recorded video.</summary>
        public bool HasVideo => this.videoScene != null && this.videoScene.IsFilled;

        /// <summary>Gets or sets the start position.</summary>
        public double StartPosition
        {
            get
            {
                return this.startPosition;
            }

            set
            {
                // CurrentSceneTime and TotalTime are computed from this value, so both are
                // announced as well. For example, with start 2, end 7 and other scenes 10,
                // CurrentSceneTime is 5 and TotalTime is 15.
                this.SetProperty(ref this.startPosition, value);
                this.NotifyPropertyChanged(nameof(this.CurrentSceneTime));
                this.NotifyPropertyChanged(nameof(this.TotalTime));
            }
        }

        /// <summary>Gets or sets the end position.</summary>
        public double EndPosition
        {
            get
            {
                return this.endPosition;
            }

            set
            {
                // Same as for the start bound: moving the end changes the scene length and the
                // total, so both computed values are announced.
                this.SetProperty(ref this.endPosition, value);
                this.NotifyPropertyChanged(nameof(this.CurrentSceneTime));
                this.NotifyPropertyChanged(nameof(this.TotalTime));
            }
        }

        /// <summary>Gets the video duration.</summary>
        public double VideoDuration => this.VideoScene != null ? this.VideoScene.VideoDuration : 1;

        /// <summary>Gets or sets the duration of the other scenes.</summary>
        public double OtherScenesTime
        {
            get
            {
                return this.otherScenesTime;
            }

            set
            {
                // Only TotalTime depends on the other scenes' time, so CurrentSceneTime is not
                // announced here.
                this.SetProperty(ref this.otherScenesTime, value);
                this.NotifyPropertyChanged(nameof(this.TotalTime));
            }
        }

        /// <summary>Gets the total time.</summary>
        public double TotalTime => this.OtherScenesTime + this.CurrentSceneTime;

        /// <summary>Gets the duration of the current scene.</summary>
        public double CurrentSceneTime => this.EndPosition - this.StartPosition;

        /// <summary>Gets or sets the scene position.</summary>
        public int Position
        {
            get
            {
                return this.position;
            }

            set
            {
                this.SetProperty(ref this.position, value);
                // The loading runs on a pool task, so the setter returns before the scene is
                // fetched. Until then VideoScene may be null or still hold the previous scene. The
                // notifications below are raised from that task.
                Task.Run(async () =>
                {
                    // The call with 4 is awaited before the scene of this Position is looked up.
                    await this.videoScenesRepository.EnsureVideoScenesAtPositions(4);
                    this.videoScene = await this.videoScenesRepository.GetVideoSceneOfPosition(this.Position);
                    Logger.Current.Debug("Scene edit position {0}, id {1}", value, this.videoScene.Id);
                    this.NotifyPropertyChanged(nameof(this.VideoDuration));
                    // The bounds are assigned through their setters rather than the fields, so
                    // CurrentSceneTime and TotalTime are announced for the loaded scene too.
                    this.StartPosition = this.VideoScene.SelectionStart;
                    this.EndPosition = this.VideoScene.SelectionEnd;
                    this.NotifyPropertyChanged(nameof(this.VideoScene));
                    this.NotifyPropertyChanged(nameof(this.HasVideo));
                    // An empty scene opens the recorder straight away. HasVideo is false for it,
                    // so RecordCommand asks no overwrite question.
                    if (!this.videoScene.IsFilled)
                    {
                        this.RecordCommand.Execute(null);
                    }
                });
            }
        }

        /// <summary>Gets the record command.</summary>
        public Command RecordCommand => this.recordCommand ??
            (this.recordCommand = new Command(
                async () =>
                {
                    // Defaults to true so that a scene without video goes straight to recording;
                    // only an existing video leads to the prompt.
                    var overwrite = true;

                    SceneRecordViewModel viewModel;
                    Page page;
                    if (this.HasVideo)
                    {
                        // PlayCommand is run only while Status is Playing, and this happens before
                        // the confirmation dialog is shown.
                        if (this.Status == VideoStatus.Playing)
                        {
                            this.PlayCommand.Execute(null);
                        }

                        overwrite = await this.DisplayAlert(
                            Resources.AppResources.OverwriteSceneMessageTitle, 
                            Resources.AppResources.OverwriteSceneMessage, 
                            Resources.AppResources.YesButton, 
                            Resources.AppResources.NoButton);
                    }

                    if (overwrite)
                    {
                        // A new recorder is made for the same repository and position on each run.
                        // Subscribing OnVideoSceneChanged lets a finished recording replace this
                        // view model's scene and bounds.
                        viewModel = new SceneRecordViewModel(this.videoScenesRepository);
                        viewModel.Position = this.Position;
                        viewModel.VideoChanged += this.OnVideoSceneChanged;
                        page = ViewFactory.CreatePage(viewModel);

                        // The page push is posted to the main thread because this command can also
                        // be run from the background task in the Position setter.
                        Device.BeginInvokeOnMainThread(async () => await this.Navigation.PushModalAsync(page, false));
                    }
                }));

        /// <summary>Gets the delete command.</summary>
        public Command DeleteCommand => this.deleteCommand ??
            (this.deleteCommand = new Command(
                async () =>
                {
                    if (this.HasVideo)
                    {
                        if (this.Status == VideoStatus.Playing)
                        {
                            this.PlayCommand.Execute(null);
                        }

                        // Nothing happens when there is no video, or when the user answers no.
                        bool delete = await this.DisplayAlert(
                            Resources.AppResources.DeleteSceneMessageTitle,
                            Resources.AppResources.DeleteSceneMessage,
                            Resources.AppResources.YesButton,
                            Resources.AppResources.NoButton);
                        if (delete)
                        {
                            // The file names are kept before Filename is cleared, so the files can
                            // still be found after the emptied scene is saved.
                            var fileName = this.VideoScene.Filename;
                            var stillFileName = this.VideoScene.StillFilename;

                            this.VideoScene.Filename = null;
                            // Zeroing the bounds through the setters brings CurrentSceneTime to 0.
                            // SaveScene then copies these zeros into SelectionStart and
                            // SelectionEnd.
                            this.StartPosition = 0;
                            this.EndPosition = 0;
                            this.VideoScene.VideoDuration = 0;
                            await this.SaveScene();
                            // The local files are deleted only after the cleared scene has been
                            // saved.
                            var localFile = this.localFileService.GetLocalFileName(fileName);
                            this.localFileService.SafeDeleteFile(localFile);
                            var localStill = this.localFileService.GetLocalFileName(stillFileName);
                            this.localFileService.SafeDeleteFile(localStill);
                            await this.Navigation.TryPopModalAsync(true);
                        }
                    }
                }));

        /// <summary>Saveses the scene on disappearing.</summary>
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Only a scene that has video is saved or has its playback handled when the page goes
            // away.
            if (this.HasVideo)
            {
                if (!this.savedBeforeDisappearing)
                {
                    // This save is not awaited: OnDisappearing returns at once and the save
                    // finishes in the background.
                    Task.Run(async () =>
                    {
                        Logger.Current.Info("saving scene before disappearing.");
                        await this.SaveScene();
                    });
                }

                // Playback is handled through PlayCommand only when Status is Playing, as in the
                // record and delete commands.
                if (this.Status == VideoStatus.Playing)
                {
                    this.PlayCommand.Execute(null);
                }
            }
        }

        /// <summary>Saveses the scene.</summary>
        /// <returns>The <see cref="Task" />.</returns>
        private async Task SaveScene()
        {
            // When no scene has been loaded yet, for example while the Position task is still
            // running, the method does nothing.
            if (this.VideoScene != null)
            {
                try
                {
                    this.NotifyPropertyChanged(nameof(this.VideoDuration));
                    // The current bounds are copied into the entity before the update, so the
                    // repository stores the trimmed selection.
                    this.VideoScene.SelectionStart = this.StartPosition;
                    this.VideoScene.SelectionEnd = this.EndPosition;
                    await this.videoScenesRepository.UpdateEntity(this.VideoScene);
                    this.NotifyPropertyChanged(nameof(this.VideoScene));
                    this.NotifyPropertyChanged(nameof(this.HasVideo));
                    // Listeners are told only after the update has succeeded, and they receive the
                    // same scene object that was saved.
                    if (this.VideoChanged != null)
                    {
                        this.VideoChanged(new VideoSceneChangedEventArgs(this.VideoScene));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Current.Error("Error while saving video scene.", ex);
                }
            }
        }

        /// <summary>Handles the video changed event.</summary>
        /// <param name="args">The <see cref="VideoSceneChangedEventArgs" />.</param>
        private void OnVideoSceneChanged(VideoSceneChangedEventArgs args)
        {
            // The scene is replaced by the one from the recorder. The same steps as in the
            // Position setter then refresh the duration, the bounds and the dependent values.
            this.videoScene = args.Scene;
            this.NotifyPropertyChanged(nameof(this.VideoDuration));
            this.StartPosition = this.VideoScene.SelectionStart;
            this.EndPosition = this.VideoScene.SelectionEnd;

            this.NotifyPropertyChanged(nameof(this.VideoScene));
            this.NotifyPropertyChanged(nameof(this.HasVideo));
        }
    }
}
