/*
 * Lets the user edit a profile video made of four scene slots and then upload it. The constructor
 * creates the four SceneViewModel slots and then loads scenes from the profile service on a
 * background task. Tapping a scene opens a modal SceneEditViewModel page, and that page's
 * VideoChanged event writes the edited scene back into the matching slot. Both save commands
 * require a total scene time of 7 to 40 seconds before calling SaveAndUpload. On iOS,
 * SaveAndUpload first generates one video locally and then uploads it; on other platforms it
 * uploads each filled scene as a separate part. The isUploading flag decides whether the save
 * commands can run.
 */
namespace Privelia.Mobile.Forms.ViewModels.VideoEditing
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Factories;
    using Privelia.Service.Domain.Messages;
    using Model;
    using Resources;
    using Services.Contracts;
    using Services.Messages;
    using Xamarin.Forms;

    #endregion

    /// <summary>
    /// Scene1 to Scene4 and Scenes all read the same array, so bindings by property name and by
    /// list see the same slot objects.
    /// </summary>
    public class PersonalProfileVideoViewModel : ProfileBaseViewModel
    {
        private readonly IPersonalProfileService personalProfileService;
        private readonly IEnvironmentService environmentService;
        private readonly ILocalFileService localFileService;
        private Command cancelCommand;
        private Command saveChangesCommand;
        private Command previewCommand;
        private Command showInstructionsCommand;
        /// <summary>
        /// The CanExecute of both save commands reads this flag, and only SaveAndUpload changes it,
        /// followed by CanChangeExecute.
        /// </summary>
        private bool isUploading;
        private double uploadProgress;
        private string uploadStatusText;
        private double generateVideoProgress;
        private Command saveAndBackCommand;

        /// <summary>
        /// Scene1 to Scene4 index this array at 0 to 3, so its length must stay 4. Slots are never
        /// replaced; only their VideoScene changes.
        /// </summary>
        private readonly SceneViewModel[] scenes = new SceneViewModel[4];

        public PersonalProfileVideoViewModel(
            IPersonalProfileService personalProfileService,
            IEnvironmentService environmentService,
            ILocalFileService localFileService)
        {
            this.personalProfileService = personalProfileService;
            this.environmentService = environmentService;
            this.localFileService = localFileService;

            Title = AppResources.EditProfileVideoMenuItem;

            // Slots exist before any data arrives, so bindings get non-null scene view models
            // while loading. Their VideoScene stays unset until the load finishes.
            for (var i = 0; i < this.scenes.Length; i++)
            {
                this.scenes[i] = new SceneViewModel(this.SceneTap);
            }

            // This runs off the UI thread and is not awaited, so the constructor returns before
            // the scenes load. IsBusy and the change notifications below are raised from the
            // background task.
            Task.Run(async () =>
                {
                    this.IsBusy = true;

                    EntitiesResponse<VideoScene> response = await this.personalProfileService.GetVideoScenes();
                    await this.DisplayServiceResponse(response);

                    // If Entities is null, the list is empty, the copy loop runs zero times and
                    // every slot keeps no VideoScene.
                    var scenes = (response.Entities ?? new List<VideoScene>()).ToList();

                    // Copies the first min(4, count) scenes in the order returned. For example, 6
                    // returned fills all four slots, while 2 returned leaves slots 3 and 4 without
                    // a VideoScene.
                    for (var i = 0; i < this.scenes.Length && i < scenes.Count; i++)
                    {
                        this.scenes[i].VideoScene = scenes[i];
                        // Index i maps to the property Scene{i+1}, so slot 0 notifies "Scene1".
                        this.NotifyPropertyChanged(string.Format("Scene{0}", i + 1));
                    }

                    this.NotifyPropertyChanged("TotalSceneTime");

                    // PreviewCommand's CanExecute depends on TotalSceneTime, which the loaded
                    // scenes have just changed.
                    this.SaveChangesCommand.ChangeCanExecute();
                    this.PreviewCommand.ChangeCanExecute();

                    this.IsBusy = false;
                });
        }

        public SceneViewModel Scene1
        {
            get { return this.scenes[0]; }
        }

        public SceneViewModel Scene2
        {
            get { return this.scenes[1]; }
        }

        public SceneViewModel Scene3
        {
            get { return this.scenes[2]; }
        }

        public SceneViewModel Scene4
        {
            get { return this.scenes[3]; }
        }

        public bool IsUploading
        {
            get { return this.isUploading; }
            set { this.SetProperty(ref this.isUploading, value, "IsUploading"); }
        }

        public double UploadProgress
        {
            get { return this.uploadProgress; }
            set { this.SetProperty(ref this.uploadProgress, value, "UploadProgress"); }
        }

        public double GenerateVideoProgress
        {
            get { return this.generateVideoProgress; }
            set { this.SetProperty(ref this.generateVideoProgress, value, "GenerateVideoProgress"); }
        }

        public string UploadStatusText
        {
            get { return this.uploadStatusText; }
            set { this.SetProperty(ref this.uploadStatusText, value, "UploadStatusText"); }
        }

        public double TotalSceneTime
        {
            // Only slots with a non-empty Filename count. For example, durations 5, 8 (empty
            // filename) and 12 give 17.
            get { return this.scenes.Where(scene => !string.IsNullOrEmpty(scene.Filename)).Sum(scene => scene.SceneDuration); }
        }

        public Command PreviewCommand
        {
            get
            {
                // Created once and cached. It stays disabled while no filled scene has a duration.
                return this.previewCommand ??
                       (this.previewCommand = new Command(async () => { await
                                                                            this.Navigation.PushModalAsync(ViewFactory
                                                                               .CreatePage<VideoPreviewViewModel>(null, false)); },
                                                      () => this.TotalSceneTime > 0));
            }
        }

        public Command ShowInstructionsCommand
        {
            get
            {
                return this.showInstructionsCommand ??
                       (this.showInstructionsCommand = new Command(async () => { await
                                                                                     this.Navigation
                                                                                         .PushModalAsync(ViewFactory
                                                                                            .CreatePage
                                                                                            <VideoInstructionViewModel>(null, false)); }));
            }
        }

        public Command SaveAndBackCommand
        {
            get
            {
                return this.saveAndBackCommand ??
                       (this.saveAndBackCommand = new Command(async () =>
                           {
                               // The limits are inclusive: 6.9 seconds is rejected and 40 is
                               // accepted. SaveChangesCommand runs the same check and differs only
                               // in what it does after success.
                               if (this.TotalSceneTime < 7)
                               {
                                   await
                                       DisplayAlert(AppResources.VideoAlertTitle, string.Format(AppResources.VideoAlertToShortMessage, 7),
                                           AppResources.OkButton);
                               }
                               else if (this.TotalSceneTime > 40)
                               {
                                   await
                                       DisplayAlert(AppResources.VideoAlertTitle, string.Format(AppResources.VideoAlertToLongMessage, 40),
                                           AppResources.OkButton);
                               }
                               else
                               {
                                   var saveResponse = await this.SaveAndUpload();

                                   // The response is null when no upload was attempted or a local
                                   // scene file was missing. The page is popped only when the save
                                   // succeeds.
                                   if (saveResponse != null && saveResponse.Succeeded)
                                   {
                                       await this.Navigation.PopAsync();
                                   }
                               }
                           }, () => !this.isUploading));
            }
        }

        public override Command SaveChangesCommand
        {
            get
            {
                return this.saveChangesCommand ??
                       (this.saveChangesCommand = new Command(async () =>
                           {
                               if (this.TotalSceneTime < 7)
                               {
                                   await
                                       this.DisplayAlert(AppResources.VideoAlertTitle,
                                           string.Format(AppResources.VideoAlertToShortMessage, 7),
                                           AppResources.OkButton);
                               }
                               else if (this.TotalSceneTime > 40)
                               {
                                   await
                                       this.DisplayAlert(AppResources.VideoAlertTitle,
                                           string.Format(AppResources.VideoAlertToLongMessage, 40),
                                           AppResources.OkButton);
                               }
                               else
                               {
                                   var saveResponse = await this.SaveAndUpload();

                                   if (saveResponse != null && saveResponse.Succeeded)
                                   {
                                       // After success this moves on to the next page instead of
                                       // popping back.
                                       await this.ShowNextPage();
                                   }
                               }
                           }, () => !this.isUploading));
            }
        }

        public override Command CancelCommand
        {
            // Always executable, even during an upload.
            get { return this.cancelCommand ?? (this.cancelCommand = new Command(async () => { await this.ShowPreviousPage(); }, () => true)); }
        }

        public IReadOnlyList<SceneViewModel> Scenes
        {
            get
            {
                return this.scenes;
            }
        }

        /// <summary>
        /// Every slot gets this method as its tap callback. OtherScenesTime is the total minus this
        /// scene's selection length: a total of 30 with a selection from 4 to 10 gives 24.
        /// </summary>
        public Task SceneTap(VideoScene scene)
        {
            return this.Navigation.PushModalAsync(ViewFactory.CreatePage<SceneEditViewModel>((model, page) =>
            {
                model.Position = scene.Position;
                model.OtherScenesTime = this.TotalSceneTime - (scene.SelectionEnd - scene.SelectionStart);
                // A new handler is attached to each edit page that is created. It finds the slot
                // whose VideoScene has the same Id and swaps the edited scene in; First throws if
                // no slot matches.
                model.VideoChanged += args =>
                {
                    var sceneViewModel = this.scenes.First(p => p.VideoScene.Id == args.Scene.Id);
                    sceneViewModel.VideoScene = args.Scene;
                    this.NotifyPropertyChanged("TotalSceneTime");

                    this.SaveChangesCommand.ChangeCanExecute();
                    this.PreviewCommand.ChangeCanExecute();
                };
            }, false));
        }

        /// <summary>
        /// Updates the slots one at a time in array order, awaiting each call before the next.
        /// </summary>
        public async Task SaveScenes()
        {
            foreach (var scene in this.scenes)
            {
                await this.personalProfileService.UpdateVideoScene(scene.VideoScene);
            }
        }

        /// <summary>
        /// The commands are created lazily, so the null checks avoid creating them here.
        /// PreviewCommand is not refreshed by this method.
        /// </summary>
        private void CanChangeExecute()
        {
            if (this.saveAndBackCommand != null)
                this.saveAndBackCommand.ChangeCanExecute();

            if (this.saveChangesCommand != null)
                this.saveChangesCommand.ChangeCanExecute();
        }

        /// <summary>
        /// Returns null if no upload was attempted or a local file was missing; otherwise it
        /// returns the last service response. Every path that reaches the end shows either a
        /// success or a failure alert.
        /// </summary>
        private async Task<ServiceResponse> SaveAndUpload()
        {
            ServiceResponse response = null;

            if (Device.OS == TargetPlatform.iOS)
            {
                // Status text is set through the main thread, while the flags and progress values
                // below are set directly. Both progress values are reset to 0 before generation
                // starts.
                Device.BeginInvokeOnMainThread(() => this.UploadStatusText = AppResources.GeneratingVideoLabel);

                this.IsUploading = true;
                this.CanChangeExecute();
                this.UploadProgress = 0;
                this.GenerateVideoProgress = 0;

                // Scenes are passed ordered by Position, not by slot order. The progress callback
                // forwards each value to the main thread.
                GenerateProfileVideoResponse generateResponse = await this.environmentService.GenerateProfileVideo(
                    this.scenes.OrderBy(p => p.Position).Select(p => p.VideoScene),
                    d => Device.BeginInvokeOnMainThread(() => this.GenerateVideoProgress = d));

                // On a generation failure, the method returns here. It skips UpdateProfileStatus
                // and the final alert, and resets the uploading state on the main thread.
                if (!generateResponse.Succeeded)
                {
                    Device.BeginInvokeOnMainThread(() =>
                        {
                            this.DisplayServiceResponse(generateResponse);
                            this.IsUploading = false;
                            this.CanChangeExecute();
                        });
                    return generateResponse;
                }

                Device.BeginInvokeOnMainThread(() => this.UploadStatusText = AppResources.UploadingVideoLabel);

                response =
                    await
                    this.personalProfileService.UploadVideo(generateResponse.LocalFilePath,
                                                            generateResponse.Width,
                                                            generateResponse.Height,
                                                            generateResponse.MimeType,
                                                            d => Device.BeginInvokeOnMainThread(() => this.UploadProgress = d));
            }
            else
            {
                this.IsUploading = true;
                this.CanChangeExecute();

                // Syncing stays off during the part uploads and is turned back on below whether
                // the parts succeed or fail.
                App.CurrentApp.DisableSyncing();

                Device.BeginInvokeOnMainThread(() => this.UploadStatusText = AppResources.UploadingVideoLabel);

                // VideoCount is the number of filled slots. The same count is computed again below
                // and sent with every part.
                var uploadPartsResponse =
                    await
                    this.personalProfileService.RequestVideoPartsUpload(new VideoPartsUploadRequest { VideoCount = this.Scenes.Count(sc => sc.IsFilled) });

                // If the request fails, response stays null, so the final alert shows an empty
                // message instead of this response's error.
                if (uploadPartsResponse.Succeeded)
                {
                    var uploadPartsId = uploadPartsResponse.VideoPartsUploadId;
                    var videoCount = this.Scenes.Count(sc => sc.IsFilled);

                    // Parts are sent in slot order, and each part carries its own Position.
                    foreach (var scene in this.Scenes.Where(sc => sc.IsFilled))
                    {
                        var localFilename = this.localFileService.GetLocalFileName(scene.Filename);

                        // A missing local file stops the loop with a null response, and the final
                        // alert then shows an empty message.
                        if (!this.localFileService.LocalFileExists(localFilename))
                        {
                            response = null;
                            break;
                        }

                        // Selection bounds are converted from seconds to whole milliseconds;
                        // Convert.ToInt32 rounds half to even, so 2.5 becomes 2500 and 0.0005
                        // becomes 0. The width and height are fixed at 480 and 680.
                        response =
                            await
                            this.personalProfileService.UploadVideoPart(uploadPartsId,
                                                                        videoCount,
                                                                        localFilename,
                                                                        scene.Position,
                                                                        480,
                                                                        680,
                                                                        System.Convert.ToInt32(scene.VideoScene.SelectionStart * 1000),
                                                                        System.Convert.ToInt32(scene.VideoScene.SelectionEnd *
                                                                                               1000),
                                                                        "video/mp4",
                                                                        d =>
                                                                            Device.BeginInvokeOnMainThread(
                                                                                () => this.UploadProgress = d));

                        // Stops at the first failed part, leaving that failure in response.
                        if (!response.Succeeded)
                            break;
                    }
                }

                App.CurrentApp.EnableSyncing();
            }

            // Runs on both platform paths, except after the early return for a failed generation.
            await App.CurrentApp.UpdateProfileStatus();

            this.IsUploading = false;

            this.CanChangeExecute();

            // A null response counts as a failure, and the alert then shows an empty message.
            if (response == null || !response.Succeeded)
            {
                await this.DisplayAlert(AppResources.OopsTitle,
                                   response != null ? response.ErrorMessage : string.Empty,
                                   AppResources.OkButton);
            }
            else
            {
                await this.DisplayAlert(AppResources.VideoReceivedTitle,
                                   AppResources.VideoReceivedMessage,
                                   AppResources.OkButton);
            }

            return response;
        }
    }
}
