/*
 * Holds the single log entry shown on the debug log detail page, which the overview's
 * OpenLogCommand assigns to LogItem while navigating.
 */
namespace Privelia.Mobile.Forms.ViewModels
{
    using Privelia.Mobile.Model;


    public class LogsViewModel : NavigationViewModel
    {
        private LogItem logItem;

        public LogsViewModel()
        {
            this.Title = "Debug logitem";
        }

        public LogItem LogItem
        {
            get
            {
                return this.logItem;
            }
            set
            {
                this.SetProperty(ref this.logItem, value);
            }
        }
    }
}
