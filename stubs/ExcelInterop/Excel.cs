// STAND-IN for Microsoft.Office.Interop.Excel: Excel over COM is a host program that these
// machines lack (Mono has no COM). Only the interfaces and members that the Garvedex code calls
// are declared, so the Excel jobs compile; nothing here implements them. On Windows the real
// interop assembly and an installed Excel take its place (see README, "Stand-ins").
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        string Path { get; }
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        object ActiveSheet { get; }
        void Quit();
    }

    public interface Workbooks
    {
        Workbook Add(object template);
        Workbook Open(string filename, object updateLinks = null, object readOnly = null);
        void Close();
    }

    public interface Workbook
    {
        bool Saved { get; set; }
        Sheets Worksheets { get; }
        Sheets Sheets { get; }
        void SaveCopyAs(object filename);
        void Close(object saveChanges = null, object filename = null, object routeWorkbook = null);
    }

    public interface Sheets : System.Collections.IEnumerable
    {
        int Count { get; }
        object this[object index] { get; }
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range Columns { get; }
        Range UsedRange { get; }
        Range Range { get; }
        void Delete();
        void SaveAs(string filename);
    }

    public interface Worksheet : _Worksheet
    {
    }

    public interface Range : System.Collections.IEnumerable
    {
        dynamic Value2 { get; set; }
        object NumberFormat { get; set; }
        Range Rows { get; }
        Range Columns { get; }
        int Count { get; }
        int Row { get; }
        int Column { get; }
        dynamic this[object row, object column = null] { get; set; }
    }
}
