/*
 * First step of the profile wizard: Save moves forward through ShowNextPage and Cancel moves back
 * through ShowPreviousPage, each command disabling itself while its navigation is awaited.
 */
using System;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels
{
    public class InstructionViewModel : ProfileBaseViewModel
    {
        private Command saveChangesCommand;

        private Command cancelCommand;
        public InstructionViewModel()
        {
        }
        public override Command SaveChangesCommand
        {
            get
            {
                // The command is built on first read and cached, so every read returns the same
                // instance whose CanExecute state the lambda toggles.
                return saveChangesCommand ?? (saveChangesCommand = new Command(
                    async () =>
                    {
                        // Setting the inherited flag before ChangeCanExecute makes the predicate
                        // return false, so a second tap is blocked while the page push is awaited.
                        IsCommandExecuting = true;
                        SaveChangesCommand.ChangeCanExecute();

                        await ShowNextPage();

                        IsCommandExecuting = false;
                        SaveChangesCommand.ChangeCanExecute();
                    },
                            () => !IsCommandExecuting));
            }
        }

        public override Command CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new Command(
                    async () =>
                    {
                        IsCommandExecuting = true;
                        CancelCommand.ChangeCanExecute();

                        await ShowPreviousPage();

                        IsCommandExecuting = false;
                        CancelCommand.ChangeCanExecute();
                    },
                            () => !IsCommandExecuting));
            }
        }
    }
}
