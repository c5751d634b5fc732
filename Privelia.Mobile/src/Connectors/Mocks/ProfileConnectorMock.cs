/*
 * Implements IProfileConnector in memory and returns completed tasks with generated profile data
 * instead of making any remote call. The constructor fills a fixed set of 64 ids, which GetMatches
 * hands out in order. GetMatches and GetProfile pick video URLs from a fixed list and draw scores
 * and view orders from one shared static Random, so repeated calls give different values. The
 * update, opinion and report operations change nothing and only return a response carrying a fixed
 * message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Connectors.Mocks
{
    public class ProfileConnectorMock : IProfileConnector
    {
        /// <summary>
        /// Ids that GetMatches hands out by position; the array length caps how many matches one
        /// request can get.
        /// </summary>
        private readonly Guid[] profileIds;
        /// <summary>
        /// Video URLs chosen at random for both the full and mosaic URL of each generated profile.
        /// </summary>
        private readonly string[] videos =
        {
		    "http://media-test.example/918a670c-0022-4ec0-9975-8ba635cd025d/2c8a14ed-d5d8-4e49-ae58-3708a8dbf1e2-original..ism/manifest(format=m3u8-aapl)",
		    "http://media-test.example/2fde7059-7a17-4031-8531-5b3d63729823/8a4fc7eb-f913-45dc-9188-4c502b45bb15-original..ism/manifest(format=m3u8-aapl)",
		    "http://media-test.example/f88b5553-9dfa-4907-b1f6-032fb9c1431e/951150e5-5389-49c3-a863-d55d3389c119-original..ism/manifest(format=m3u8-aapl)",
		    "http://media-test.example/125b73fe-62c1-4cd6-9f27-9e1e1ad9793e/16e2886e-4da2-4ed9-86ce-0f9af1a4c1d0-original..ism/manifest(format=m3u8-aapl)",
            "http://media-test.example/7718a70d-8c7c-44f7-a7ec-132598dbc958/8c1a7d62-b2d1-4cd3-ae5b-1cccd1c708e3-original..ism/manifest(format=m3u8-aapl)"
        };

        public ProfileConnectorMock()
        {
            this.profileIds = new Guid[64];
            for (var i = 0; i < 64; i++)
            {
                // Only the first field varies, so ids are distinct and the same on every instance;
                // for example, i = 5 gives 00000005-0001-0002-0304-05060708090a.
                this.profileIds[i] = new Guid(i, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
            }
        }

        public Task<EntitiesResponse<ProfileMatchDto>> GetMatches(MatchRequest mosaicRequest)
        {
            var matches = new List<ProfileMatchDto>();
            // Amount must not exceed 64 or profileIds[i] throws; an Amount of zero or less gives
            // an empty list.
            for (var i = 0; i < mosaicRequest.Amount; i++)
            {
                matches.Add(new ProfileMatchDto
                {
                    Id = this.profileIds[i],
                    FirstName = this.profileIds[i].ToString(),
                    LastName = "Dummy",
                    Description = this.profileIds[i].ToString(),
                    Gender = Gender.Male,
                    MatchScore = Random.NextDouble(),
                    FullVideoUrl = this.videos[Random.Next(this.videos.Length)],
                    MosaicVideoUrl = this.videos[Random.Next(this.videos.Length)],
                    ViewOrder = Random.Next(mosaicRequest.Amount*4)
                });
            }

            return Task.FromResult(new EntitiesResponse<ProfileMatchDto>(matches));
        }

        public Task<ServiceResponse> UpdateProfileLikesAndViews(UpdateProfileLikesAndViewsRequest request)
        {
            return Task.FromResult(new ServiceResponse("Update Profile Likes and Views not possible"));
        }

        /// <summary>
        /// Because the implementation is explicit, it can only be called through an
        /// IProfileConnector reference.
        /// </summary>
        Task<AddOpinionResponse> IProfileConnector.AddOpinion(AddOpinionRequest addOpinionRequest)
        {
            return Task.FromResult(new AddOpinionResponse("Add Opinion not possible"));
        }

        public Task<EntityResponse<ProfileDetailsDto>> GetProfile(ProfileRequest request)
        {
            // Echoes the requested id back as both Id and FirstName, so any id yields a profile.
            var profile = new ProfileDetailsDto
            {
                Id = request.ProfileId,
                Description = "Dummy description",
                FirstName = request.ProfileId.ToString(),
                LastName = "Dummy lastname",
                Gender = Gender.Female,
                FullVideoUrl = videos[Random.Next(this.videos.Length)],
                MosaicVideoUrl = videos[Random.Next(this.videos.Length)]
            };
            return Task.FromResult(new EntityResponse<ProfileDetailsDto>(profile));
        }

        public Task<ServiceResponse> ReportUnwantedContent(ReportUnwantedContentRequest reportUnwantedContentRequest)
        {
            return Task.FromResult(new ServiceResponse("Report Unwanted Content not possible"));
        }

        private static readonly Random Random = new Random();
    }
}
