using System.Xml.Linq;

namespace LantaLix.PrintConnector.Repository
{
    /// <summary>
    /// Values sit in attributes, so that every child element of a Printer element is a virtual
    /// printer. A missing attribute reads as null, and writing null removes it.
    /// </summary>
    public static class XElementExtensions
    {
        public static string Read(this XElement element, string name)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        public static void Write(this XElement element, string name, object value)
        {
            element.SetAttributeValue(name, value);
        }
    }
}
