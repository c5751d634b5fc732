/*
 * Declares operations on the user's own profile using the app's PersonalProfile and VideoScene
 * models: create, read, update, status and scene editing. Video upload goes either whole or in
 * parts, with the same upload signatures as IPersonalProfileConnector.
 */
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using System;
using System.Threading.Tasks;

namespace Privelia.Mobile.Services.Contracts
{
	public interface IPersonalProfileService
	{
		Task<ServiceResponse> UpdatePersonalProfile (PersonalProfile personalProfile);

		Task<EntityResponse<PersonalProfile>> GetPersonalProfile ();

		Task<EntityResponse<ProfileStatusDto>> GetProfileStatus();
		Task<ServiceResponse> CreateProfile (PersonalProfile personalProfile);

		Task<EntitiesResponse<VideoScene>> GetVideoScenes ();
		Task<ServiceResponse> UpdateVideoScene (VideoScene videoScene);
		Task<ServiceResponse> UploadVideo (string videoPath, int width, int height, string mimetype, Action<double> progressCallback);
		
		Task<VideoPartsUploadResponse> RequestVideoPartsUpload (VideoPartsUploadRequest request);
		
		/// <summary>
		/// videoPartsUploadId is the Guid that ties the parts of one upload together. position and
		/// partCount place this part, and startMs and endMs bound its span.
		/// </summary>
		Task<ServiceResponse> UploadVideoPart (
			Guid videoPartsUploadId,
			int partCount,
			string videoPath,
			int position,
			int width,
			int height,
			int startMs,
			int endMs,
			string mimetype,
			Action<double> progressCallback);

		/// <summary>
		/// Returns a bare Task with no response object, so callers get no success flag from it.
		/// </summary>
		Task RenewPersonalProfile();
	}	
}
