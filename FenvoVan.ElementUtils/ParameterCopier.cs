/*
 * Fills the parameters of a detail element, within one parameter group, from its host or a
 * connected element. Each detail parameter is matched by name against the source's instance or
 * type parameters. A name starting with "#" is also matched with the "#" removed and copied as
 * text. For duct, cable tray, conduit and pipe hosts, English names are also mapped to built-in
 * parameters so the copy works whatever the interface language. Storage types must match unless
 * text copying is allowed, type values are copied only when permitted, and the document is
 * regenerated at the end if requested.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenvoVan.ElementUtils
{
	/// <summary>
	/// Copies parameters from host (or connected elements) to detail (loaded to host / connected elements) elements
	/// </summary>
	public static class ParameterCopier
	{
		public static void CopyParametersFromConnectsToInsertedElement(
			Element connectTo, Element detail, ForgeTypeId pg, bool copyTypeParametersAlso = true, bool regenerate = true)
		{
			try
			{
				var detailParameters = GetParametersInGroup(detail, pg);
				// Set by reference on each lookup, so it always reflects the parameter just found
				// and decides whether a type value may be copied.
				var isType = false;
				foreach (var detailParameter in detailParameters)
				{
					var sourceParameter = connectTo.GetParameter_InstanceOrType(detailParameter.Definition.Name, ref isType);
					CopyIfValid(copyTypeParametersAlso, sourceParameter, detailParameter, isType);
					if (detailParameter.Definition.Name.StartsWith("#"))
					{
						// Every "#" is removed, so "#Width" reads the source's "Width", and "#A#B"
						// reads "AB".
						var toCopyName = detailParameter.Definition.Name.Replace("#", "");
						sourceParameter = connectTo.GetParameter_InstanceOrType(toCopyName, ref isType);
						CopyIfValid(copyTypeParametersAlso, sourceParameter, detailParameter, isType, trySetAsString: true);
					}
					// Runs for each detail parameter; hosts of unmapped categories are skipped
					// inside.
					CopyMepHostBuiltinParametersToEnglishDetail(connectTo, detailParameter, copyTypeParametersAlso);
				}
				if (regenerate)
				{
					DocumentRefreshUtils.RegenerateDocument(detail.Document);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Translates English host parameter name to local.
		/// </summary>
		public static string GetMepHostBuiltinParameterTranslationFromEnglishDetail(Element connectTo, string parameterInDetail)
		{
			// Returns the host's built-in parameter label in the current language, e.g. "Diameter"
			// on a duct gives the label of RBS_CURVE_DIAMETER_PARAM; unmapped categories or names
			// give an empty string.
			if (CategoryToEnParameterNameToBuiltInParameter.ContainsKey(connectTo.Category.GetBuiltInCategory()))
			{
				var bcat = connectTo.Category.GetBuiltInCategory();
				if (CategoryToEnParameterNameToBuiltInParameter.ContainsKey(bcat) && CategoryToEnParameterNameToBuiltInParameter[bcat].ContainsKey(parameterInDetail))
				{
					return LabelUtils.GetLabelFor(CategoryToEnParameterNameToBuiltInParameter[bcat][parameterInDetail]);
				}
			}
			return string.Empty;
		}

		public static void CopyMepHostBuiltinParametersToEnglishDetail(
			Element connectTo, Parameter parameterInDetail, bool copyTypeParametersAlso)
		{
			if (CategoryToEnParameterNameToBuiltInParameter.ContainsKey(connectTo.Category.GetBuiltInCategory()))
			{
				var bcat = connectTo.Category.GetBuiltInCategory();
				if (CategoryToEnParameterNameToBuiltInParameter.ContainsKey(bcat))
				{
					// The detail parameter's own name is looked up first, then, for "#" names, the
					// stripped name in text mode, so both copies can write to the same parameter.
					CopyBuiltinParameterFromHostByEnglishNameInDetail(connectTo, copyTypeParametersAlso, bcat, parameterInDetail, parameterInDetail.Definition.Name);
					if (parameterInDetail.Definition.Name.StartsWith("#"))
					{
						var toCopyName = parameterInDetail.Definition.Name.Replace("#", "");
						CopyBuiltinParameterFromHostByEnglishNameInDetail(connectTo, copyTypeParametersAlso, bcat, parameterInDetail, toCopyName, trySetAsString: true);
					}
				}
			}
		}

		private static void CopyBuiltinParameterFromHostByEnglishNameInDetail(
			Element connectTo, bool copyTypeParametersAlso, BuiltInCategory bcat,
			Parameter parameterInDetail, string copyParameterName, bool trySetAsString = false)
		{
			var isType = false;
			// Names missing from the category's map are ignored.
			if (CategoryToEnParameterNameToBuiltInParameter[bcat].ContainsKey(copyParameterName))
			{
				var hostParameter = connectTo.GetParameter_InstanceOrType(CategoryToEnParameterNameToBuiltInParameter[bcat][copyParameterName], ref isType);
				CopyIfValid(copyTypeParametersAlso, hostParameter, parameterInDetail, isType, trySetAsString);
			}
		}

		private static List<Parameter> GetParametersInGroup(Element insertedElement, ForgeTypeId pg)
		{
			var parameters = new List<Parameter>();
			foreach (Parameter item in insertedElement.ParametersSet())
			{
				// Parameters without a definition are skipped, since their group can't be read.
				if (item?.Definition != null && item.Definition.GetParameterGroupForgeId() == pg)
				{
					parameters.Add(item);
				}
			}
			return parameters;
		}

		private static void CopyIfValid(bool copyTypeParametersAlso, Parameter parameterFrom, Parameter parameterTo, bool isType, bool trySetAsString = false)
		{
			// A type parameter is copied only when copyTypeParametersAlso is set; instance
			// parameters always pass this part.
			if (IsValidToCopy(parameterFrom, parameterTo, trySetAsString) && (!isType || copyTypeParametersAlso))
			{
				// In text mode, a successful string copy ends the call; otherwise it falls back to
				// the regular value copy.
				if (trySetAsString && parameterTo.TryToCopyAsString(parameterFrom, parameterFrom.GetParameterValue())) { return; }
				parameterFrom.SetParameterValue(parameterTo);
			}
		}

		public static bool IsValidToCopy(Parameter parameterFrom, Parameter parameterTo, bool trySetAsString)
		{
			// A missing source is never copied. A string target accepts any source in text mode;
			// otherwise source and target must share a storage type.
			return parameterFrom?.Definition != null && ((trySetAsString && parameterTo.StorageType == StorageType.String) || parameterTo.StorageType == parameterFrom.StorageType);
		}

		/// <summary>
		/// Maps each supported host category to its English parameter names and their built-in
		/// parameters; "Insulation Thickness" points to the same built-in for ducts and pipes,
		/// while "Diameter" and "Slope" use category-specific ones.
		/// </summary>
		public static Dictionary<BuiltInCategory, Dictionary<string, BuiltInParameter>> CategoryToEnParameterNameToBuiltInParameter = new Dictionary<BuiltInCategory, Dictionary<string, BuiltInParameter>>()
		{
			{ BuiltInCategory.OST_DuctCurves, new Dictionary<string, BuiltInParameter>(){
				{"Insulation Thickness", BuiltInParameter.RBS_CURVE_INSULATION_THICKNESS_PARAM },
				{"Diameter", BuiltInParameter.RBS_CURVE_DIAMETER_PARAM },
				{"Width", BuiltInParameter.RBS_CURVE_WIDTH_PARAM },
				{"Height", BuiltInParameter.RBS_CURVE_HEIGHT_PARAM },
				{"Slope", BuiltInParameter.RBS_DUCT_SLOPE }
			} },
			{ BuiltInCategory.OST_CableTray, new Dictionary<string, BuiltInParameter>(){
				{"Width", BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM },
				{"Height", BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM }
			} },
			{ BuiltInCategory.OST_Conduit, new Dictionary<string, BuiltInParameter>(){
				{"Outside Diameter", BuiltInParameter.RBS_CONDUIT_OUTER_DIAM_PARAM }
			} },
			{ BuiltInCategory.OST_PipeCurves, new Dictionary<string, BuiltInParameter>(){
				{"Outside Diameter", BuiltInParameter.RBS_PIPE_OUTER_DIAMETER },
				{"Slope", BuiltInParameter.RBS_PIPE_SLOPE },
				{"Insulation Thickness", BuiltInParameter.RBS_CURVE_INSULATION_THICKNESS_PARAM },
				{"Diameter", BuiltInParameter.RBS_PIPE_DIAMETER_PARAM }
			} }
		};

	}
}
