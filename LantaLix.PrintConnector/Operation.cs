/*
 * Operation without a result value; the void ExecuteSubCommand overload runs it.
 */
namespace LantaLix.PrintConnector
{
	public abstract class Operation : BaseOperation
	{
		public abstract void Execute();
	}
}
