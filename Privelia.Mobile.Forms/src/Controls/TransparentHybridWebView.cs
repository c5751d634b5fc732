/*
 * Subclasses XLabs HybridWebView and adds no members, giving it a distinct type.
 */
using Xamarin.Forms;

using XLabs.Forms.Controls;

namespace Privelia.Mobile.Forms.Controls
{
	public class TransparentHybridWebView : HybridWebView
    {
	    public TransparentHybridWebView()
	    {
	    }
	} 
}
