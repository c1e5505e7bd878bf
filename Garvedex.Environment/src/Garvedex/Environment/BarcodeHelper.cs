/*
 * Builds printer command text for barcode, QR and milk labels and sends it to the label printer
 * through Netprinter.socketPrint. Entry points collect label rows from locations, responsibles,
 * boxes, samples, aliquots or milk samples. The first row becomes the QR payload and the rest
 * become text lines, placed by ListToCommand or ListToCommandString. A label is normally a
 * configuration header, a QR command, text commands and a closing "E" line, and batches are joined
 * into one string. Patient context is copied from Definintions.Instance into shared static fields
 * by LocalizeValiables, and most entry points load printer parameters through RegistryHelper
 * before building text.
 */
using QRCoder;
using Garvedex.Data;
using Garvedex.Environment.Helper;
using Garvedex.Environment.GarvedexObjects;
using Garvedex.Global;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace Garvedex.Environment
{
    /// <summary>
    /// All state is static, so every caller shares the patient fields below and the printer values
    /// read from CurrentStaticPrinterSettings.
    /// </summary>
    public static class BarcodeHelper
    {
        /// <summary>
        /// Written only by LocalizeValiables from its argument, and every call in this class passes
        /// true.
        /// </summary>
        private static bool m_patientID;        //Flag, wether the component should be the public study ID or the patient id (pat_id_1 in case of pseudonyms in the pat_pseudonyms_1 field)
        /// <summary>
        /// PrintLabelAliquots reads this as the first part of each QR payload, so LocalizeValiables
        /// has to refresh it before that loop runs.
        /// </summary>
        private static string _patientId;       //The pat_id_1 of the component  (patient id)
        /// <summary>
        /// Appended to the aliquot QR payload only when encodeStudyPatientId is true.
        /// </summary>
        private static string _patientStudyId;  //The pat_pseudonyms_1 of the component (public study id))
        /// <summary>
        /// Refreshed by LocalizeValiables together with the patient fields, from the same
        /// Definintions.Instance snapshot.
        /// </summary>
        private static string _centreId;        //The ctr_id_1 of the component (center id)
        private static int _sampleId;           //The sample id of the component
        private static string m_publicId;       //The publicStudyId (pat_pseudonys_1 for commercial plasma)

        //----New Print Function with QR Code with ZPL II---------
        public static bool PrintQrCode<T>(T printObject, out string Message)
        {
            // Message is an out parameter, so it is set first. The catch leaves it empty, so an
            // exception returns false with no text.
            Message = string.Empty;
            try
            {
                // PrintBarcode stores this printer name in CurrentStaticPrinterSettings and builds
                // the full command string for a LookupBioLocations or LookupBioResponsibles
                // object.
                string printerName = Definintions.Instance.PrinterName;
                string printCommandString = PrintBarcode<T>(printerName, printObject);

                // PrintBarcode returns an empty string both for an unsupported type and after a
                // logged exception, so both cases end here.
                if (string.IsNullOrEmpty(printCommandString))
                {
                    Message = LanguageHelper.Translate("PrintStringError");
                    return false;
                }

                var p = new Netprinter();
                // The boolean result of the socket send alone decides which translated message and
                // return value follow.
                var sendsucess = p.socketPrint(printCommandString);
                if (sendsucess)
                {
                    Message = LanguageHelper.Translate("PrintSuccess");
                    return true;
                }
                else
                {
                    Message = LanguageHelper.Translate("EmailError");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        //---       Print Barcode For Boxes       ---//
        public static bool PrintBarcodeforBox(int boxId,string name)
        {
            // The large header below reads CurrentStaticPrinterSettings each time it is accessed,
            // so the registry load runs before the header is built.
            RegistryHelper.GetPrinterParameterFromReg();

            try
            {
                // The box ID comes first and becomes the QR payload. ListToCommand skips the first
                // entry, so only the name is printed as text.
                var KVlist = new ObservableCollection<string> { boxId.ToString(),name,};

                string printCommandString = PrinterConfigurationStringLarge;
                printCommandString += ListToBarContent(KVlist, 270, 90);
                // "0E" contains "0", so ListToCommand takes its horizontal branch: the row sits at
                // 420 plus the text offset, and a name longer than 20 characters wraps onto
                // further rows.
                printCommandString += ListToCommand(KVlist, 46, 420, 26, "0E");

                var p = new Netprinter();
                // The send result is returned as it is. Any exception while building or sending is
                // logged and reported as false.
                return p.socketPrint(printCommandString);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        //---       LocationID barcode       ---//
        public static string PrintBarcode<T>(string printerName, T itemPrint)
        {
            // Loads printer parameters and records the chosen printer name before any command text
            // is built.
            RegistryHelper.GetPrinterParameterFromReg();
            CurrentStaticPrinterSettings.p_CurrentPrinterName = printerName;
            try
            {
                var KVlist = new ObservableCollection<string>();
                // Only LookupBioLocations and LookupBioResponsibles are handled. For any other T
                // both as casts give null, and the method returns an empty string.
                LookupBioLocations location = itemPrint as LookupBioLocations;

                if (location != null)
                {
                    // The ID goes first so that ListToBarContent encodes it as the QR symbol and
                    // ListToCommand prints only the rows after it.
                    KVlist.Add(location.LocationID.ToString());
                    // Example: a 65-character place name, after umlaut replacement, becomes rows
                    // of 30, 30 and 5 characters.
                    var resList = SplitInParts(ReplaceUmlaut(location.LocationPlace), 30);                   // The Scanner only reads 30 characters
                    foreach (var s in resList)
                    {
                        KVlist.Add(s);
                    }
                }
                else
                {
                    LookupBioResponsibles person = itemPrint as LookupBioResponsibles;
                    if (person != null)
                    {
                        KVlist.Add(person.ResponsibleID.ToString());
                        // Name and surname are joined with one space into a single row, which
                        // ListToCommand wraps at 20 characters.
                        KVlist.Add(person.Name + " " + person.Surname);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }

                // Order matters: the header comes first, then the QR command for row 0 at 270,90,
                // then the text rows and the closing "E" from ListToCommand.
                string printCommandString = PrinterConfigurationStringLarge;
                printCommandString += ListToBarContent(KVlist, 270, 90);
                printCommandString += ListToCommand(KVlist, 25, 450, 26, "0E");

                KVlist = null;
                return printCommandString;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Lazily yields consecutive chunks of at most chunkSize characters, with the remainder
        /// last; an empty string yields nothing. Because this is an iterator, the argument checks
        /// run only when enumeration starts, here in PrintBarcode's foreach.
        /// </summary>
        private static IEnumerable<string> SplitInParts(string s, int chunkSize)
        {
            if (s == null)
                throw new ArgumentNullException("s");
            if (chunkSize <= 0)
                throw new ArgumentException("Part length has to be positive.", "partLength");

            for (var i = 0; i < s.Length; i += chunkSize)
                yield return s.Substring(i, Math.Min(chunkSize, s.Length - i));
        }

        //--------------  Donormilch  ---------------//
        public static void PrintMilkLabel_Samples(List<Sample> samples, bool IsDonor)
        {
            // Builds one LabelType 1 milk label per sample into a single string and sends it with
            // one socketPrint call. The same LabelContents object is reused: the mother IDs are
            // read again from Definintions.Instance on each pass, and SampleID is overwritten per
            // sample.
            RegistryHelper.GetPrinterParameterFromReg();
            var sb = new StringBuilder();
            var loadcontents = new LabelContents();
            var p = new Netprinter();
            // patient id in samples also existing 
            foreach (var sample in samples)
            {
                loadcontents.MotherID = Definintions.Instance.CurrentPatientID;
                loadcontents.MotherIdentificID = Definintions.Instance.CurrentPublicID;
                loadcontents.SampleID = sample.SampleID.ToString();
                loadcontents.IsSpenderin = IsDonor;
                // LabelType 1 prints MotherIdentificID as text, while its QR still encodes
                // MotherID|SampleID.
                sb.Append(PrintLabelMilkSample(loadcontents, 1));
            }
            p.socketPrint(sb.ToString());
        }

        /// <summary>
        /// Same flow as PrintMilkLabel_Samples, but for MilkSamplesCreated entries, with
        /// BioSamplingID as the sample number. Initials goes into MotherInitials, which only
        /// LabelType 2 prints, and this method uses type 1.
        /// </summary>
        public static void PrintMilkMotherLabel_Samples(List<MilkSamplesCreated> list, string PID, string Initials = "k.A.")
        {
            RegistryHelper.GetPrinterParameterFromReg();
            var sb = new StringBuilder();
            var l_contents = new LabelContents
            {
                MotherInitials = Initials,
                MotherIdentificID = Definintions.Instance.CurrentPublicID
            };
            foreach (var bla in list)
            {
                l_contents.MotherID = Definintions.Instance.CurrentPatientID;
                l_contents.MotherIdentificID = Definintions.Instance.CurrentPublicID;
                l_contents.SampleID = bla.BioSamplingID.ToString();
                sb.Append(PrintLabelMilkSample(l_contents, 1));
            }
            var p = new Netprinter();
            p.socketPrint(sb.ToString());
        }

        /// <summary>
        /// Appends the same LabelContents amount times and sends the result once. The default
        /// LabelType 0 matches no case in PrintLabelMilkSample and adds nothing, and an amount of 0
        /// or less sends an empty string. No registry load is needed, because SampleLabelHeader
        /// takes every setting from lc.
        /// </summary>
        public static void PrintMilkMotherLabel_Samples(LabelContents lc, int LabelType = 0, int amount = 1)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < amount; i++)
            {
                sb.Append(PrintLabelMilkSample(lc, LabelType));
            }
            var p = new Netprinter();
            p.socketPrint(sb.ToString());
        }

        /// <summary>
        /// Prints one large label per aliquot in list, each with the QR payload MotherID|AliquotID.
        /// A null dtBestBefore becomes the year-1 date parsed here, which PrintLabelMilkAliquot
        /// prints as "-".
        /// </summary>
        public static void PrintMilkLabel_AddedAliquots(List<sp_ApplyDrawingSchemeMilk_Result> list, string MothersPID, string Childname, string ChildID, DateTime? dtBestBefore)
        {
            RegistryHelper.GetPrinterParameterFromReg();
            var sb = new StringBuilder();
            var ac = new AliquotLabelLargeContents();
            var p = new Netprinter();

            // Uses the public ID, and falls back to the patient ID when the public ID is null or
            // empty.
            ac.MotherID = string.IsNullOrEmpty(Definintions.Instance.CurrentPublicID)
                                                ? Definintions.Instance.CurrentPatientID
                                                : Definintions.Instance.CurrentPublicID;
            // ChildID is printed after "Kind:" through RecipientPatientID, and Childname is
            // printed after "Ident:" through ac.ChildID.
            ac.RecipientPatientID = ChildID;
            ac.ChildID = Childname;
            ac.BestBefore = dtBestBefore.HasValue ? dtBestBefore.Value : DateTime.Parse("01.01.0001 00:00:00");

            foreach (var haliquot in list)
                sb.Append(PrintLabelMilkAliquot(ac, 1, haliquot.AliquotID, 1));
            p.socketPrint(sb.ToString());
        }

        //-------------------------------------------------------------------------------//
        //------------- Creating strings for label prints are below      ----------------//

        private static string PrintLabelMilkSample(LabelContents lc, int LabelType = 0)
        {
            // Returns one complete label (header, QR, text rows, closing "E") for LabelType 1, 2
            // or 3. Any other type returns an empty string, and type 3 also returns an empty
            // string unless both IsSpenderin and HasMibiResults are true. The QR length field
            // counts characters, e.g. "M12|345" gives 7.
            string CommandString = string.Empty;
            string QRCode = string.Empty;
            string leng = string.Empty;
            // Date and time format for BestBefore in types 2 and 3, so both are printed on one
            // row.
            string bbString = "dd.MM.yyyy HH:mm";
            string FontCode = GetFontCode(12);

            // Refreshes the shared static patient fields. The milk labels themselves take their
            // IDs from lc, not from those fields.
            LocalizeValiables(true);
            switch (LabelType)
            {
                case 1:
                    QRCode = lc.MotherID + "|" + lc.SampleID; // donorID + "|" + probeID
                    leng = QRCode.Length.ToString();
                    CommandString = SampleLabelHeader(lc)
                                    + string.Format("{0}{1},{2},5,2,M0,8,5,{3},0{4}{5}{6}", lc.Boq, lc.QRLeft + 11, lc.QRTop, leng, lc.Eol, QRCode, lc.Eol)    //two pixels more on the left-size are equvalent to the whole five cm width
                                    + string.Format("{0}D,{1},{2},1,1,0,0,{3}{4}", lc.Bot, lc.TextLeft, lc.TextTop, lc.MotherIdentificID, lc.Eol)
                                    + string.Format("{0}C,{1},{2},1,1,0,0,Probe: {3}{4}", lc.Bot, lc.TextLeft, lc.TextTop + 100, lc.SampleID, lc.Eol)
                                    + string.Format("{0}B,{1},{2},1,1,0,0,............................................................................{3}", lc.Bot, lc.TextLeft, lc.TextTop + 175, lc.Eol)
                                    + string.Format("{0}B,{1},{2},1,1,0,0,Abgepumpt am  (Datum + Uhrzeit){3}", lc.Bot, lc.TextLeft, lc.TextTop + 199, lc.Eol)
                                    + "E" + lc.Eol;
                    break;
                case 2:
                    QRCode = lc.MotherID + "|" + lc.SampleID;
                    leng = QRCode.Length.ToString();
                    // Type 2 adds the mother ID, the initials, a donor line only when IsSpenderin
                    // is true, and a best-before block 300 to the right of the text column.
                    CommandString = SampleLabelHeader(lc)
                                    + string.Format("{0}{1},{2},5,2,M0,8,5,{3},0{4}{5}{6}", lc.Boq, lc.QRLeft, lc.QRTop, leng, lc.Eol, QRCode, lc.Eol)
                                    + string.Format("{0}C,{1},{2},1,1,0,0,ID:  {3}{4}", lc.Bot, lc.TextLeft, lc.TextTop, lc.MotherID, lc.Eol)
                                    + string.Format("{0}C,{1},{2},1,1,0,0,Mutter{3}", lc.Bot, lc.TextLeft, lc.TextTop + 40, lc.Eol)
                                    + string.Format("{0}C,{1},{2},1,1,0,0,{3}{4}", lc.Bot, lc.TextLeft, lc.TextTop + 80, lc.MotherInitials, lc.Eol)
                                    + (lc.IsSpenderin ? string.Format("{0}C,{1},{2},1,1,0,0,Spenderin{3}", lc.Bot, lc.TextLeft, lc.TextTop + 140, lc.Eol)
                                    + string.Format("{0}C,{1},{2},1,1,0,0,Spenderin{3}", lc.Bot, lc.TextLeft + 1, lc.TextTop + 142, lc.Eol) : "")              //Make text fatter
                                    + string.Format("{0}B,{1},{2},1,1,0,0,Probe {3}{4}", lc.Bot, lc.TextLeft, lc.TextTop + 199, lc.SampleID, lc.Eol)
                                    + string.Format("{0}B,{1},{2},1,1,0,0,haltbar bis:{3}", lc.Bot, lc.TextLeft + 300, lc.TextTop + 175, lc.Eol)
                                    + string.Format("{0}B,{1},{2},1,1,0,0,{3}{4}", lc.Bot, lc.TextLeft + 300, lc.TextTop + 199, lc.BestBefore.ToString(bbString), lc.Eol)
                                    + "E" + lc.Eol;
                    break;
                case 3:
                    QRCode = lc.MotherID + "|" + lc.SampleID;
                    leng = QRCode.Length.ToString();
                    if (lc.IsSpenderin && lc.HasMibiResults)                  // only for spenderins and known mibi results
                    {
                        // Inside this branch HasMibiResults is true, so HasMiBiResults always
                        // contributes its fixed command block here.
                        CommandString = SampleLabelHeader(lc)
                                        + string.Format("{0}{1},{2},5,2,M0,8,5,{3},0{4}{5}{6}", lc.Boq, lc.QRLeft, lc.QRTop, leng, lc.Eol, QRCode, lc.Eol)
                                        + string.Format("{0}C,{1},{2},1,1,0,0,ID:  {3}{4}", lc.Bot, lc.TextLeft, lc.TextTop, lc.MotherID, lc.Eol)
                                        + string.Format("{0}B,{1},{2},1,1,0,0,Spenderin{3}", lc.Bot, lc.TextLeft, lc.TextTop + 169, lc.Eol)
                                        + string.Format("{0}B,{1},{2},1,1,0,0,Spenderin{3}", lc.Bot, lc.TextLeft + 1, lc.TextTop + 170, lc.Eol)              //Make text fatter
                                        + string.Format("{0}B,{1},{2},1,1,0,0,Probe {3}{4}", lc.Bot, lc.TextLeft, lc.TextTop + 199, lc.SampleID, lc.Eol)
                                        + string.Format("{0}B,{1},{2},1,1,0,0,Mibi nach Pasteurisation{3}", lc.Bot, lc.TextLeft, lc.TextTop + 48, lc.Eol)
                                        + HasMiBiResults(lc.HasMibiResults)
                                        + string.Format("{0}B,{1},{2},1,1,0,0,haltbar bis:{3}", lc.Bot, lc.TextLeft + 300, lc.TextTop + 175, lc.Eol)
                                        + string.Format("{0}B,{1},{2},1,1,0,0,{3}{4}", lc.Bot, lc.TextLeft + 300, lc.TextTop + 199, lc.BestBefore.ToString(bbString), lc.Eol)
                                        + "E" + lc.Eol;
                    }
                    break;
                default:

                    break;
            }
            return CommandString;
        }

        /// <summary>
        /// Builds one large aliquot label. Only LabelType 1 produces output; any other value
        /// returns an empty string. The best-before date and time are formatted separately, and
        /// both become "-" when the value is missing or earlier than 1900.
        /// </summary>
        private static string PrintLabelMilkAliquot(AliquotLabelLargeContents ac, int LabelType = 1, int AliquotID = 0, int AmountLables = 1)
        {                                                                               //if LabelType = 1 Quarantine ID plus text
            string CommandString = string.Empty;
            string bestBeforeTime = ac.BestBefore.HasValue ? ac.BestBefore.Value.ToString("HH:mm:ss") : "-";
            string bestBeforedate = ac.BestBefore.HasValue ? ac.BestBefore.Value.ToString("dd.MM.yyyy") : "-";
            try
            {
                // When BestBefore is null, the second test reads .Value and throws; the empty
                // catch absorbs this, and both strings already hold "-". Example: the year-1
                // placeholder formats as "01.01.0001", contains ".0001", and prints as "- -".
                if (bestBeforedate.Contains(".0001") || ac.BestBefore.Value.Year < 1900) { bestBeforedate = "-"; bestBeforeTime = "-"; }
            }
            catch (Exception) { }            //throw suppress

            string QRCode = string.Empty;
            string leng = string.Empty;
            // GetFontCode(6) gives "A". Case 1 switches to size 10, which gives "C".
            string FontCode = GetFontCode(6);

            LocalizeValiables(true);

            switch (LabelType)
            {
                case 1:             //QR part
                    FontCode = GetFontCode(10);                 // Pool or Quarantine for mothers
                    QRCode = string.Format("{0}|{1}", ac.MotherID, AliquotID);
                    leng = QRCode.Length.ToString();
                    // The QR position is fixed. The length field is the payload's character count,
                    // e.g. "M12|7" gives 5.
                    CommandString = AliquotLabelHeaderLarge(ac)
                                        + "W406,40,5,2,M0,8,5," + leng + ",0" + ac.Eol + QRCode + ac.Eol
                                        + String.Format("{0}{1},{2},{3},1,1,0,0,Kind:  {4}{5}", ac.Bot, FontCode, ac.TextLeft, ac.TextTop + 2, ac.RecipientPatientID, ac.Eol)
                                        + String.Format("{0}{1},{2},{3},1,1,0,0,Ident: {4}{5}", ac.Bot, FontCode, ac.TextLeft, ac.TextTop + 35, ac.ChildID, ac.Eol)
                                        + String.Format("{0}{1},{2},{3},1,1,0,0,Probe haltbar bis:{4}", ac.Bot, FontCode, ac.TextLeft, ac.TextTop + 135, ac.Eol)
                                        + String.Format("{0}{1},{2},{3},1,1,0,0,{4} {5}{6}", ac.Bot, FontCode, ac.TextLeft, ac.TextTop + 170, bestBeforedate, bestBeforeTime, ac.Eol)
                                        + "E" + ac.Eol;
                    break;
                default:
                    break;
            }
            return CommandString;
        }


        /// <summary>
        /// Emits the printer setup block purely from values carried in lc, with every line ending
        /// in lc.Eol. No CurrentStaticPrinterSettings values are read.
        /// </summary>
        private static string SampleLabelHeader(LabelContents lc)
        {
            string CommandString = string.Format("^Q{0},3{1}", lc.Labelheight, lc.Eol)
                                    + string.Format("^W{0}{1}", lc.Labelwidth, lc.Eol)
                                    + string.Format("^H{0}{1}", lc.Darkness, lc.Eol)
                                    + "^P1" + lc.Eol
                                    + "^S" + lc.PrintSpeed + lc.Eol
                                    + "^A" + lc.PrintMode + lc.Eol
                                    + string.Format("^C{0}{1}", lc.LabelCopies, lc.Eol)
                                    + "^R0" + lc.Eol
                                    + "~Q+0" + lc.Eol
                                    + "^O0" + lc.Eol
                                    + "^D0" + lc.Eol
                                    + "^E16" + lc.Eol
                                    + "~R255" + lc.Eol
                                    + "^L" + lc.Eol
                                    + "Dy2-me-dd" + lc.Eol
                                    + "Th:m:s" + lc.Eol
                                    + "Dy2-me-dd" + lc.Eol
                                    + "Th:m:s" + lc.Eol;
            return CommandString;
        }

        /// <summary>
        /// Like SampleLabelHeader, except that speed, mode and copy count are literals. Only size,
        /// darkness and the line ending come from ac.
        /// </summary>
        private static string AliquotLabelHeader(AliquotLabelContents ac)
        {
            string CommandString = string.Format("^Q{0},3{1}", ac.Labelheight, ac.Eol)
                                    + string.Format("^W{0}{1}", ac.Labelwidth, ac.Eol)
                                    + string.Format("^H{0}{1}", ac.Darkness + 2, ac.Eol)    //Make all sample-labels one notch light
                                    + "^P1" + ac.Eol
                                    + "^S4" + ac.Eol
                                    + "^AD" + ac.Eol
                                    + "^C1" + ac.Eol
                                    + "^R0" + ac.Eol
                                    + "~Q+0" + ac.Eol
                                    + "^O0" + ac.Eol
                                    + "^D0" + ac.Eol
                                    + "^E16" + ac.Eol
                                    + "~R255" + ac.Eol
                                    + "^L" + ac.Eol + "Dy2-me-dd" + ac.Eol + "Th:m:s" + ac.Eol + "Dy2-me-dd" + ac.Eol + "Th:m:s" + ac.Eol;

            return CommandString;
        }

        /// <summary>
        /// Every setup value is a literal; only the line ending comes from ac.
        /// PrintLabelMilkAliquot uses this header for its type 1 label.
        /// </summary>
        private static string AliquotLabelHeaderLarge(AliquotLabelLargeContents ac)
        {
            string CommandString = "^Q25,3" + ac.Eol
                                    + "^W51" + ac.Eol
                                    + "^H8" + ac.Eol
                                    + "^P1" + ac.Eol                                    //set the number of Etiketten/Copies printed
                                    + "^S4" + ac.Eol
                                    + "^AT" + ac.Eol
                                    + "^C1" + ac.Eol
                                    + "^R0" + ac.Eol
                                    + "~Q+0" + ac.Eol
                                    + "^O0" + ac.Eol
                                    + "^D0" + ac.Eol
                                    + "^E16" + ac.Eol
                                    + "~R255" + ac.Eol
                                    + "^L" + ac.Eol + "Dy2 -me-dd" + ac.Eol + "Th:m:s" + ac.Eol + "Dy2-me-dd" + ac.Eol + "Th:m:s" + ac.Eol;
            return CommandString;
        }

        /// <summary>
        /// Returns a fixed block of text-drawing commands when IsYes is true and an empty string
        /// otherwise. The block is separated by "\n" rather than by the label's Eol.
        /// </summary>
        private static string HasMiBiResults(bool IsYes = false)
        {
            string istrue = "AA,89,125,1,1,0,0,                   *\nAA,89,127,1,1,0,0,                   *\nAA,89,129,1,1,0,0,                  *\nAA,89,131,1,1,0,0,                  *\nAA,89,133,1,1,0,0,                 *\nAA,89,135,1,1,0,0,                 *\nAA,89,137,1,1,0,0,                *\nAA,89,139,1,1,0,0,                *\nAB,89,139,1,1,0,0,                    okay\nAA,89,141,1,1,0,0,               *\nAA,89,143,1,1,0,0,               *\nAA,89,145,1,1,0,0,              *\nAA,89,147,1,1,0,0,              *\nAA,89,149,1,1,0,0,             *\nAA,89,151,1,1,0,0,             *\nAA,89,153,1,1,0,0,            *\nAA,89,155,1,1,0,0,            *\nAA,89,157,1,1,0,0,           *\nAA,89,159,1,1,0,0, *        *\nAA,89,161,1,1,0,0, *        *\nAA,89,163,1,1,0,0,  *      *\nAA,89,165,1,1,0,0,  *      *\nAA,89,167,1,1,0,0,   *    *\nAA,89,169,1,1,0,0,   *    *\nAA,89,171,1,1,0,0,    *  *\nAA,89,173,1,1,0,0,    *  *\nAA,89,175,1,1,0,0,     **\nAA,89,177,1,1,0,0,     **\nAA,89,179,1,1,0,0,      *\nAA,89,181,1,1,0,0,      *\n";
            return IsYes ? istrue : string.Empty;
        }

        /// <summary>
        /// A Fontsize above 2 wins. Otherwise a non-zero CurrentStaticPrinterSettings.Fontsize is
        /// used, and if neither applies fsz stays 0. Sizes 6, 8, 10, 12 and 14 map to "A" through
        /// "E", and every other resulting size, including 0, gives "D". Example: GetFontCode(9)
        /// gives "D".
        /// </summary>
        private static string GetFontCode(int Fontsize = -1)
        {
            string FontCode = "D";
            int fsz = 0;
            if (Fontsize > 2) fsz = Fontsize;
            else if (CurrentStaticPrinterSettings.Fontsize != 0) fsz = CurrentStaticPrinterSettings.Fontsize;

            switch (fsz)
            {
                case 6:
                    FontCode = "A";
                    break;
                case 8:
                    FontCode = "B";
                    break;
                case 10:
                    FontCode = "C";
                    break;
                case 12:
                    FontCode = "D";
                    break;
                case 14:
                    FontCode = "E";
                    break;
                default:
                    FontCode = "D";
                    break;
            }
            return FontCode;
        }

        public static string PrintLabelAliquots(List<Aliquot> aliquots, List<int> elementID,
                                                bool encodeStudyPatientId, bool isBig, int rotation,
                                                int xOffset, int yOffset)
        {
            // Returns the joined command text for all aliquots in ascending AliquotID order. If
            // anything throws, it returns an empty string, so one failing aliquot drops the whole
            // batch. Element 1 in elementID requests a QR symbol; the other IDs pick text rows
            // through LoadLabelElements, in the order given.
            try
            {
                // OrderBy builds a new list, so the caller's list keeps its order.
                aliquots = aliquots.OrderBy(a => a.AliquotID).ToList();
                RegistryHelper.GetPrinterParameterFromReg();
                // Has to run before the loop, because the QR payload below reads _patientId and
                // _patientStudyId.
                LocalizeValiables(true);
                var sb = new StringBuilder();

                foreach (var aliquot in aliquots)
                {
                    // A fresh copy for each aliquot, because element 1 is removed below and the
                    // next aliquot needs it again.
                    var eleIDs = new List<int>(elementID);
                    var qrCode = "";
                    var newQR = false;

                    if (eleIDs.Contains(1))
                    {
                        eleIDs.Remove(1);
                        newQR = true;
                        var scanChar = Definintions.Instance.ScanSeperatorChar.ToString();
                        // The payload is the patient ID, the separator and the AliquotID, plus the
                        // separator and study ID when requested. Example with separator "/",
                        // patient "P7" and aliquot 42: "P7/42".
                        qrCode = qrCode + _patientId + scanChar + aliquot.AliquotID.ToString();
                        if (encodeStudyPatientId)
                        {
                            qrCode = qrCode + scanChar + _patientStudyId;
                        }
                    }


                    // Row 0 is always the QR payload, and it is empty when element 1 was not
                    // requested. ListToCommandString skips row 0, so the payload is never printed
                    // as text.
                    var rows = new List<string> { qrCode };
                    if (aliquot.HasWarning)
                        rows.Add("!!! Warning !!!");

                    LoadLabelElements(eleIDs, aliquot, rows);

                    //PrinterConfigurationStringSmall when only the Qr Code is in the List
                    sb.Append((isBig) ? PrinterConfigurationStringLarge : PrinterConfigurationStringSmall);  //Are switched thus for the elements get in right position

                    // Text starts further along when a QR is drawn: 2 per payload character plus
                    // 80. For example, "P7/42" gives 90; without a QR the offset is 0.
                    var qrOffset = (newQR == false) ? 0 : (2 * qrCode.Length) + 80;
                    // Large labels place the QR from row 0 and pass yOffset as x_StartBar and
                    // xOffset as y_StartBar. Small labels use QRcodeStringSmall's fixed position.
                    if (newQR == true) { sb.Append((isBig) ? ListToBarContentAliquot(rows, yOffset, xOffset) : QRcodeStringSmall(qrCode)); }


                    // Rotation 0 maps to "3", and any other n becomes n-1, e.g. 1 becomes "0" and
                    // 4 becomes "3".
                    var rot = (rotation == 0) ? "3" : (rotation - 1).ToString();
                    // qrOffset shifts the first coordinate only in the vertical branch, which
                    // handles rotation strings containing 3 or 1.
                    sb.Append(ListToCommandString(rows, 15, rot, yOffset, xOffset, qrOffset));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return string.Empty;
            }
        }

        public static string PrintLabelSample(List<Sample> samples, List<int> elementID, bool encodeStudyPatientId,
            bool isBig, int rotation, int xOffset, int yOffset)
        {
            // Same structure as PrintLabelAliquots but without a QR symbol: the rows come from
            // LoadLabelSampleElements, and the text offset is 0. An exception discards the whole
            // batch.
            try
            {
                samples = samples.OrderBy(s => s.SampleID).ToList();
                RegistryHelper.GetPrinterParameterFromReg();
                LocalizeValiables(true);
                var sb = new StringBuilder();
                foreach (var sample in samples)
                {
                    var eleIDs = new List<int>(elementID);
                    // Row 0 is a "-" placeholder, which ListToCommandString skips like the QR row
                    // of aliquot labels.
                    var rows = LoadLabelSampleElements(eleIDs, sample);

                    //PrinterConfigurationStringSmall when only the Qr Code is in the List
                    sb.Append((isBig) ? PrinterConfigurationStringLarge : PrinterConfigurationStringSmall);  //Are switched thus for the elements get in right position

                    var qrOffset = 0;
                    var rot = (rotation == 0) ? "3" : (rotation - 1).ToString();
                    sb.Append(ListToCommandString(rows, 15, rot, yOffset, xOffset, qrOffset));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return string.Empty;
            }
        }

        private static List<string> LoadLabelSampleElements(List<int> IDs, Sample sample)
        {
            // Rows follow the order of IDs after the placeholder. IDs 21 to 29 add rows, other IDs
            // are ignored, and a repeated ID adds its row again.
            var rows = new List<string> { "-" };

            foreach (var item in IDs)
            {
                switch (item)
                {
                    case 21:
                        rows.Add(isNull(Definintions.Instance.CurrentPatientID));
                        break;
                    case 22:
                        rows.Add(isNull(sample.PatientStudyID));
                        break;

                    case 23:
                        rows.Add(isNull(sample.SampleID.ToString()));
                        break;
                    case 24:
                        // ID 24 uses a numeric day.month.year date; ID 25 uses the month
                        // abbreviation of the current culture.
                        rows.Add(isNull(sample.DateTakenFromSampleDisplay.ToString("dd.MM.yyyy")));
                        break;
                    case 25:
                        rows.Add(isNull(string.Format("{0:dd-MMM-yyyy}", sample.DateTakenFromSampleDisplay)));
                        break;
                    case 26:
                        rows.Add(isNull(sample.Tissue));
                        break;
                    case 27:
                        rows.Add(isNull(sample.LabID));
                        break;
                    case 28:
                        rows.Add(isNull(sample.SampleAmountAndUnit));
                        break;
                    case 29:
                        var comment = sample.Comment;
                        // A comment over 15 characters becomes at most two 15-character rows, and
                        // characters beyond 30 are dropped. Example: 40 characters give rows 1-15
                        // and 16-30, 20 characters give 15 and 5, and exactly 15 give one row.
                        if (!string.IsNullOrEmpty(comment) && comment.Length > 15)
                        {
                            //split comment
                            rows.Add(comment.Substring(0, 15));
                            if (comment.Length > 30)
                            {
                                rows.Add(comment.Substring(15, 15));
                            }
                            else
                            {
                                rows.Add(comment.Substring(15, comment.Length - 15));
                            }
                        }
                        else
                        {
                            rows.Add(isNull(comment));
                        }
                        break;
                    default:
                        break;
                }
            }

            return rows;
        }

        private static void LoadLabelElements(List<int> IDs, Aliquot aliquot, List<string> elements)
        {
            // A new LaboratoryHelper loads the linked study IDs on every call, that is once per
            // aliquot, whether or not ID 4 is selected.
            var helperHelper = new LaboratoryHelper();
            helperHelper.LoadLinkedStuyIds();
            // Links IDs 8 and 11 to the follow-up unit IDs 9 and 12, so the order of IDs changes
            // the output.
            var useNewLines = false;

            foreach (int item in IDs)
            {
                switch (item)
                {
                    case 2:
                        elements.Add(isNull(aliquot.StudyDeclarationID.ToString()));
                        break;
                    case 3:
                        elements.Add(isNull(Definintions.Instance.CurrentPatientID));
                        break;
                    case 4:
                        var linkedPatintId = helperHelper.LinkedAliquotStudyToPatientStudyId(Definintions.Instance.CurrentPatientID, aliquot);
                        elements.Add(isNull(linkedPatintId));
                        break;
                    case 5:
                        elements.Add(isNull(Definintions.Instance.CurrentCenter));
                        break;
                    case 6:
                        elements.Add(isNull(aliquot.AliquotID.ToString()));
                        break;
                    case 7:
                        elements.Add(isNull(aliquot.SampleID.ToString()));
                        break;
                    case 8:
                        // An amount-and-unit text over 15 characters is split into an amount row
                        // and a unit row, and useNewLines is set. A shorter text is added without
                        // the "-" substitution and leaves the flag unchanged.
                        var aliq = aliquot.AliquotAmountAndUnit;
                        if (aliq.Length > 15)
                        {
                            elements.Add(isNull(aliquot.FormattedConcentrationAmount));
                            elements.Add(isNull(aliquot.AliquotUnit));
                            useNewLines = true;
                        }
                        else
                        {
                            elements.Add(aliq);
                        }
                        break;
                    case 9:
                        // Adds a row only when an earlier ID 8 or 11 in the list set useNewLines.
                        if (useNewLines)
                        {
                            elements.Add(isNull(aliquot.AliquotUnit));
                        }
                        break;
                    case 10:
                        // Umlauts are replaced first. From 17 characters on, shortLongWords cuts
                        // the text into 12-character rows.
                        shortLongWords(elements, ReplaceUmlaut(aliquot.VisitAndUnitExpression).ToString(), 17);
                        break;
                    case 11:
                        // Same rule as ID 8, applied to the volume, except that a short value
                        // resets useNewLines, which suppresses a later ID 9 or 12.
                        var vol = aliquot.AliquotVolumeAmountAndUnit;
                        if (vol.Length > 15)
                        {
                            elements.Add(isNull(aliquot.FormattedVolumeAmount));
                            elements.Add(isNull(aliquot.VolumeUnit));
                            useNewLines = true;
                        }
                        else
                        {
                            elements.Add(vol);
                            useNewLines = false;
                        }
                        break;
                    case 12:
                        if (useNewLines)
                        {
                            elements.Add(isNull(aliquot.VolumeUnit));
                        }
                        break;
                    case 13:
                        elements.Add(isNull(Definintions.Instance.CurrentPublicID));
                        break;
                    case 14:
                        shortLongWords(elements, isNull(ReplaceUmlaut(aliquot.AliquotType).ToString()), 17);
                        break;
                    case 15:
                        elements.Add(isNull(aliquot.DateFrom.ToString("dd.MM.yyyy")));
                        break;
                    case 16:
                        shortLongWords(elements, isNull(ReplaceUmlaut(aliquot.StudyName)), 17);
                        break;
                    case 17:
                        elements.Add(isNull(string.Format("{0:dd-MMM-yyyy}", aliquot.DateFrom)));
                        break;
                    case 18:
                        shortLongWords(elements, isNull(aliquot.SampleType), 17);
                        break;
                    case 19:
                        shortLongWords(elements, isNull(aliquot.SampleDrawing), 17);
                        break;
                    case 20:
                        elements.Add(isNull(aliquot.LabID));
                        break;
                    case 30:
                        elements.Add(isNull(aliquot.GarvedexID));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Null and empty both become "-", so no label row is blank. The generic isNull&lt;T&gt;
        /// replaces only null.
        /// </summary>
        private static string isNull(string s)
        {
            return string.IsNullOrEmpty(s) ? "-" : s;
        }

        //---------------------------------------------------------------//
        //----------------- Priter Settings Section ---------------------//

        private static string PrinterConfigurationStringLarge
        {
            // Rebuilt from CurrentStaticPrinterSettings on each access, so it uses the values in
            // effect when the label is generated. Unlike the small variant, it sets the code page
            // and writes the date and time lines twice.
            get
            {
                return "^Q38,3\n"
                    + "^W90\n"
                    + CurrentStaticPrinterSettings.AddDarkness()
                    + "^P1\n"
                    + "^S" + CurrentStaticPrinterSettings.PrintSpeed + "\n"
                    + "^A" + CurrentStaticPrinterSettings.Printingmode + "\n"
                    + "^C1\n"
                    + "^R0\n"
                    + "~Q+0\n"
                    + "^O0\n"
                    + "^D0\n"
                    + "^E16\n"
                    + "~R200\n"
                    + "^XSET,CODEPAGE," + CurrentStaticPrinterSettings.Codepage + "\n"
                    + "^XSET,ROTATION," + CurrentStaticPrinterSettings.GetRotationIndex(CurrentStaticPrinterSettings.Rotation).ToString() + "\n"
                    + "^L\n"
                    + "Dy2-me-dd\n"
                    + "Th:m:s\n"
                    + "Dy2-me-dd\n"
                    + "Th:m:s\n";
            }
        }

        private static string PrinterConfigurationStringSmall
        {
            get
            {
                // Same sequence as the large header with different size values, no code-page line
                // and a single date/time pair.
                return "^Q10,3\n"
                    + "^W33\n"
                    + CurrentStaticPrinterSettings.AddDarkness()
                    + "^P1\n"
                    + "^S" + CurrentStaticPrinterSettings.PrintSpeed + "\n"
                    + "^A" + CurrentStaticPrinterSettings.Printingmode + "\n"
                    + "^C1\n"
                    + "^R0\n"
                    + "~Q+0\n"
                    + "^O0\n"
                    + "^D0\n"
                    + "^E16\n"
                    + "~R200\n"
                    + "^XSET,ROTATION," + CurrentStaticPrinterSettings.GetRotationIndex(CurrentStaticPrinterSettings.Rotation).ToString() + "\n"
                    + "^L\n"
                    + "Dy2-me-dd\n"
                    + "Th:m:s\n";
            }
        }

        private static string QRcodeStringSmall(string data)
        {
            // The length is counted in characters with LINQ Count, e.g. "P7/42" gives 5.
            return "W32,6,5,2,M,8,5," + data.Count() + ",0" + "\n"
                + data + "\n";
        }

        /// <summary>
        /// Turns rows 1 to n into text commands (row 0 is skipped) and closes the label with "E".
        /// The start values are scaled by 2.8 and truncated: y becomes 240 + y*2.8 and x becomes
        /// 300 - x*2.8, so zero offsets give 240 and 300. UseDelta selects an "AT" command with the
        /// TTF size; otherwise an "A" command with the font size code is used.
        /// </summary>
        private static string ListToCommandString(List<string> oList, int RowOffset, string TextRotateItem, int y_StartText, int x_StartText, int qrOffset)
        {
            string str = string.Empty;
            // Keeps the unscaled y start, which the horizontal branches use as their fixed first
            // coordinate.
            int yOffset = y_StartText;

            y_StartText = 240 + (int)(y_StartText * 2.8);
            x_StartText = 300 - (int)(x_StartText * 2.8);
            int count = -1;
            int columnSize = 20;
            var RotateItem = TextRotateItem;

            try
            {
                foreach (var Index in oList)
                {
                    // The increment in this test also advances count on every later row. Short
                    // rows therefore land at steps 1, 3, 5 times (RowOffset + Linespacing).
                    if (count++ == -1) { continue; }
                    else
                        if (TextRotateItem.Contains("3") || TextRotateItem.Contains("1"))
                        {
                            // In this vertical branch rows are stacked along the first coordinate,
                            // starting after qrOffset, and are never wrapped.
                            if (CurrentStaticPrinterSettings.UseDelta)
                            {
                                str = str + "AT,"
                                          + (CurrentStaticPrinterSettings.XOffsetText + ((y_StartText + qrOffset) + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                          + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + x_StartText) + ","
                                          + CurrentStaticPrinterSettings.p_LabelTTFSize() + ",0," + TextRotateItem + ",E,0," + Coding(Index) + "\n";

                            }
                            else
                            {
                                str = str + "A" + CurrentStaticPrinterSettings.p_LabelFontSize() + ","
                                          + (CurrentStaticPrinterSettings.XOffsetText + ((y_StartText + qrOffset) + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                          + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + x_StartText) + ",1,1,0,"
                                          + RotateItem + "," + Coding(Index) + "\n";
                            }
                        }
                        else if (TextRotateItem.Contains("0") || TextRotateItem.Contains("2"))
                        {

                            //limit of the length of the string from the label // If more as..., then new lines otherwise we have an overlapping
                            if (isNull(Index, string.Empty).Length > columnSize)
                            {
                                // A row over 20 characters becomes 20-character pieces, one row
                                // each. The pieces start one Linespacing earlier than an unsplit
                                // row and advance count once per piece.
                                var resIdx = new List<string>();
                                resIdx = StringSplitByLength(isNull(Index, string.Empty), columnSize);
                                foreach (var res in resIdx)
                                {
                                    if (CurrentStaticPrinterSettings.UseDelta)
                                    {
                                        str = str + "AT,"
                                        + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                        + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText - CurrentStaticPrinterSettings.Linespacing + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                        + CurrentStaticPrinterSettings.p_LabelTTFSize() + ",0," + TextRotateItem + ",E,0," + Coding(res) + "\n";
                                    }
                                    else
                                    {
                                        str = str + "A" + CurrentStaticPrinterSettings.p_LabelFontSize() + ","
                                        + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                        + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText - CurrentStaticPrinterSettings.Linespacing + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ",1,1,0,"
                                        + RotateItem + "," + Coding(res) + "\n";
                                    }
                                }

                                resIdx = null;
                            }
                            else
                            {
                                if (CurrentStaticPrinterSettings.UseDelta)
                                {
                                    str = str + "AT,"
                                    + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                    + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                    + CurrentStaticPrinterSettings.p_LabelTTFSize() + ",0," + TextRotateItem + ",E,0," + Coding(Index) + "\n";
                                }
                                else
                                {
                                    str = str + "A" + CurrentStaticPrinterSettings.p_LabelFontSize() + ","
                                    + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                    + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ",1,1,0,"
                                    + RotateItem + "," + Coding(Index) + "\n";
                                }
                            }

                        }
                }

                // If an exception is thrown, the whole result is emptied, including this closing
                // line.
                str += "E\n";
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                str = string.Empty;
            }

            return str;
        }

        /// <summary>
        /// Builds the QR command for row 0, or returns an empty string for a null or empty list. x
        /// becomes 240 + (x-35)*2.8 + 100 and y becomes 300 - y*2.8 - 130, before the configured
        /// offsets are added. Example: x 35 and y 0 give 340 and 170.
        /// </summary>
        private static string ListToBarContentAliquot(List<string> oList, int x_StartBar = 339, int y_StartBar = 90)
        {
            string str = string.Empty;

            x_StartBar = 240 + (int)((x_StartBar - 35) * 2.8);
            y_StartBar = 300 - (int)(y_StartBar * 2.8);

            try
            {
                if (oList != null && oList.Count > 0)
                {
                    str = "W"
                        + (CurrentStaticPrinterSettings.XOffsetQR + CurrentStaticPrinterSettings.XOffsetLabel + x_StartBar + 100) + ","
                        + (CurrentStaticPrinterSettings.YOffsetQR + CurrentStaticPrinterSettings.YOffsetLabel + y_StartBar - 130) + ",3,2,M,8,5,"
                        + Coding(oList[0]).Length.ToString() + ",0" + "\n"
                        + Coding(oList[0]) + "\n";
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                str = string.Empty;
            }
            return str;
        }

        //createQRCodeImage for the labels       -           DEPRECATED -> should better be done via ZPL encoding and print command with the Printer 
        public static string CreateQRCode(string centerId, string patentId, string sampleId, string aliquotId, int counter)
        {
            // Writes a bitmap QR image to QRCodeFolderPath as qr_<counter>.bmp instead of sending
            // printer commands. The payload joins centre, patient, sample and aliquot IDs with
            // ScanSeperatorChar, and GetGraphic(20) draws 20 pixels per module. It also switches
            // the process's current directory to the user's Personal folder, which affects
            // relative paths for the whole process.
            try
            {
                var scanChar = Definintions.Instance.ScanSeperatorChar.ToString();
                var qrCodeData = centerId + scanChar + patentId + scanChar + sampleId + scanChar + aliquotId;

                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                QRCode qrCode = new QRCode(qrGenerator.CreateQrCode(qrCodeData, QRCodeGenerator.ECCLevel.M, false));
                Image imgQRCode = qrCode.GetGraphic(20);
                MemoryStream ms = new MemoryStream();
                imgQRCode.Save(ms, ImageFormat.Bmp);

                //client folder for the image
                Directory.SetCurrentDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
                // Create replaces an older file, so no bytes of it are left behind.
                var stream = new FileStream(Definintions.Instance.QRCodeFolderPath + "\\qr_" + counter.ToString() + ".bmp", FileMode.Create);
                string filename = stream.Name;
                ms.WriteTo(stream);
                stream.Close();
                ms.Close();
                imgQRCode.Dispose();
                //----------------------------------
                return string.Empty;        //if encoding succesfull empty, otherwise return error message
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Returns the names of the printers installed on this machine, sorted with the default
        /// string comparer.
        /// </summary>
        public static List<string> GetPrinters()
        {
            var PrinterList = new List<string>();
            for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; ++i)
            {
                PrinterList.Add(System.Drawing.Printing.PrinterSettings.InstalledPrinters[i]);
            }
            PrinterList = PrinterList.OrderBy(x => x).ToList();
            return PrinterList;
        }
        /// <summary>
        /// Deletes every .bmp file in QRCodeFolderPath, the folder CreateQRCode writes to. There is
        /// no catch, so I/O errors reach the caller.
        /// </summary>
        public static void CleanFolder()
        {
            var imgFiles = Directory.GetFiles(Definintions.Instance.QRCodeFolderPath, "*.bmp");
            foreach (var img in imgFiles)
            {
                File.Delete(img);
            }
        }

        /// <summary>
        /// Works like ListToCommandString, but takes its start positions unscaled and has no QR
        /// offset. Row 0 is skipped and "E" closes the label. Example with "0E", RowOffset 25,
        /// x_StartText 26 and Linespacing 0: the first two short text rows land at 51 and 101,
        /// because count advances in the skip test as well as for each row.
        /// </summary>
        private static string ListToCommand(ObservableCollection<string> oList, int RowOffset, int y_StartText = 450, int x_StartText = 260, string TextRotateItem = "3")
        {
            string str = string.Empty;
            int yOffset = y_StartText;
            int count = -1;
            int columnSize = 20;
            string RotateItem = string.Empty;

            try
            {
                RotateItem = TextRotateItem;

                foreach (var Index in oList)
                {
                    if (count++ == -1) { continue; }
                    else
                        if (TextRotateItem.Contains("3") || TextRotateItem.Contains("1"))
                        {
                            if (CurrentStaticPrinterSettings.UseDelta)
                            {
                                str = str + "AT,"
                                          + (CurrentStaticPrinterSettings.XOffsetText + (yOffset + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                          + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + x_StartText) + ","
                                          + CurrentStaticPrinterSettings.p_LabelTTFSize()
                                          + ",0," + TextRotateItem + ",E,0," + Coding(Index) + "\n";

                            }
                            else
                            {
                                str = str + "A" + CurrentStaticPrinterSettings.p_LabelFontSize() + ","
                                          + (CurrentStaticPrinterSettings.XOffsetText + (yOffset + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                          + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + x_StartText) + ","
                                          + "1,1,0," + RotateItem + "," + Coding(Index) + "\n";
                            }
                        }
                        else if (TextRotateItem.Contains("0") || TextRotateItem.Contains("2"))
                        {

                            //limit of the length of the string from the label // If more as..., then new lines otherwise we have an overlapping
                            if (isNull(Index, string.Empty).Length > columnSize)
                            {
                                var resIdx = new List<string>();

                                resIdx = StringSplitByLength(isNull(Index, string.Empty), columnSize);
                                foreach (var res in resIdx)
                                {
                                    if (CurrentStaticPrinterSettings.UseDelta)
                                    {
                                        str = str + "AT,"
                                        + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                        + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText - CurrentStaticPrinterSettings.Linespacing + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                        + CurrentStaticPrinterSettings.p_LabelTTFSize() + ",0," + TextRotateItem + ",E,0," + Coding(res) + "\n";

                                    }
                                    else
                                    {
                                        str = str + "A" + CurrentStaticPrinterSettings.p_LabelFontSize() + ","
                                        + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                        + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText - CurrentStaticPrinterSettings.Linespacing + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ",1,1,0,"
                                        + RotateItem + "," + Coding(res) + "\n";
                                    }
                                }

                                resIdx = null;
                            }
                            else
                            {
                                if (CurrentStaticPrinterSettings.UseDelta)
                                {
                                    str = str + "AT,"
                                    + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                    + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ","
                                    + CurrentStaticPrinterSettings.p_LabelTTFSize()
                                    + ",0," + TextRotateItem + ",E,0," + Coding(Index) + "\n";
                                }
                                else
                                {
                                    str = str + "A" + CurrentStaticPrinterSettings.p_LabelFontSize() + ","
                                    + (CurrentStaticPrinterSettings.XOffsetText + yOffset) + ","
                                    + (CurrentStaticPrinterSettings.YOffsetText + CurrentStaticPrinterSettings.YOffsetLabel + (x_StartText + (count++ * (RowOffset + CurrentStaticPrinterSettings.Linespacing)))) + ",1,1,0,"
                                    + RotateItem + "," + Coding(Index) + "\n";
                                }
                            }

                        }
                }

                str += "E\n";
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                str = string.Empty;
            }

            return str;
        }

        /// <summary>
        /// Emits one QR command for oList[0] at the given start plus the QR and label offsets, or
        /// nothing for a null or empty list. The declared length is the character count of the
        /// encoded row.
        /// </summary>
        private static string ListToBarContent(ObservableCollection<string> oList, int x_StartBar = 339, int y_StartBar = 90)
        {
            string str = string.Empty;

            try
            {
                if (oList != null && oList.Count > 0)
                {
                    str = "W"
                        + (CurrentStaticPrinterSettings.XOffsetQR + CurrentStaticPrinterSettings.XOffsetLabel + x_StartBar) + ","
                        + (CurrentStaticPrinterSettings.YOffsetQR + CurrentStaticPrinterSettings.YOffsetLabel + y_StartBar) + ",3,2,M,8,5,"
                        + Coding(oList[0]).Length.ToString() + ",0" + "\n" + Coding(oList[0]) + "\n";
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                str = string.Empty;
            }
            return str;
        }
        //---------------------------------------------------------------//
        //---------------------------------------------------------------//  

        private static List<string> StringSplitByLength(string sInput = "", int PartLength = 20)
        {
            // Cuts sInput into PartLength pieces, with the remainder last. Example with 20: 45
            // characters give 20, 20 and 5, exactly 40 give 20 and 20, and an empty string gives
            // no pieces.
            var sOutput = new List<string>();

            int count = 0;
            while (((sInput.Substring(count * PartLength)).Length) > PartLength)
            {
                sOutput.Add(sInput.Substring(count++ * PartLength, PartLength));

            }
            if ((sInput.Substring(count * PartLength)).Length > 0)
            {
                sOutput.Add(sInput.Substring(count * PartLength));
            }
            return sOutput;
        }

        /// <summary>
        /// Encodes the text to UTF-8 bytes and decodes it again, which returns well-formed text
        /// unchanged. The generic isNull turns null into an empty string first.
        /// </summary>
        private static string Coding(string sInput)
        {
            string sOutput = string.Empty;
            string sReturn = string.Empty;

            Encoding u8 = Encoding.UTF8;
            byte[] u8_bytes = u8.GetBytes(isNull(sInput, string.Empty));
            sReturn = u8.GetString(u8_bytes);

            return sReturn;
        }

        /// <summary>
        /// A string shorter than maxLength is added as one row. Otherwise the first 12 characters
        /// are added and the rest is handled recursively with the default limit of 17. Example: 30
        /// characters give 12, 12 and 6; exactly 17 give 12 and 5. A null s throws in Count().
        /// </summary>
        private static void shortLongWords(List<string> list, string s, int maxLength = 17)
        {
            if (s.Count() < maxLength)
                list.Add(s);
            else
            {
                list.Add(s.Substring(0, 12));
                shortLongWords(list, s.Substring(12, s.Length - 12));
            }
        }

        /// <summary>
        /// Maps ä, ö, ü and their capitals to the bare vowel, e.g. "Kühlraum" becomes "Kuhlraum".
        /// Other characters such as ß pass through, and a null s throws.
        /// </summary>
        private static string ReplaceUmlaut(this string s)
        {
            return s.Replace('ä', 'a').Replace('Ä', 'A').Replace('ü', 'u').Replace('Ü', 'U').Replace('ö', 'o').Replace('Ö', 'O');
        }

        /// <summary>
        /// Copies the current patient, study, centre, sample and public IDs from
        /// Definintions.Instance into the static fields. The fields are shared, so each call
        /// replaces the values used by all later label building.
        /// </summary>
        private static void LocalizeValiables(bool patientID)
        {
            _patientStudyId = Definintions.Instance.CurrentPatientStudyID;
            _patientId = Definintions.Instance.CurrentPatientID;
            _centreId = Definintions.Instance.CurrentCenter;
            _sampleId = Definintions.Instance.CurrentSampleID;
            m_publicId = Definintions.Instance.CurrentPublicID;

            m_patientID = patientID;
        }

        /// <summary>
        /// Replaces only null, so an empty string passes through. The string overload isNull(s)
        /// maps empty to "-" as well.
        /// </summary>
        private static T isNull<T>(this T v1, T defaultValue)
        {
            return ((v1 == null) ? defaultValue : v1);
        }

    }
}
