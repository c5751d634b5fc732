/*
 * Keeps the user's personal profile in sync between a local repository and a remote connector, and
 * passes video scene and video upload calls through to their stores. Reads look at the local store
 * first and reach the server only when it is empty. Profile edits are written locally before being
 * sent, and the dirty flag is cleared only once the server accepts them. A server refresh
 * overwrites the local copy. Every public method catches all exceptions, logs them and returns a
 * generic error response, except RenewPersonalProfile, which only logs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Services
{
	/// <summary>
	/// Personal profile service implementation
	/// </summary>
	[Preserve(Conditional = false)]
	public class PersonalProfileService : IPersonalProfileService
	{
		/// <summary>
		/// Remote side: server profile calls, profile status and video uploads.
		/// </summary>
		private readonly IPersonalProfileConnector profileConnector;
		/// <summary>
		/// Local store of the single personal profile, including its dirty flag.
		/// </summary>
		private readonly IPersonalProfileRepository personalProfileRepository;
		/// <summary>
		/// Local store of video scenes, which UpdateVideoScene changes without any server call.
		/// </summary>
		private readonly IVideoScenesRepository videoScenesRepository;

		/// <summary>
		/// Initializes a new instance of the <see cref="PersonalProfileService" /> class.
		/// </summary>
		/// <param name="profileConnector">The profile connector.</param>
		/// <param name="personalProfileRepository">The personal profile repository.</param>
		/// <param name="videoScenesRepository">The video scenes repository.</param>
		public PersonalProfileService(
			IPersonalProfileConnector profileConnector,
			IPersonalProfileRepository personalProfileRepository,
			IVideoScenesRepository videoScenesRepository)
			{
				this.profileConnector = profileConnector;
				this.personalProfileRepository = personalProfileRepository;
				this.videoScenesRepository = videoScenesRepository;
			}
			
		/// <summary>
		/// Updates the user personal profile.
		/// </summary>
		/// <param name="personalProfile">The personal profile.</param>
		/// <returns>Service call response</returns>
		public async Task<ServiceResponse> UpdatePersonalProfile(PersonalProfile personalProfile)
		{
			try
			{
				// The local write comes first, so the edit is kept on the device even if the
				// server call below fails or throws.
				await personalProfileRepository.UpdateEntity(personalProfile);

				ServiceResponse serviceResponse = await profileConnector.UpdateProfile(GetPersonalProfileDto(personalProfile));

				if(serviceResponse.Succeeded)
				{
					// Clearing the dirty flag only on success leaves a rejected edit marked dirty
					// in the repository.
					await personalProfileRepository.SetDirtyFalse(personalProfile);
				}

				// The connector's response is returned unchanged, so a server refusal comes back
				// with the connector's own message rather than the generic one.
				return serviceResponse;
			}
			catch(Exception ex)
			{
				Logger.Current.Error("Error in UpdatePersonalProfile.", ex);
				return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}

		/// <summary>
		/// Gets the personal profile.
		/// </summary>
		/// <returns>The personal profile</returns>
		public async Task<EntityResponse<PersonalProfile>> GetPersonalProfile()
		{
			try
			{				
				// The local copy wins whenever it exists, and the server is asked only when the
				// repository returns null.
				PersonalProfile profile = await personalProfileRepository.GetPersonalProfile();

				if(profile == null)
				{
					EntityResponse<PersonalProfileDto> getProfileResponse = await profileConnector.GetPersonalProfile();

					if(getProfileResponse.Succeeded)
					{
						// Resolves to the private DTO mapping overload below because an argument
						// is passed, not to this public method.
						profile = GetPersonalProfile(getProfileResponse.Entity);

						await personalProfileRepository.AddEntity(profile);
						// A freshly fetched profile is stored and then marked clean, since it
						// matches the server.
						await personalProfileRepository.SetDirtyFalse(profile);
					}
					else
					{
						// When the server call fails, an empty profile is returned in the entity
						// form of the response rather than an error. It is not saved, so the next
						// call tries the server again.
						profile = new PersonalProfile();
					}
				}
				
				return new EntityResponse<PersonalProfile>(profile);
			}
			catch(Exception ex)
			{
				Logger.Current.Error("Error in GetPersonalProfile.", ex);
				return new EntityResponse<PersonalProfile>(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}

		/// <summary>
		/// Renew the user personal profile.
		/// </summary>
		public async Task RenewPersonalProfile()
		{
			try
			{
				// The server copy is fetched first, and nothing local is touched unless that call
				// succeeds.
				EntityResponse<PersonalProfileDto> profileResponse = await profileConnector.GetPersonalProfile();

				if(profileResponse.Succeeded)
				{
					PersonalProfile personalProfile = GetPersonalProfile(profileResponse.Entity);
					// The mapped server profile is used only as a source of values. The existing
					// local row is updated in place to keep its identity.
					PersonalProfile currentProfile = await personalProfileRepository.GetPersonalProfile();

					if(currentProfile != null)
					{
						// Every mapped field is copied except Id and IsDirty. For example, a
						// server city change replaces the local city even if the local profile has
						// unsent edits.
						currentProfile.FirstName = personalProfile.FirstName;
						currentProfile.LastName = personalProfile.LastName;
						currentProfile.Gender = personalProfile.Gender;
						currentProfile.Description = personalProfile.Description;
						currentProfile.MosaicVideoUrl = personalProfile.MosaicVideoUrl;
						currentProfile.FullVideoUrl = personalProfile.FullVideoUrl;
						currentProfile.BirthDate = personalProfile.BirthDate;
						currentProfile.City = personalProfile.City;
						currentProfile.PreferredAgeStart = personalProfile.PreferredAgeStart;
						currentProfile.PreferredAgeEnd = personalProfile.PreferredAgeEnd;
						currentProfile.PreferredDistanceStart = personalProfile.PreferredDistanceStart;
						currentProfile.PreferredDistanceEnd = personalProfile.PreferredDistanceEnd;
						currentProfile.PreferredGender = personalProfile.PreferredGender;
						await personalProfileRepository.UpdateEntity(currentProfile);
						// After the overwrite the local row equals the server copy, so it is
						// marked clean.
						await personalProfileRepository.SetDirtyFalse(currentProfile);
					}
					else
					{
                        // No local profile yet: the mapped server profile is stored directly, with
                        // the server's Id.
                        await personalProfileRepository.AddEntity(personalProfile);
                        await personalProfileRepository.SetDirtyFalse(personalProfile);
					}
				}
			}
			catch(Exception ex)
			{
				// Failures are only logged and the returned task still completes normally, so
				// callers cannot tell whether the refresh happened.
				Logger.Current.Error("Error in RenewPersonalProfile.", ex);
			}
		}

        /// <summary>
        /// Gets the profile status.
        /// </summary>
        /// <returns>Profile status response</returns>
        public async Task<EntityResponse<ProfileStatusDto>> GetProfileStatus()
        {
			try
			{
                // Pure pass-through; the status is not cached locally.
                EntityResponse<ProfileStatusDto> profileResponse = await profileConnector.GetProfileStatus();

                return profileResponse;
			}
			catch(Exception ex)
			{
				Logger.Current.Error("GetProfileStatus went wrong.", ex);
                return new EntityResponse<ProfileStatusDto>(GlobalResources.ErrorMessages.Something_went_wrong);
			}
        }

		/// <summary>
		/// Creates the user profile.
		/// </summary>
		/// <param name="personalProfile">The personal profile.</param>
		/// <returns>Service call response</returns>
		public async Task<ServiceResponse> CreateProfile(PersonalProfile personalProfile)
		{
			try
			{
				// Unlike UpdatePersonalProfile, creation is server-first, and nothing is stored
				// locally unless the server accepts the profile.
				EntityResponse<PersonalProfileDto> response = await profileConnector.CreateProfile(GetPersonalProfileDto(personalProfile));

				if(response.Succeeded)
				{
					// The server assigns the Id. Copying it onto the caller's object before
					// storing keeps the local row keyed the same as the server record.
					personalProfile.Id = response.Entity.Id;
					await personalProfileRepository.AddEntity(personalProfile); // Adds profile to database
				}

				// The entity response is returned through the ServiceResponse return type, so
				// callers see success or failure but not the returned DTO.
				return response;
			}
			catch(Exception ex)
			{
				Logger.Current.Error("Error in CreateProfile.", ex);
				return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}

		/// <summary>
		/// Gets the video scenes.
		/// </summary>
		/// <returns>The video scenes</returns>
		public async Task<EntitiesResponse<VideoScene>> GetVideoScenes()
		{
			try
			{
				// Runs before the read so that the list returned below reflects whatever this call
				// sets up for the given argument.
				await videoScenesRepository.EnsureVideoScenesAtPositions(4);

				List<VideoScene> videoScenes = await videoScenesRepository.GetVideoScenes();

				return new EntitiesResponse<VideoScene>(videoScenes);
			}
			catch(Exception ex)
			{
				Logger.Current.Error("Error in GetVideoScenes.", ex);
				return new EntitiesResponse<VideoScene>(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}

		/// <summary>
		/// Updates the video scene.
		/// </summary>
		/// <param name="videoScene">The video scene.</param>
		/// <returns>Service call response</returns>
		public async Task<ServiceResponse> UpdateVideoScene(VideoScene videoScene)
		{
			try
			{
				// Only the local repository is updated; no connector call is made here.
				await videoScenesRepository.UpdateEntity(videoScene);

				return new ServiceResponse();
			}
			catch(Exception ex)
			{
				Logger.Current.Error("Error in UpdateVideoScene.", ex);
				return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}

		/// <summary>
		/// Uploads the video
		/// </summary>
		/// <param name="videoPath">The video path.</param>
		/// <param name="width">The picture width.</param>
		/// <param name="height">The picture height.</param>
		/// <param name="mimetype">The picture mime type.</param>
		/// <param name="progressCallback">The progress callback.</param>
		/// <returns>Service call response</returns>
		public async Task<ServiceResponse> UploadVideo(
			string videoPath,
			int width,
			int height,
			string mimetype,
			Action<double> progressCallback = null)
		{
			try
			{
				// Straight delegation; the optional progress callback, possibly null, goes to the
				// connector as given.
				return await profileConnector.UploadVideo(
					videoPath,
					width,
					height,
					mimetype,
					progressCallback);
			}
			catch (Exception ex)
			{
				Logger.Current.Error("UploadVideo went wrong", ex);
				return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}


		/// <summary>
		/// Requests video parts upload.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>Upload request response</returns>
		public async Task<VideoPartsUploadResponse> RequestVideoPartsUpload(VideoPartsUploadRequest request)
		{
			try
			{
				// Delegates the upload request to the connector. Any exception becomes a
				// VideoPartsUploadResponse built from the generic error message, so callers always
				// get that response type.
				return await profileConnector.RequestVideoPartsUpload(request);
			}
			catch (Exception ex)
			{
				Logger.Current.Error("RequestVideoPartsUpload went wrong", ex);
				return new VideoPartsUploadResponse(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}

		/// <summary>
		/// Uploads the video part
		/// </summary>
		/// <param name="videoPartsUploadId">The video parts upload id.</param>
		/// <param name="partCount">The part count.</param>
		/// <param name="videoPath">The video path.</param>
		/// <param name="position">The video position.</param>
		/// <param name="width">The picture width.</param>
		/// <param name="height">The picture height.</param>
		/// <param name="startMs">The video start millisecond.</param>
		/// <param name="endMs">The video end millisecond.</param>
		/// <param name="mimetype">The picture mime type.</param>
		/// <param name="progressCallback">The progress callback.</param>
		/// <returns>Service call response</returns>
		public async Task<ServiceResponse> UploadVideoPart(
			Guid videoPartsUploadId,
			int partCount,
			string videoPath,
			int position,
			int width,
			int height,
			int startMs,
			int endMs,
			string mimetype,
			Action<double> progressCallback = null)
		{
			try
			{
				// All part metadata, the upload id, count, position and the start and end
				// milliseconds, is forwarded unchanged. No ordering or range checks happen at this
				// layer.
				return await profileConnector.UploadVideoPart(
					videoPartsUploadId,
					partCount,
					videoPath,
					position,
					width,
					height,
					startMs,
					endMs,
					mimetype,
					progressCallback);
			}
			catch (Exception ex)
			{
				Logger.Current.Error("UploadVideoPart went wrong", ex);
				return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
			}
		}

		/// <summary>
		/// Maps a server DTO to the local model with IsDirty set to false, because data just read
		/// from the server has no pending local edits. BirthDate is taken as-is, with no time-zone
		/// conversion.
		/// </summary>
		private PersonalProfile GetPersonalProfile(PersonalProfileDto personalProfile)
		{
			return new PersonalProfile
			{
				Id = personalProfile.Id,
				FirstName = personalProfile.FirstName,
				LastName = personalProfile.LastName,
				Gender = personalProfile.Gender,
				Description = personalProfile.Description,
				MosaicVideoUrl = personalProfile.MosaicVideoUrl,
				FullVideoUrl = personalProfile.FullVideoUrl,
				IsDirty = false,
				BirthDate = personalProfile.BirthDate,
				City = personalProfile.City,
				PreferredAgeStart = personalProfile.PreferredAgeStart,
				PreferredAgeEnd = personalProfile.PreferredAgeEnd,
				PreferredDistanceStart = personalProfile.PreferredDistanceStart,
				PreferredDistanceEnd = personalProfile.PreferredDistanceEnd,
				PreferredGender = personalProfile.PreferredGender,
			};
		}

		/// <summary>
		/// Maps the local model to the DTO sent to the server. IsDirty is not carried over.
		/// BirthDate goes through ToUniversalTime, which leaves a Utc value unchanged and treats a
		/// Local or Unspecified value as local time. For example, midnight local at UTC+2 is sent
		/// as 22:00 UTC on the previous day.
		/// </summary>
		private PersonalProfileDto GetPersonalProfileDto(PersonalProfile personalProfile)
		{
			return new PersonalProfileDto
			{
				Id = personalProfile.Id,
				FirstName = personalProfile.FirstName,
				LastName = personalProfile.LastName,
				Gender = personalProfile.Gender,
				Description = personalProfile.Description,
				FullVideoUrl = personalProfile.FullVideoUrl,
				MosaicVideoUrl = personalProfile.MosaicVideoUrl,
				BirthDate = personalProfile.BirthDate.ToUniversalTime(),
				City = personalProfile.City,
				PreferredAgeStart = personalProfile.PreferredAgeStart,
				PreferredAgeEnd = personalProfile.PreferredAgeEnd,
				PreferredDistanceStart = personalProfile.PreferredDistanceStart,
				PreferredDistanceEnd = personalProfile.PreferredDistanceEnd,
				PreferredGender = personalProfile.PreferredGender,
			};
		}
	}
}
