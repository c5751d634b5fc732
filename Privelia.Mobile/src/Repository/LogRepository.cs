using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;

namespace Privelia.Mobile.Repository
{
	/// <summary>
	/// Gives access to the log items in the database
	/// </summary>
	[Preserve( Conditional = false )]
	public class LogRepository : Repository<LogItem>, ILogRepository
	{
		/// <summary>
		/// Adds nothing to the base repository apart from fixing the entity type to LogItem.
		/// </summary>
		public LogRepository( IUnitOfWork unitOfWork ) : base( unitOfWork )
		{
		}
	}
}
