/*
 * Defines a class with no fields, and a public constructor that does nothing.
 */
namespace Garvedex.Environment.Helper
{
    public class DataImportHelper
    {
        public DataImportHelper()
        {
        }
    }
}
