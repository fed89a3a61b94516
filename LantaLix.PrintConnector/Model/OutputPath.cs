/*
 * Pairs a path string with a Guid identifier.
 */
using System;

namespace LantaLix.PrintConnector.Model
{
    public class OutputPath
    {
        public Guid Id { get; set; }
        public string Path { get; set; }
    }
}
