/*
 * Holds one log record for the LogItems table: message, severity level, creation time and a
 * separate text form of that time.
 */
using System;

using SQLite.Net.Attributes;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;

namespace Privelia.Mobile.Model
{
	[Table ("LogItems")]
	[Preserve]
	public class LogItem : LocalEntity
	{
		public string Message { get; set; }

		public LogLevel Level { get; set; }

		public DateTime Created { get; set; }

		public string CreatedReadable { get; set; }
	}
}
