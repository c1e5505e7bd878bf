/*
 * Holds the values and layout settings for three kinds of printed labels: a sample label and two
 * aliquot labels, one small and one large. Each printer-derived property gets its value from an
 * initializer that reads CurrentStaticPrinterSettings or Definintions.Instance once, when the
 * object is created. The private setters then keep those values for the object's life, so a
 * settings change only reaches objects built afterwards. The classes carry data only; nothing here
 * renders them.
 */
using System;
using System.Management;
using System.Net.Sockets;
using System.Printing;
using System.Windows;
using Garvedex.Global;

namespace Garvedex.Environment
{
    /// <summary>
    /// Sample-label data; the text fields default to "k.A.", so an unset field holds that text
    /// instead of null.
    /// </summary>
    public class LabelContents
    {
        /// <summary>
        /// Has no initializer, so it stays DateTime.MinValue until a caller sets it, unlike the
        /// nullable BestBefore of the aliquot classes, which starts at the creation time.
        /// </summary>
        public DateTime BestBefore { get; set; }

        public DateTime DateTaken { get; set; } = DateTime.Now;
        public string MotherID { get; set; } = "k.A.";
        public string MotherIdentificID { get; set; } = "k.A.";
        public string SampleID { get; set; } = "k.A.";
        public string MotherInitials { get; set; } = "k.A.";

        /// <summary>
        /// Each position is a base coordinate plus the label-wide offset plus the element offset;
        /// for example XOffsetLabel 5 and XOffsetQR -3 give QRLeft 389 + 5 - 3 = 391. The text
        /// block adds the label offset too, so that offset moves QR code and text together, while
        /// each element offset moves only one of them.
        /// </summary>
        public int QRLeft { get; private set; } = 389 + CurrentStaticPrinterSettings.XOffsetLabel + CurrentStaticPrinterSettings.XOffsetQR;
        public int QRTop { get; private set; } = 40 + CurrentStaticPrinterSettings.YOffsetLabel + CurrentStaticPrinterSettings.YOffsetQR;

        public int TextLeft { get; private set; } = 88 + CurrentStaticPrinterSettings.XOffsetLabel + CurrentStaticPrinterSettings.XOffsetText;
        public int TextTop { get; private set; } = 40 + CurrentStaticPrinterSettings.YOffsetLabel + CurrentStaticPrinterSettings.YOffsetText;

        public string PrintMode { get; private set; } = CurrentStaticPrinterSettings.Printingmode;
        public int Darkness { get; private set; } = CurrentStaticPrinterSettings.Darkness;
        /// <summary>
        /// Has a private setter and no assignment in the class, so it is always 1.
        /// </summary>
        public int LabelCopies { get; private set; } = 1;
        public string PrintSpeed { get; private set; } = CurrentStaticPrinterSettings.PrintSpeed;
        /// <summary>
        /// Size follows the large-label flag read at construction: 25 by 51 when it is set,
        /// otherwise 10 by 30.
        /// </summary>
        public int Labelheight { get; private set; } = (Definintions.Instance.LargeLabel) ? 25 : 10;
        public int Labelwidth { get; private set; } = (Definintions.Instance.LargeLabel) ? 51 : 30;
        public bool IsSpenderin { get; set; } = false;
        public string Eol { get; private set; } = "\n";
        public string Boq { get; private set; } = "W";
        public string Bot { get; private set; } = "A";
        public bool HasMibiResults { get; set; } = false;


    }

    /// <summary>
    /// Small aliquot label; its coordinates are constants that take none of the printer offsets, so
    /// changing XOffsetLabel or the other offsets does not move this layout.
    /// </summary>
    public class AliquotLabelContents
    {
        public string RecipientPatientID { get; set; }
        public DateTime? BestBefore { get; set; } = DateTime.Now;
        public string MotherID { get; set; } = "";
        public string ChildID { get; set; } = "";
     
        public int TextLeft { get; private set; } = 23;
        public int TextTop { get; private set; } = 17;
        public int QRLeft { get; private set; } = 201 ;
        public int QRTop { get; private set; } = 15;
        public string PrintMode { get; private set; } = CurrentStaticPrinterSettings.Printingmode;
        public int Darkness { get; private set; } = CurrentStaticPrinterSettings.Darkness;
        public int LabelCopies { get; private set; } = 1;
        public string PrintSpeed { get; private set; } = CurrentStaticPrinterSettings.PrintSpeed;
        public int Labelheight { get; private set; } = 10;
        public int Labelwidth { get; private set; } = 25;
        public string Eol { get; private set; } = "\n";
        public string Boq { get; private set; } = "W";
        public string Bot { get; private set; } = "A";

    }

    /// <summary>
    /// Large aliquot label; its coordinate arithmetic matches LabelContents, but height and width
    /// are fixed at 25 by 51 whatever the large-label flag says.
    /// </summary>
    public class AliquotLabelLargeContents
    {
        public string RecipientPatientID { get; set; }
        public DateTime? BestBefore { get; set; } = DateTime.Now;
        public string MotherID { get; set; } = "";
        public string ChildID { get; set; } = "";
        public int QRLeft { get; private set; } = 389 + CurrentStaticPrinterSettings.XOffsetLabel + CurrentStaticPrinterSettings.XOffsetQR;
        public int QRTop { get; private set; } = 40 + CurrentStaticPrinterSettings.YOffsetLabel + CurrentStaticPrinterSettings.YOffsetQR;
        public int TextLeft { get; private set; } = 88 + CurrentStaticPrinterSettings.XOffsetLabel + CurrentStaticPrinterSettings.XOffsetText;
        public int TextTop { get; private set; } = 40 + CurrentStaticPrinterSettings.YOffsetLabel + CurrentStaticPrinterSettings.YOffsetText;
        public string PrintMode { get; private set; } = CurrentStaticPrinterSettings.Printingmode;
        public int Darkness { get; private set; } = CurrentStaticPrinterSettings.Darkness;
        public int LabelCopies { get; private set; } = 1;
        public string PrintSpeed { get; private set; } = CurrentStaticPrinterSettings.PrintSpeed;
        public int Labelheight { get; private set; } = 25;
        public int Labelwidth { get; private set; } = 51;
        public string Eol { get; private set; } = "\n";
        public string Boq { get; private set; } = "W";
        public string Bot { get; private set; } = "A";
    }
}
