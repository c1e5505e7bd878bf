/*
 * Pairs a column name with its value, both settable strings.
 */
namespace Garvedex.TPHIVextension
{
    public class ValueCell
    {
        public string ColumnName { get; set; }
        public string Value { get; set; }
    }
}
