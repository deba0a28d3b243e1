using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using FenvoVan.LoggingUtility.ExceptionHandlingForms;
using FenvoVan.Revit.Extentions;

namespace FenvoVan.Licensing
{
    #region licensing configuration file
    /// <summary>
    /// Represents the configuration section of xml file.
    /// It is used for deserialization later, when reading the configuration file.
    /// </summary>
    [XmlRoot("configuration")]
    public class DistributorConfiguration
    {
        /// <summary>
        /// Maps the &lt;appSettings&gt; child of the &lt;configuration&gt; root.
        /// </summary>
        [XmlElement("appSettings")]
        public AppSettings AppSettings { get; set; }
    }

    /// <summary>
    /// Represents the appSettings section of xml file
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// Each repeated &lt;add&gt; element under appSettings becomes one list entry, in file
        /// order; duplicate keys are kept as separate entries.
        /// </summary>
        [XmlElement("add")]
        public List<AddElement> Adds { get; set; }
    }

    /// <summary>
    /// Represents add element of appSettings section of xml file
    /// </summary>
    public class AddElement
    {
        [XmlAttribute("key")]
        public string Key { get; set; }
        [XmlAttribute("value")]
        public string Value { get; set; }
    }
    #endregion

    /// <summary>
    /// Provides methods for validation of SpLicensing
    /// </summary>
    public static class LicencingValidation
    {
        /// <summary>
        /// Runs startProtected only when Licenses.IsSpLicenceValid returns true for the given
        /// check; when it returns false, nothing is started and no message is shown here.
        /// </summary>
        public static void StartIfValid(Action startProtected, Action checkSoftwarePotentialLicencing)
        {
            // The try covers both the licence check and startProtected, so an exception from
            // either one is shown to the user instead of propagating to the caller.
            try
            {
                // kontrola licence uživatele
                if (Licenses.IsSpLicenceValid(checkSoftwarePotentialLicencing))
                {
                    // spusti plugin
                    startProtected();
                }
            }

            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
            }
        }
    }
}
