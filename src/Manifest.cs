/*
 * Defines XML-serializable types: a Manifest with a date, a version and a list of packages, each
 * Package having a name, versions, a general flag, a URL and a list of commands. Each command
 * holds action text and a parameter attribute. Diserialaze reads any such type from a file path or
 * URL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    [Serializable]
    public class Package
    {
        public List<Command> Commands;

        /// <summary>
        /// Left empty for XmlSerializer, which fills the members from the XML; an object built this
        /// way has a null Commands until then.
        /// </summary>
        public Package()
        {
        }

        public Package(string name)
        {
            Commands = new List<Command>();
            Name = name;
            Url = "";
        }

        public string Url
        {
            get;
            set;
        }

        /// <summary>
        /// Properties marked XmlAttribute are read and written as attributes of the element; the
        /// others are child elements.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        [XmlAttribute]
        public string StartVersion { get; set; }

        [XmlAttribute]
        public bool GeneralPkg { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Command
    {
        [XmlAttribute]
        public string Param { get; set; }

        public string Action { get; set; }

        public Command()
        {

        }
    }

    [Serializable]
    public class Manifest
    {
        public Manifest()
        {
            Packages = new List<Package>();
        }

        public List<Package> Packages { get; set; }

        [XmlAttribute]
        public DateTime Data { get; set; }

        [XmlAttribute]
        public string Version { get; set; }


        /// <summary>
        /// Returns default(T), which is null for these classes, on any failure such as an
        /// unreachable source or malformed XML, so callers must check for null. Any DTD in the
        /// document is ignored rather than processed.
        /// </summary>
        public static T Diserialaze<T>(string url)
        {
            XmlTextReader xmlReader = null;
            try
            {
                xmlReader = new XmlTextReader(url);
                xmlReader.DtdProcessing = DtdProcessing.Ignore;
                XmlSerializer diserializer = new XmlSerializer(typeof(T));
                T res = (T)diserializer.Deserialize(xmlReader);
                xmlReader.Close();
                return res;
            }
            catch (Exception)
            {
                if (xmlReader != null) xmlReader.Close();
                return default(T);
            }
        }
    }
}
