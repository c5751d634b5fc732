using Android.Runtime;

[assembly: ResourceDesigner("Privelia.Mobile.Droid.Resource", IsApplication = true)]
