namespace FenvoVan.Common.ValueProviders.Interfaces
{
    /// <summary>Reads and writes the values of a kind of parameter of a kind of element.</summary>
    public interface IValueGeterAndSetter<TElement, TParameter, TValue>
    {
    }
}
