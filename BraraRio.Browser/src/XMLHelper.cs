using System;
using System.Globalization;
using System.Xml.Linq;

namespace BraraRio.Browser
{
    /// <summary>Liest Attributwerte aus XML-Elementen der gespeicherten Ansichten.</summary>
    internal static class XMLHelper
    {
        /// <summary>
        /// Der Wert des Attributs name, umgewandelt in den Typ von defaultValue; fehlt das Attribut oder
        /// lässt es sich nicht umwandeln, wird defaultValue geliefert.
        /// </summary>
        public static T GetAttributeValue<T>(XElement element, string name, T defaultValue)
        {
            XAttribute attribute = element == null ? null : element.Attribute(name);
            if (attribute == null)
                return defaultValue;
            try
            {
                return (T)Convert.ChangeType(attribute.Value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
            catch (InvalidCastException)
            {
                return defaultValue;
            }
        }
    }
}
