/*
 * Runs an operation and reports the outcome as an OperationResult instead of throwing.
 * OnBeforeValidate runs first, then ValidateInput. Only when no errors come back do
 * OnBeforeExecute, Execute and OnExecuteSuccess follow. An OperationValidationException from
 * validation or execution becomes the result's ErrorList. Any other exception propagates, as does
 * anything thrown by OnBeforeValidate or OnBeforeExecute.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LantaLix.PrintConnector
{
    public class OperationExecuter<TDataContext>
    {
        public delegate void NotifyEventHandler( object sender, OperationEventArgs eventArgs );

        public event NotifyEventHandler CommandExecuted;
        protected virtual void OnCommandExecuted( OperationEventArgs e )
        {
            if( CommandExecuted != null )
                CommandExecuted( this, e );
        }

        /// <summary>
        /// An exception built from a message only has no list; its message becomes the one error.
        /// </summary>
        private static List<OperationError> ErrorsOf( OperationValidationException ex )
        {
            // The cast to Enum selects the constructor without a field name, so ErrorTC is null
            // and Params holds only the message.
            return ( ex.ListErrors ?? new[] { new OperationError( (Enum)null, ex.Message ) } ).ToList();
        }

        public OperationResult<T> ExecuteCommand<T>( OperationBase<T> operation )
        {
            OperationResult<T> result = new OperationResult<T>();

            operation.OnBeforeValidate();

            try
            {
                // ValidateInput must return a non-null list, since HasError reads its Count.
                result.ErrorList = operation.ValidateInput();
            }
            catch( OperationValidationException ex )
            {
                result.ErrorList = ErrorsOf( ex );
            }

            if( !result.HasError )
            {
                operation.OnBeforeExecute();

                try
                {
                    // If Execute throws, Result keeps its default value and OnExecuteSuccess is
                    // skipped.
                    result.Result = operation.Execute();

                    operation.OnExecuteSuccess();
                }
                catch( OperationValidationException ex )
                {
                    result.ErrorList = ErrorsOf( ex );
                }

                // The event fires only when validation passed, even if Execute then threw a
                // validation exception.
                if( CommandExecuted != null )
                    OnCommandExecuted( new OperationEventArgs( operation.GetType().Name ) );
            }

            return result;
        }

        /// <summary>
        /// This overload discards the value Execute returns, so the result carries only errors and
        /// warnings.
        /// </summary>
        public OperationResult ExecuteCommand( OperationBase<TDataContext> operation )
        {
            OperationResult result = new OperationResult();

            operation.OnBeforeValidate();

            try
            {
                result.ErrorList = operation.ValidateInput();
            }
            catch( OperationValidationException ex )
            {
                result.ErrorList = ErrorsOf( ex );
            }

            if( !result.HasError )
            {
                operation.OnBeforeExecute();

                try
                {
                    operation.Execute();

                    operation.OnExecuteSuccess();
                }
                catch( OperationValidationException ex )
                {
                    result.ErrorList = ErrorsOf( ex );
                }
            }

            // Unlike the generic overload, the event fires even when validation failed.
            if( CommandExecuted != null )
                OnCommandExecuted( new OperationEventArgs( operation.GetType().Name ) );

            return result;
        }
    }
}
