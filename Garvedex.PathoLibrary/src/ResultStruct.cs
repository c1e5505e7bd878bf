/*
 * Pairs a DataTable with a count of errors.
 */
using System.Data;

namespace Garvedex.PathoLibrary
{
    public class ResultStruct
    {
        public DataTable dt { get; set; }
        public int Errors { get; set; }
    }
}
