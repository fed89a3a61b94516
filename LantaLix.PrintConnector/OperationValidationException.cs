/*
 * Exception carrying OperationError entries. Sub-commands throw it on failed validation, and the
 * executer turns it back into an error list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LantaLix.PrintConnector
{
    [Serializable]
    public class OperationValidationException : Exception
    {
        /// <summary>
        /// Null when the exception is built from a message alone; the executer then uses the
        /// message as its single error.
        /// </summary>
        public readonly IEnumerable<OperationError> ListErrors;

        public OperationValidationException( IEnumerable<OperationError> listErrors )
            : this( null, null, listErrors )
        {
        }

        public OperationValidationException( string message )
            : this( message, null, null )
        {
        }


        public OperationValidationException( string message, IEnumerable<OperationError> listErrors )
            : this( message, null, listErrors )
        {
        }



        /// <summary>
        /// Every public constructor chains here. With a null message, Exception supplies its
        /// default text.
        /// </summary>
        public OperationValidationException( string message, Exception innerException, IEnumerable<OperationError> listErrors )
            : base( message, innerException )
        {
            ListErrors = listErrors;
        }

        protected OperationValidationException( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
