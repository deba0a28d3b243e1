/*
 * Builds a description attribute whose text is looked up by key each time Description is read,
 * then wrapped in a prefix and postfix.
 */
using System.ComponentModel;
using System.Resources;

namespace FenvoVan.SplitExtentions.HelperClasses
{
    public class LocalizedAttributeSplitExtensions : DescriptionAttribute
    {
        private string _defaultValue;
        private string _postfix;
        private string _prefix;

        public LocalizedAttributeSplitExtensions
            (string displayNameKey, string defaultValue, string prefix, string postfix)
            : base(displayNameKey)
        {
            _defaultValue = defaultValue;

            _prefix = prefix;
            _postfix = postfix;
        }

        /// <summary>
        /// Empty prefix and postfix leave the looked-up text unwrapped.
        /// </summary>
        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue)
            : this(displayNameKey, defaultValue, "", "") { }

        public override string Description
        {
            get
            {
                // DescriptionValue holds the key passed to the base constructor, not finished
                // text.
                return _prefix + Ac.Mui.Localization.GetString(DescriptionValue, _defaultValue) + _postfix;
            }
        }
    }
}
