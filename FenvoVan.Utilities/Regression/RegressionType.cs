/*
 * Lists three regression model forms: linear, logarithmic and power.
 */
namespace FenvoVan.Utilities.Regression
{
    public enum RegressionType
    {
        Linear,
        Logarithmic,
        Power,
    }
}
