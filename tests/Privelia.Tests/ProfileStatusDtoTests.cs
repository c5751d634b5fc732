/*
 * Checks with xUnit the rules of ProfileStatusDto and of the service response types. A helper
 * builds a status with every flag set and fresh ids. Each test then changes fields on it to show
 * which flag breaks validity, which fields count for equality, and how an error message decides
 * success.
 */
namespace Privelia.Tests
{
    using System;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Xunit;

    /// <summary>
    /// The rules of the domain model that the app's navigation and error handling rest on.
    /// </summary>
    public class ProfileStatusDtoTests
    {
        /// <summary>
        /// Every flag is true and both ids are new Guids, so two calls give statuses that differ in
        /// their ids.
        /// </summary>
        private static ProfileStatusDto ValidStatus()
        {
            return new ProfileStatusDto
            {
                ProfileId = Guid.NewGuid(),
                AccountId = Guid.NewGuid(),
                HasAccount = true,
                IsAccountVerified = true,
                HasAgreedToConditions = true,
                HasProfile = true,
                HasProfileVideo = true,
                IsProfileVideoAccepted = true
            };
        }

        [Fact]
        public void ProfileIsValidOnlyWithVerifiedAgreedAccountAndAcceptedVideo()
        {
            var status = ValidStatus();
            Assert.True(status.IsAccountValid);
            Assert.True(status.HasValidProfile);

            // Turning off video acceptance leaves the account valid but the profile invalid, so
            // HasValidProfile needs more than IsAccountValid.
            status.IsProfileVideoAccepted = false;
            Assert.True(status.IsAccountValid);
            Assert.False(status.HasValidProfile);

            // Withdrawing agreement breaks the account, and the profile with it.
            status.HasAgreedToConditions = false;
            Assert.False(status.IsAccountValid);
            Assert.False(status.HasValidProfile);
        }

        [Fact]
        public void StatusesAreEqualOnTheirFlagsButNotOnCounters()
        {
            var status = ValidStatus();
            var copy = ValidStatus();
            // Ids are copied because two fresh statuses would otherwise differ in them. The unread
            // count of 3 stays different to show counters are not compared.
            copy.ProfileId = status.ProfileId;
            copy.AccountId = status.AccountId;
            copy.UnreadChatMessages = 3;

            Assert.Equal(status, copy);
            Assert.Equal(status.GetHashCode(), copy.GetHashCode());

            // A single flag difference breaks equality, and comparing with null returns false
            // rather than throwing.
            copy.HasProfileVideo = false;
            Assert.NotEqual(status, copy);
            Assert.False(status.Equals(null));
        }

        [Fact]
        public void ResponseSucceedsOnlyWithoutErrorMessage()
        {
            // A response made without a message succeeds, and one made with a message fails.
            Assert.True(new ServiceResponse().Succeeded);
            Assert.False(new ServiceResponse("failed").Succeeded);

            // Wrapping a failed ServiceResponse carries its message into the entity response,
            // while an empty array still counts as success.
            var failed = new EntityResponse<AccountDto>(new ServiceResponse { ErrorMessage = "taken" });
            Assert.False(failed.Succeeded);
            Assert.Equal("taken", failed.ErrorMessage);
            Assert.True(new EntitiesResponse<AccountDto>(new AccountDto[0]).Succeeded);
        }
    }
}
