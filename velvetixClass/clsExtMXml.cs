// The maker's shared attribute helpers for XML nodes.
using System.Xml;

namespace velvetixClass
{
    public static class clsExtMXml
    {
        public static string GetAttVal(XmlNode node, string attName, string defaultValue = "")
        {
            // A missing attribute gives defaultValue instead of null.
            XmlAttribute a = node.Attributes[attName];
            return a == null ? defaultValue : a.Value;
        }
        /// <summary>
        /// SetAttribute adds the attribute when it is absent and overwrites it otherwise.
        /// </summary>
        public static void SetAttVal(XmlNode node, string attName, string value) { ((XmlElement)node).SetAttribute(attName, value); }
    }
}
