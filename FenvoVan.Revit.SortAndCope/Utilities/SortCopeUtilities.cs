/*
 * Reads and writes the start and end extension parameters of a Revit family instance, where the
 * setters store the negated value. The setters unpin the element if needed, try the write, and
 * then re-pin it. The getters fill their ref outputs only when a double parameter is found. Every
 * method here swallows its own exceptions, so callers get no sign of failure. Changing Pinned or a
 * parameter edits the document, which the Revit API allows only inside an open transaction.
 */
using Autodesk.Revit.DB;

using FenvoVan.ElementUtils;
using FenvoVan.Revit.SortAndCope.Classes;
using Ac.Mui;


using Autodesk.Revit.UI;

using System;
using System.Windows.Forms;

namespace FenvoVan.Revit.SortAndCope.Utilities
{
    public static class SortCopeUtilities
    {
       
        /// <summary>
        /// Negates h before writing, so h = 2 writes -2 to the parameter named pi.ParameterName on
        /// pi.Element.
        /// </summary>
        public static void SetValue(ParameterInfo pi, double h)
        {
            ParameterUtilsAc.SetParameterValue(pi.Element, pi.ParameterName, -h);
        }

        /// <summary>
        /// Stores -extension as the start extension. A missing, non-double or read-only parameter
        /// leaves the beam unchanged, and any error is swallowed.
        /// </summary>
        public static void SetStartExtension(FamilyInstance oFamilyInstance, double extension)
        {
            try
            {
                // Set only when this call did the unpinning, so the method puts back only a pin
                // that it removed itself.
                bool wasPinned = false;
                // تغيير حالة العنصر إذا كان مقفلاً
                if (oFamilyInstance.Pinned)
                {
                    // If unpinning throws, wasPinned stays false and the write is still tried on
                    // the pinned element.
                    try
                    {
                        oFamilyInstance.Pinned = false;
                        wasPinned = true;
                    }
                    catch
                    {
                        // لا يمكن تغيير حالة العنصر، استمر لمحاولة تعديل المعلمة
                    }
                }

                Parameter paramOffset = ParameterUtilsAc.GetParameter(oFamilyInstance, BuiltInParameter.START_EXTENSION);
                if (paramOffset != null && paramOffset.StorageType == StorageType.Double && !paramOffset.IsReadOnly)
                {
                    // Example: extension = 0.5 stores -0.5. A value that is refused still lets the
                    // pin be restored below.
                    try
                    {
                        paramOffset.Set(-extension);
                    }
                    catch
                    {
                    }
                }

                // استعادة حالة العنصر إذا تم تغييرها
                if (wasPinned)
                {
                    // Runs whether or not the write succeeded. If re-pinning throws, the outer
                    // catch swallows it and the element stays unpinned.
                    oFamilyInstance.Pinned = true;
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Works like SetStartExtension but on END_EXTENSION with the same negation, so extension =
        /// 0.25 stores -0.25.
        /// </summary>
        public static void SetEndExtension(FamilyInstance oFamilyInstance, double extension)
        {
            try
            {
                bool wasPinned = false;
                // تغيير حالة العنصر إذا كان مقفلاً
                if (oFamilyInstance.Pinned)
                {
                    try
                    {
                        oFamilyInstance.Pinned = false;
                        wasPinned = true;
                    }
                    catch
                    {
                        // لا يمكن تغيير حالة العنصر، استمر لمحاولة تعديل المعلمة
                    }
                }

                Parameter paramOffset = ParameterUtilsAc.GetParameter(oFamilyInstance, BuiltInParameter.END_EXTENSION);
                if (paramOffset != null && paramOffset.StorageType == StorageType.Double && !paramOffset.IsReadOnly)
                {
                    try
                    {
                        paramOffset.Set(-extension);
                    }
                    catch
                    {
                    }
                }

                // استعادة حالة العنصر إذا تم تغييرها
                if (wasPinned)
                {
                    oFamilyInstance.Pinned = true;
                }
            }
            catch
            {
               
            }
        }

        /// <summary>
        /// Leaves both ref arguments untouched when the parameter is missing, is not a double, or
        /// the lookup throws, so callers should preset them to defaults. The value is returned raw
        /// and not negated: after SetStartExtension(x, 0.5), this reads -0.5.
        /// </summary>
        public static void GetStartExtension(FamilyInstance oFamilyInstance, ref string parameterName, ref double parameterValue)
        {

            try
            {
                
                Parameter param = ParameterUtilsAc.GetParameter(oFamilyInstance, BuiltInParameter.START_EXTENSION);
                if (param != null && param.StorageType == StorageType.Double)
                {
                    parameterName = param.Definition.Name;
                    parameterValue = param.AsDouble();
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Mirrors GetStartExtension for END_EXTENSION, with the same rules for untouched outputs
        /// and an un-negated value.
        /// </summary>
        public static void GetEndExtension(FamilyInstance oFamilyInstance, ref string parameterName, ref double parameterValue)
        {
            try
            {
                
                Parameter param = ParameterUtilsAc.GetParameter(oFamilyInstance, BuiltInParameter.END_EXTENSION);
                if (param != null && param.StorageType == StorageType.Double)
                {
                    parameterName = param.Definition.Name;
                    parameterValue = param.AsDouble();
                }
            }
            catch
            {
               
            }
        }
    }
}
