/*
 * Checks email strings against a case-insensitive pattern.
 */
using System.Text.RegularExpressions;

namespace Privelia.Mobile.Utils
{
	public static class ValidationHelper
	{

		public static bool IsValidEmailAddress (string email)
		{

			return 
				!string.IsNullOrEmpty (email) &&
				Regex.IsMatch (email, 
					@"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);
		}
	
	}
}
