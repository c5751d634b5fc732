/*
 * Sends profile requests to a remote API through an injected client and returns failures as error
 * responses instead of exceptions. Each request method passes a route under "profiles/" and its
 * request object to the client. A lost connection or any other exception is logged and becomes a
 * failed response carrying a localized message. The connector also keeps a cached list of matches
 * and a cursor, which GetNextMosaicVideo and GetMosaicVideos share to hand out profiles in a
 * repeating cycle. RefreshDataAsync fills that cache lazily, whenever it is found empty.
 */
namespace Privelia.Mobile.Connectors
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Mobile.Exceptions;
    using Privelia.Mobile.GlobalResources;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;

    #endregion

    /// <summary>
    /// Represents a class responsible to communicating with the profile services
    /// </summary>
    [Preserve(Conditional = false)]
    public class ProfileConnector : IProfileConnector
    {
        #region Fields

        /// <summary>
        /// Performs every server call made by this connector.
        /// </summary>
        private readonly IConnectorClient client;
        /// <summary>
        /// Cursor into matches; it is incremented before each use and never reset, so it keeps
        /// counting across refreshes of the list.
        /// </summary>
        private int currentVideo;
        /// <summary>
        /// Starts empty, so the first GetNextMosaicVideo call triggers a fetch; a refresh replaces
        /// the list rather than appending to it.
        /// </summary>
        private List<ProfileMatchDto> matches = new List<ProfileMatchDto>();

        #endregion

        #region Constructors and Destructors

        public ProfileConnector(IConnectorClient client)
        {
            this.client = client;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Get a set matches which back on the profile service is the same as doing a match with the profile picture
        /// </summary>
        /// <param name="mosaicRequest">the mosaic request for the server.</param>
        /// <returns></returns>
        public async Task<EntitiesResponse<ProfileMatchDto>> GetMatches(MatchRequest mosaicRequest)
        {
            // The no-connection case is caught before the general one, so the caller can tell the
            // two apart by the message in the returned response.
            try
            {
                return await this.client.InvokeApiAsync<MatchRequest, EntitiesResponse<ProfileMatchDto>>("profiles/matches", mosaicRequest);
            }
            catch (NoInternetConnectionException exception)
            {
                Logger.Current.Error("UploadVideoPart No internet connectivity", exception);
                return new EntitiesResponse<ProfileMatchDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("GetMatches failed", exception);
                return new EntitiesResponse<ProfileMatchDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Will update profile views and likes, to be used when viewing the full video or the profile bio
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> UpdateProfileLikesAndViews(UpdateProfileLikesAndViewsRequest request)
        {
            // Follows the same error mapping as GetMatches; callers check the returned response
            // rather than catching exceptions.
            try
            {
                return await this.client.InvokeApiAsync<UpdateProfileLikesAndViewsRequest, ServiceResponse>("profiles/updateProfileLikesAndViews", request);
            }
            catch (NoInternetConnectionException exception)
            {
                Logger.Current.Error("UpdateProfileLikesAndViews No internet connectivity", exception);
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("UpdateProfileLikesAndViews failed", exception);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Will add an opinion to the agent responsible for the video
        /// </summary>
        /// <param name="addOpinionRequest"></param>
        /// <returns></returns>
        public async Task<AddOpinionResponse> AddOpinion(AddOpinionRequest addOpinionRequest)
        {
            try
            {
                return await this.client.InvokeApiAsync<AddOpinionRequest, AddOpinionResponse>("profiles/addopinion", addOpinionRequest);
            }
            catch (NoInternetConnectionException exception)
            {
                Logger.Current.Error("AddOpinion No internet connectivity", exception);
                return new AddOpinionResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("AddOpinion failed", exception);
                return new AddOpinionResponse(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task RefreshDataAsync()
        {
            try
            {
                // Fetches a fixed batch of 12 matches; GetMatches already turns its own failures
                // into an unsucceeded response, which leaves the cache empty here.
                EntitiesResponse<ProfileMatchDto> matchesResponse = await this.GetMatches(new MatchRequest { Amount = 12 });
                // The catches below cover failures after GetMatches returns, such as reading the
                // entities. Every path leaves the cache as a list rather than null, so later Any
                // and Count calls work.
                this.matches = matchesResponse.Succeeded ? matchesResponse.Entities.ToList() : new List<ProfileMatchDto>();
            }
            catch (NoInternetConnectionException exception)
            {
                Logger.Current.Error("RefreshDataAsync No internet connectivity", exception);
                this.matches = new List<ProfileMatchDto>();
            }
            catch (Exception exception)
            {
                Logger.Current.Error("RefreshDataAsync failed", exception);
                this.matches = new List<ProfileMatchDto>();
            }
        }

        /// <summary>
        /// Used by the mosaic to get the next video, loops through the matches list
        /// </summary>
        /// <returns></returns>
        public async Task<ProfileDetailsDto> GetNextMosaicVideo()
        {
            // Refetches only when the cache is empty, so once it is filled the same matches are
            // cycled rather than reloaded.
            if (!this.matches.Any())
            {
                await this.RefreshDataAsync();
            }

            // An empty cache after a refresh, whether from a failure or from the server returning
            // no matches, yields null rather than an exception.
            if (!this.matches.Any())
            {
                return null;
            }

            // Because of the pre-increment, the first pick is index 1, not 0. With 12 matches and
            // the cursor at 0 this returns item 1; after eleven more calls the cursor reaches 12
            // and wraps to item 0.
            return this.matches[++this.currentVideo % this.matches.Count];
        }

        /// <summary>
        /// This method uses the GetNextMosaicVideo <paramref name="amount"/> times to get up to <paramref name="amount"/> profiles
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        public async Task<IList<ProfileDetailsDto>> GetMosaicVideos(int amount)
        {
            var response = new List<ProfileDetailsDto>();
            // An amount of zero or less returns an empty list. When the cache holds fewer matches
            // than amount, the wraparound repeats entries: requesting 20 from 12 cached matches
            // gives 20 items, 8 of them repeats.
            for (int i = 0; i < amount; i++)
            {
                var nextVideo = await this.GetNextMosaicVideo();

                // Null arises only when no matches could be loaded, and then every iteration
                // retries the fetch, so one call can make up to amount requests and still return
                // an empty list.
                if (nextVideo != null)
                {
                    response.Add(nextVideo);
                }
            }

            return response;
        }

        /// <summary>
        /// Used to report unwanted content
        /// </summary>
        /// <param name="reportUnwantedContentRequest"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> ReportUnwantedContent(ReportUnwantedContentRequest reportUnwantedContentRequest)
        {
            // Like the other request methods, this reports failure through the returned response,
            // so a report that was not delivered shows up as a failed response rather than an
            // exception.
            try
            {
                return await this.client.InvokeApiAsync<ReportUnwantedContentRequest, ServiceResponse>("profiles/report", reportUnwantedContentRequest);
            }
            catch (NoInternetConnectionException exception)
            {
                Logger.Current.Error("ReportUnwantedContent No internet connectivity", exception);
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("ReportUnwantedContent failed", exception);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Get a specific profile
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<EntityResponse<ProfileDetailsDto>> GetProfile(ProfileRequest request)
        {
            // The requested profile comes back inside an entity response; on failure the response
            // carries only the error message.
            try
            {
                return await this.client.InvokeApiAsync<ProfileRequest, EntityResponse<ProfileDetailsDto>>("profiles/get", request);
            }
            catch (NoInternetConnectionException exception)
            {
                Logger.Current.Error("GetProfile No internet connectivity", exception);
                return new EntityResponse<ProfileDetailsDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("GetProfile failed", exception);
                return new EntityResponse<ProfileDetailsDto>(ErrorMessages.Something_went_wrong);
            }
        }
        #endregion
    }
}
