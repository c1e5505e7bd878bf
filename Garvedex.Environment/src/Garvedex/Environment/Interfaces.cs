using System;
using System.Data;

namespace Garvedex.Environment
{
    public interface IInstallTest
    {
        /// <summary>
        /// Test if the requirements for installation are met and return the result to the controller.
        /// </summary>
        /// <returns>true if version is newer than the one installed</returns>
        bool Test();
    }

    /// <summary>
    /// Contract for exporters that write the rows of DataTbl to the file at FilePath; both are set
    /// before Write is called.
    /// </summary>
    public interface IFileWriter
    {
        string FilePath { get; set; }
        DataTable DataTbl { get; set; }
        void Write();
    }

}
