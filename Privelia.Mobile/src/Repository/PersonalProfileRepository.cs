using System.Threading.Tasks;

using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;

namespace Privelia.Mobile.Repository
{
	/// <summary>
	/// Permet l'accès aux profils personnelles en base de données
	/// </summary>
	[Preserve( Conditional = false )]
	public class PersonalProfileRepository : Repository<PersonalProfile>, IPersonalProfileRepository
	{
		public PersonalProfileRepository( IUnitOfWork unitOfWork ) : base( unitOfWork )
		{
		}

		/// <summary>
		/// Récupère les données personelle de l'utilisateur
		/// </summary>
		/// <returns>Les données personelle de l'utilisateur</returns>
		public Task<PersonalProfile> GetPersonalProfile()
		{
			// Takes the first row with no ordering, so one stored profile is expected; resolves to
			// null when none is stored.
			return Connection.Table<PersonalProfile>().FirstOrDefaultAsync();
		}
	}
}
