/*
 * Outcome of an operation run: lists of errors and warnings, plus a typed Result in the generic
 * subclass.
 */
using System.Collections.Generic;

namespace LantaLix.PrintConnector
{
	public class OperationResult
	{
        public OperationResult()
        {
            ErrorList = new List<OperationError>();
            WarningList = new List<OperationError>();
        }

        public List<OperationError> ErrorList { get; set; }
		public List<OperationError> WarningList { get; set; }

		/// <summary>
		/// Both lists start empty, so both flags start false. Assigning null to ErrorList makes
		/// HasError throw.
		/// </summary>
		public bool HasError { get { return ErrorList.Count > 0; } }
		public bool HasWarning { get { return WarningList.Count > 0; } }
	}

	public class OperationResult<T> : OperationResult
	{
        public OperationResult()
        {
        }

        public OperationResult(T result)
            : this()
        {
            Result = result;
        }

		public T Result { get; set; }
	}
}
