/*
 * Previews a set of video scenes one after another, playing each filled scene from its
 * SelectionStart towards its SelectionEnd in Position order. Setting VideoScenes picks a filled
 * scene and loads it; when a scene passes its selection end or its file ends, the next filled
 * scene with a higher Position is loaded and played. After the last one it wraps to the first
 * scene and loads it without playing. Each load passes the filled scenes in Position order as the
 * list, so the base class reports progress across all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Java.Lang;
using XLabs.Ioc;


namespace Privelia.Mobile.Droid.Views
{
    public sealed class VideoPreviewPlayerView : LocalVideoPlayerView
    {
        /// <summary>
        /// Holds the scenes as set, filled or not; the base class keeps its own ordered list of
        /// filled scenes.
        /// </summary>
        private IList<VideoScene> videoScenes;
        private VideoScene currentScene;

        /// <summary>
        /// Decides whether OnReadyToPlay starts the scene once prepared; false after wrapping to
        /// the first scene.
        /// </summary>
        private bool startPlay;

        public VideoPreviewPlayerView(Context context) : base(context)
        {
            fileService = Resolver.Resolve<ILocalFileService>();
        }

        #region Properties
        public IList<VideoScene> VideoScenes
        {
            get
            {
                return videoScenes;
            }
            set
            {
                videoScenes = value;
                // If currentScene is already set, this continues after that scene's Position
                // rather than starting over.
                CompileVideosAndLoadPlayer();
            }
        }
        #endregion

        #region Protected methods
        protected override void OnPlayingTimeElapsed()
        {
            // A SelectionEnd below 0.1 or before SelectionStart sets no end limit, so the scene
            // runs to the file's end and OnComplete advances it.
            if (currentScene.SelectionEnd < 0.1 || currentScene.SelectionEnd < currentScene.SelectionStart)
            {
                return;
            }
            if (PositionInSeconds >= currentScene.SelectionEnd)
            {
                Pause();
                if (currentScene != null)
                {
                    CompileVideosAndLoadPlayer();
                }
            }
        }

        protected override void OnComplete()
        {
            base.OnComplete();
            Pause();
            if (currentScene != null)
            {
                CompileVideosAndLoadPlayer();
            }
        }

        protected override void OnReadyToPlay()
        {
            // Every prepared scene is positioned at its SelectionStart, in seconds, before the
            // optional auto-play.
            SeekTo(TimeSpan.FromSeconds(currentScene.SelectionStart));

            base.OnReadyToPlay();
            if (startPlay)
            {
                Play();
            }
        }
        #endregion

        private void CompileVideosAndLoadPlayer()
        {
            try
            {
                if (videoScenes != null && videoScenes.Count > 0)
                {
                    if (currentScene == null)
                    {
                        // First pick: the filled scene with the lowest Position.
                        currentScene = VideoScenes.Where(v => v.IsFilled).OrderBy(v => v.Position).FirstOrDefault();
                        startPlay = true;
                    }
                    else
                    {
                        currentScene = VideoScenes.Where(v => v.IsFilled && v.Position > currentScene.Position).OrderBy(v => v.Position).FirstOrDefault();
                        if (currentScene != null)
                        {
                            startPlay = true;
                        }
                        else
                        {
                            // No later scene: wrap to the first one and do not auto-play.
                            currentScene = VideoScenes.Where(v => v.IsFilled).OrderBy(v => v.Position).FirstOrDefault();
                            startPlay = false;
                        }
                    }

                    if (currentScene == null || string.IsNullOrWhiteSpace(currentScene.Filename))
                    {
                        LoadPlayerItem(null, null);
                        return;
                    }

                    var filePath = fileService.GetLocalFileName(currentScene.Filename);
                    // If the file is absent nothing is loaded and the player is left as it was.
                    if (!System.IO.File.Exists(filePath))
                    {
                        return;
                    }

                    LoadPlayerItem(currentScene, VideoScenes.Where(v => v.IsFilled).OrderBy(v => v.Position).ToList());
                }
            }
            catch (Java.Lang.Exception ex)
            {
                Logger.Current.Error("Error while creating new builder and start to play", ex);
            }
        }
    }
}
