using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Ac.Products
{
    /// <summary>
    /// A package of add-ins as its description (Package.xml, beside the add-in's assembly) gives
    /// it: id, name, version, its own parameters and the components it holds.
    /// </summary>
    [XmlRoot("Package")]
    public class Package
    {
        public const string DescriptionFileName = "Package.xml";

        [XmlAttribute]
        public string DisplayName { get; set; }
        [XmlAttribute]
        public int VersionMinor { get; set; }
        [XmlAttribute]
        public int VersionBuild { get; set; }
        public Definition Definition { get; set; } = new Definition();
        public ParameterList Parameters { get; set; } = new ParameterList();
        public List<Component> Components { get; set; } = new List<Component>();

        /// <summary>The package described in the given folder, or null when the folder holds no description.</summary>
        public static Package FromFolder(string folder)
        {
            string path = Path.Combine(folder, DescriptionFileName);
            if (!File.Exists(path))
                return null;
            using (FileStream stream = File.OpenRead(path))
                return (Package)new XmlSerializer(typeof(Package)).Deserialize(stream);
        }

        /// <summary>The component whose id is the given name, or null.</summary>
        public Component FindComponent(string id)
        {
            return Components.Find(c => c.Definition != null && c.Definition.Id == id);
        }
    }

    public class Component
    {
        [XmlAttribute]
        public string DisplayName { get; set; }
        public Definition Definition { get; set; } = new Definition();
        public ParameterList Parameters { get; set; } = new ParameterList();
    }

    public class Definition
    {
        [XmlAttribute]
        public string Id { get; set; }
        [XmlAttribute]
        public int VersionMajor { get; set; }
    }

    public class Parameter
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Value { get; set; }
    }

    public class ParameterList : List<Parameter>
    {
        /// <summary>The value of the key; throws KeyNotFoundException when the key is missing.</summary>
        public string GetValue(string key)
        {
            Parameter parameter = Find(p => p.Key == key);
            if (parameter == null)
                throw new KeyNotFoundException("The parameter " + key + " is missing.");
            return parameter.Value;
        }
    }
}
