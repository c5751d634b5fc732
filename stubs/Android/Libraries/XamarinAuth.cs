// Stand-in for Xamarin.Auth (Account, AccountStore): accounts are kept per service in a file in the app's folder.
namespace Xamarin.Auth
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.Json;
    using Android.Content;

    /// <summary>
    /// A user name with properties (tokens and details) kept for a service.
    /// </summary>
    public class Account
    {
        public Account(string username)
        {
            this.Username = username;
            this.Properties = new Dictionary<string, string>();
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; private set; }
    }

    /// <summary>
    /// Keeps accounts per service, in the file "accounts.json" of the app's folder.
    /// </summary>
    public class AccountStore
    {
        private static readonly object FileLock = new object();
        private readonly string path;

        private AccountStore(string path)
        {
            this.path = path;
        }

        public static AccountStore Create(Context context)
        {
            return new AccountStore(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "accounts.json"));
        }

        public IEnumerable<Account> FindAccountsForService(string serviceId)
        {
            lock (FileLock)
            {
                return this.Load().Where(e => e.Service == serviceId).Select(e => e.ToAccount()).ToList();
            }
        }

        /// <summary>
        /// Keeps an account for a service, replacing the one with the same user name.
        /// </summary>
        public void Save(Account account, string serviceId)
        {
            lock (FileLock)
            {
                var entries = this.Load();
                entries.RemoveAll(e => e.Service == serviceId && e.Username == account.Username);
                entries.Add(new Entry { Service = serviceId, Username = account.Username, Properties = new Dictionary<string, string>(account.Properties) });
                this.Store(entries);
            }
        }

        public void Delete(Account account, string serviceId)
        {
            lock (FileLock)
            {
                var entries = this.Load();
                entries.RemoveAll(e => e.Service == serviceId && e.Username == account.Username);
                this.Store(entries);
            }
        }

        private List<Entry> Load()
        {
            return File.Exists(this.path) ? JsonSerializer.Deserialize<List<Entry>>(File.ReadAllText(this.path)) : new List<Entry>();
        }

        private void Store(List<Entry> entries)
        {
            File.WriteAllText(this.path, JsonSerializer.Serialize(entries));
        }

        private sealed class Entry
        {
            public string Service { get; set; }

            public string Username { get; set; }

            public Dictionary<string, string> Properties { get; set; }

            public Account ToAccount()
            {
                var account = new Account(this.Username);
                foreach (var property in this.Properties)
                {
                    account.Properties.Add(property.Key, property.Value);
                }

                return account;
            }
        }
    }
}
