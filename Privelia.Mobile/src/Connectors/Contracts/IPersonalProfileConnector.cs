/*
 * Declares the calls for the user's own profile: create, read, update, read its status, and upload
 * its video. A video goes up either whole through UploadVideo or in parts through
 * RequestVideoPartsUpload and UploadVideoPart.
 */
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using System;
using System.Threading.Tasks;

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface IPersonalProfileConnector
	{
		Task<EntityResponse<PersonalProfileDto>> CreateProfile (PersonalProfileDto personalProfileDto);
		Task<EntityResponse<PersonalProfileDto>> GetPersonalProfile ();
		Task<EntityResponse<ProfileStatusDto>> GetProfileStatus();
		Task<ServiceResponse> UpdateProfile (PersonalProfileDto personalProfileDto);
		Task<ServiceResponse> UploadVideo(string videoPath, int width, int height, string mimetype, Action<double> progressCallback);
		Task<VideoPartsUploadResponse> RequestVideoPartsUpload(VideoPartsUploadRequest request);
		/// <summary>
		/// Each part names its upload by a Guid, its place by position out of partCount, and its
		/// span by startMs and endMs; progress arrives as a double.
		/// </summary>
		Task<ServiceResponse> UploadVideoPart(Guid videoPartsUploadId, int partCount, string videoPath, int position, int width, int height, int startMs, int endMs, string mimetype, Action<double> progressCallback);
	}
}
