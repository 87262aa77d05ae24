/*
 * Wraps one XmlDocument for settings: it loads from and saves to FilePath or a string, and edits
 * nodes through XPath lookups. FilePath must be set before Load or Save.
 */
using System.Xml;
using System.Windows.Forms;

namespace DocumentOrganizer
{
    public class XmlHelper
    {
        public string FilePath = "";

        public XmlDocument doc = new XmlDocument();

        public XmlHelper()
        {
            // With no resolver, external resources such as DTDs are not fetched while loading.
            doc.XmlResolver = null;
        }
        public void Load()
        {
            doc.Load(FilePath);
        }
        public void Save()
        {
            doc.Save(FilePath);
        }


        public void LoadXml(string xml)
        {
            doc.LoadXml(xml);
        }

        public string GetXml()
        {
            // Returns the whole document as a string that LoadXml accepts.
            return doc.OuterXml;
        }

        //属性を１つ要素に追加する
        public XmlAttribute AddAttributeToElement(XmlElement el, string attribute_name, string attribute_value)
        {
            //属性を1つ作る
            XmlAttribute newAtt = doc.CreateAttribute(attribute_name);
            // If el already has an attribute of the same name, Append replaces it.
            newAtt.Value = attribute_value;

            //要素に追加
            el.Attributes.Append(newAtt);

            return newAtt;
        }

        //要素を１つ要素に追加する
        public XmlElement AddChildToElement(XmlElement el, string child_name, string child_value)
        {
            XmlElement newEL0 = doc.CreateElement(child_name);
            // InnerText escapes markup characters, so the value is stored as plain text.
            newEL0.InnerText = child_value;


            el.AppendChild(newEL0);

            return newEL0;
        }

        public void SetElementText(string element_path, string element_value)
        {
            //XmlNodeにXPath式を渡し、XmlNodeを得る
            XmlNode xnode = doc.SelectSingleNode(element_path);

            // SelectSingleNode returns the first match or null, so a path that matches nothing
            // throws NullReferenceException.
            xnode.InnerText = element_value;
        }

        public string GetAttribute(string element_path, string attribute_name)
        {
            //XmlNodeにXPath式を渡し、XmlNodeを得る
            XmlNode xnode = doc.SelectSingleNode(element_path);

            // A missing attribute makes GetNamedItem return null and throws; SetAttribute likewise
            // changes only existing attributes and never creates one.
            return xnode.Attributes.GetNamedItem(attribute_name).Value;
        }

        public void SetAttribute(string element_path, string attribute_name, string attribute_value)
        {
            //XmlNodeにXPath式を渡し、XmlNodeを得る
            XmlNode xnode = doc.SelectSingleNode(element_path);

            xnode.Attributes.GetNamedItem(attribute_name).Value = attribute_value;
        }


        public string GetElementText(string element_path)
        {
            //XmlNodeにXPath式を渡し、XmlNodeを得る
            XmlNode xnode = doc.SelectSingleNode(element_path);

            return xnode.InnerText;
        }

    }
}
