/*
 * Fetches video scenes from the profile service in the background on construction, marking the
 * view busy on the UI thread until the list arrives. The list feeds a derived total duration, and
 * the left button closes the modal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels.VideoEditing {
    public class VideoPreviewViewModel: VideoViewModelBase {
        private readonly IPersonalProfileService personalProfileService;
        private List<VideoScene> videoScenes = new List<VideoScene>();


		public VideoPreviewViewModel(IPersonalProfileService personalProfileService){
            this.personalProfileService = personalProfileService;

			
			// The constructor returns before loading ends, and the list is assigned on the main
			// thread.
			Task.Run(async () =>
			{
				Device.BeginInvokeOnMainThread(SetBusyOnUi);
                var result = await this.personalProfileService.GetVideoScenes();
                await DisplayServiceResponse(result);
                Device.BeginInvokeOnMainThread(() =>
				{
                    VideoScenes = result.Entities.ToList();
					IsBusy = false;
				});
			    
			});
            LeftButtonCommand = new Command(async () => {
                await Navigation.TryPopModalAsync(true);
            });
		}


		private void SetBusyOnUi(){
			IsBusy = true;
		}

        public double TotalSceneTime
        {
            get
            {
                // Scenes without a filename are skipped; selections 2–5 and 0–3 give 6.
                return videoScenes.Where(scene => !string.IsNullOrEmpty(scene.Filename)).Sum(scene => scene.SelectionEnd - scene.SelectionStart);
            }
        }

        public List<VideoScene> VideoScenes
        {
            get
            {
                return videoScenes;
            }
            set
            {
                SetProperty(ref videoScenes, value);
                // TotalSceneTime has no backing field, so bindings rely on this notification.
                NotifyPropertyChanged("TotalSceneTime");
            }
        }
	}
}
