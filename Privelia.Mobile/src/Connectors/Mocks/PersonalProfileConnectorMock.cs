/*
 * Stands in for the personal profile connector with canned in-memory results, each returned as an
 * already completed task except the simulated video upload. One profile built in the constructor
 * is shared, so the name change made by CreateProfile shows up in later GetPersonalProfile
 * results. The chunked video-part methods throw NotSupportedException.
 */
namespace Privelia.Mobile.Connectors.Mocks {
    using Contracts;
    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using System;
    using System.Threading.Tasks;

    public class PersonalProfileConnectorMock : IPersonalProfileConnector {
        /// <summary>
        /// The single profile instance handed out by both CreateProfile and GetPersonalProfile; it
        /// is mutated in place rather than replaced.
        /// </summary>
        private readonly PersonalProfileDto personalProfile;

        public PersonalProfileConnectorMock () {
            var myPersonalProfile = new PersonalProfileDto {
                FirstName = "John",
                LastName = "Doe",
                BirthDate = new DateTime (1969, 6, 20),
                City = "Kansas",
                PreferredAgeStart = 38,
                PreferredAgeEnd = 50,
                PreferredDistanceStart = 15,
                PreferredDistanceEnd = 85,
                Description = "This is the description of the personal profile",
                Gender = Gender.Male,
                PreferredGender = Gender.Female,
            };
            this.personalProfile = myPersonalProfile;
        }

        public Task<EntityResponse<PersonalProfileDto>> CreateProfile (PersonalProfileDto personalProfileDto) {
            // The passed DTO is never read; only the shared profile's first name changes.
            this.personalProfile.FirstName = "Created profile";
            var response = new EntityResponse<PersonalProfileDto> (this.personalProfile);
            return Task.FromResult (response);
        }

        public Task<EntityResponse<PersonalProfileDto>> GetPersonalProfile () {
            var response = new EntityResponse<PersonalProfileDto> (this.personalProfile);
            return Task.FromResult (response);
        }

        public Task<EntityResponse<ProfileStatusDto>> GetProfileStatus () {
            // Every account and profile flag is true except the two video flags.
            var profileStatus = new ProfileStatusDto {
                HasAccount = true,
                HasAgreedToConditions = true,
                IsAccountVerified = true,
                HasProfile = true,
                HasProfileVideo = false,
                IsProfileVideoAccepted = false,
            };
            var response = new EntityResponse<ProfileStatusDto> (profileStatus);
            return Task.FromResult (response);
        }

        public Task<ServiceResponse> IsProfileValid()	{
            return Task.FromResult (new ServiceResponse());
        }

        /// <summary>
        /// Explicit interface implementation, so this method is reachable only through an
        /// IPersonalProfileConnector reference.
        /// </summary>
        Task<ServiceResponse> IPersonalProfileConnector.UpdateProfile(PersonalProfileDto personalProfileDto) {
            return Task.FromResult(new ServiceResponse());
        }

        public Task<ServiceResponse> UploadVideo (String videoPath, int width, int height, String mimetype, Action<double> progressCallback) {
            // Runs on a thread-pool thread and ignores the path, size and mime type. The callback
            // is invoked from that thread, and a null callback faults the returned task. Ten
            // blocking 200 ms waits make the call take about two seconds.
            return Task.Run (() => {
                    for (var i = 0; i < 10; i++) {
                        // The d suffix forces double division: i = 0 reports 0.1 and i = 9 reports
                        // 1.0, whereas integer division would report 0 until the last step.
                        progressCallback.Invoke ((i + 1) / 10d);
                        Task.Delay (200).Wait ();
                    }

                    return new ServiceResponse ();
                });
        }

		public Task<VideoPartsUploadResponse> RequestVideoPartsUpload(VideoPartsUploadRequest request)	{
			throw new NotSupportedException();
		}

		public Task<ServiceResponse> UploadVideoPart(Guid videoPartsUploadId, int partCount, String videoPath, int position, int width, int height, int startMs, int endMs, String mimetype, Action<double> progressCallback)	{
			throw new NotSupportedException();
		}
    }
}
