/*
 * Implements ICutsPrecollector by ignoring its inputs and returning a settable cut list that
 * starts empty.
 */
using System.Collections.Generic;
using FenvoVan.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using FenvoVan.GeometryAnalyzer.Models;

namespace FenvoVan.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts
{
    public class CutsPrecollectorEmpty : ICutsPrecollector
    {
        public List<CutInfo> Cuts { get; set; } = new List<CutInfo>();

        public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur)
        {
            // Each call returns the same list instance, so a caller that changes it also changes
            // later results.
            return Cuts;
        }
    }
}
