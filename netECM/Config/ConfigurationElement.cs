/*
 * Reads an element's whole text content as a T instead of attributes; text 5 with T int gives
 * Value 5, and Value is default(T) until loaded.
 */
using System.Xml;

namespace Velvenor.NetEcm.App.Config
{
    internal class ConfigurationElement<T> : System.Configuration.ConfigurationElement
    {
        private T value;

        public virtual T Value
        {
            get { return this.value; }
        }

        protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
        {
            value = (T)reader.ReadElementContentAs(typeof(T), null);
        }
    }
}
