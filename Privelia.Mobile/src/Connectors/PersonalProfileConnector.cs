/*
 * Wraps the server's profile and video endpoints for the mobile app, sending each request through
 * the injected connector client. Every call catches failures, logs them, and returns a response
 * object carrying a localized error message instead of throwing, so callers check the response
 * rather than handling exceptions. The two video upload methods also run a background loop that
 * reports a cycling progress value until the upload ends. UploadVideoPart uses a static flag
 * shared by every instance to reject a second part upload while one is running.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Exceptions;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Connectors
{
    /// <summary>
    /// Preserve with Conditional set to false tells the Xamarin linker to keep this type and its
    /// members even when no code references them directly.
    /// </summary>
    [Preserve(Conditional = false)]
    public class PersonalProfileConnector : IPersonalProfileConnector
    {
        /// <summary>
        /// Public constant, so the same relative path can be read outside this class;
        /// GetProfileStatus is the only user shown here.
        /// </summary>
        public const string ProfilesProfilestatusUrl = "profiles/profilestatus";

        private readonly IConnectorClient client;

        private readonly ILocalFileService localFileService;

        /// <summary>
        /// Static, so it is shared by all instances in the process, not per connector. It is set
        /// while a part upload runs and is also the stop signal for that upload's progress loop.
        /// </summary>
        private static bool uploadInProgress;

        public PersonalProfileConnector(IConnectorClient client, ILocalFileService localFileService)
        {
            this.client = client;
            this.localFileService = localFileService;
        }

        public async Task<EntityResponse<PersonalProfileDto>> CreateProfile(PersonalProfileDto personalProfileDto)
        {
            try
            {
                return await client.InvokeApiAsync<PersonalProfileDto, EntityResponse<PersonalProfileDto>>("profiles/create", personalProfileDto);
            }
            catch (NoInternetConnectionException exc)
            {
                Logger.Current.Error("CreateProfile No internet connectivity", exc);
                return new EntityResponse<PersonalProfileDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("CreateProfile failed", exception);
                return new EntityResponse<PersonalProfileDto>(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<EntityResponse<PersonalProfileDto>> GetPersonalProfile()
        {
            try
            {
                return await client.InvokeApiAsync<EntityResponse<PersonalProfileDto>>("profiles/getpersonalprofile");
            }
            catch (NoInternetConnectionException exc)
            {
                Logger.Current.Error("GetPersonalProfile No internet connectivity", exc);
                return new EntityResponse<PersonalProfileDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("Getpersonalprofile failed", exception);
                return new EntityResponse<PersonalProfileDto>(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<EntityResponse<ProfileStatusDto>> GetProfileStatus()
        {
            try
            {
                return await client.InvokeApiAsync<EntityResponse<ProfileStatusDto>>(ProfilesProfilestatusUrl);
            }
            catch (NoInternetConnectionException exc)
            {
                Logger.Current.Error("GetProfileStatus No internet connectivity", exc);
                return new EntityResponse<ProfileStatusDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("GetProfileStatus failed", exception);
                return new EntityResponse<ProfileStatusDto>(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<ServiceResponse> UpdateProfile(PersonalProfileDto personalProfileDto)
        {
            try
            {
                return await client.InvokeApiAsync<PersonalProfileDto, ServiceResponse>("profiles/update", personalProfileDto);
            }
            catch (NoInternetConnectionException exc)
            {
                Logger.Current.Error("UpdateProfile No internet connectivity", exc);
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                // The profile Id is added to the log so the failing record can be identified.
                Logger.Current.Error("UpdateProfile failed with Id {0}", exception, personalProfileDto.Id);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<ServiceResponse> UploadVideo(string videoPath, int width, int height, string mimetype, Action<double> progressCallback)
        {
            // Declared outside the try so the finally block can cancel it.
            CancellationTokenSource cancellation = null;
            try
            {
                var updateArguments = new Dictionary<string, string>
                {
                    {"width", width.ToString()},
                    {"height", height.ToString()},
                    {"mimetype", mimetype}

                };

                // Captured by the background lambda, which is the only code that changes it after
                // this line.
                var percentage = 0;
                cancellation = new CancellationTokenSource();

                // Not awaited, so the loop runs alongside the upload. Its progress values do not
                // depend on bytes sent: the callback gets 0.0, 0.01, up to 1.0, then starts again.
                // That is about five seconds per cycle at one step every 50 ms.
                Task.Run(() =>
                {
                    while (!cancellation.IsCancellationRequested)
                    {
                        // Example: after the callback gets 1.0, percentage is 101. The next pass
                        // resets it to 0, so the reported value never goes above 1.0.
                        if (percentage > 100)
                        {
                            percentage = 0;
                        }
                        progressCallback(percentage++ / 100.0);

                        // Waiting on the token ends the delay as soon as cancellation is
                        // requested, so the loop stops without waiting out the full 50 ms.
                        Task.Delay(50, cancellation.Token).Wait(cancellation.Token);
                    }

                }, cancellation.Token);

                // The file stream is sent as the request body, and the width, height and mimetype
                // values are passed to the client alongside it.
                var response = await client.InvokeApiAsync<ServiceResponse>("videos/upload", new StreamContent(localFileService.GetFileStream(videoPath)), HttpMethod.Post, updateArguments);

                // Stops the progress loop before the result is returned on success; the finally
                // block covers the failure paths.
                cancellation.Cancel();
                return response;
            }
            catch (NoInternetConnectionException exc)
            {
                Logger.Current.Error("UploadVideo No internet connectivity", exc);
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("UploadVideo failed with Id {0}", exception, videoPath);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
            finally
            {
                cancellation?.Cancel();
            }
        }

        public async Task<VideoPartsUploadResponse> RequestVideoPartsUpload(VideoPartsUploadRequest request)
        {
            try
            {
                return await client.InvokeApiAsync<VideoPartsUploadRequest, VideoPartsUploadResponse>("videos/requestpartupload", request);
            }
            catch (NoInternetConnectionException exc)
            {
                Logger.Current.Error("RequestVideoPartsUpload No internet connectivity", exc);
                return new VideoPartsUploadResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("RequestVideoPartsUpload failed", exception);
                return new VideoPartsUploadResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Uploads one part of a video in a multipart upload. videoPartsUploadId comes from an
        /// earlier RequestVideoPartsUpload call, and position, partCount and the start and end
        /// times in milliseconds tell the server where this part belongs.
        /// </summary>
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
            Action<double> progressCallback)
        {
            // This early return is outside the try, so the finally does not clear the flag that
            // the running upload still owns.
            if (uploadInProgress)
            {
                return new ServiceResponse("Upload already started.");
            }
            uploadInProgress = true;
            try
            {
                var updateArguments = new Dictionary<string, string>
                {
                    {"videoPartsUploadId", videoPartsUploadId.ToString()},
                    {"position", position.ToString()},
                    {"width", width.ToString()},
                    {"height", height.ToString()},
                    {"startMs", startMs.ToString()},
                    {"endMs", endMs.ToString()},
                    {"mimetype", mimetype},
                    {"partcount", partCount.ToString()}

                };

                var percentage = 0;

                // Uses the static flag instead of a token, so this loop stops only when the
                // finally block clears uploadInProgress. It cycles from 0.0 to 1.0 the same way as
                // the loop in UploadVideo.
                Task.Run(() =>
                {
                    while (uploadInProgress)
                    {
                        if (percentage > 100)
                        {
                            percentage = 0;
                        }
                        progressCallback(percentage++ / 100.0);

                        Task.Delay(50).Wait();
                    }

                });

                var response = await client.InvokeApiAsync<ServiceResponse>("videos/partupload", new StreamContent(localFileService.GetFileStream(videoPath)), HttpMethod.Post, updateArguments);
                return response;
            }
            catch (NoInternetConnectionException exc)
            {
                Logger.Current.Error("UploadVideoPart No internet connectivity", exc);
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("UploadVideoPart failed with Id {0}", exception, videoPath);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
            finally
            {
                // Clearing the flag both allows the next part upload and ends the progress loop
                // after its current 50 ms delay.
                uploadInProgress = false;
            }
        }
    }
}
