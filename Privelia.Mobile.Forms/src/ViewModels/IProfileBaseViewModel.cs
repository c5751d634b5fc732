/*
 * Profile view-model contract exposing read-only save-changes and cancel commands for binding.
 */
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels
{
    public interface IProfileBaseViewModel
    {
        Command SaveChangesCommand { get; }
        Command CancelCommand { get; }
    }
}
