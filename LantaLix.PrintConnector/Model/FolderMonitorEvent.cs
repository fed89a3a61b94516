/*
 * Callback shape for folder monitoring that takes one path string per notification and returns
 * nothing.
 */
namespace LantaLix.PrintConnector.Model
{
	public delegate void FolderMonitorEvent(string path);
}
