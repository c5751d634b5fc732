/*
 * Local store of video scenes addressed by integer position. EnsureVideoScenesAtPositions takes
 * the number of positions to cover.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface IVideoScenesRepository : IRepository<VideoScene>, IReadOnlyLocalRepository<VideoScene>
	{
		Task<List<VideoScene>> GetVideoScenes ();
		Task<VideoScene> GetVideoSceneOfPosition (int position);
		Task EnsureVideoScenesAtPositions (int positionCount);
	}
}
