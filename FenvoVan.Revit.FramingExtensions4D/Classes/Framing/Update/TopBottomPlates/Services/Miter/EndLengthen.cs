/*
 * Holds the data for lengthening a framing end up to a Revit plane, together with a lengthen mode
 * and optional key-value settings. The plane is either given directly or built from a normal and
 * an origin. The static factory builds a new instance whose plane is pushed along the normal and
 * marked as lengthened externally.
 */
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using FenvoVan.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter
{
    public class EndLengthen
    {

        public EndLengthenType LengthenType;

        public readonly Plane Plane;
        public AdditionalSerializableSettingsBase Settings { get; set; }

        public EndLengthen(Plane plane, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            Plane = plane;
            LengthenType = lengthenType;
        }

        public EndLengthen(XYZ normal, XYZ origin, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            Plane = Plane.CreateByNormalAndOrigin(normal, origin);
            LengthenType = lengthenType;
        }

        /// <summary>
        /// The plane origin moves distance units along normal, e.g. origin (0,0,0), normal (1,0,0),
        /// distance 2 gives (2,0,0).
        /// </summary>
        public static EndLengthen CreateOrSetToPoint(EndLengthen endLengthen, XYZ origin, XYZ normal, double distance) =>            
            new EndLengthen(normal, origin + normal * distance, EndLengthenType.ExternallyLengthenedByOtherElements);


        public void SetSetting<T>(string key, T value)
        {
            // Settings are created on first write, so callers need no setup.
            if (Settings == null)
            {
                Settings = new AdditionalSerializableSettingsBase();
            }
            Settings.SetSerializedSetting(key,value);
        }





    }
}
