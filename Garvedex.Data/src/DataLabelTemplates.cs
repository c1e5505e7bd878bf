/*
 * Describes a label layout: its name, height and width, the offsets and rotation applied to its
 * elements, a type and two deletion flags.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataLabelTemplates
    {
        public int LabelTemplateID { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> XOffsetElements { get; set; }
        public Nullable<decimal> YOffsetElements { get; set; }
        public Nullable<int> RotationElements { get; set; }
        public Nullable<int> LabelHeight { get; set; }
        public Nullable<int> LabelWidth { get; set; }
        /// <summary>
        /// CanBeDeleted and IsDeleted are nullable ints rather than bools, so callers must choose
        /// which values count as set and how to treat null.
        /// </summary>
        public Nullable<int> CanBeDeleted { get; set; }
        public Nullable<int> IsDeleted { get; set; }
        public Nullable<int> LabelType { get; set; }
    }
}
