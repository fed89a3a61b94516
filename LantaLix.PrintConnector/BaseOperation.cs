/*
 * Base for operations: the hooks do nothing and ValidateInput returns an empty list unless
 * overridden. ExecuteSubCommand runs a sub-operation in the same order as the executer:
 * OnBeforeValidate, ValidateInput, OnBeforeExecute, Execute, OnExecuteSuccess.
 */
using System.Collections.Generic;

namespace LantaLix.PrintConnector
{
	public abstract class BaseOperation
	{
        public virtual List<OperationError> ValidateInput()
		{
			return new List<OperationError>();
		}

		public virtual void OnBeforeExecute()
		{
		}

		public virtual void OnExecuteSuccess()
		{
		}

		public virtual void OnBeforeValidate()
		{
		}

		protected virtual void InitializeContext()
		{
		}

		public T ExecuteSubCommand<T>( OperationBase<T> suboperation )
		{
			suboperation.OnBeforeValidate();
			var errorList = suboperation.ValidateInput();

			// Errors are thrown here, not returned, so OnBeforeExecute is skipped. A sub-command
			// failing inside an executed operation's Execute is caught by the executer and becomes
			// the outer result's ErrorList.
			if( errorList.Count > 0 )
				throw new OperationValidationException( errorList );

			suboperation.OnBeforeExecute();
			var result = suboperation.Execute();
			suboperation.OnExecuteSuccess();

			return result;
		}

		public void ExecuteSubCommand( Operation suboperation )
		{
			suboperation.OnBeforeValidate();
			var errorList = suboperation.ValidateInput();

			if( errorList.Count > 0 )
				throw new OperationValidationException( errorList );

			suboperation.OnBeforeExecute();
			suboperation.Execute();
			suboperation.OnExecuteSuccess();
		}
	}
}
