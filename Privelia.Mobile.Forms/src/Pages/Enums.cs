/*
 * Holds the profile base page type, which has a standalone value and a wizard value.
 */
namespace Privelia.Mobile.Forms.Pages
{
    public class Enums
    {
        public enum ProfileBasePageType
        {
            StandAlone,
            Wizard
        }
    }
}
