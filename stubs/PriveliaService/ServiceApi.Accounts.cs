// Stand-in for the account routes of Privelia's back-end service: sign-up with a printed confirmation link, login, account details.
namespace PriveliaService
{
    using System;
    using System.Linq;

    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Routing;

    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;

    /// <content>
    /// The account routes.
    /// </content>
    public partial class ServiceApi
    {
        private void MapAccounts(IEndpointRouteBuilder app)
        {
            this.Public<RegistrationRequest>(app, "accounts/create", this.CreateAccount);
            this.Public<LoginRequest>(app, "auth/login", this.Login);
            this.Public<LoginRequest>(app, "accounts/resendconfirmationemail", this.ResendConfirmation);
            this.Public<ForgotPasswordRequest>(app, "accounts/forgotpassword", this.ForgotPassword);
            app.MapGet("api/accounts/confirm", (string token) =>
            {
                lock (this.state)
                {
                    Account account = this.state.Accounts.Values.FirstOrDefault(a => token != null && a.ConfirmationToken == token);
                    if (account == null)
                    {
                        return Results.NotFound("Unknown confirmation link.");
                    }

                    account.IsVerified = true;
                    return Results.Text("Your account " + account.EmailAddress + " is confirmed.");
                }
            });

            this.Api(app, "accounts/agreewithconditions", account =>
            {
                account.HasAgreedToConditions = true;
                return new ServiceResponse();
            });
            this.Api(app, "accounts/accountdetails", account => new EntityResponse<AccountDto>(new AccountDto
            {
                Id = account.Id,
                EmailAddress = account.EmailAddress,
                FirstName = account.FirstName,
                LastName = account.LastName,
                AccountType = AccountType.PriveliaAccount
            }));
            this.Api<UpdateIsLoggedInRequest>(app, "accounts/updateisloggedin", (account, request) =>
            {
                account.IsLoggedIn = request.IsLoggedIn;
                account.LastLoginDate = request.IsLoggedIn ? DateTime.UtcNow : account.LastLoginDate;
                return new ServiceResponse();
            });
            this.Api<ChangePasswordRequest>(app, "accounts/changepassword", this.ChangePassword);
            this.Api(app, "accounts/deleteaccount", this.DeleteAccount);
            this.Api<UserFeedbackRequest>(app, "accounts/feedbackgeneral", (account, request) => this.AddFeedback(account, "general", request));
            this.Api<UserFeedbackRequest>(app, "accounts/feedbackbug", (account, request) => this.AddFeedback(account, "bug", request));
            this.Upload(app, "accounts/uploaddiagnostics", (account, query, data) =>
            {
                this.state.Diagnostics.Add(data);
                this.state.Print("Diagnostics from {0} ({1} {2}, id {3}): {4} bytes", account.EmailAddress, query["manufacturer"], query["name"], query["id"], data.Length);
                return new ServiceResponse();
            });
        }

        private ServiceResponse CreateAccount(RegistrationRequest request)
        {
            if (string.IsNullOrWhiteSpace(request.EmailAddress) || !request.EmailAddress.Contains("@") || string.IsNullOrEmpty(request.Password))
            {
                return new EntityResponse<AccountDto>("An e-mail address and a password are required.");
            }

            if (this.state.FindByEmail(request.EmailAddress) != null)
            {
                return new EntityResponse<AccountDto>("An account with this e-mail address already exists.");
            }

            var account = new Account
            {
                Id = Guid.NewGuid(),
                EmailAddress = request.EmailAddress.Trim(),
                Password = request.Password,
                FirstName = request.FirstName,
                LastName = request.LastName,
                ConfirmationToken = Guid.NewGuid().ToString("N")
            };
            this.state.Accounts.Add(account.Id, account);
            this.PrintConfirmationLink(account);
            return new EntityResponse<AccountDto>(new AccountDto
            {
                Id = account.Id,
                EmailAddress = account.EmailAddress,
                FirstName = account.FirstName,
                LastName = account.LastName,
                AccountType = AccountType.PriveliaAccount
            });
        }

        private ServiceResponse Login(LoginRequest request)
        {
            Account account = this.state.FindByEmail(request.EmailAddress);
            if (account == null || account.Password != request.Password)
            {
                return new LoginResponse("The e-mail address or the password is wrong.");
            }

            if (!account.IsVerified)
            {
                return new LoginResponse("Your account is not confirmed yet. Open the link in the confirmation e-mail.")
                {
                    Status = this.state.GetStatus(account)
                };
            }

            string token = Guid.NewGuid().ToString("N");
            this.state.Tokens.Add(token, account.Id);
            account.LastLoginDate = DateTime.UtcNow;
            return new LoginResponse
            {
                UserId = account.Id.ToString(),
                AuthenticationToken = token,
                Status = this.state.GetStatus(account)
            };
        }

        private ServiceResponse ResendConfirmation(LoginRequest request)
        {
            Account account = this.state.FindByEmail(request.EmailAddress);
            if (account == null)
            {
                return new ServiceResponse("There is no account with this e-mail address.");
            }

            if (account.IsVerified)
            {
                return new ServiceResponse("This account is already confirmed.");
            }

            this.PrintConfirmationLink(account);
            return new ServiceResponse();
        }

        private ServiceResponse ForgotPassword(ForgotPasswordRequest request)
        {
            Account account = this.state.FindByEmail(request.EmailAddress);
            if (account == null)
            {
                return new ServiceResponse("There is no account with this e-mail address.");
            }

            account.Password = Guid.NewGuid().ToString("N").Substring(0, 10);
            this.state.Print("New password for {0}: {1}", account.EmailAddress, account.Password);
            return new ServiceResponse();
        }

        private ServiceResponse ChangePassword(Account account, ChangePasswordRequest request)
        {
            if (account.Password != request.OldPassword)
            {
                return new ServiceResponse("The current password is wrong.");
            }

            if (string.IsNullOrEmpty(request.NewPassword))
            {
                return new ServiceResponse("The new password is empty.");
            }

            account.Password = request.NewPassword;
            return new ServiceResponse();
        }

        private ServiceResponse DeleteAccount(Account account)
        {
            this.state.Accounts.Remove(account.Id);
            foreach (string token in this.state.Tokens.Where(t => t.Value == account.Id).Select(t => t.Key).ToList())
            {
                this.state.Tokens.Remove(token);
            }

            if (account.Profile != null)
            {
                Guid profileId = account.Profile.Id;
                foreach (var key in this.state.Opinions.Keys.Where(k => k.Item1 == profileId || k.Item2 == profileId).ToList())
                {
                    this.state.Opinions.Remove(key);
                }

                this.state.Messages.RemoveAll(m => m.SenderProfileId == profileId || m.ReceiverProfileId == profileId);
            }

            this.state.Notifications.Remove(account.Id);
            return new ServiceResponse();
        }

        private ServiceResponse AddFeedback(Account account, string kind, UserFeedbackRequest request)
        {
            if (string.IsNullOrWhiteSpace(request.Message))
            {
                return new ServiceResponse("The feedback is empty.");
            }

            this.state.Feedback.Add(kind + ": " + request.Message);
            this.state.Print("Feedback ({0}) from {1}: {2}", kind, account.EmailAddress, request.Message);
            return new ServiceResponse();
        }

        private void PrintConfirmationLink(Account account)
        {
            this.state.Print("Confirm {0}: {1}api/accounts/confirm?token={2}", account.EmailAddress, this.state.BaseUrl, account.ConfirmationToken);
        }
    }
}
