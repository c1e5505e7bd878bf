/*
 * Plain shipment data: text values paired with numeric IDs, a comment, an import date and a WPF
 * Visibility, all auto-properties with no change notification.
 */
using System.Windows;

namespace Garvedex.Environment.GarvedexObjects
{
    public class Shippment
    {
        public Visibility ShippmentVisibility { get; set; }

        public int StudyDeclarationID { get; set; }

        public string Type { get; set; }

        public string ShippmentKind { get; set; }

        public string ReasonForShippment { get; set; }

        public string Comment { get; set; }

        public int TypeID { get; set; }

        public int ShippmentKindID { get; set; }

        public int ReasonForShippmentID { get; set; }

        public System.DateTime ImportDate { get; set; }
    }
}
