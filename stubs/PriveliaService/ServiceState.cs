// Stand-in for the storage of Privelia's back-end service: accounts, profiles, opinions, chats, notifications and purchases in memory.
namespace PriveliaService
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Privelia.Service.Domain.Model;

    /// <summary>
    /// An account of the service, with its profile and its counters.
    /// </summary>
    public class Account
    {
        public Guid Id { get; set; }

        public string EmailAddress { get; set; }

        public string Password { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public bool IsVerified { get; set; }

        public string ConfirmationToken { get; set; }

        public bool HasAgreedToConditions { get; set; }

        public bool IsLoggedIn { get; set; }

        public DateTime? LastLoginDate { get; set; }

        public int HubConnections { get; set; }

        public PersonalProfileDto Profile { get; set; }

        public bool HasProfileVideo { get; set; }

        public bool IsProfileVideoAccepted { get; set; }

        public int PurchasedLikes { get; set; }

        public int UsedLikes { get; set; }
    }

    /// <summary>
    /// The opinion of one profile on another.
    /// </summary>
    public class Opinion
    {
        public bool Like { get; set; }

        public DateTime Date { get; set; }
    }

    /// <summary>
    /// A video upload in parts: the clip of each position, cut to its selection.
    /// </summary>
    public class VideoUpload
    {
        public Guid AccountId { get; set; }

        public int VideoCount { get; set; }

        public SortedDictionary<int, (int Width, int Height, int Milliseconds)> Parts { get; } = new SortedDictionary<int, (int, int, int)>();
    }

    /// <summary>
    /// The state of the service, in memory. Callers lock it while they read or change it.
    /// </summary>
    public class ServiceState
    {
        public ServiceState(TextWriter output)
        {
            this.Output = output;
        }

        /// <summary>
        /// Gets or sets the base URL of the service, ending with a slash.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Gets the writer of the service's console lines (confirmation links, new passwords, feedback).
        /// </summary>
        public TextWriter Output { get; }

        public Dictionary<Guid, Account> Accounts { get; } = new Dictionary<Guid, Account>();

        public Dictionary<string, Guid> Tokens { get; } = new Dictionary<string, Guid>();

        /// <summary>
        /// Gets the opinions keyed by (profile giving it, profile it is about).
        /// </summary>
        public Dictionary<(Guid, Guid), Opinion> Opinions { get; } = new Dictionary<(Guid, Guid), Opinion>();

        /// <summary>
        /// Gets the last view dates keyed by (viewing profile, viewed profile).
        /// </summary>
        public Dictionary<(Guid, Guid), DateTime> Views { get; } = new Dictionary<(Guid, Guid), DateTime>();

        public List<ChatMessageDto> Messages { get; } = new List<ChatMessageDto>();

        public HashSet<Guid> UnreadMessages { get; } = new HashSet<Guid>();

        public Dictionary<Guid, List<NotificationDto>> Notifications { get; } = new Dictionary<Guid, List<NotificationDto>>();

        public Dictionary<string, PurchaseItemDto> Purchases { get; } = new Dictionary<string, PurchaseItemDto>();

        public Dictionary<Guid, VideoUpload> Uploads { get; } = new Dictionary<Guid, VideoUpload>();

        public List<UnwantedReportListDto> Reports { get; } = new List<UnwantedReportListDto>();

        public List<string> Feedback { get; } = new List<string>();

        public List<byte[]> Diagnostics { get; } = new List<byte[]>();

        /// <summary>
        /// Gets the served files (uploaded videos) with their MIME type, by file name.
        /// </summary>
        public ConcurrentDictionary<string, (byte[] Data, string MimeType)> Files { get; } = new ConcurrentDictionary<string, (byte[], string)>();

        public Account FindByToken(string token)
        {
            Guid id;
            return token != null && this.Tokens.TryGetValue(token, out id) ? this.Accounts[id] : null;
        }

        public Account FindByEmail(string emailAddress)
        {
            return this.Accounts.Values.FirstOrDefault(a => string.Equals(a.EmailAddress, emailAddress?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public Account FindByProfile(Guid profileId)
        {
            return this.Accounts.Values.FirstOrDefault(a => a.Profile != null && a.Profile.Id == profileId);
        }

        /// <summary>
        /// Gets the opinion of one profile on another, or null.
        /// </summary>
        public Opinion GetOpinion(Guid from, Guid about)
        {
            Opinion opinion;
            return this.Opinions.TryGetValue((from, about), out opinion) ? opinion : null;
        }

        /// <summary>
        /// Tells whether both profiles like each other.
        /// </summary>
        public bool IsMatch(Guid profileId, Guid otherProfileId)
        {
            return this.GetOpinion(profileId, otherProfileId)?.Like == true && this.GetOpinion(otherProfileId, profileId)?.Like == true;
        }

        /// <summary>
        /// Gets the accounts whose profile matches the given profile.
        /// </summary>
        public IEnumerable<Account> GetMatches(Guid profileId)
        {
            return this.Accounts.Values.Where(a => a.Profile != null && a.Profile.Id != profileId && this.IsMatch(profileId, a.Profile.Id));
        }

        public ProfileStatusDto GetStatus(Account account)
        {
            Guid? profileId = account.Profile?.Id;
            return new ProfileStatusDto
            {
                ProfileId = profileId,
                AccountId = account.Id,
                HasAccount = true,
                IsAccountVerified = account.IsVerified,
                HasAgreedToConditions = account.HasAgreedToConditions,
                HasProfile = account.Profile != null,
                HasProfileVideo = account.HasProfileVideo,
                IsProfileVideoAccepted = account.IsProfileVideoAccepted,
                UnreadChatMessages = this.Messages.Count(m => m.ReceiverProfileId == profileId && this.UnreadMessages.Contains(m.Id)),
                UnreadNotifications = this.GetNotifications(account).Count(n => n.Read == null),
                PurchasedLikes = account.PurchasedLikes,
                UsedLikes = account.UsedLikes
            };
        }

        public List<NotificationDto> GetNotifications(Account account)
        {
            List<NotificationDto> notifications;
            if (!this.Notifications.TryGetValue(account.Id, out notifications))
            {
                notifications = this.Notifications[account.Id] = new List<NotificationDto>();
            }

            return notifications;
        }

        public void Notify(Account account, string title, string message)
        {
            this.GetNotifications(account).Add(new NotificationDto { Id = Guid.NewGuid(), Title = title, Message = message, Published = DateTime.UtcNow });
        }

        /// <summary>
        /// Prints a line on the service's console.
        /// </summary>
        public void Print(string format, params object[] args)
        {
            lock (this.Output)
            {
                this.Output.WriteLine(format, args);
                this.Output.Flush();
            }
        }
    }
}
