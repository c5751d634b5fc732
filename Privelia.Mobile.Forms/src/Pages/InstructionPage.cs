/*
 * Gradient page holding its position in a sequence of instruction pages and the total page count.
 */
using Privelia.Mobile.Forms.ViewModels;

namespace Privelia.Mobile.Forms.Pages
{
    public class InstructionPage : GradientContentPage
    {
        public int PageNumber { get; set; }

        public int TotalPageNumber { get; set; }
    }
}
