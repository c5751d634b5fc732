/*
 * Stores, in the PersonalProfile table, the shared profile fields plus a birth date, a city and
 * preferences: an optional preferred gender and start and end bounds for distance and age.
 */
using System;
using Xamarin.Forms;
using SQLite.Net.Attributes;
using Privelia.Mobile.Repository.Contracts;
using Newtonsoft.Json;
using Privelia.Service.Domain.Model;
using Privelia.Service.Domain;

namespace Privelia.Mobile.Model
{
	[Preserve]
	[Table ("PersonalProfile")]
	public class PersonalProfile : ProfileBase
	{
		public Gender? PreferredGender { get; set; }

		public DateTime BirthDate { get; set; }

		public string City { get; set; }

		public double PreferredDistanceStart { get; set; }

		public double PreferredDistanceEnd { get; set; }

		public int PreferredAgeStart { get; set; }

		public int PreferredAgeEnd { get; set; }
	}
}
