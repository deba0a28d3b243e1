/*
 * Gates product features behind licence checks that run through the Sp.Agent execution services,
 * and wraps feature entry points so that a failed check shows the user a message instead of
 * throwing further. Each per-feature method forwards to a companion marked NoInlining. That
 * companion makes a single ExecutionServices.ExecuteMethod call with two identifiers: one of its
 * own, and one shared by every check here. A check placed inside a delegate passed to
 * LaunchProtectedTool, LaunchProtectedToolFunction or IsSpLicenceValid runs only after
 * VerifyStores has been called. Those helpers turn NotLicensedException and LicenseProxyException
 * into the same exclamation message box. The class has no fields, so its calls share no state
 * here; any state they depend on lives behind SpAgent and ExecutionServices.
 */
using System;
using Slps.Engine.Execution.Internal;
using Sp.Agent;
using Sp.Agent.Execution;
using FenvoVan.LoggingUtility.ExceptionHandlingForms;
using FenvoVan.Revit.Extentions.Utilities;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FenvoVan.Licensing
{
    /// <summary>
    /// Static holder for the feature checks and launch helpers. Checks return nothing, so a caller
    /// learns of a failure only through an exception. Wrapping a check in one of the launch helpers
    /// below is what turns that exception into a message for the user.
    /// </summary>
    public static class Licenses
    {
        /// <summary>
        /// Public entry point for this feature's check. It adds nothing of its own and only calls
        /// the companion below. Keeping callers on this name lets the companion change without
        /// touching them. The same wrapper-plus-companion pattern repeats for every feature in the
        /// class.
        /// </summary>
        public static void CheckForCncExporterLicense() => CheckForCncExporterLicenseWithoutProxy();

        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so it always runs as
        /// its own call frame. The single ExecuteMethod call passes null, a feature-specific
        /// identifier, the identifier shared by every check in this class, an empty object array
        /// and two more nulls. No value is returned. A normal return means the call completed,
        /// while a failing check surfaces as an exception that the launch helpers are written to
        /// catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForCncExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "62A0591A1D8542EEA4B7D8CB0B50FD86", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Forwards to a private companion. Unlike the neighbouring pairs, only this wrapper can be
        /// called from outside the class, so external code cannot skip straight to the NoInlining
        /// method for this feature.
        /// </summary>
        public static void CheckForCncMetalExporterLicense() => CheckForCncMetalExporterLicenseWithoutProxy();

        /// <summary>
        /// Private, unlike the other companions. Its identifier differs from the plain CNC exporter
        /// check above, so passing one of the two checks says nothing about the other as far as
        /// this class is concerned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckForCncMetalExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "1FC2094B64BD4E4192C79F3AA3891064", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the first Hundegger BVX export check. The BVX2 paneling export further down
        /// has its own, separately identified check.
        /// </summary>
        public static void CheckForHundeggerBvxExporterLicense() => CheckForHundeggerBvxExporterLicenseWithoutProxy();

        /// <summary>
        /// Same ExecuteMethod call shape as the other companions, with this feature's own first
        /// identifier. Changing either string changes which check is executed, so copy them exactly
        /// when adding a feature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForHundeggerBvxExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "9F88E33A64264741B55BF4947BFDC5C7", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the Pro variant of the cut-opening check. The Free variant near the end of
        /// the list is a separate check with a different identifier. The code does not make either
        /// one stand in for the other.
        /// </summary>
        public static void CheckForCutOpeningProLicense() => CheckForCutOpeningProLicenseWithoutProxy();

        /// <summary>
        /// Public like most companions, so a caller can reach the NoInlining method directly and
        /// get the same result as through the wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForCutOpeningProLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "7D5D9F49B75C4D1798777BCC82C62859", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the Excel2R check. It behaves exactly like the other wrappers: it returns
        /// normally or lets the companion's exception propagate.
        /// </summary>
        public static void CheckForExcel2RLicense() => CheckForExcel2RLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForExcel2RLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "F0CC8B8902154E4E8DA92A5914FFE1C7", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the FabWindow check. Call it inside a launch helper's delegate if a failure
        /// should become the standard message rather than an unhandled exception.
        /// </summary>
        public static void CheckForFabWindowLicense() => CheckForFabWindowLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFabWindowLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "1F040B5290994E0CACACE28A2443184C", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartWindow check. Nothing in this class caches results, so every call
        /// reaches ExecuteMethod again.
        /// </summary>
        public static void CheckForSmartWindowLicense() => CheckForSmartWindowLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartWindowLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "D55573CF88584F978BB4950A9F0AB7D3", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartAssemblies check, following the same forward-to-companion pattern.
        /// </summary>
        public static void CheckForSmartAssembliesLicense() => CheckForSmartAssembliesLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartAssembliesLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "9C7FF2D1DF774F1897A11701FE228793", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartHelpLicense() => CheckForSmartHelpLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartHelpLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "40AC257D3DDB4B61AD6E23DA386BA18E", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the base SmartBrowser check. The Free, Power, Pro and Simple variants
        /// further down each have their own identifier and are not called from here.
        /// </summary>
        public static void CheckForSmartBrowserLicense() => CheckForSmartBrowserLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "40036DEE791A41FEBBACA7240DA26E42", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the BimTree check.
        /// </summary>
        public static void CheckForBimTreeLicense() => CheckForBimTreeLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForBimTreeLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "0BE6BB1FC27C429D9635F0CA1FF3B081", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the floor panel layout check. The roof panel layout check later in the list
        /// is a separate method with its own identifier.
        /// </summary>
        public static void CheckForFloorPanelLayoutLicense() => CheckForFloorPanelLayoutLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorPanelLayoutLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "BF2BDD75762E435C9116C9F380466BB7", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForPanelPackerLicense() => CheckForPanelPackerLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForPanelPackerLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "9FC4DFFDB0D040C585854568A330CAD9", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the beam reinforcement check. The column and wall reinforcement checks are
        /// separate pairs, so a tool that needs several of them must call each one.
        /// </summary>
        public static void CheckForBeamReinforcementLicense() => CheckForBeamReinforcementLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForBeamReinforcementLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "10F33802604347819F4DC884BC92E105", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForBuildingEnergyLicense() => CheckForBuildingEnergyLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForBuildingEnergyLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "9673F1DD53714E19AB69ACE11C59F852", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the wood framing CLT check. The Weinmann BTL CLT exporter has its own pair
        /// further down.
        /// </summary>
        public static void CheckForWoodFramingCltLicense() => CheckForWoodFramingCltLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWoodFramingCltLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "DF8F69FFEDD041BCBA212862F2802810", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForColumnReinforcementLicense() => CheckForColumnReinforcementLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForColumnReinforcementLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "7AA7EF901B5C4187A448C12CCE2F89C3", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartDocumentation check.
        /// </summary>
        public static void CheckForSmartDocumentationLicense() => CheckForSmartDocumentationLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartDocumentationLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "A2DF6C5025084D8CAC41360E3929FA69", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForDynamicLegendLicense() => CheckForDynamicLegendLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForDynamicLegendLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "0724AB6350EC4EDDAB9847EC26A0D5BC", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the base floor check. The M, C, Lt and Sip floor checks below are distinct
        /// calls; this one does not run them.
        /// </summary>
        public static void CheckForFloorLicense() => CheckForFloorLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "FD676557716F446A9068E08942F1D080", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForInsertElementsLicense() => CheckForInsertElementsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForInsertElementsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "F9BAA5BFA29E4B13B0E0C8641205196B", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the RasManager check.
        /// </summary>
        public static void CheckForRasManagerLicense() => CheckForRasManagerLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRasManagerLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "D58960AFC73C483EA5AEF6F91BBEF0BC", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the base roof check. The roof M, sandwich panel and Sip variants are checked
        /// by their own pairs.
        /// </summary>
        public static void CheckForRoofLicense() => CheckForRoofLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "2C1BB498392144B8A26775CB55FD99DC", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartConnections check.
        /// </summary>
        public static void CheckForSmartConnectionsLicense() => CheckForSmartConnectionsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartConnectionsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "D7C1DC71A366410898A4F866CC86A8A8", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartDiffusersLicense() => CheckForSmartDiffusersLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartDiffusersLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "BB3F2840973E4781AB54D88EE7A8BC5A", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartDimensions check.
        /// </summary>
        public static void CheckForSmartDimensionsLicense() => CheckForSmartDimensionsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartDimensionsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "16399B213C564B8AA77CAA8315D16679", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartFloorsLicense() => CheckForSmartFloorsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartFloorsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "5871F7F093E2446D9F1752C7E1D387C9", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartHangers check. The MepHangersNew check later in the list is a
        /// different identifier and is not reached from here.
        /// </summary>
        public static void CheckForSmartHangersLicense() => CheckForSmartHangersLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartHangersLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "AF6EFA737AFA4B8FB40CA25202EF3270", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartSelectLicense() => CheckForSmartSelectLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartSelectLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "D668C9173AE74F60B03CB58B3D5BAEF0", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartSheets check.
        /// </summary>
        public static void CheckForSmartSheetsLicense() => CheckForSmartSheetsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartSheetsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "F1CF322164AC49CCBE4E2CDB6E22A0B7", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartSprinklersLicense() => CheckForSmartSprinklersLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartSprinklersLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "8737F489DA954FBDB098FF0E258AB9D4", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartViews check. The Sip-specific views check further down is separate.
        /// </summary>
        public static void CheckForSmartViewsLicense() => CheckForSmartViewsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartViewsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "5DC272C85C16432598436336567E49CF", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartWallsLicense() => CheckForSmartWallsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartWallsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "A657E8314EC74CE183A347D0189371A6", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SortCope check. SortMark, directly below, is checked independently.
        /// </summary>
        public static void CheckForSortCopeLicense() => CheckForSortCopeLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSortCopeLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "BF797D05BB364CE0B734DD5F719DAAD0", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSortMarkLicense() => CheckForSortMarkLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSortMarkLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "CA15613F4C664D82AF3DEBB26EF7963B", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the UValue check.
        /// </summary>
        public static void CheckForUValueLicense() => CheckForUValueLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForUValueLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "5E5C21F0908642CDBC76CE447571CDD0", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the base wall check. Every lettered or material-specific wall variant below
        /// has its own pair.
        /// </summary>
        public static void CheckForWallLicense() => CheckForWallLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "B2C152F154BB4D209903A2E70C6BC974", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallReinforcementLicense() => CheckForWallReinforcementLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallReinforcementLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "C91C8F79459640B69B25054671FADBEB", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the roof panel layout check.
        /// </summary>
        public static void CheckForRoofPanelLayoutLicense() => CheckForRoofPanelLayoutLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofPanelLayoutLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "40DC57E92459455F8B706E3F0C44CF7C", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the RHeating check.
        /// </summary>
        public static void CheckForRHeatingLicense() => CheckForRHeatingLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRHeatingLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "308BC3B2E12E4329952699A2E70C2D94", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the BVX2 paneling export check. This is distinct from the plain Hundegger
        /// BVX check near the top of the class.
        /// </summary>
        public static void CheckForHundeggerBvx2PanelingExporterLicense() => CheckForHundeggerBvx2PanelingExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForHundeggerBvx2PanelingExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "399C9C8148F04288B2CE6CA1A4E162FD", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the first Randek exporter check. The CDT4 Randek exporter further down is
        /// separately identified.
        /// </summary>
        public static void CheckForRandekExporterLicense() => CheckForRandekExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRandekExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "2F41BCAAD9294EB1B0B05AE8E26DD317", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// First of the Weinmann exporter checks. BTLX, BTL, BTL CLT, WUP and WUP metal each call
        /// ExecuteMethod with a different first identifier.
        /// </summary>
        public static void CheckForWeinmannBtlxExporterLicense() => CheckForWeinmannBtlxExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannBtlxExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "14EABDA319A14BB0B4F9EABF3486EA33", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWeinmannBtlExporterLicense() => CheckForWeinmannBtlExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannBtlExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "5264CAA89E1048B49BCE16CAA6FED330", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWeinmannBtlCltExporterLicense() => CheckForWeinmannBtlCltExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannBtlCltExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "F9274B0AB01842A6A0C5DBA6C6B93426", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWeinmannWupExporterLicense() => CheckForWeinmannWupExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannWupExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "AECECE8A893743DEBAA4E7F26AE8F8C4", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the WUP metal variant. It does not call the plain WUP check above it.
        /// </summary>
        public static void CheckForWeinmannWupMetalExporterLicense() => CheckForWeinmannWupMetalExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannWupMetalExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "0612CAFF85574A7B9EAF844FBFC4D9B0", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForRandekCdt4ExporterLicense() => CheckForRandekCdt4ExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRandekCdt4ExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "9B1E0FA893DE4D32BCD50793B1A9AADE", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the Easyframe exporter check. The EZX variant directly below is a separate
        /// call.
        /// </summary>
        public static void CheckForEasyframeExporterLicense() => CheckForEasyframeExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForEasyframeExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "A6120B3E5F364095A66208874DD7F179", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForEasyframeEzxExporterLicense() => CheckForEasyframeEzxExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForEasyframeEzxExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "6EB626E849E0487C80605A3AA0E7A04C", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the Spida SSF exporter check.
        /// </summary>
        public static void CheckForSpidaSsfExporterLicense() => CheckForSpidaSsfExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSpidaSsfExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "14DF38F8F73F419580D6AF80A84CD4B7", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the In4 Hornet saw check.
        /// </summary>
        public static void CheckForIn4HornetSawLicense() => CheckForIn4HornetSawLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForIn4HornetSawLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "9CB6C67A819B4711A79C96238F222F52", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the Mitek EHX exporter check.
        /// </summary>
        public static void CheckForMitekEhxExporterLicense() => CheckForMitekEhxExporterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForMitekEhxExporterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "87F3E578565A4D7D8B89CC99E46D259D", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the post-and-beam framing check.
        /// </summary>
        public static void CheckForPostBeamFramingLicense() => CheckForPostBeamFramingLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForPostBeamFramingLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "73486CAF6F03454AAC25C4B8A89DCF78", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the Free cut-opening check, separate from the Pro check near the top.
        /// </summary>
        public static void CheckForCutOpeningFreeLicense() => CheckForCutOpeningFreeLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForCutOpeningFreeLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "17205D77D31A4A1DA62450968FFEBC15", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Start of the lettered floor variants. Each of M, C, Lt and Sip is its own
        /// wrapper-companion pair.
        /// </summary>
        public static void CheckForFloorMLicense() => CheckForFloorMLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorMLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "9892D1C541CB4617A665BE17481E7F66", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForFloorCLicense() => CheckForFloorCLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorCLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "4B91D7A6DABA496D85EBBC312DF17C29", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForFloorLtLicense() => CheckForFloorLtLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorLtLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "3DFA9B0E4EC74299BC2F001B94758488", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForFloorSipLicense() => CheckForFloorSipLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorSipLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "C59EC630717E4BF3AAD72FFE6AD3A22B", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Start of the roof variants: M, M sandwich panels and Sip, each separately identified.
        /// </summary>
        public static void CheckForRoofMLicense() => CheckForRoofMLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofMLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "96859AF002864356BB90628281F926BE", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForRoofMSandwichPanelsLicense() => CheckForRoofMSandwichPanelsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofMSandwichPanelsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "FD1743CAEEB248EBA90866FF1B711FBC", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForRoofSipLicense() => CheckForRoofSipLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofSipLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "529E95F9A7D547D9ACAD6A3B5CA0056D", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Start of the SmartBrowser edition checks. Free, Power, Pro and Simple each execute a
        /// different identifier.
        /// </summary>
        public static void CheckForSmartBrowserFreeLicense() => CheckForSmartBrowserFreeLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserFreeLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "FE4809BF8EAC470CAA2489EBA3998BE4", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartBrowserPowerLicense() => CheckForSmartBrowserPowerLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserPowerLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "DFDDAF7251294DA7AFA1ADB5726963E0", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartBrowserProLicense() => CheckForSmartBrowserProLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserProLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "096717A490A84F3A8611C54F35D13655", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForSmartBrowserSimpleLicense() => CheckForSmartBrowserSimpleLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserSimpleLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "21241EA94B6442B0B33B92AC3BF82DD2", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the LibraryManager check.
        /// </summary>
        public static void CheckForLibraryManagerLicense() => CheckForLibraryManagerLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForLibraryManagerLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "68FD3190C48B48328AAF9F9086C7CD62", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the MepHangersNew check.
        /// </summary>
        public static void CheckForMepHangersNewLicense() => CheckForMepHangersNewLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForMepHangersNewLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "DE1C2BDBE167498BB3DFB76483AA82BB", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the Sip-specific SmartViews check.
        /// </summary>
        public static void CheckForSmartviewsSipLicense() => CheckForSmartviewsSipLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartviewsSipLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "3E1A5EBC79534EDFBBCA1B90ACF7EAEA", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Start of the wall variants: M, Lt, M Rockzero, M sandwich panels, Sip, Oak, M curtain
        /// walls and M ventilated, each with its own identifier.
        /// </summary>
        public static void CheckForWallMLicense() => CheckForWallMLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "7DECCD3AFBA949F4B79C7E5D377E7267", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallLtLicense() => CheckForWallLtLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallLtLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "2201E258E06E42A89557C96AA79BE4AB", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallMRockzeroLicense() => CheckForWallMRockzeroLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMRockzeroLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "A3C165438B694B92A1FBEB20BD340062", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallMSandwichPanelsLicense() => CheckForWallMSandwichPanelsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMSandwichPanelsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "F053E30AD4DF4AA48CF10F4312FD9951", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallSipLicense() => CheckForWallSipLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallSipLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "C8064B96502B424089082D74601F8A9C", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallOakLicense() => CheckForWallOakLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallOakLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "60E50320A7F9438584358F8755A9E291", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallMCurtainWallsLicense() => CheckForWallMCurtainWallsLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMCurtainWallsLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "881D6C3E8B7B43BD94E42F65B31E2354", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForWallMVentilatedLicense() => CheckForWallMVentilatedLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMVentilatedLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "694743F29862455093C76CF5C704F95E", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Start of the truss variants: Rt, M and Lt, each checked independently.
        /// </summary>
        public static void CheckForTrussRtLicense() => CheckForTrussRtLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForTrussRtLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "3D03A87985EE4A099845B165AEF84F37", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForTrussMLicense() => CheckForTrussMLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForTrussMLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "C041A6ECDB884378917B85A37819D95D", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForTrussLtLicense() => CheckForTrussLtLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForTrussLtLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "DF1F7B06E9374BA2B6BDA788630312A2", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the base rafter check. The rafter M check directly below is separate.
        /// </summary>
        public static void CheckForRafterLicense() => CheckForRafterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRafterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "80AC10782A0F4EB6A341BC65BF53645E", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        public static void CheckForRafterMLicense() => CheckForRafterMLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRafterMLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "F8A49B8FC7CA4F7D8F7FC9E47C0E3EC8", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartCode check.
        /// </summary>
        public static void CheckForSmartCodeLicense() => CheckForSmartCodeLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartCodeLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "A1AA52FC654B4B52990D6CB781FD8BBC", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartCoordinates check.
        /// </summary>
        public static void CheckForSmartCoordinatesLicense() => CheckForSmartCoordinatesLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartCoordinatesLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "F6CDB42D21534C55BD569E7FD71008A1", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartFilter check.
        /// </summary>
        public static void CheckForSmartFilterLicense() => CheckForSmartFilterLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartFilterLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "A231E453EA5F41D0A2F86AB68226DCE3", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Wrapper for the SmartReview check, the last of the per-feature pairs.
        /// </summary>
        public static void CheckForSmartReviewLicense() => CheckForSmartReviewLicenseWithoutProxy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartReviewLicenseWithoutProxy() => ExecutionServices.ExecuteMethod(null, "BF3EF29B4A41413B958A5F6712EA5314", "69F8A5D291A1CCA2BADA1D6C6DD13A4E", new object[0], null, null);

        /// <summary>
        /// Runs a feature entry point and absorbs every exception it throws. For example, take a
        /// delegate that calls CheckForRoofLicense and then opens the tool. If the check throws
        /// NotLicensedException, the tool code never runs, the user sees the licence message and
        /// this method returns normally. Any other exception goes to ExceptionHandler.Show. A null
        /// delegate returns straight away with no message and no VerifyStores call.
        /// </summary>
        public static void LaunchProtectedTool(Action startMethod)
        {
            // Everything, including the null check, sits inside the try, so no exception escapes
            // to the caller from any path.
            try
            {
                // The null check comes before VerifyStores, so a missing delegate causes no
                // Sp.Agent calls at all.
                if (startMethod == null)
                    return;

                // Runs before the delegate so the store step happens before any check inside it.
                // VerifyStores swallows its own failures, so the delegate runs even if that step
                // failed.
                VerifyStores();
                // The licence check and the tool code both live in this delegate. Put the check
                // first in the delegate so that a failed check stops the rest of it from running.
                startMethod();
            }
            catch (NotLicensedException) { MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Exclamation, true, false); }
            catch (LicenseProxyException) { MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Exclamation, true, false); }
            catch (Exception exc) { ExceptionHandler.Show(exc); }
        }

        /// <summary>
        /// Same flow as LaunchProtectedTool, but it reports an outcome. It returns true when
        /// VerifyStores and startMethod both complete without throwing. It returns false for a null
        /// delegate or after any caught exception. The bool the delegate returns is not read, so a
        /// delegate returning false still yields true here.
        /// </summary>
        public static bool LaunchProtectedToolFunction(Func<bool> startMethod)
        {
            // As in LaunchProtectedTool, the whole body is inside the try, so the only results are
            // true or false and no exception reaches the caller.
            try
            {
                // A null delegate gives false without showing a message, so a caller cannot tell
                // it apart from a failed check by the return value alone.
                if (startMethod == null)
                    return false;

                // Store step first, with its own exceptions swallowed, exactly as in
                // LaunchProtectedTool.
                VerifyStores();
                // Its result is discarded. Only whether it throws decides the return value.
                startMethod();
                // Reached only when nothing above threw.
                return true;
            }
            catch (NotLicensedException) { MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Exclamation, true, false); }
            catch (LicenseProxyException) { MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Exclamation, true, false); }
            catch (Exception exc) { ExceptionHandler.Show(exc); }

            // Shared exit for all three catch blocks. Each one has already shown a message box or
            // the exception dialog before control gets here.
            return false;
        }

        /// <summary>
        /// Checks a licence without running a tool. It returns true if checkLicence completes and
        /// false on a null delegate or a licence failure. Unlike the two launch helpers, it catches
        /// only NotLicensedException and LicenseProxyException, so any other exception from
        /// VerifyStores's callers or from checkLicence propagates to the caller.
        /// </summary>
        public static bool IsSpLicenceValid(Action checkLicence)
        {
            // No general Exception catch follows this try. Callers that pass delegates which can
            // throw other errors must handle those themselves.
            try
            {
                // Null gives false with no message and no Sp.Agent calls.
                if (checkLicence == null)
                    return false;

                // Same ordering as the launch helpers: store step first, then the check.
                VerifyStores();
                // Pass one of the CheckFor...License wrappers here, for example
                // CheckForSmartSheetsLicense as a method group.
                checkLicence();
                // True means only that the delegate returned without throwing.
                return true;
            }
            catch (NotLicensedException)
            {
                // The same text and icon as the launch helpers, so the user sees the same message
                // from every entry point.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Exclamation, true, false);
            }
            catch (LicenseProxyException)
            {
                // Handled identically to NotLicensedException. The caller gets false in both cases
                // and cannot tell which one occurred.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Exclamation, true, false);
            }

            // Reached after either licence-related catch block.
            return false;
        }

        /// <summary>
        /// Prepares the Sp.Agent side before a check runs. It is called first by all three helpers.
        /// Any exception from either call is dropped, and if VerifyStoresInitialized throws,
        /// Acquire is skipped for that call.
        /// </summary>
        private static void VerifyStores()
        {
            // The empty catch below means this method never throws, so a failure here shows up, if
            // at all, only when the check itself runs.
            try
            {
                // Runs before Acquire, so Acquire is only reached once this call has returned
                // normally.
                SpAgent.Configuration.VerifyStoresInitialized();
                // The selector ignores its ISet<string>[] argument and always yields an empty
                // sequence, so the same empty selection is handed to Acquire on every call.
                SpAgent.Distributed.Acquire(new Func<ISet<string>[], IEnumerable<string>>(_ => Array.Empty<string>()));
            }
            catch { }
        }

        private static void CheckForLicenseWithProxy(string featureName)
        {
        }
        /// <summary>
        /// Private nested type, so only code inside this class can throw it. The three helpers
        /// treat it exactly like NotLicensedException.
        /// </summary>
        private class LicenseProxyException : Exception { }

    }
}
