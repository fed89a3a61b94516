/*
 * Event data naming the command that ran; the executer fills it with the operation's type name.
 */
using System;

namespace LantaLix.PrintConnector
{
    public class OperationEventArgs : EventArgs
    {
        public readonly string CommandName;
        public OperationEventArgs(string commandName)
        {
            this.CommandName = commandName;
        }
    }
}
