/*
 * Sets one element's value inside an XML string and returns the re-serialized text. The first
 * matching element is overwritten, or a new one is appended under the root, and any error returns
 * the input unchanged.
 */
using velvetixClass;
using System;
using System.Windows.Forms;
using System.Xml;

namespace AutoReport
{
    class clsXml : clsMXml
    {

        internal static string updateElem(string xml, string element, string val, bool cdata) //편집기 버튼 액션처리
        {
            string ret = xml;
            try
            {
                doc_root drToc = new doc_root(xml);
                // The descendant axis finds the first match at any depth below the root; the
                // element name goes straight into the XPath, so it must be a valid name.
                XmlNode xRoot = drToc.root.SelectSingleNode("descendant::" + element);

                if (xRoot != null)
                {
                    // CDATA mode clears the existing content and adds a single CDATA section
                    // holding val.
                    if (cdata)
                    {
                        xRoot.InnerText = "";
                        XmlCDataSection elemCData = xRoot.OwnerDocument.CreateCDataSection(val);
                        xRoot.AppendChild(elemCData);

                    }
                    else
                    {
                        xRoot.InnerText = val;
                    }
                }
                else
                {
                    // A missing element is created and appended as the last child of the root.
                    XmlElement elem = drToc.xdoc.CreateElement(element);

                    if (cdata)
                    {
                        XmlCDataSection elemCData = elem.OwnerDocument.CreateCDataSection(val);
                        elem.AppendChild(elemCData);
                    }
                    else
                    {
                        elem.InnerText = val;
                    }
                    drToc.root.AppendChild(elem);
                }
                ret = drToc.XmlStr();
            }
            catch (Exception err)
            {
                clsMCommon.WMsg(err);
                ret = xml;
            }
            return ret;
        }
    }
}
