/*
 * Two formats a concentration value can be written in.
 */
namespace Garvedex.Environment.GarvedexObjects
{
    public enum ConcentrationFormatType
    {
        Decimal,
        FullNumbers
    }
}
