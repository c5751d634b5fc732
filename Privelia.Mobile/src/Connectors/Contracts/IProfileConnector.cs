/*
 * Declares the profile calls: fetching matches, sending likes and views, adding an opinion,
 * reporting unwanted content and reading one profile's details. AddOpinion returns its own
 * AddOpinionResponse rather than a plain ServiceResponse.
 */
using Privelia.Service.Domain.Messages;
using System.Threading.Tasks;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface IProfileConnector
	{
		Task<EntitiesResponse<ProfileMatchDto>> GetMatches (MatchRequest mosaicRequest);

		Task<ServiceResponse> UpdateProfileLikesAndViews (UpdateProfileLikesAndViewsRequest request);

		Task<AddOpinionResponse> AddOpinion (AddOpinionRequest addOpinionRequest);
		Task<ServiceResponse> ReportUnwantedContent (ReportUnwantedContentRequest reportUnwantedContentRequest);
		Task<EntityResponse<ProfileDetailsDto>> GetProfile(ProfileRequest request);
	}
}
