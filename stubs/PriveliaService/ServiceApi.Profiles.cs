// Stand-in for the profile and video routes of Privelia's back-end service: profiles, matches, opinions, reports and uploaded videos (a video sent in parts is published as its parts joined, each cut to its selection).
namespace PriveliaService
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Routing;

    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;

    /// <content>
    /// The profile and video routes.
    /// </content>
    public partial class ServiceApi
    {
        private const string NoProfile = "Create your profile first.";

        private const string UnknownProfile = "This profile does not exist.";

        private const string ClipHeader = "placeholder video";

        /// <summary>
        /// Gets the age in whole years at a birth date.
        /// </summary>
        public static int Age(DateTime birthDate)
        {
            DateTime today = DateTime.UtcNow.Date;
            int age = today.Year - birthDate.Year;
            return birthDate.Date > today.AddYears(-age) ? age - 1 : age;
        }

        /// <summary>
        /// Tells whether a profile fits the preferred gender and age range of another.
        /// </summary>
        public static bool Fits(PersonalProfileDto wanting, PersonalProfileDto other)
        {
            int age = Age(other.BirthDate);
            return (wanting.PreferredGender == null || wanting.PreferredGender == other.Gender)
                && (wanting.PreferredAgeStart <= 0 || age >= wanting.PreferredAgeStart)
                && (wanting.PreferredAgeEnd <= 0 || age <= wanting.PreferredAgeEnd);
        }

        private static T Details<T>(PersonalProfileDto profile) where T : ProfileDetailsDto, new()
        {
            return new T
            {
                Id = profile.Id,
                FirstName = profile.FirstName,
                LastName = profile.LastName,
                Gender = profile.Gender,
                Description = profile.Description,
                FullVideoUrl = profile.FullVideoUrl,
                MosaicVideoUrl = profile.MosaicVideoUrl
            };
        }

        private void MapProfiles(IEndpointRouteBuilder app)
        {
            this.Api(app, "profiles/profilestatus", account => new EntityResponse<ProfileStatusDto>(this.state.GetStatus(account)));
            this.Api<PersonalProfileDto>(app, "profiles/create", this.CreateProfile);
            this.Api(app, "profiles/getpersonalprofile", account => account.Profile == null ? new EntityResponse<PersonalProfileDto>(NoProfile) : new EntityResponse<PersonalProfileDto>(account.Profile));
            this.Api<PersonalProfileDto>(app, "profiles/update", this.UpdateProfile);
            this.Api<MatchRequest>(app, "profiles/matches", this.GetMatches);
            this.Api<AddOpinionRequest>(app, "profiles/addopinion", (account, request) => this.GiveOpinion(account, request.ProfileId, request.Like, DateTime.UtcNow));
            this.Api<UpdateProfileLikesAndViewsRequest>(app, "profiles/updateProfileLikesAndViews", this.UpdateLikesAndViews);
            this.Api<ReportUnwantedContentRequest>(app, "profiles/report", this.Report);
            this.Api<ProfileRequest>(app, "profiles/get", (account, request) =>
            {
                Account other = this.state.FindByProfile(request.ProfileId);
                return other == null ? new EntityResponse<ProfileDetailsDto>(UnknownProfile) : new EntityResponse<ProfileDetailsDto>(Details<ProfileDetailsDto>(other.Profile));
            });

            this.Upload(app, "videos/upload", (account, query, data) =>
            {
                if (account.Profile == null || data.Length == 0)
                {
                    return new ServiceResponse(account.Profile == null ? NoProfile : "The video is empty.");
                }

                string file = this.StoreFile(Guid.NewGuid().ToString("N"), query["mimetype"], data);
                this.AcceptVideo(account, file);
                return new ServiceResponse();
            });
            this.Api<VideoPartsUploadRequest>(app, "videos/requestpartupload", (account, request) =>
            {
                if (account.Profile == null || request.VideoCount <= 0)
                {
                    return new VideoPartsUploadResponse(account.Profile == null ? NoProfile : "A video needs at least one part.");
                }

                var id = Guid.NewGuid();
                this.state.Uploads.Add(id, new VideoUpload { AccountId = account.Id, VideoCount = request.VideoCount });
                return new VideoPartsUploadResponse { VideoPartsUploadId = id };
            });
            this.Upload(app, "videos/partupload", this.UploadVideoPart);
        }

        private ServiceResponse CreateProfile(Account account, PersonalProfileDto request)
        {
            if (account.Profile != null)
            {
                return new EntityResponse<PersonalProfileDto>("This account already has a profile.");
            }

            request.Id = Guid.NewGuid();
            request.FullVideoUrl = null;
            request.MosaicVideoUrl = null;
            account.Profile = request;
            return new EntityResponse<PersonalProfileDto>(request);
        }

        private ServiceResponse UpdateProfile(Account account, PersonalProfileDto request)
        {
            if (account.Profile == null)
            {
                return new ServiceResponse(NoProfile);
            }

            request.Id = account.Profile.Id;
            request.FullVideoUrl = account.Profile.FullVideoUrl;
            request.MosaicVideoUrl = account.Profile.MosaicVideoUrl;
            account.Profile = request;
            return new ServiceResponse();
        }

        private ServiceResponse GetMatches(Account account, MatchRequest request)
        {
            PersonalProfileDto me = account.Profile;
            if (me == null)
            {
                return new EntitiesResponse<ProfileMatchDto>(NoProfile);
            }

            List<ProfileMatchDto> matches = this.state.Accounts.Values
                .Where(a => a.Profile != null && a.Profile.Id != me.Id && a.IsProfileVideoAccepted)
                .Where(a => this.state.GetOpinion(me.Id, a.Profile.Id) == null && Fits(me, a.Profile))
                .Select(a => new { a.Profile, Score = Fits(a.Profile, me) ? 1.0 : 0.5, Viewed = this.state.Views.TryGetValue((me.Id, a.Profile.Id), out DateTime viewed) ? viewed : DateTime.MinValue })
                .OrderByDescending(m => m.Score)
                .ThenBy(m => m.Viewed)
                .Take(request.Amount > 0 ? request.Amount : 32)
                .Select((m, index) =>
                {
                    ProfileMatchDto match = Details<ProfileMatchDto>(m.Profile);
                    match.ViewOrder = index + 1;
                    match.MatchScore = m.Score;
                    return match;
                })
                .ToList();
            return new EntitiesResponse<ProfileMatchDto>(matches);
        }

        private AddOpinionResponse GiveOpinion(Account account, Guid profileId, bool like, DateTime date)
        {
            PersonalProfileDto me = account.Profile;
            Account other = this.state.FindByProfile(profileId);
            if (me == null || other == null || profileId == me.Id)
            {
                return new AddOpinionResponse(me == null ? NoProfile : UnknownProfile);
            }

            Opinion current = this.state.GetOpinion(me.Id, profileId);
            bool newLike = like && current?.Like != true;
            if (newLike)
            {
                if (account.UsedLikes >= account.PurchasedLikes)
                {
                    return new AddOpinionResponse("You have no likes left. Buy likes to like this profile.");
                }

                account.UsedLikes++;
            }

            this.state.Opinions[(me.Id, profileId)] = new Opinion { Like = like, Date = date };
            var response = new AddOpinionResponse { OtherProfileId = profileId };
            if (like)
            {
                response.OtherOpinion = this.state.GetOpinion(profileId, me.Id)?.Like;
                if (newLike && response.OtherOpinion == true)
                {
                    this.state.Notify(account, "New match", string.Format("You and {0} like each other.", other.Profile.FirstName));
                    this.state.Notify(other, "New match", string.Format("You and {0} like each other.", me.FirstName));
                }
            }

            return response;
        }

        private ServiceResponse UpdateLikesAndViews(Account account, UpdateProfileLikesAndViewsRequest request)
        {
            if (account.Profile == null)
            {
                return new ServiceResponse(NoProfile);
            }

            foreach (UpdateProfileLastViewDate view in request.LastViewDates ?? Enumerable.Empty<UpdateProfileLastViewDate>())
            {
                this.state.Views[(account.Profile.Id, view.ProfileId)] = view.LastViewed;
            }

            string error = null;
            foreach (UpdateProfileOpinion opinion in request.Opinions ?? Enumerable.Empty<UpdateProfileOpinion>())
            {
                error = this.GiveOpinion(account, opinion.ProfileId, opinion.Like, opinion.OpinionDate).ErrorMessage ?? error;
            }

            return new ServiceResponse(error);
        }

        private ServiceResponse Report(Account account, ReportUnwantedContentRequest request)
        {
            Account other = this.state.FindByProfile(request.ProfileId);
            if (other == null)
            {
                return new ServiceResponse(UnknownProfile);
            }

            this.state.Reports.Add(new UnwantedReportListDto
            {
                Id = Guid.NewGuid(),
                ReporterProfileId = account.Profile?.Id ?? Guid.Empty,
                ReporterProfileName = account.FirstName + " " + account.LastName,
                ProfileId = request.ProfileId,
                ProfileName = other.Profile.FirstName + " " + other.Profile.LastName,
                Sent = DateTime.UtcNow,
                Message = request.Message
            });
            this.state.Print("Report from {0} about profile {1}: {2}", account.EmailAddress, request.ProfileId, request.Message);
            return new ServiceResponse();
        }

        private ServiceResponse UploadVideoPart(Account account, IQueryCollection query, byte[] data)
        {
            VideoUpload upload;
            Guid id;
            int position;
            int partCount;
            if (!Guid.TryParse(query["videoPartsUploadId"], out id) || !this.state.Uploads.TryGetValue(id, out upload) || upload.AccountId != account.Id)
            {
                return new ServiceResponse("Unknown video upload.");
            }

            if (!int.TryParse(query["position"], out position) || data.Length == 0)
            {
                return new ServiceResponse("The video part has no position or is empty.");
            }

            var clip = CutClip(data, query["startMs"], query["endMs"]);
            if (clip == null)
            {
                return new ServiceResponse("The video part cannot be decoded.");
            }

            upload.Parts[position] = clip.Value;
            if (upload.Parts.Count >= (int.TryParse(query["partcount"], out partCount) ? partCount : upload.VideoCount))
            {
                var first = upload.Parts.Values.First();
                string joined = string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3}\n", ClipHeader, first.Width, first.Height, upload.Parts.Values.Sum(p => p.Milliseconds));
                this.AcceptVideo(account, this.StoreFile(id.ToString("N"), query["mimetype"], Encoding.UTF8.GetBytes(joined)));
                this.state.Uploads.Remove(id);
            }

            return new ServiceResponse();
        }

        /// <summary>
        /// Reads a part, a clip as the recorder stand-in writes it ("placeholder video;width;height;milliseconds"), cut to
        /// its selection from startMs to endMs (the whole clip where they are not given); gives null for anything else.
        /// </summary>
        private static (int Width, int Height, int Milliseconds)? CutClip(byte[] data, string startMs, string endMs)
        {
            string[] fields = Encoding.UTF8.GetString(data).Split('\n')[0].Split(';');
            int width, height, length, start, end;
            if (fields.Length != 4 || fields[0] != ClipHeader || !int.TryParse(fields[1], out width) || !int.TryParse(fields[2], out height) || !int.TryParse(fields[3], out length))
            {
                return null;
            }

            start = int.TryParse(startMs, out start) ? Math.Max(0, Math.Min(start, length)) : 0;
            end = int.TryParse(endMs, out end) ? Math.Max(start, Math.Min(end, length)) : length;
            return (width, height, end - start);
        }

        private string StoreFile(string name, string mimeType, byte[] data)
        {
            mimeType = string.IsNullOrEmpty(mimeType) ? "video/mp4" : mimeType;
            string file = name + "." + mimeType.Split('/').Last();
            this.state.Files[file] = (data, mimeType);
            return file;
        }

        /// <summary>
        /// Takes a received profile video as accepted (standing in for moderation) and notifies the account.
        /// </summary>
        private void AcceptVideo(Account account, string file)
        {
            account.HasProfileVideo = true;
            account.IsProfileVideoAccepted = true;
            account.Profile.FullVideoUrl = this.state.BaseUrl + "videos/" + file;
            account.Profile.MosaicVideoUrl = account.Profile.FullVideoUrl;
            this.state.Notify(account, "Profile video accepted", "Your profile video is accepted and shown to others.");
        }
    }
}
