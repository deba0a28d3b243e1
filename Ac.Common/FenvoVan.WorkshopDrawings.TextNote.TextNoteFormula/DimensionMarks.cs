using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvoVan.Wpf.Extensions.Collections;

namespace FenvoVan.WorkshopDrawings.TextNote.TextNoteFormula
{
    /// <summary>What a dimension mark shows.</summary>
    public enum DimensionMarkMajorItemType
    {
        Mark,
        Letter,
        Arabic
    }

    /// <summary>One kind of dimension mark, which tells of changes to it.</summary>
    public class DimensionMarkMajorItemBase : INotifyPropertyChanged
    {
        private DimensionMarkMajorItemType parameter;

        public DimensionMarkMajorItemBase()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DimensionMarkMajorItemType Parameter
        {
            get => parameter;
            set { parameter = value; OnPropertyChanged(); }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>The kinds of dimension marks on offer, and those chosen.</summary>
    public class DimensionMarksBase<T>
    {
        public TrulyObservableCollection<T> AvailableItems { get; set; } = new TrulyObservableCollection<T>();
        public TrulyObservableCollection<T> SelectedItems { get; set; } = new TrulyObservableCollection<T>();
    }
}
