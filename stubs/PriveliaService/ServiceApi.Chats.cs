// Stand-in for the chat, notification and purchase routes of Privelia's back-end service.
namespace PriveliaService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.AspNetCore.Routing;

    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;

    /// <content>
    /// The chat, notification and purchase routes.
    /// </content>
    public partial class ServiceApi
    {
        private const string NotMatched = "This profile is not one of your matches.";

        private void MapChats(IEndpointRouteBuilder app)
        {
            this.Api(app, "chat/availableprofiles", account => account.Profile == null
                ? new EntitiesResponse<ChatProfileDto>(NoProfile)
                : new EntitiesResponse<ChatProfileDto>(this.state.GetMatches(account.Profile.Id).Select(a => this.GetChatProfile(account.Profile.Id, a)).ToList()));
            this.Api<GetChatProfileRequest>(app, "chat/chatprofile", (account, request) =>
            {
                Account other = this.state.FindByProfile(request.ChatProfileId);
                return account.Profile == null || other == null || !this.state.IsMatch(account.Profile.Id, request.ChatProfileId)
                    ? new EntityResponse<ChatProfileDto>(NotMatched)
                    : new EntityResponse<ChatProfileDto>(this.GetChatProfile(account.Profile.Id, other));
            });
            this.Api<IsProfileOnlineRequest>(app, "chat/isonline", (account, request) =>
            {
                Account other = this.state.FindByProfile(request.ChatProfileId);
                return other == null
                    ? new IsProfileOnlineResponse(UnknownProfile)
                    : new IsProfileOnlineResponse { Online = other.IsLoggedIn, LastLoggedInDateTime = LastSeen(other) };
            });
            this.Api<GetChatMessagesRequest>(app, "chat/getchatmessagesforprofile", this.GetChatMessages);

            this.Api<GetNotificationsRequest>(app, "notifications/get", (account, request) => new EntitiesResponse<NotificationDto>(
                this.state.GetNotifications(account).Where(n => n.Published >= request.StartDate).OrderBy(n => n.Published).ToList()));
            this.Api<UpdateNotificationsReadRequest>(app, "notifications/updateread", (account, request) =>
            {
                foreach (UpdateNotificationInfo read in request.Notifications ?? Enumerable.Empty<UpdateNotificationInfo>())
                {
                    NotificationDto notification = this.state.GetNotifications(account).FirstOrDefault(n => n.Id == read.NotificationId);
                    if (notification != null)
                    {
                        notification.Read = read.ReadDate;
                    }
                }

                return new ServiceResponse();
            });

            this.Api(app, "purchases/getpurchaseitemsforprofile", account => account.Profile == null
                ? new EntitiesResponse<PurchaseItemDto>(NoProfile)
                : new EntitiesResponse<PurchaseItemDto>(this.state.Purchases.Values.Where(p => p.ProfileId == account.Profile.Id).OrderByDescending(p => p.PurchaseDate).ToList()));
            this.Api<PurchaseTransactionRequest>(app, "purchases/updateTransaction", this.UpdateTransaction);
        }

        /// <summary>
        /// Gives the time the service last saw the account active: now while it has the chat hub open, else its last login.
        /// </summary>
        private static DateTime? LastSeen(Account account)
        {
            return account.HubConnections > 0 ? DateTime.UtcNow : account.LastLoginDate;
        }

        private ChatProfileDto GetChatProfile(Guid myProfileId, Account other)
        {
            Guid otherId = other.Profile.Id;
            ChatMessageDto last = this.state.Messages.LastOrDefault(m => (m.SenderProfileId == myProfileId && m.ReceiverProfileId == otherId) || (m.SenderProfileId == otherId && m.ReceiverProfileId == myProfileId));
            DateTime matched = new[] { this.state.GetOpinion(myProfileId, otherId).Date, this.state.GetOpinion(otherId, myProfileId).Date }.Max();

            ChatProfileDto profile = Details<ChatProfileDto>(other.Profile);
            profile.IsLoggedIn = other.IsLoggedIn;
            profile.LastLoginDate = LastSeen(other);
            profile.LastMessage = last?.Message;
            profile.LastMessageDate = last?.Sent ?? matched;
            profile.LastInteraction = profile.LastMessageDate;
            profile.LastMessageReceived = last != null && last.SenderProfileId == otherId;
            return profile;
        }

        private ServiceResponse GetChatMessages(Account account, GetChatMessagesRequest request)
        {
            if (account.Profile == null || !this.state.IsMatch(account.Profile.Id, request.ChatProfileId))
            {
                return new EntitiesResponse<ChatMessageDto>(NotMatched);
            }

            Guid me = account.Profile.Id;
            List<ChatMessageDto> messages = this.state.Messages
                .Where(m => (m.SenderProfileId == me && m.ReceiverProfileId == request.ChatProfileId) || (m.SenderProfileId == request.ChatProfileId && m.ReceiverProfileId == me))
                .ToList();
            int last = request.LastChatId == null ? -1 : messages.FindIndex(m => m.Id == request.LastChatId.Value);
            foreach (ChatMessageDto message in messages.Where(m => m.ReceiverProfileId == me))
            {
                this.state.UnreadMessages.Remove(message.Id);
            }

            return new EntitiesResponse<ChatMessageDto>(messages.Skip(last + 1).ToList());
        }

        private ServiceResponse UpdateTransaction(Account account, PurchaseTransactionRequest request)
        {
            if (account.Profile == null || string.IsNullOrWhiteSpace(request.TransactionIdentifier))
            {
                return new EntityResponse<PurchaseItemDto>(account.Profile == null ? NoProfile : "The transaction has no identifier.");
            }

            PurchaseItemDto item;
            if (!this.state.Purchases.TryGetValue(request.TransactionIdentifier, out item))
            {
                item = new PurchaseItemDto
                {
                    Id = Guid.NewGuid(),
                    ProfileId = account.Profile.Id,
                    PurchaseKey = request.TransactionIdentifier,
                    PurchaseDate = request.TransactionDate ?? DateTime.UtcNow,
                    TransactionState = PaymentTransactionState.Purchasing
                };
                this.state.Purchases.Add(request.TransactionIdentifier, item);
            }
            else if (item.ProfileId != account.Profile.Id)
            {
                return new EntityResponse<PurchaseItemDto>("This transaction belongs to another profile.");
            }

            bool newlyPurchased = item.TransactionState != PaymentTransactionState.Purchased && request.TransactionState == PaymentTransactionState.Purchased;
            item.Description = request.Description ?? request.Title ?? item.Description;
            item.ProductIdentifier = request.ProductIdentifier ?? item.ProductIdentifier;
            item.FormattedPrice = request.FormattedPrice ?? item.FormattedPrice;
            item.Quantity = request.Quantity ?? item.Quantity;
            item.TransactionState = request.TransactionState;
            item.Error = request.Error;
            item.UpdateDate = DateTime.UtcNow;
            if (newlyPurchased)
            {
                account.PurchasedLikes += item.Quantity;
            }

            return new EntityResponse<PurchaseItemDto>(item);
        }
    }
}
