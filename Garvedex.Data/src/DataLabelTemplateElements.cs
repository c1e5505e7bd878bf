/*
 * Places one label element in one label template by nullable IDs, together with a LabelSuccession
 * number.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataLabelTemplateElements
    {
        public int TemplateElementsID { get; set; }
        public Nullable<int> LabelTemplateID { get; set; }
        public Nullable<int> LabelElementID { get; set; }
        public Nullable<int> LabelSuccession { get; set; }
    }
}
