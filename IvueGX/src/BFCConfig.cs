using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace IvueGX
{
    /// <summary>
    /// One index of the application and the file column it takes its value from; FieldPos -1
    /// means unmapped, and the index then takes DefaultValue.
    /// </summary>
    public class IndexFieldPos
    {
        public string IndexName;
        public int FieldPos;
        public string DefaultValue;
    }

    /// <summary>
    /// The bulk folder creator's settings of one application, stored as XML in BFC####.XML.
    /// </summary>
    public class BFCConfig
    {
        public string ImportPath;
        public string Delimiter;
        public bool HasHeaders;
        public IndexFieldPos[] IndexFieldPosMappings;

        public static string Serialize(BFCConfig config)
        {
            XmlSerializer xs = new XmlSerializer(typeof(BFCConfig));
            StringWriter sw = new StringWriter();
            // No declaration: the text is written to the file as UTF-8, not as the writer's UTF-16.
            using (XmlWriter xw = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                xs.Serialize(xw, config);
            return sw.ToString();
        }

        public static BFCConfig Deserialize(string xml)
        {
            XmlSerializer xs = new XmlSerializer(typeof(BFCConfig));
            using (StringReader sr = new StringReader(xml))
                return (BFCConfig)xs.Deserialize(sr);
        }
    }
}
