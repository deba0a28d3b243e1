using Autodesk.Revit.DB;

namespace FenvoVan.BimCore.Enums
{
    /// <summary>Where a parameter comes from.</summary>
    public enum ParameterSource
    {
        Shared
    }
}

namespace FenvoVan.BimCore.Models.Parameters
{
    using FenvoVan.BimCore.Enums;

    /// <summary>A parameter offered for choice: its id, name, source and storage.</summary>
    public class ParamInfo
    {
        public ParamInfo()
        {
        }

        public ParamInfo(string uid, string name)
        {
            Uid = uid;
            Name = name;
        }

        public string Uid { get; set; }
        public string Name { get; set; }
        public ParameterSource Source { get; set; }
        public StorageType ParamStorageType { get; set; }
        public bool IsReadOnly { get; set; }
    }

    /// <summary>A parameter by name and storage type; a virtual one stands for an action, not for a parameter of Revit.</summary>
    public class ParameterInfo
    {
        public ParameterInfo(string name, StorageType storageType)
        {
            Name = name;
            StorageType = storageType;
        }

        public string Name { get; }
        public StorageType StorageType { get; }
        public bool Virtual { get; set; }
        public string Uid { get; set; }
    }
}
