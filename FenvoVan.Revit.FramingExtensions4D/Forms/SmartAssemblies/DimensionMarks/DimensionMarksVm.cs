/*
 * Describes the dimension mark types a user can pick and which ones are still on offer. Each
 * DimensionMarkMajorItem carries its type in Parameter, together with a start number, a spacing
 * value and a letters flag. DimensionMarksVm starts with one available item each for Mark, Letter
 * and Arabic. After its selected items are filled, SynchronizeSelectedWithAvailabale takes out of
 * the available list the entries whose type is already selected.
 */
using System.Linq;
using FenvoVan.Wpf.Extensions.Collections;
using System.Collections.Generic;
using FenvoVan.WorkshopDrawings.TextNote.TextNoteFormula;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensionMarks
{
    public class DimensionMarkMajorItem : DimensionMarkMajorItemBase
    {
        public int StartNr { get; set; } = 1;
        public int Spaces { get; set; }
        public bool Letters { get; set; } = false;
        
        public DimensionMarkMajorItem() : base() { }

        public DimensionMarkMajorItem(DimensionMarkMajorItemType parameter)
        {
            Parameter = parameter;
        }

        public DimensionMarkMajorItem GetCopy()
        {
            // A shallow copy is enough for the three settings here, since they are value types and
            // change independently on the copy.
            return (DimensionMarkMajorItem)this.MemberwiseClone();
        }
    }

    public class DimensionMarksVm : DimensionMarksBase<DimensionMarkMajorItem>
    {
        public DimensionMarksVm() : base()
        {
            var available = new TrulyObservableCollection<DimensionMarkMajorItem>();
            available.Add(new DimensionMarkMajorItem(DimensionMarkMajorItemType.Mark));
            available.Add(new DimensionMarkMajorItem(DimensionMarkMajorItemType.Letter));
            available.Add(new DimensionMarkMajorItem(DimensionMarkMajorItemType.Arabic));
            base.AvailableItems = available;      
        }

        /// <summary>
        /// Can not sync based on IEqaulable as InverseDimensionDialogVm creates a new instance of the DimensionMarkMajorItems :(
        /// </summary>
        public void SynchronizeSelectedWithAvailabale()
        {
            foreach (var selected in this.SelectedItems)
            {
                // Matched by Parameter value, not by reference; at most one available entry is
                // removed per selected item.
                var availableItem = this.AvailableItems.FirstOrDefault(x => x.Parameter == selected.Parameter);
                if (availableItem != null)
                    this.AvailableItems.Remove(availableItem);
            }
        }

        public DimensionMarksVm GetCopy()
        {
            return ObjectCopier.CloneXML(this);
        }
    }
}
