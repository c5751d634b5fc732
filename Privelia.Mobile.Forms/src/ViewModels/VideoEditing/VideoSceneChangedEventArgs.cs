namespace Privelia.Mobile.Forms.ViewModels.VideoEditing
{
    using System;
    using Privelia.Mobile.Model;

    /// <summary>
    /// The scene whose video changed.
    /// </summary>
    public class VideoSceneChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The receiver uses this reference as it is. SceneEditViewModel adopts it as its current
        /// scene.
        /// </summary>
        private readonly VideoScene scene;

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoSceneChangedEventArgs"/> class.
        /// </summary>
        /// <param name="scene">The changed scene.</param>
        public VideoSceneChangedEventArgs(VideoScene scene)
        {
            this.scene = scene;
        }

        /// <summary>
        /// Gets the changed scene.
        /// </summary>
        public VideoScene Scene
        {
            get { return this.scene; }
        }
    }
}
