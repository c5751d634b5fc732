/*
 * Manages the device's store of match profiles and keeps it in step with the server through the
 * profile connector. Profiles get staged: GetStagedProfiles and the two Stage methods mark stored
 * profiles as staged and stamp their view date, while UnstageProfile and the replace call clear
 * the flag. Like and Dislike write the opinion locally before any server call, and
 * SynchronizeLikesAndViewDates later uploads whatever is still dirty. EnsureVideosInRepository and
 * RenewVideosInRepository fetch matches and hand them to UpdateProfilesFromResult, which prunes,
 * refreshes staged videos, inserts new profiles and announces changes through MessagingCenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Services
{
    /// <summary>
    /// Conditional = false tells the Xamarin linker to keep this class and its members even when no
    /// code references them directly.
    /// </summary>
    [Preserve (Conditional = false)]
    public class ProfileService : IProfileService
    {
        /// <summary>
        /// EnsureVideosInRepository fetches only when the unstaged count is at or below this value:
        /// with 16 unstaged profiles it fetches, with 17 it returns without a network call.
        /// </summary>
        private const int UnviewedProfileThreshold = 16;
        /// <summary>
        /// Number of matches requested per fetch by both EnsureVideosInRepository and
        /// RenewVideosInRepository.
        /// </summary>
        private const int ProfileRetrieveCount = 32;
        private readonly IProfileConnector profileConnector;
        private readonly IProfileRepository profileRepository;
        private readonly IChatRepository chatRepository;

        public ProfileService(IProfileConnector profileConnector, IProfileRepository profileRepository, IChatRepository chatRepository)
        {
            this.profileConnector = profileConnector;
            this.profileRepository = profileRepository;
            this.chatRepository = chatRepository;
        }

        /// <summary>
        /// Tops the staged set up to amount and returns it. For example, with amount 3 and one
        /// profile already staged, two unstaged profiles are requested, stamped and staged, and the
        /// result holds three. If the store runs short the result is smaller, and if amount or more
        /// are already staged they are all returned with no change.
        /// </summary>
        public async Task<EntitiesResponse<Profile>> GetStagedProfiles(int amount)
        {
            try
            {
                var currentlyViewing = await profileRepository.GetStagedProfileMatches();

                if (currentlyViewing.Count() < amount)
                {
                    var newProfiles = await profileRepository.GetUnstagedProfiles(amount - currentlyViewing.Count());

                    // All newly staged profiles are written in one transaction; the view date set
                    // here is the value SynchronizeLikesAndViewDates reads from dirty profiles.
                    await profileRepository.RunInTransaction(repository => 
                        { 
                            foreach (var profile in newProfiles)
                            {
                                profile.LastViewDate = DateTime.UtcNow;
                                profile.Staged = true;
                                repository.UpdateEntity(profile);
                            }
                        }
                    ).ConfigureAwait(false);

                    // Merges the profiles that were already staged with the newly staged ones into
                    // one list for the response.
                    currentlyViewing = currentlyViewing.Union(newProfiles).ToList();
                }

                return new EntitiesResponse<Profile>(currentlyViewing);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetCurrentlyViewingMatches failed with amount {0}", ex, amount);
                return new EntitiesResponse<Profile>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Runs in two phases with separate error handling: the old profile is unstaged first, and
        /// only then is the next profile chosen and staged. If the first phase throws, no new
        /// profile is picked; if the second throws or finds nothing, the old profile stays
        /// unstaged, so the staged set shrinks by one.
        /// </summary>
        public async Task<EntityResponse<Profile>> StageNewProfileAndReplaceOldProfile(Guid oldProfileId)
        {
            Profile oldProfile = null;

            try
            {
                // First; get existing profiles and reset it

                oldProfile = await profileRepository.FindFirstEntityBy(e => e.Id == oldProfileId);

                // An unknown old id is not an error; the method still goes on to stage a new
                // profile. Unlike UnstageProfile, the old profile keeps its LastViewDate here.
                if (oldProfile != null)
                {
                    if (!oldProfile.Staged)
                    {
                        Logger.Current.Warning("StageNewProfileAndReplaceOldProfile - Old profile with Id {0} is IsCurrentlyViewing == false.", oldProfileId);
                    }
                    oldProfile.Staged = false;
                    await profileRepository.UpdateEntity(oldProfile);
                }
            } catch (Exception ex)
            {
                Logger.Current.Error("StageNewProfileAndReplaceOldProfile; updating old profile failed. Id: {0}", ex, oldProfileId);
                return new EntityResponse<Profile>(ErrorMessages.Something_went_wrong);
            }

            try
            {
                // Determine new profiles

                var newProfile = await profileRepository.GetNextProfile();

                // A null from GetNextProfile means the store has nothing left to show, and it is
                // reported as NoVideosLeftToView rather than as a generic failure.
                if (newProfile == null)
                {
                    Logger.Current.Info("StageNewProfileAndReplaceOldProfile - No more matches.");
                    return new EntityResponse<Profile>(ErrorMessages.NoVideosLeftToView);
                }

                newProfile.LastViewDate = DateTime.UtcNow;
                newProfile.Staged = true;
                await profileRepository.UpdateEntity(newProfile);

                Logger.Current.Track("Showing new profile.", new Dictionary<string, string> { { "profileId", newProfile.Id.ToString() } });

                return new EntityResponse<Profile>(newProfile);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("StageNewProfileAndReplaceOldProfile; getting and updating new profile failed. old Id: {0}", ex, oldProfileId);
                return new EntityResponse<Profile>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Stages the next profile without releasing another one, so the staged set grows by one.
        /// Apart from logging the empty case as an error and writing inside a transaction, it works
        /// like the second phase of StageNewProfileAndReplaceOldProfile.
        /// </summary>
        public async Task<EntityResponse<Profile>> StageNewProfile()
        {
            try
            {
                var newProfile = await profileRepository.GetNextProfile();

                if (newProfile == null)
                {
                    Logger.Current.Error("StageNewProfile - No more matches.");
                    return new EntityResponse<Profile>(ErrorMessages.NoVideosLeftToView);
                }

                await profileRepository.RunInTransaction(repository => 
                    { 
                        newProfile.LastViewDate = DateTime.UtcNow;
                        newProfile.Staged = true;
                        repository.UpdateEntity(newProfile);
                    }
                );

                return new EntityResponse<Profile>(newProfile);

            }
            catch (Exception ex)
            {
                Logger.Current.Error("StageNewProfile", ex);
                return new EntityResponse<Profile>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Puts a profile back in the unstaged pool; an unknown id still returns success.
        /// </summary>
        public async Task<ServiceResponse> UnstageProfile(Guid profileId)
        {
            try
            {
                var profile = await profileRepository.FindEntity(profileId);

                if (profile != null)
                {
                    profile.Staged = false;
                    // With LastViewDate cleared the profile is left out of the view dates
                    // SynchronizeLikesAndViewDates sends, and if it also has no like date it
                    // matches the first pruning clause in UpdateProfilesFromResult and is deleted
                    // on the next refresh.
                    profile.LastViewDate = null;
                    await profileRepository.UpdateEntity(profile);
                }

                return new ServiceResponse();
            }
            catch (Exception ex)
            {
                Logger.Current.Error("UnstageProfile", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Records the like locally before contacting the server, so it is kept even when the call
        /// fails. The opinion is marked clean only after the connector reports success; otherwise
        /// it stays dirty for SynchronizeLikesAndViewDates to pick up through GetLastDirtyOpinions.
        /// The connector's response, including any error, goes back to the caller.
        /// </summary>
        public async Task<AddOpinionResponse> Like(Guid profileId, Guid myProfileId)
        {
            try
            {
                var profile = await profileRepository.FindEntity(profileId);
                if (profile == null)
                {
                    Logger.Current.Error("Like - Could not find profile with id {0} in repository.", profileId);
                    return new AddOpinionResponse(ErrorMessages.ProfileService_Profile_not_found);
                }

                profile.Like = true;
                profile.LastLikedDate = DateTime.UtcNow;
                await profileRepository.UpdateEntity(profile);
                await profileRepository.AddOpinion(profileId, true);

                var response = await profileConnector.AddOpinion(new AddOpinionRequest {
                    Like = true,
                    ProfileId = profileId
                });

                if (response.Succeeded)
                {
                    await profileRepository.SetOpinionUnDirty(profileId);
                }

                return response;
            } catch (Exception ex)
            {
                Logger.Current.Error("AddOpinion - Exception occurred with profile id {0}.", ex, profileId);
                return new AddOpinionResponse(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<ServiceResponse> Dislike(Guid profileId, Guid myProfileId)
        {
            try
            {
                // Looks in the chat store first, then in the match store; a profile found in
                // neither returns ProfileService_Profile_not_found.
                ProfileBase profile = await chatRepository.FindFirstEntityBy(p => p.Id == profileId);
                if (profile == null)
                {
                    profile = await profileRepository.FindFirstEntityBy(p => p.Id == profileId);
                    if (profile == null)
                    {
                        Logger.Current.Warning("Dislike - Could not find profile with id {0} in repository.", profileId);
                        return new ServiceResponse(ErrorMessages.ProfileService_Profile_not_found);
                    }
                }

                await profileRepository.AddOpinion(profileId, false);

                // Disliking a chat partner removes its chats and the chat profile, then makes sure
                // a match Profile with Like false exists so the opinion is still held locally once
                // the chat record is gone, and tells the server right away.
                if (profile is ChatProfile)
                {
                    await chatRepository.DeleteChatsForProfile(profileId);
                    await chatRepository.DeleteEntity(profile as ChatProfile);
                    var matchedProfile = await profileRepository.FindFirstEntityBy(p => p.Id == profile.Id);
                    if (matchedProfile == null)
                    {
                        // Created when the match store has no record for this chat partner, so the
                        // dislike and its date still exist locally.
                        matchedProfile = new Profile {
                            Id = profile.Id,
                            Like = false,
                            LastLikedDate = DateTime.UtcNow,
                            ViewOrder = 999
                        };
                        await profileRepository.AddEntity(matchedProfile);
                    }
                    else
                    {
                        matchedProfile.Like = false;
                        matchedProfile.LastLikedDate = DateTime.UtcNow;
                        await profileRepository.UpdateEntity(matchedProfile);
                    }

                    var response = await profileConnector.AddOpinion(new AddOpinionRequest {
                        Like = false,
                        ProfileId = profileId
                    });
                }
                else
                {
                    (profile as Profile).Like = false;
                    (profile as Profile).LastLikedDate = DateTime.UtcNow;
                    // For a plain match profile only local state changes and no connector call is
                    // made; nothing in this method clears the opinion's dirty state, so its upload
                    // is left to SynchronizeLikesAndViewDates.
                    await profileRepository.UpdateEntity(profile as Profile);
                }

                return new ServiceResponse();
            }
            catch (Exception ex)
            {
                Logger.Current.Error("Dislike - Exception occurred with profile id {0}.", ex, profileId);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Uploads local state the server hasn't seen: the view dates of dirty profiles that have
        /// one, and the last dirty opinions. Flags are cleared only after a successful upload. A
        /// failed upload is only logged and an empty ServiceResponse is still returned, while the
        /// flags stay set, so the next call sends the same data again.
        /// </summary>
        public async Task<ServiceResponse> SynchronizeLikesAndViewDates()
        {
            try
            {
                var profiles = await profileRepository.FindEntitiesBy(p => p.IsDirty);

                var opinions = await profileRepository.GetLastDirtyOpinions();

                var request = new UpdateProfileLikesAndViewsRequest
                {
                    LastViewDates = profiles
                        .Where(p => p.LastViewDate.HasValue)
                        .Select(p => new UpdateProfileLastViewDate
                        {
                            ProfileId = p.Id,
                            LastViewed = p.LastViewDate.Value
                        }),
                    Opinions = opinions.Select(p => new UpdateProfileOpinion
                    {
                        ProfileId = p.ProfileId,
                        Like = p.Like,
                        OpinionDate = p.OpinionDate
                    })
                };

                var response = await profileConnector.UpdateProfileLikesAndViews(request);

                if (response.Succeeded)
                {
                    await profileRepository.SetDirtyFalse(profiles);
                    await profileRepository.SetAllOpinionsUnDirty();
                }
                else
                {
                    Logger.Current.Error("SynchronizeLikesAndViewDates - Could not update profile likes and views: " + response.ErrorMessage);
                }

                return new ServiceResponse();
            }
            catch (Exception ex)
            {
                Logger.Current.Error("SynchronizeLikesAndViewDates - Exception occurred.", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }

        }

        /// <summary>
        /// Refills the store only when it runs low, as set by UnviewedProfileThreshold. A failed
        /// result, or one with no entities, is returned as it is, so the caller gets the
        /// connector's error.
        /// </summary>
        public async Task<ServiceResponse> EnsureVideosInRepository()
        {
            try
            {
                Logger.Current.Info("EnsureVideosInRepository");

                var count = await profileRepository.GetUnstagedProfileCount();

                if (count > UnviewedProfileThreshold)
                {
                    return new ServiceResponse();
                }

                var result = await profileConnector.GetMatches(new MatchRequest
                {
                    Amount = ProfileRetrieveCount
                });
                if (!result.Succeeded || result.Entities == null)
                {
                    Logger.Current.Error("EnsureVideosInRepository - Could not request matches from connector.");
                    return result;
                }
                await UpdateProfilesFromResult(result);

                return new ServiceResponse();
            }
            catch (Exception ex)
            {
                Logger.Current.Error("EnsureVideosInRepository - Exception occurred.", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Merges a server match list into the store in order: read the staged profiles, delete
        /// stale unstaged ones, refresh video URLs on staged profiles, insert profiles the store
        /// doesn't hold yet, then send MessagingCenter notifications. The staged list is read first
        /// and stays valid, since the pruning filter requires Staged == false and never deletes a
        /// staged profile.
        /// </summary>
        async Task UpdateProfilesFromResult(EntitiesResponse<ProfileMatchDto> result)
        {
            var currentlyViewing = await profileRepository.GetStagedProfileMatches();

            // Build the repository
            var yesterday = DateTime.Now.AddDays(-1);

            await profileRepository.RunInTransaction(repository => 
                {
                    // An unstaged profile is deleted if it has neither a like date nor a view
                    // date, if it has no like date and nothing waiting to sync, or if its like
                    // date is before the yesterday cutoff. For example, an unviewed profile made
                    // by GetProfile is deleted on the next refresh unless it was staged in
                    // between, while one disliked an hour ago is kept.
                    var profiles = repository.FindEntitiesBy(p => 
                                           p.Staged == false &&
                                           ((p.LastLikedDate == null && p.LastViewDate == null)
                                         || (p.IsDirty == false && p.LastLikedDate == null)
                                         || p.LastLikedDate < yesterday));
                    foreach (var profile in profiles)
                    {
                        repository.DeleteEntity(profile);
                    }
                }
            );

            // Set inside the transaction lambda below and read after it, to decide whether
            // subscribers must hear that staged videos changed.
            var stagedProfileVideoChanged = false;
            await profileRepository.RunInTransaction(repository => 
                {
                    // Update Staged Profiles Videos / Updated
                    foreach(var profile in currentlyViewing)
                    {
                        // If the result lists the same Id twice, SingleOrDefault throws, and the
                        // inner try below does not cover this call.
                        var foundProfile = result.Entities.SingleOrDefault(p => p.Id == profile.Id);
                        if (foundProfile != null)
                        {
                            // We update profile details (video) here, because of resulting AVPlayer stop/start behaviour
                            if (profile.MosaicVideoUrl != foundProfile.MosaicVideoUrl
                                || profile.FullVideoUrl != foundProfile.FullVideoUrl)
                            {
                                try
                                {
                                    // The flag is set before the write, so it stays true even when
                                    // UpdateEntity throws and the error is only logged.
                                    stagedProfileVideoChanged = true;
                                    profile.MosaicVideoUrl = foundProfile.MosaicVideoUrl;
                                    profile.FullVideoUrl = foundProfile.FullVideoUrl;
                                    repository.UpdateEntity(profile);
                                } 
                                catch (Exception ex)
                                {
                                    Logger.Current.Error("Could not update profile {0}.", ex, profile.Id);
                                }
                            }
                        }
                    }
                }
            );

            // Read after pruning, so a profile deleted above counts as new and is re-added from
            // the result with its local state reset by GetProfile, while a profile still stored
            // keeps its data; only staged ones got the video refresh. For example, if 32 matches
            // arrive and 5 of their Ids survived pruning, 27 are inserted.
            var remainingProfiles = await profileRepository.All();

            var profilesToAdd = result.Entities
                .Where(profile => remainingProfiles.All(p => p.Id != profile.Id))
                .Select(GetProfile).ToList();

            await profileRepository.RunInTransaction(repository => 
                {
                    // Add All / Insert New Ones
                    foreach(var profile in profilesToAdd)
                    {
                        // Each insert has its own try, so a failing profile is logged and the rest
                        // still go in; profilesToAdd is still sent below as built.
                        try
                        {
                            repository.AddEntity(profile);
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.Error("Could not add profile {0}.", ex, profile.Id);
                        }
                    }
                }
            );

            // Notifications go out after all transactions have finished. Subscribers must use the
            // same sender and argument types, ProfileService and IList<Profile>, for
            // MessagingCenter to deliver them.
            if (stagedProfileVideoChanged)
            {
                Logger.Current.Debug("MessageStagedProfilesChanged...");
                // Sends the whole staged list, whose entries were updated in place above, not just
                // the ones whose videos changed.
                MessagingCenter.Send<ProfileService, IList<Profile>>(this, MessageStagedProfilesChanged, currentlyViewing);
            }

            if (profilesToAdd.Any())
            {
                MessagingCenter.Send<ProfileService, IList<Profile>>(this, MessageNewProfilesRetrieved, profilesToAdd);
            }
        }

        /// <summary>
        /// Builds a fresh local Profile from a server match with all device-side state reset: not
        /// staged, not dirty, no opinion and no view or like dates.
        /// </summary>
        Profile GetProfile(ProfileMatchDto profile)
        {
            return new Profile
            {
                Id = profile.Id,
                FirstName = profile.FirstName,
                LastName = profile.LastName,
                Gender = profile.Gender,
                Description = profile.Description,
                FullVideoUrl = profile.FullVideoUrl,
                MosaicVideoUrl = profile.MosaicVideoUrl,
                ViewOrder = profile.ViewOrder,
                MatchScore = profile.MatchScore,
                IsDirty = false,
                Staged = false,
                Like = null,
                LastViewDate = null,
                LastLikedDate = null
            };
        }

        /// <summary>
        /// Message names passed to MessagingCenter.Send in UpdateProfilesFromResult; subscribers
        /// must pass the same strings.
        /// </summary>
        public const string MessageNewProfilesRetrieved = "NewProfilesRetrieved";
        public const string MessageStagedProfilesChanged = "MessageStagedProfilesChanged";

        /// <summary>
        /// Same flow as EnsureVideosInRepository without the UnviewedProfileThreshold check, so it
        /// asks the server for ProfileRetrieveCount matches on every call and merges them.
        /// </summary>
        public async Task<ServiceResponse> RenewVideosInRepository()
        {
            try
            {
                Logger.Current.Info("RenewVideosInRepository");

                var result = await profileConnector.GetMatches(new MatchRequest
                {
                    Amount = ProfileRetrieveCount
                });
                if (!result.Succeeded || result.Entities == null)
                {
                    Logger.Current.Error("RenewVideosInRepository - Could not request matches from connector.");
                    return result;
                }
                await UpdateProfilesFromResult(result);

                return new ServiceResponse();
            }
            catch (Exception ex)
            {
                Logger.Current.Error("RenewVideosInRepository - Exception occurred.", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Forwards the request with no try/catch, so unlike the other methods, connector
        /// exceptions are not turned into Something_went_wrong responses but reach the caller.
        /// </summary>
        public Task<ServiceResponse> ReportUnwantedContent(ReportUnwantedContentRequest reportUnwantedContentRequest)
        {
            return profileConnector.ReportUnwantedContent(reportUnwantedContentRequest);
        }
    }
}
