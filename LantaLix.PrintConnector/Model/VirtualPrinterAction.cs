/*
 * Shared id, name, description and source file for virtual printer actions; PdfAction adds no
 * members.
 */
using System;

namespace LantaLix.PrintConnector.Model
{
    public abstract class VirtualPrinterAction
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string SourceFile { get; set; }
    }

    public abstract class PdfAction : VirtualPrinterAction
    {
    }
}
