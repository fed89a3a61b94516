/*
 * Checks how OperationExecuter and sub-commands report errors from OperationBase subclasses.
 * Errors returned by ValidateInput stop Execute from running and come back in the result's
 * ErrorList. A validation exception thrown from Execute becomes one error that carries its
 * message. A sub-command's validation failure is thrown as OperationValidationException instead of
 * being returned.
 */
using LantaLix.PrintConnector;
using System.Collections.Generic;
using Xunit;

namespace LantaLix.Tests
{
    public class OperationTests
    {
        private enum Error
        {
            NameMissing
        }

        private class NamedOperation : OperationBase<string>
        {
            public string Name;
            public bool Executed;

            /// <summary>
            /// Keeps the base class's errors and adds one for Name when it is null or empty, tagged
            /// with the field name and the error code.
            /// </summary>
            public override List<OperationError> ValidateInput()
            {
                var errors = base.ValidateInput();
                errors.AddIfNullOrEmpty(Name, "Name", Error.NameMissing);
                return errors;
            }

            public override string Execute()
            {
                Executed = true;
                return Name;
            }
        }

        private class RefusingOperation : OperationBase<string>
        {
            /// <summary>
            /// Fails inside Execute rather than in ValidateInput, so validation passes and the
            /// executer has to turn the thrown exception into a result error.
            /// </summary>
            public override string Execute()
            {
                throw new OperationValidationException("Printer name taken");
            }
        }

        private class ParentOperation : Operation
        {
            public override void Execute()
            {
                // The nested NamedOperation has no Name, so its validation fails here.
                ExecuteSubCommand(new NamedOperation());
            }
        }

        [Fact]
        public void ExecuterReturnsValidationErrorsAndSkipsExecute()
        {
            var operation = new NamedOperation();
            var result = new OperationExecuter<string>().ExecuteCommand<string>(operation);

            Assert.True(result.HasError);
            Assert.Equal(Error.NameMissing, result.ErrorList[0].ErrorTC);
            Assert.Equal("Name", result.ErrorList[0].FieldName);
            // Stays false because the executer stopped after validation failed.
            Assert.False(operation.Executed);
            Assert.Equal("ok", new OperationExecuter<string>().ExecuteCommand<string>(new NamedOperation { Name = "ok" }).Result);

            // A validation exception with a message only is reported as one error carrying it.
            var refused = new OperationExecuter<string>().ExecuteCommand(new RefusingOperation());
            Assert.Equal("Printer name taken", Assert.Single(Assert.Single(refused.ErrorList).Params));
        }

        [Fact]
        public void SubCommandThrowsItsValidationErrors()
        {
            // The outer call runs a ParentOperation whose own sub-command fails; the exception
            // comes out through both levels with its single error intact.
            var error = Assert.Throws<OperationValidationException>(() => new ParentOperation().ExecuteSubCommand(new ParentOperation()));
            Assert.Equal(Error.NameMissing, Assert.Single(error.ListErrors).ErrorTC);
        }
    }
}
