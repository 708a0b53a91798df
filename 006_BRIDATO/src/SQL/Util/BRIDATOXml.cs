/*
 * Loads an XML string once into a read-only XPath document and answers XPath queries against it.
 * getvalue returns the text of one matching node, and getCount returns how many nodes match.
 * Neither method throws on a bad path: getvalue returns an empty string and getCount returns 0.
 * AddProperty is a static helper that sets or adds a member, named at run time, on an
 * ExpandoObject.
 */
namespace BRIDATO.SQL.Util
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.XPath;

    public class BRIDATOXml
    {
        /// <summary>
        /// In-memory copy of the document that does not change; every query goes through the
        /// navigator created from it in the constructor.
        /// </summary>
        private XPathDocument docNav;
        private XPathNavigator nav;
        private XmlReader xmlReader;
        private string xml;
        private Dictionary<string, ExpandoObject> IDArray;
        private ExpandoObject retour;

        /// <summary>
        /// The text is turned into bytes so that XPathDocument can read it as a stream. Malformed
        /// XML makes this constructor throw, so no instance exists for a document that cannot be
        /// parsed.
        /// </summary>
        public BRIDATOXml(string sxml, bool UTF8 = true)
        {
            retour = new ExpandoObject();
            MemoryStream stream;
            // When UTF8 is false, the bytes come from Encoding.Default, the platform's default
            // code page, instead of UTF-8.
            if (UTF8)
                stream = new MemoryStream(Encoding.UTF8.GetBytes(sxml));
            else
                stream = new MemoryStream(Encoding.Default.GetBytes(sxml));
            docNav = new XPathDocument(stream);
            // The navigator stays on the document root, so every later Select starts from the
            // root.
            nav = docNav.CreateNavigator();
        }

        private void parseAll()
        {
            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        parseElement(retour);
                        break;
                }
            }
        }

        private void parseElement(ExpandoObject objec)
        {
            bool isArray = false;
            int arrayLength = 0;
            {
                arrayLength = 0;
                string Id = "";
                if (xmlReader.HasAttributes)
                {
                    arrayLength = 0;
                    Id = "";
                    Console.WriteLine("Attributes of <" + xmlReader.Name + ">");
                    while (xmlReader.MoveToNextAttribute())
                    {
                        switch (xmlReader.Name)
                        {
                            case "SOAP_ENC:arrayType":
                                isArray = true;
                                arrayLength = Convert.ToInt32(xmlReader.Value.Split('[')[1].Split(']')[0]);
                                break;

                            case "id":
                                Id = xmlReader.Value;
                                break;
                        }
                    }
                    xmlReader.MoveToElement();
                }
                if (isArray)
                {
                    ExpandoObject[] objs = new ExpandoObject[arrayLength];
                    AddProperty(objec, xmlReader.Name, objs);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        this.IDArray.Add(xmlReader.GetAttribute(0), objs[i]);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(Id))
                    {
                        AddProperty(objec, xmlReader.Name, xmlReader.Value);
                    }
                    else
                        AddProperty(IDArray[Id], xmlReader.Name, xmlReader.Value);
                }
            }
        }

        /// <summary>
        /// Parcourt les éléments d'un tableau SOAP
        /// </summary>
        /// <param name="id"></param>
        /// <param name="objec"></param>
        private void parseArray(string id, ExpandoObject objec)
        {
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == id)
                    if (xmlReader.HasAttributes)
                    {
                        int i = xmlReader.GetAttribute(0).IndexOf("SOAP_ENC:arrayType");
                    }
            }
        }

        public static void AddProperty(ExpandoObject expando, string propertyName, object propertyValue)
        {
            // ExpandoObject supports IDictionary so we can extend it like this
            var expandoDict = expando as IDictionary<string, object>;
            // Checking first turns a repeated name into an overwrite, because Add alone would
            // throw on a duplicate key. A null expando fails here with a NullReferenceException.
            if (expandoDict.ContainsKey(propertyName))
                expandoDict[propertyName] = propertyValue;
            else
                expandoDict.Add(propertyName, propertyValue);
        }

        /// <summary>
        /// iposition is zero-based: the loop calls MoveNext iposition + 1 times, so 0 gives the
        /// first match and 2 gives the third. If the path matches only two nodes, asking for
        /// position 2 makes one MoveNext return false, and the result is an empty string.
        /// </summary>
        public string getvalue(string path, int iposition = 0)
        {
            // An invalid XPath expression throws from Select. The empty catch turns that into the
            // same empty string as a path with no match.
            try
            {
                XPathNodeIterator iterator = nav.Select(path);
                bool ok = true;
                for (int i = 0; i < iposition + 1; i++)
                {
                    ok &= iterator.MoveNext();
                }

                // For an element, Value joins the text of the node and all its descendants; for an
                // attribute, it is the attribute's value.
                if (ok)
                    return iterator.Current.Value;
                else
                    return "";
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Gives the bounds for getvalue: with 3 matches, valid positions are 0 to 2. An invalid
        /// path gives 0, the same as a path that matches nothing.
        /// </summary>
        public int getCount(string path)
        {
            try
            {
                return nav.Select(path).Count;
            }
            catch
            {
            }
            return 0;
        }
    }
}
