/*
 * Contract for saving DataTbl to FilePath when Write is called.
 */
using System.Data;

namespace Garvedex.Models.ExportGarvedexPatients
{
    public interface IFileWriter
    {
        string FilePath { get; set; }
        DataTable DataTbl { get; set; }
        void Write();        
    }
}
