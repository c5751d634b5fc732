/*
 * View model for a screen that records one video scene. Setting Position loads that scene in the
 * background and announces it through a VideoScene change notification. Start and stop of
 * recording go through SwitchRecordingVideoCommand, which is assigned from outside; both
 * RecordCommand and the left button forward to it. RecordingFinishedCommand saves the scene,
 * raises VideoChanged and then pops the modal page.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels.VideoEditing {

    public class SceneRecordViewModel : NavigationViewModel {

        private readonly IVideoScenesRepository videoScenesRepository;

        private bool recording;

        private Command recordCommand;

        private Command switchCameraCommand;

        private bool cameraSwitched;

        private double recordTime;

        private int position;

        private VideoScene videoScene;

        /// <summary>
        /// Has a public setter and no default here, so its action comes from whoever assigns it.
        /// </summary>
        private Command switchRecordingVideoCommand;

        private Command recordingFinishedCommand;

        public event VideoSceneChanged VideoChanged;

        public SceneRecordViewModel (IVideoScenesRepository videoScenesRepository) {
            this.videoScenesRepository = videoScenesRepository;
            Title = AppResources.SceneRecordTitle;
            // While recording, the left button stops or switches recording instead of leaving, so
            // the page is popped only when not recording.
            LeftButtonCommand = new Command(() => {
                if (Recording) {
                    SwitchRecordingVideoCommand.Execute(null);
                } else {
                    Back();
                }
            });
        }

        public int Position {
            get {
                return position;
            }
            set {
                SetProperty(ref position, value);
                // The setter returns before the scene is loaded, so VideoScene still holds the
                // previous scene until the notification raised below.
                Task.Run(async () => {
                    await videoScenesRepository.EnsureVideoScenesAtPositions(4);
                    // Reads Position when the task runs, so if Position is set again quickly, the
                    // latest value is fetched.
                    this.videoScene = await videoScenesRepository.GetVideoSceneOfPosition(Position);
                    NotifyPropertyChanged("VideoScene");
                });
            }
        }

        /// <summary>
        /// Read-only; it changes only through the background load started by the Position setter.
        /// </summary>
        public VideoScene VideoScene {
            get {
                return videoScene;
            }
        }

        public bool Recording {
            get {
                return recording;
            }
            set {
                SetProperty(ref recording, value);
            }
        }

        public bool CameraSwitched {
            get {
                return cameraSwitched;
            }
            set {
                SetProperty(ref cameraSwitched, value);
            }
        }

        public double RecordTime {
            get {
                return recordTime;
            }
            set {
                SetProperty(ref recordTime, value);
            }
        }

        public Command RecordCommand {
            get {
                return recordCommand ?? (recordCommand = new Command(() => {
                    SwitchRecordingVideoCommand.Execute(null);
                }));
            }
        }

        public Command SwitchRecordingVideoCommand {
            get {
                return switchRecordingVideoCommand;
            }
            set {
                SetProperty(ref switchRecordingVideoCommand, value);
            }
        }

        public Command SwitchCameraCommand {
            get {
                return switchCameraCommand ?? (switchCameraCommand = new Command(() => {
                    // Each execution flips the flag, so false becomes true and a second press
                    // makes it false again.
                    CameraSwitched = !CameraSwitched;
                }));
            }
        }

        public Command RecordingFinishedCommand {
            get {
                return recordingFinishedCommand ?? (recordingFinishedCommand = new Command(() => {
                    Task.Run(async () => {
                        // Saving is awaited first, so VideoChanged fires before the page is
                        // popped.
                        await SaveScene();
                        Back();
                    });
                }));
            }
        }

        private void Back () {
            // Navigation is marshalled to the main thread because Back is also called from
            // Task.Run.
            Device.BeginInvokeOnMainThread(async () => {
                await Navigation.TryPopModalAsync(true);
            });
        }

        private async Task SaveScene () {
            // With no scene loaded, nothing is saved and no event is raised, but the caller still
            // navigates back.
            if (VideoScene != null) {
                await videoScenesRepository.UpdateEntity(VideoScene);

                if (VideoChanged != null) {
                    VideoChanged.Invoke(new VideoSceneChangedEventArgs(VideoScene));
                }
            }
        }
    }
}
