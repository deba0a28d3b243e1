namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    using System.Collections.Generic;
    using System.Linq;

    using FenvoVan.CollectionExtensions;
    using FenvoVan.ElementUtils;
    using FenvoVan.ElementUtils.GeometryUtils;
    using FenvoVan.ElementUtils.PartUtilities;
    using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

    using Autodesk.Revit.DB;

    /// <summary>
    /// The smart detail supported categories.
    /// </summary>
    public static class SmartDetailSupportedCategories
    {
        /// <summary>
        /// Enabled mep families in tool.
        /// </summary>
        public static bool EnableMepFittings = false;

        /// <summary>
        /// Detail is a family based element.
        /// Key - family based detail, value - <see cref="SelectCategory"/> corresponding to category.
        /// </summary>
        public static Dictionary<BuiltInCategory, SelectCategory> DetailCategoryToNameMap =
            new Dictionary<BuiltInCategory, SelectCategory>()
                {
                    { BuiltInCategory.OST_StructuralFraming, SelectCategory.structuralframing },
                    { BuiltInCategory.OST_StructConnections, SelectCategory.structuralconnections },
                    { BuiltInCategory.OST_GenericModel, SelectCategory.genericmodel },
                    { BuiltInCategory.OST_MechanicalEquipment, SelectCategory.MechanicalEquipment },
                    { BuiltInCategory.OST_ElectricalEquipment, SelectCategory.ElectricalEquipment },
                    { BuiltInCategory.OST_DuctAccessory, SelectCategory.DuctAccesories },
                    { BuiltInCategory.OST_PipeAccessory, SelectCategory.PipeAccesories },
                    { BuiltInCategory.OST_CableTrayFitting, SelectCategory.CableTrayFitting },
                    { BuiltInCategory.OST_ConduitFitting, SelectCategory.ConduitFitting },
                    { BuiltInCategory.OST_DuctFitting, SelectCategory.DuctFitting },
                    { BuiltInCategory.OST_PipeFitting, SelectCategory.PipeFitting },
                    { BuiltInCategory.OST_FabricationHangers, SelectCategory.FabricationDuctwork },
                };

        /// <summary>
        /// Category name full.
        /// Key - built in category, value - full name.
        /// </summary>
        public static Dictionary<BuiltInCategory, string> HostCategoryToNameMapFull =
            new Dictionary<BuiltInCategory, string>
            {
                { BuiltInCategory.OST_Walls, Ac.Mui.Localization.GetString("globalCaptionWalls") },
                { BuiltInCategory.OST_Parts, Ac.Mui.Localization.GetString("globalCaptionParts") },
                {
                    BuiltInCategory.OST_StructuralFraming,
                    Ac.Mui.Localization.GetString("globalCaptionStructuralFraming")
                },
                {
                    BuiltInCategory.OST_GenericModel,
                    Ac.Mui.Localization.GetString("globalCaptionLineBasedGenericModel")
                },
                {
                    BuiltInCategory.OST_CurtainWallPanels,
                    Ac.Mui.Localization.GetString("globalCaptionCurtainPanels")
                },
                {
                    BuiltInCategory.OST_StructuralColumns,
                    Ac.Mui.Localization.GetString("globalCaptionStructuralColumns")
                },
                {
                    BuiltInCategory.OST_StructuralFoundation,
                    Ac.Mui.Localization.GetString("globalCaptionStructuralFoundations")
                },
                { BuiltInCategory.OST_Floors, Ac.Mui.Localization.GetString("globalCaptionFloors") },
                { BuiltInCategory.OST_Roofs, Ac.Mui.Localization.GetString("globalCaptionRoofs") },
                { BuiltInCategory.OST_DuctCurves, Ac.Mui.Localization.GetString("globalCaptionDucts") },
                { BuiltInCategory.OST_PipeCurves, Ac.Mui.Localization.GetString("globalCaptionPipes") },
                { BuiltInCategory.OST_CableTray, Ac.Mui.Localization.GetString("globalCaptionCableTrays") },
                { BuiltInCategory.OST_Conduit, Ac.Mui.Localization.GetString("globalCaptionConduits") },
                {
                    BuiltInCategory.OST_CableTrayFitting,
                    Ac.Mui.Localization.GetString("globalCaptionCableTrayFittings")
                },
                {
                    BuiltInCategory.OST_ConduitFitting,
                    Ac.Mui.Localization.GetString("globalCaptionConduitFittings")
                },
                { BuiltInCategory.OST_DuctFitting, Ac.Mui.Localization.GetString("globalCaptionDuctFittings") },
                { BuiltInCategory.OST_PipeFitting, Ac.Mui.Localization.GetString("globalCaptionPipeFittings") },
                {
                    BuiltInCategory.OST_FabricationDuctwork,
                    Ac.Mui.Localization.GetString("globalCaptionFabricationDuctwork")
                },
                {
                    BuiltInCategory.OST_FabricationPipework,
                    Ac.Mui.Localization.GetString("globalCaptionFabricationPipework")
                },
                {
                    BuiltInCategory.OST_FabricationContainment,
                    Ac.Mui.Localization.GetString("globalCaptionFabricationContainment")
                },
            };

        /// <summary>
        /// Default path folders.
        /// Key - built in category, value - path folder.
        /// </summary>
        public static Dictionary<BuiltInCategory, string> HostCategoryToDefaultPathFolderNameMapFull =
            new Dictionary<BuiltInCategory, string>
            {
                { BuiltInCategory.OST_Walls, "Walls" },
                { BuiltInCategory.OST_Parts, "Parts" },
                { BuiltInCategory.OST_StructuralFraming, "Structural Framing" },
                { BuiltInCategory.OST_GenericModel, "Line based Generic Model" },
                { BuiltInCategory.OST_CurtainWallPanels, "Curtain Panels" },
                { BuiltInCategory.OST_StructuralColumns, "Structural Columns" },
                { BuiltInCategory.OST_StructuralFoundation, "Structural Foundations" },
                { BuiltInCategory.OST_Floors, "Floors" },
                { BuiltInCategory.OST_Roofs, "Roofs" },
                { BuiltInCategory.OST_CableTrayFitting, "Cable Tray Fittings" },
                { BuiltInCategory.OST_ConduitFitting, "Conduit Fittings" },
                { BuiltInCategory.OST_DuctFitting, "Duct Fittings" },
                { BuiltInCategory.OST_PipeFitting, "Pipe Fittings" },
                { BuiltInCategory.OST_DuctCurves, "Ducts" },
                { BuiltInCategory.OST_PipeCurves, "Pipes" },
                { BuiltInCategory.OST_CableTray, "Cable Trays" },
                { BuiltInCategory.OST_Conduit, "Conduits" },
                { BuiltInCategory.OST_FabricationDuctwork, "MEP Fabrication Ductwork" },
                { BuiltInCategory.OST_FabricationPipework, "MEP Fabrication Pipework" },
                { BuiltInCategory.OST_FabricationContainment, "MEP Fabrication Containment" },
            };

        /// <summary>
        /// Host categories supported by default.
        /// </summary>
        public static HashSet<BuiltInCategory> StandartSmartDetailsSupportedCategories =
            new HashSet<BuiltInCategory>
                {
                    BuiltInCategory.OST_Walls,
                    BuiltInCategory.OST_Parts,
                    BuiltInCategory.OST_StructuralFraming,
                    BuiltInCategory.OST_GenericModel,
                    BuiltInCategory.OST_CurtainWallPanels,
                    BuiltInCategory.OST_StructuralColumns,
                    BuiltInCategory.OST_StructuralFoundation,
                    BuiltInCategory.OST_Floors,
                    BuiltInCategory.OST_Roofs,
                };

        /// <summary>
        /// The mep host complicated categories.
        /// </summary>
        private static HashSet<BuiltInCategory> MepToolSupportedCategories = new HashSet<BuiltInCategory>
                                                                                 {
                                                                                     BuiltInCategory.OST_DuctCurves,
                                                                                     BuiltInCategory.OST_PipeCurves,
                                                                                     BuiltInCategory.OST_CableTray,
                                                                                     BuiltInCategory.OST_Conduit,
                                                                                     BuiltInCategory.OST_FabricationDuctwork,
                                                                                     BuiltInCategory.OST_FabricationPipework,
                                                                                     BuiltInCategory.OST_FabricationContainment,
                                                                                 };

        /// <summary>
        /// The mep host complicated categories.
        /// This categories we can use in case if the tool can`t to add selected mep`s fittings where.
        /// </summary>
        private static HashSet<BuiltInCategory> MepToolSupportedCategoriesShortList =
            new HashSet<BuiltInCategory>
                {
                    BuiltInCategory.OST_DuctCurves,
                    BuiltInCategory.OST_PipeCurves,
                    BuiltInCategory.OST_CableTray,
                    BuiltInCategory.OST_Conduit,
                };

        /// <summary>
        /// Available mep fittings.
        /// Key - mep host category, value - mep fittings category.
        /// </summary>
        public static Dictionary<BuiltInCategory, BuiltInCategory> MepHostToAvailableMepFittings =
            new Dictionary<BuiltInCategory, BuiltInCategory>
            {
                { BuiltInCategory.OST_CableTray, BuiltInCategory.OST_CableTrayFitting },
                { BuiltInCategory.OST_Conduit, BuiltInCategory.OST_ConduitFitting },
                { BuiltInCategory.OST_DuctCurves, BuiltInCategory.OST_DuctFitting },
                { BuiltInCategory.OST_PipeCurves, BuiltInCategory.OST_PipeFitting },
                { BuiltInCategory.OST_FabricationDuctwork, BuiltInCategory.OST_DuctFitting },
                { BuiltInCategory.OST_FabricationPipework, BuiltInCategory.OST_DuctFitting },
                { BuiltInCategory.OST_FabricationContainment, BuiltInCategory.OST_DuctFitting },
            };

        /// <summary>
        /// Fittings to search categories supported by default.
        /// </summary>
        private static List<PartType> ValidFittingsPartTypes = new List<PartType>
                                                                  {
                                                                      PartType.Elbow, PartType.Transition,
                                                                      PartType.Tee,
                                                                  };

        /// <summary>
        /// The get smart detail based tool supported host categories.
        /// </summary>
        /// <param name="shortList">
        /// The short list.
        /// </param>
        /// <returns>
        /// The <see cref="HashSet"/>.
        /// </returns>
        public static HashSet<BuiltInCategory> GetSmartDetailBasedToolSupportedHostCategories(
            bool shortList = false)
        {
            // The short list is returned whatever the tool type, so split configurations never see
            // fabrication categories or the standard building categories.
            if (shortList)
            {
                // The set itself is returned, not a copy, so a caller that adds or removes entries
                // changes the result for every later call.
                return MepToolSupportedCategoriesShortList;
            }

            // Only when the tool type reports MEP hangers does the MEP set replace the standard
            // set; the two sets share no category.
            if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsMepHanges())
            {
                return MepToolSupportedCategories;
            }

            return StandartSmartDetailsSupportedCategories;
        }

        /// <summary>
        /// Get supported host categories as a set of category ids.
        /// </summary>
        /// <returns>
        /// The <see cref="HashSet"/>.
        /// </returns>
        public static HashSet<long> GetAllowedHostCategoryHashSet()
        {
            // Each category is cast through int before widening to long so the ids match category
            // ids stored as long; the negative enum values keep their sign, e.g. a value of
            // -2000011 becomes -2000011L.
            return GetSmartDetailBasedToolSupportedHostCategories(false)
                .Select(bic => (long)(int)bic)
                .ToHashSetExt();
        }

        /// <summary>
        /// Is fabrication parts.
        /// </summary>
        /// <param name="bic">
        /// The bic.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IfFabricationParts(BuiltInCategory bic)
        {
            return bic == BuiltInCategory.OST_FabricationDuctwork
                   || bic == BuiltInCategory.OST_FabricationPipework
                   || bic == BuiltInCategory.OST_FabricationContainment;
        }

        /// <summary>
        /// Is mep element.
        /// </summary>
        /// <param name="bic">
        /// The bic.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsMep(BuiltInCategory bic)
        {
            // A category counts as MEP either as a host key or as a fitting value, so duct, pipe,
            // tray and conduit fittings are MEP here as well as the runs themselves.
            return MepHostToAvailableMepFittings.ContainsKey(bic)
                   || MepHostToAvailableMepFittings.Values.Contains(bic);
        }

        /// <summary>
        /// Check if category is family-based category.
        /// Category can be supported, but not ot family-based.
        /// In such case function consider it not to-be family-based.
        /// </summary>
        /// <param name="bic">
        /// Category to check.
        /// </param>
        /// <returns>
        /// Result of check.
        /// </returns>
        public static bool IsFamilyBasedCategory(BuiltInCategory bic, bool checkIfIsSupported = true)
        {
            // With checking on, the category must also be in the currently active host set for
            // Details, so a family-based category like structural connections still returns false
            // because no host set holds it.
            if (checkIfIsSupported
                && !IsCategorySupported(bic, SmartDetailsConfigurationType.Details))
            {
                return false;
            }

            // This calls the private one-argument overload, not this method again, so there is no
            // recursion.
            return IsFamilyBasedCategory(bic);
        }

        /// <summary>
        /// Check if category is family-based category.
        /// </summary>
        /// <param name="bic">
        /// Category to check.
        /// </param>
        /// <returns>
        /// Result of check.
        /// </returns>
        private static bool IsFamilyBasedCategory(BuiltInCategory bic)
        {
            return bic == BuiltInCategory.OST_StructuralFraming || bic == BuiltInCategory.OST_StructuralColumns
                   || bic == BuiltInCategory.OST_GenericModel || bic == BuiltInCategory.OST_StructConnections
                   || bic == BuiltInCategory.OST_MechanicalEquipment;
        }

        /// <summary>
        /// is available search category.
        /// </summary>
        /// <param name="bic">
        /// The bic.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsAvailableSearchingCategory(BuiltInCategory bic)
        {
            return bic == BuiltInCategory.OST_ElectricalFixtures
                   || bic == BuiltInCategory.OST_LightingFixtures || bic == BuiltInCategory.OST_PlumbingFixtures
                   || bic == BuiltInCategory.OST_ConduitFitting || bic == BuiltInCategory.OST_StructConnections;
        }

        /// <summary>
        /// Get JB fitting category from detail hosting category.
        /// </summary>
        /// <param name="hostCatagory">
        /// The host catagory.
        /// </param>
        /// <returns>
        /// The <see cref="BuiltInCategory"/>.
        /// </returns>
        public static BuiltInCategory GetFittingCategoryFromMepCategory(string hostCatagory)
        {
            // The name is resolved against localized captions first and folder names second, so
            // either form works; an unknown name gives INVALID, which is not a key and yields
            // INVALID.
            BuiltInCategory hostBic = GetBuiltInCategoryFromName(hostCatagory);

            // All three fabrication hosts map to duct fittings, so fabrication pipework and
            // containment also return the duct fitting category.
            if (MepHostToAvailableMepFittings.ContainsKey(hostBic))
            {
                return MepHostToAvailableMepFittings[hostBic];
            }

            return BuiltInCategory.INVALID;
        }

        /// <summary>
        /// is valid fitting part type.
        /// </summary>
        /// <param name="partType">
        /// The part type.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsValidFittingPartType(PartType partType)
        {
            return ValidFittingsPartTypes.Contains(partType);
        }

        /// <summary>
        /// Checks if detail is supported by this tool.
        /// </summary>
        /// <param name="bic">
        /// Built in category to check.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsSuppordedDetail(BuiltInCategory bic)
        {
            return DetailCategoryToNameMap.ContainsKey(bic);
        }

        /// <summary>
        /// Checks if detail is supported by this tool.
        /// </summary>
        /// <param name="detail">
        /// Family based detail to check.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsSuppordedDetail(Element detail)
        {
            // Null and deleted elements are rejected before the category is read; an element whose
            // Category is null is not guarded here.
            return detail != null && detail.IsValidObject
                   && IsSuppordedDetail(detail.Category.GetBuiltInCategory());
        }

        /// <summary>
        /// Check if category of element is supported by tool.
        /// </summary>
        /// <param name="host">
        /// Element to check.
        /// </param>
        /// <returns>
        /// If supported - true, otherwise false.
        /// </returns>
        public static bool IsCategorySupported(
            Element host,
            SmartDetailsConfigurationType configType = SmartDetailsConfigurationType.Details)
        {
            if (host != null && host.IsValidObject)
            {
                // Parts and roofs below may only narrow this category result with their own checks.
                bool isSupported = IsCategorySupported(
                    host.Category.GetBuiltInCategory(),
                    configType);

                // A part also needs a host that is allowed for details.
                if (host.IsElementOfCategory(BuiltInCategory.OST_Parts))
                {
                    isSupported = isSupported && IsPartSupportedForDetails(host);
                }

                // Roofs keep the category result and may only be narrowed by the face check.
                if (host is RoofBase roof)
                {
                    isSupported = IsRoofSupportedForDetailsHost(host as RoofBase, isSupported);
                }

                return isSupported;
            }

            return false;
        }

        /// <summary>
        /// Check if category of element is supported by tool.
        /// </summary>
        /// <param name="host">
        /// Element to check.
        /// </param>
        /// <returns>
        /// If supported - true, otherwise false.
        /// </returns>
        public static bool IsCategorySupported(Element host)
        {
            return IsCategorySupported(host, SmartDetailsConfigurationType.Details);
        }

        /// <summary>
        /// The is roof supported for details host.
        /// </summary>
        /// <param name="host">
        /// The host.
        /// </param>
        /// <param name="isSupported">
        /// The is supported.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsRoofSupportedForDetailsHost(RoofBase host, bool isSupported)
        {
            // A roof with more than one top face is rejected, so only single-face roofs can host
            // details; the category result still has to be true.
            isSupported = isSupported && !(RoofUtilities.GetTopOrBottomFaces(host, true).Size > 1);

            return isSupported;
        }

        /// <summary>
        /// Check if category is supported by tool.
        /// </summary>
        /// <param name="bic">
        /// Category to check.
        /// default: Details.
        /// </param>
        /// <returns>
        /// If supported - true, otherwise false.
        /// </returns>
        public static bool IsCategorySupported(BuiltInCategory bic, SmartDetailsConfigurationType configType = SmartDetailsConfigurationType.Details)
        {
            // Only the Splits configuration selects the short MEP list; any other configuration
            // type uses the tool-type-dependent set.
            return GetSmartDetailBasedToolSupportedHostCategories(configType == SmartDetailsConfigurationType.Splits)   
                       .Contains(bic);
        }

        /// <summary>
        /// Get <see cref="BuiltInCategory"/> from name.
        /// Full map contains default path folder name instead of localized in some cases.
        /// </summary>
        /// <param name="name">
        /// Name to get category from.
        /// </param>
        /// <returns>
        /// <see cref="BuiltInCategory"/>.
        /// </returns>
        public static BuiltInCategory GetBuiltInCategoryFromName(string name)
        {
            // The first entry whose value matches wins, so two categories with the same caption
            // would always resolve to the one enumerated first.
            foreach (KeyValuePair<BuiltInCategory, string> sc in HostCategoryToNameMapFull)
            {
                if (sc.Value == name)
                {
                    return sc.Key;
                }
            }

            // Folder names are checked second because a localized caption may differ from the
            // English folder name; where they are equal the first loop already returned.
            foreach (KeyValuePair<BuiltInCategory, string> sc in HostCategoryToDefaultPathFolderNameMapFull)
            {
                if (sc.Value == name)
                {
                    return sc.Key;
                }
            }

            // INVALID is the not-found result that the callers test against.
            return BuiltInCategory.INVALID;
        }

        /// <summary>
        /// Get name from <see cref="BuiltInCategory"/>.
        /// </summary>
        /// <param name="bic">
        /// <see cref="BuiltInCategory"/> to get name from.
        /// </param>
        /// <returns>
        /// Name from <see cref="BuiltInCategory"/>.
        /// </returns>
        public static string GetCategoryNameFromBuiltInCategory(BuiltInCategory bic)
        {
            // This returns the folder name, not the localized caption; a category without a folder
            // entry returns an empty string.
            if (HostCategoryToDefaultPathFolderNameMapFull.ContainsKey(bic))
            {
                return HostCategoryToDefaultPathFolderNameMapFull[bic];
            }

            return string.Empty;
        }

        /// <summary>
        /// Get localized name from <see cref="BuiltInCategory"/>.
        /// </summary>
        /// <param name="bic">
        /// <see cref="BuiltInCategory"/> to get name from.
        /// </param>
        /// <returns>
        /// Localized name from <see cref="BuiltInCategory"/>.
        /// </returns>
        public static string GetCategoryLocalizedNameFromBuiltInCategory(BuiltInCategory bic)
        {
            if (HostCategoryToNameMapFull.ContainsKey(bic))
            {
                return HostCategoryToNameMapFull[bic];
            }

            return string.Empty;
        }

        /// <summary>
        /// Check if category of element is same as category nameWpf.
        /// </summary>
        /// <param name="element">
        /// Element to check.
        /// </param>
        /// <param name="categoryName">
        /// Name to check.
        /// </param>
        /// <returns>
        /// If element has same category as provided nameWpf, false - otherwise.
        /// </returns>
        public static bool IsElementCategoryMatchingCategoryName(Element element, string categoryName)
        {
            BuiltInCategory bic = GetBuiltInCategoryFromName(categoryName);

            // An unresolved name never matches, so the element is not touched at all in that case.
            if (bic != BuiltInCategory.INVALID)
            {
                bool isMatches = element.IsElementOfCategory(bic);

                // A matching part must also have a host that is allowed for details, the same rule
                // used when checking hosts.
                if (isMatches && element.IsElementOfCategory(BuiltInCategory.OST_Parts))
                {
                    isMatches = IsPartSupportedForDetails(element);
                }

                return isMatches;
            }

            return false;
        }

        /// <summary>
        /// Check if pat element can be use as fitting host.
        /// </summary>
        /// <param name="element">
        /// Part element to check.
        /// </param>
        /// <returns>
        /// True if can be use, otherwise false.
        /// </returns>
        public static bool IsPartSupportedForDetails(Element element)
        {
            // The element is assumed to be a Part; any other element makes the cast null before
            // GetPartsHost is called.
            Element host = (element as Part).GetPartsHost();

            if (host is Wall)
            {
                return IsWallSupportedForDetails(host as Wall);
            }

            // Only walls are checked further; floor and roof hosts are accepted without any shape
            // check.
            return host is Floor || host is RoofBase;
        }

        /// <summary>
        /// Check if wall can be use as fitting host.
        /// </summary>
        /// <param name="wall">
        /// Wall to check.
        /// </param>
        /// <returns>
        /// True if can be use, otherwise false.
        /// </returns>
        public static bool IsWallSupportedForDetails(Wall wall)
        {
            // Only basic walls with a straight location line qualify, so curtain, stacked and
            // arched walls are rejected.
            if (wall != null && wall.WallType.Kind == WallKind.Basic
                && wall.GetLocationCurveCurveRecalculated() is Line)
            {
                return true;
            }

            return false;
        }
    }
}
