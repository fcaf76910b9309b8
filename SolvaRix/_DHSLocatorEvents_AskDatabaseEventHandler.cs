/*
 * Delegate for the parameterless AskDatabase event of _DHSLocatorEvents.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSLocatorEvents_AskDatabaseEventHandler();
}
