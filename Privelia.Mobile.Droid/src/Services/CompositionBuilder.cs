/*
 * Looks up local file paths for the filled video scenes it is given, exposes a composition step
 * that reports true, and resolves the path of the fixed scene result file, all through the
 * injected local file service.
 */
using System.Collections.Generic;
using System.Linq;
using Privelia.Mobile.Services.Contracts;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Droid.Services
{
    public class CompositionBuilder
    {
        private const double TransitionDuration = 0.7;
        private const string SceneResultFileName = "sceneresult.mp4";

        private readonly ILocalFileService fileService;
        private readonly List<CompositionScene> scenes = new List<CompositionScene>();

        /// <summary>
        /// Only scenes whose IsFilled is true are visited, and each one's Filename is passed to the
        /// file service to get a local file name.
        /// </summary>
        public CompositionBuilder(IEnumerable<VideoScene> videoScenes, ILocalFileService fileService)
        {
            this.fileService = fileService;

            foreach (var videoScene in videoScenes.Where(p => p.IsFilled))
            {
                var localFileName = fileService.GetLocalFileName(videoScene.Filename);
            }
        }

        public void Test()
        {
        }

        public bool BuildTransitionComposition()
        {
            return true;
        }

        /// <summary>
        /// The fixed result name is resolved through the file service on every call rather than
        /// being stored.
        /// </summary>
        public string ResultFileName()
        {
            return fileService.GetLocalFileName(SceneResultFileName);
        }
    }

    public class CompositionScene
    {
        public CompositionScene()
        {
            
        }
    }
}
