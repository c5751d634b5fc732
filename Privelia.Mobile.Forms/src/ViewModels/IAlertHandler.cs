using System.Threading.Tasks;

namespace Privelia.Mobile.Forms.ViewModels
{
    /// <summary>
    /// Dialogs sit behind this interface so view models can await them. The action sheet returns
    /// the chosen button's text, so callers match the result against the same strings they passed
    /// in.
    /// </summary>
    public interface IAlertHandler
    {
        /// <summary>
        /// Displays an alert dialog to the user with a message and a cancel button.
        /// </summary>
        /// <param name="title">Title for the dialog.</param>
        /// <param name="message">Message to be displayed.</param>
        /// <param name="cancel">The text to be displayed on the 'Cancel' button.</param>
        Task DisplayAlert(string title, string message, string cancel);

        /// <summary>Displays an alert dialog to the user with a message and two buttons.</summary>
        /// <returns><para>A <see cref="T:System.Threading.Tasks.Task`1" /> that returns true if the first option ("OK") was chosen.</para></returns>
        /// <param name="title">Title of the dialog</param>
        /// <param name="message">Message to be displayed</param>
        /// <param name="accept">Text to be displayed on the 'Accept' button</param>
        /// <param name="cancel">Text to be displayed on the 'Cancel' button</param>
        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);

        /// <summary>Displays an action sheet.</summary>
        /// <returns><para>A <see cref="T:System.Threading.Tasks.Task`1" /> that returns the text of the button that was selected.</para></returns>
        /// <param name="title">Title to be displayed in the dialog</param>
        /// <param name="cancel">The text to be displayed as the Cancel option.</param>
        /// <param name="destruction">The text to be displayed as a destructive option.</param>
        /// <param name="buttons">The labels to be displayed on the buttons</param>
        Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons);
    }
}
