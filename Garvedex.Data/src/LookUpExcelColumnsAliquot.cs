/*
 * Holds one row describing an aliquot export column: an integer key, English and German names with
 * variants for animal, cell and NeoMilk contexts, and optional sort and selection values.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookUpExcelColumnsAliquot
    {
        public int ExcelColumnID { get; set; }
        public string Name_EN { get; set; }
        public string Name_DE { get; set; }
        /// <summary>
        /// Sort and IsSelected are nullable ints, so readers must handle a missing value as well as
        /// zero.
        /// </summary>
        public Nullable<int> Sort { get; set; }
        public Nullable<int> IsSelected { get; set; }
        public string Name_EN_Animal { get; set; }
        public string Name_DE_Animal { get; set; }
        public string Name_EN_Cell { get; set; }
        public string Name_DE_Cell { get; set; }
        public Nullable<int> MilkView_Int { get; set; }
        public string Name_EN_NeoMilk { get; set; }
        public string Name_DE_NeoMilk { get; set; }
    }
}
