/*
 * Defines three mutually exclusive color settings: full color, gray and monochrome.
 */
namespace LantaLix.PrintConnector.Model
{
	public enum ColorMode
	{
		Color,
		Gray,
		Monochrome
	}
}
