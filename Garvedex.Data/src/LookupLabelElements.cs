/*
 * Label element lookup with English and German names and nullable Succession, LabelElementUid and
 * LabelType integers beside the key.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookupLabelElements
    {
        public int LabelElementID { get; set; }
        public string Name_EN { get; set; }
        public string Name_DE { get; set; }
        public Nullable<int> Succession { get; set; }
        public Nullable<int> LabelElementUid { get; set; }
        public Nullable<int> LabelType { get; set; }
    }
}
