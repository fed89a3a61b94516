/*
 * Handler signature taking a single ToastEventArgs argument and no sender.
 */
namespace LantaLix.PrintConnector.Model
{
	public delegate void ToastEventHandler(ToastEventArgs args);
}
