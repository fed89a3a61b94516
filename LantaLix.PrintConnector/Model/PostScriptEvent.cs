/*
 * Handler signature pairing a sender object with PostScriptEventArgs for notifications.
 */
namespace LantaLix.PrintConnector.Model
{
	public delegate void PostScriptEvent(object sender, PostScriptEventArgs args);
}
