/*
 * Contract for a printer with a settable name that prints a source file using the given stamp
 * bytes.
 */
namespace LantaLix.PrintConnector.Model
{
	public interface IPrinter
	{
		string Name
		{
			get;
			set;
		}

		void Print(string sourceFile, byte[] stamp);
	}
}
