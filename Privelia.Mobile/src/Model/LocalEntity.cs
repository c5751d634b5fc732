using System;
using Privelia.Mobile.Repository.Contracts;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    /// <summary>
    /// An entity kept in the local database, marked dirty while the service has not yet received its changes.
    /// </summary>
    public abstract class LocalEntity : ILocalEntity
    {
        /// <summary>
        /// Every new entity gets a fresh Guid here, so inserts never set Id themselves; IsDirty
        /// starts false.
        /// </summary>
        protected LocalEntity()
        {
            this.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Gets or sets the identifier; a new entity gets a new one.
        /// </summary>
        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entity changed since it was last synchronized.
        /// </summary>
        public bool IsDirty { get; set; }
    }
}
