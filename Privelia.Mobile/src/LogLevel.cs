/*
 * Log severities with fixed values 0 to 3, rising from Debug to Error.
 */
using Privelia.Service.Domain;

namespace Privelia.Mobile
{
	[Preserve (Conditional = false)]
	public enum LogLevel
	{
		Debug = 0,
		Info = 1,
		Warning = 2,
		Error = 3
	}

   
}
