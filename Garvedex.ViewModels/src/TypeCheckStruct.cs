/*
 * Holds one check result: a sheet name, a cell position with its column heading, a type comment,
 * and an extra comment flagged as an error or not.
 */
using System;

namespace Garvedex.ViewModels
{
    public class TypeCheckStruct
    {
        public TypeCheckStruct()
        {

        }

        /// <summary>
        /// Sets only the sheet and extra comment, so column and row stay zero while columnhead and
        /// TypeComment stay null.
        /// </summary>
        public TypeCheckStruct(string sSheetname, string sAdditionalComment, bool bAdditionalComment_IsError)
        {
            sheetname = sSheetname;
            AdditionalComment = sAdditionalComment;
            AdditionalComment_IsError = bAdditionalComment_IsError;
        }

        public String sheetname { get; set; }
        public int column { get; set; }
        public string columnhead { get; set; }
        public int row { get; set; }
        public string TypeComment { get; set; }
        public String AdditionalComment { get; set; }
        public bool AdditionalComment_IsError { get; set; }
    }
}
