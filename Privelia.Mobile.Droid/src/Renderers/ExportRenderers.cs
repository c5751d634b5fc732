using Privelia.Mobile.Droid.Renderers;
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Controls.Dating;
using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Forms.Controls.ProfileVideo;
using Privelia.Mobile.Forms.Pages;
using Xamarin.Forms;

// The renderer of each Forms control the app renders itself.
[assembly: ExportRenderer(typeof(Editor), typeof(EditorRenderer))]
[assembly: ExportRenderer(typeof(Button), typeof(ButtonFontRenderer))]
[assembly: ExportRenderer(typeof(Entry), typeof(EntryFontRenderer))]
[assembly: ExportRenderer(typeof(Label), typeof(LabelFontRenderer))]
[assembly: ExportRenderer(typeof(GestureBox), typeof(GestureBoxRenderer))]
[assembly: ExportRenderer(typeof(GradientContentPage), typeof(GradientContentPageRenderer))]
[assembly: ExportRenderer(typeof(ScrollView), typeof(GradientScrollViewRenderer))]
[assembly: ExportRenderer(typeof(Frame), typeof(GradientFrameRenderer))]
[assembly: ExportRenderer(typeof(Privelia.Mobile.Forms.Pages.NavigationPage), typeof(NavigationPageRenderer))]
[assembly: ExportRenderer(typeof(RangeSlider), typeof(RangeSliderRenderer))]
[assembly: ExportRenderer(typeof(RoundedBoxView), typeof(RoundedBoxViewRenderer))]
[assembly: ExportRenderer(typeof(RoundedLabel), typeof(RoundedLabelViewRenderer))]
[assembly: ExportRenderer(typeof(TransparentHybridWebView), typeof(TransparentWebViewRenderer))]
[assembly: ExportRenderer(typeof(ValidationEntry), typeof(ValidationEntryRenderer))]
[assembly: ExportRenderer(typeof(VideoChatPlayer), typeof(VideoChatPlayerRenderer))]
[assembly: ExportRenderer(typeof(VideoPreviewPlayer), typeof(VideoPreviewPlayerRenderer))]
[assembly: ExportRenderer(typeof(VideoProfilePlayer), typeof(VideoProfilePlayerRenderer))]
[assembly: ExportRenderer(typeof(VideoScenePlayer), typeof(VideoScenePlayerRenderer))]
[assembly: ExportRenderer(typeof(VideoTile), typeof(VideoTileRenderer))]
[assembly: ExportRenderer(typeof(VideoRecordBox), typeof(VideoRecordBoxRenderer))]
[assembly: ExportRenderer(typeof(CircleImagePanGesture), typeof(CircleImagePanGestureRenderer))]
