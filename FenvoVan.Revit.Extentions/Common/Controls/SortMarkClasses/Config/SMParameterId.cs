/*
 * Wraps the key string built by SMParameter.ID() so that two keys compare and hash by that text,
 * not by reference; both Equals and GetHashCode rely only on Value.
 */
namespace FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.Config
{
    public class SMParameterId
    {
        public string Value;

        public SMParameterId()
        {
        }

        public SMParameterId(string value)
        {
            Value = value;
        }
        public override bool Equals(object obj) => obj is SMParameterId parameter && parameter.Value == Value;

        public static bool operator ==(SMParameterId param1, SMParameterId param2) => param1.Equals(param2);
        public static bool operator !=(SMParameterId param1, SMParameterId param2) => !(param1 == param2);
        public override int GetHashCode() => Value.GetHashCode();
    }
}
