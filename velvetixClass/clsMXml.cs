// The maker's shared XML helpers: the meta / config value lookup and a parsed document holder.
using System.Xml;

namespace velvetixClass
{
    public class clsMXml
    {
        public class doc_root
        {
            public XmlDocument xdoc = new XmlDocument();
            public XmlNode root;
            public doc_root(string xml) { xdoc.LoadXml(xml); root = xdoc.DocumentElement; }
            public string XmlStr() { return xdoc.OuterXml; }
        }
        public static doc_root GetDocRoot(string xml)
        {
            try { return new doc_root(xml); }
            catch { return null; }
        }
        // The inner text (CDATA unwrapped) of the first element named tag, "" when absent or unparsable.
        public static string GetValueFromXml(string xml, string tag, bool cdata = false)
        {
            try
            {
                XmlNode n = new doc_root(xml).xdoc.GetElementsByTagName(tag)[0];
                return n == null ? "" : n.InnerText;
            }
            catch { return ""; }
        }
        public static string GetConfig(string configXml, string key) { return GetValueFromXml(configXml, key); }
    }
}
