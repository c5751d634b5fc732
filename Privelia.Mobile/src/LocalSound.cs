/*
 * Names the app's built-in sounds. Values count up from Button = 0, so Unlike is 15.
 */
namespace Privelia.Mobile
{
	public enum LocalSound
	{
		Button = 0,
		Dislike,
		Like,
		Match,
		NewMessage,
		NewMessage2,
		Notification,
		Reminder,
		SentMessage,
		Startup,
		Swipe,
		PopLow,
		PopHigh,
		Success,
		Buzzer,
		Unlike
	}

   
}
