/*
 * Printer base holding a name; subclasses implement Print for a source file and stamp bytes.
 */
using System;

namespace LantaLix.PrintConnector.Model
{
    public abstract class BasePrinter : IPrinter
    {
        public string Name { get; set; }

        public abstract void Print(string sourceFile, Byte[] stamp);
    }
}
