/*
 * Operation whose Execute returns a TResult, run by the executer or as a sub-command.
 */
namespace LantaLix.PrintConnector
{
	public abstract class OperationBase<TResult> : BaseOperation
	{
		public abstract TResult Execute();
	}
}
