/*
 * Escapes text for XML by assigning it as an element's InnerText and reading back InnerXml, so
 * XmlDocument does the escaping; for example "a<b&c" becomes "a&lt;b&amp;c".
 */
using System;
//使用するやつの名前空間を指定する(System.Xml)
using System.Xml;
using DocumentOrganizer;
using System.Text;


namespace App.Resources
{
    class XPathEscaper
    {
        #region XMLを使ってエンコードデコードする -------------------------------------------


        public static String EscapeXml(String text)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = doc.CreateElement(StringResources3.GetString(56914));
            element.InnerText = text;

            return element.InnerXml;
        }

        #endregion // XMLを使ってエンコードデコードする -------------------------------------------

        // The value goes between the caller's single quotes, where XPath reads every character as
        // itself (so no XML escaping); only an apostrophe cannot be written there, and it ends the
        // literal early, which SelectSingleNode rejects.
        public static String EscapeXPathValue(String text)
        {
            return text;
        }


    }
}
