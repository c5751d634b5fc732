namespace Privelia.Mobile.Forms.Controls
{
    /// <summary>
    /// The app's name and slogan, shown behind the dating mosaic and at the end of the instructions.
    /// </summary>
    public class Slogan : PriveliaLogo
    {
    }
}
