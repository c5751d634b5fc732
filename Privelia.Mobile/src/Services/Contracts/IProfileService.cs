/*
 * Declares profile staging, replacing a staged profile with a new one, liking, disliking,
 * unstaging and reporting content. It also keeps likes, view dates and videos in step with the
 * back end. Like returns an AddOpinionResponse, while Dislike returns a plain ServiceResponse.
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
	public interface IProfileService
	{
		Task<EntitiesResponse<Profile>> GetStagedProfiles (int amount);
		Task<EntityResponse<Profile>> StageNewProfileAndReplaceOldProfile (Guid oldProfileId);
		Task<AddOpinionResponse> Like (Guid profileId, Guid myProfileId);
		Task<ServiceResponse> SynchronizeLikesAndViewDates ();
		Task<ServiceResponse> EnsureVideosInRepository ();
		Task<ServiceResponse> RenewVideosInRepository ();
		Task<ServiceResponse> ReportUnwantedContent(ReportUnwantedContentRequest reportUnwantedContentRequest);

		Task<ServiceResponse> Dislike (Guid profileId, Guid myProfileId);
		Task<EntityResponse<Profile>> StageNewProfile ();
		Task<ServiceResponse> UnstageProfile (Guid profileId);
	}	
}
