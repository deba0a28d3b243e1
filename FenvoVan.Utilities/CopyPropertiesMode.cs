namespace FenvoVan.Utilities
{
    /// <summary>
    /// Specify the mode when copy members from an object to another.
    /// </summary>
    public enum CopyPropertiesMode
    {
        /// <summary>
        /// Copy all the properties that have same names and types between two objects.
        /// </summary>
        PropertyName,

        /// <summary>
        /// Copy all the properties that have same attributes and types between two objects. If there are more the one properties that have same attribute, the propertis with different types will be ignored.
        /// </summary>
        PropertyMatchAttribute,

        /// <summary>
        /// Copy all the properties that have same names, attribute and types between two objects. If there are more the one properties that have same attribute, the propertis with different types will be ignored.
        /// </summary>
        PropertyNameAndMathAttribute,
    }
}
