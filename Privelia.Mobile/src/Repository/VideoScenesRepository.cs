using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;

namespace Privelia.Mobile.Repository
{
	/// <summary>
	/// Gives access to the recorded scenes of the profile video in the database
	/// </summary>
	[Preserve( Conditional = false )]
	public class VideoScenesRepository : Repository<VideoScene>, IVideoScenesRepository
	{
		public VideoScenesRepository( IUnitOfWork unitOfWork ) : base( unitOfWork )
		{
		}

		/// <summary>
		/// Gets the scenes in the order of their position
		/// </summary>
		/// <returns>The scenes</returns>
		public async Task<List<VideoScene>> GetVideoScenes()
		{
			return await Connection.Table<VideoScene>().OrderBy( x => x.Position ).ToListAsync();
		}

		/// <summary>
		/// Gets the scene at the given position
		/// </summary>
		/// <param name="position">The position of the scene</param>
		/// <returns>The scene, or null when there is none at that position</returns>
		public Task<VideoScene> GetVideoSceneOfPosition( int position )
		{
			return Connection.Table<VideoScene>().Where( x => x.Position == position ).FirstOrDefaultAsync();
		}

		/// <summary>
		/// Adds an empty scene at each position from 1 up to the given count that has none yet
		/// </summary>
		/// <param name="positionCount">The number of positions</param>
		/// <returns>Task representing the asynchronous operation</returns>
		public async Task EnsureVideoScenesAtPositions( int positionCount )
		{
			// The scenes are loaded once. Scenes added in the loop never join the list, which is
			// fine because each position is checked only once.
			var videoScenes = await GetVideoScenes();
			for ( var position = 1; position <= positionCount; position++ )
			{
				// Positions are 1-based. Example: a count of 3 with scenes at 1 and 3 adds one
				// scene at 2. A count of 0 or less adds nothing, and scenes beyond the count are
				// kept.
				if ( videoScenes.All( x => x.Position != position ) )
				{
					await AddEntity( new VideoScene { Position = position } );
				}
			}
		}
	}
}
