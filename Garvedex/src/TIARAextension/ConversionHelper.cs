/*
 * Converts input values (ids, partial dates, numeric text and field values) into code strings,
 * ISO-style date strings and SQL value text. Each public method is a self-contained mapping that
 * can be called alone. The only shared state is Message: the date parsers, DropEmptyFieldAlias and
 * CheckDateTime overwrite it with a German error text when input can't be converted, and no method
 * here resets it, so callers should read it right after the call they care about. Dates go either
 * through the ConvertDRAROTEC*Date family, which falls back to the 15th of a month taken from
 * partial input, or through dNZ and ConvertDOBAlias into a SQL CONVERT expression.
 * ConvertFieldType ties several helpers together: it runs CheckDateTime on a column header, then
 * picks sNZ, iNZ, dNZ or GetICDwithoutBrackets by column index to build one SQL value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// Holds no state besides Message, so one instance can serve many calls, but a message written
    /// by one call stays visible until another failure overwrites it.
    /// </summary>
    public class ConversionHelper
    {
        /// <summary>
        /// Last error text from a failed conversion; successful calls leave the previous text in
        /// place, so an old message can outlive the call that wrote it.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Keeps only the calendar date of dt and writes the time as fixed zeros, so 7 Mar 1985
        /// 14:30 becomes "1985-03-07T00:00:00". The colons come from the current culture's time
        /// separator, because ':' is a custom format specifier.
        /// </summary>
        public string ConvertDRAROTECDate(DateTime dt)
        {
            String rString = String.Empty;
            rString = dt.ToString("yyyy-MM-ddT00:00:00");
            return rString;
        }

        /// <summary>
        /// Returns a yyyy-MM-dd string, or null when ds is null, empty or yields no plausible date.
        /// Dates after 1900 are parsed directly; otherwise the last four characters become the year
        /// and the rest becomes the month, with the day set to 15.
        /// </summary>
        public string ConvertDRAROTECSimpleDate(String ds)
        {
            DateTime d = new DateTime();
            int ilength = 0;
            string rString = String.Empty;
            if (!string.IsNullOrEmpty(ds))
            {
                try
                {
                    // DateTime.TryParse uses the current culture. The cutoff has day and month
                    // both 01, so field order doesn't change it; dates on or before 1 Jan 1900 go
                    // to the fallback even when they parse.
                    if (DateTime.TryParse(ds, out d) && d > DateTime.Parse("01.01.1900"))
                        rString = d.ToString("yyyy-MM-dd");
                    else
                    {
                        string ss = String.Empty;
                        string y = "0000";
                        string m = "01";
                        try
                        {
                            // Example, when "03.1985" isn't parsed as a full date: it becomes
                            // "031985", the year is "1985" and m is "03", giving "1985-03-15".
                            // Input shorter than four characters makes Substring throw; the inner
                            // catch records it and y stays "0000".
                            ss = ds.Replace(".", String.Empty).Replace(" 00:00:00", string.Empty);
                            ilength = ss.Length;
                            y = ss.Substring((ilength - 4), 4);
                            // A year later than the current year is reset to "0000" and m keeps
                            // "01". Replace removes every occurrence of the year text from ss, not
                            // only the trailing one.
                            if (Int32.Parse(y) <= DateTime.Now.Year)
                                m = ss.Replace(y, String.Empty);
                            else y = "0000";
                        }
                        catch (Exception ex)
                        {
                            Message = "ConvertDRAROTECDate:\n" + ex.Message;
                        }
                        // TryParse normalises the year text: "0000" becomes "0", while "1985"
                        // stays "1985". If the inner try failed after y already held non-numeric
                        // text such as "19a5", TryParse fails here, and y becomes "1800", which
                        // the check below rejects.
                        int ny = 0;
                        if (Int32.TryParse(y, out ny))
                            y = ny.ToString();
                        else
                            y = "1800";
                        // Wenn das Jahr nicht plausibel ist, auch kein Datum
                        if (y.Substring(0, 2) != "19" & y.Substring(0, 2) != "20")
                        {
                            // This branch handles years outside 19xx and 20xx, such as "1850" or
                            // the "1800" fallback. A year reset to "0000" becomes "0", and its
                            // Substring(0, 2) throws before this point, so that case ends in the
                            // outer catch instead.
                            Message = "[" + ds + "] ist kein Datum, auch nichtr daraus generierbar";
                            rString = null;
                        }
                        else
                        {
                            // The day is fixed at 15. Int32.Parse(m) throws when m is empty, for
                            // example when the stripped input is only the year, and the outer
                            // catch then returns null.
                            rString = String.Format("{0,4:0000}-{1,2:00}-15", Int32.Parse(y), Int32.Parse(m));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches any failure in the fallback, including an empty month or a
                    // one-character year, and always returns null.
                    Message = "[" + ds + "] ist kein Datum, auch nicht daraus generierbar\n" + ex.Message;
                    rString = null;
                }
            }
            else
                rString = null;
            // Never returns String.Empty: every path assigns either a formatted date or null.
            return rString;
        }

        /// <summary>
        /// Same rules as ConvertDRAROTECSimpleDate, but the result carries a time: parsed dates keep
        /// their own time, and partial dates get "T00:00:00" on the 15th.
        /// </summary>
        public string ConvertDRAROTECDate(String ds)
        {
            DateTime d = new DateTime();
            int ilength = 0;
            string rString = String.Empty;
            if (!string.IsNullOrEmpty(ds))
            {
                try
                {
                    // Parsed dates keep their time, so a value read as 7 Mar 1985 14:30 gives
                    // "1985-03-07T14:30:00".
                    if (DateTime.TryParse(ds, out d) && d > DateTime.Parse("01.01.1900"))
                        rString = d.ToString("yyyy-MM-ddTHH:mm:ss");
                    else
                    {
                        string ss = String.Empty;
                        string y = "0000";
                        string m = "01";
                        try
                        {
                            // Stripping " 00:00:00" lets a value such as "03.1985 00:00:00" reduce
                            // to "031985" before the year is cut off the end.
                            ss = ds.Replace(".", String.Empty).Replace(" 00:00:00", string.Empty);
                            ilength = ss.Length;
                            y = ss.Substring((ilength - 4), 4);
                            if (Int32.Parse(y) <= DateTime.Now.Year)
                                m = ss.Replace(y, String.Empty);
                            else y = "0000";
                        }
                        catch (Exception ex)
                        {
                            Message = "ConvertDRAROTECDate:\n" + ex.Message;
                        }
                        int ny = 0;
                        if (Int32.TryParse(y, out ny))
                            y = ny.ToString();
                        else
                            y = "1800";
                        // Wenn das Jahr nicht plausibel ist, auch kein Datum
                        if (y.Substring(0, 2) != "19" & y.Substring(0, 2) != "20")
                        {
                            Message = "[" + ds + "] ist kein Datum, auch nichtr daraus generierbar";
                            rString = null;
                        }
                        else
                        {
                            // Same layout as the simple variant plus a zero time: year "1985" and
                            // month "03" give "1985-03-15T00:00:00".
                            rString = String.Format("{0,4:0000}-{1,2:00}-15T00:00:00", Int32.Parse(y), Int32.Parse(m));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the fallback, such as an empty month, ends here with null,
                    // so callers must check for null rather than for an empty string.
                    Message = "[" + ds + "] ist kein Datum, auch nicht daraus generierbar\n" + ex.Message;
                    rString = null;
                }
            }
            else
                rString = null;
            return rString;
        }

        /// <summary>
        /// Birth-date variant. It also rejects dates that are not before now, accepts fallback
        /// years only from 1902 up to the current year, and retries with a "0" appended to ds. sPID
        /// is used only in the messages and is passed on to the recursive call.
        /// </summary>
        public string ConvertDRAROTECDate(String sPID, string ds)
        {
            DateTime d = new DateTime();
            int ilength = 0;
            string rString = String.Empty;
            if (!string.IsNullOrEmpty(ds))
            {
                try
                {
                    // Unlike the other overloads, a parsed date must also lie before DateTime.Now,
                    // so a future date goes to the fallback.
                    if (DateTime.TryParse(ds, out d) && d > DateTime.Parse("01.01.1900") && d < DateTime.Now)
                        rString = d.ToString("yyyy-MM-ddTHH:mm:ss");
                    else
                    {
                        string ss = String.Empty;
                        string y = "0000";
                        string m = "01";
                        try
                        {
                            ss = ds.Replace(".", String.Empty).Replace(" 00:00:00", string.Empty);
                            ilength = ss.Length;
                            y = ss.Substring((ilength - 4), 4);
                            // Years before 1902 or after this year trigger the retry below. Both
                            // sides of & are evaluated, so a non-numeric y throws on the first
                            // Int32.Parse and lands in the inner catch.
                            if (Int32.Parse(y) <= DateTime.Now.Year & Int32.Parse(y) >= 1902)
                                m = ss.Replace(y, String.Empty);
                            else
                            {
                                // The retry appends "0" to the raw input, which completes a year
                                // cut short by one digit. Example: when "01.198" reaches the
                                // fallback, y is "1198", below 1902; the retry reads "011980",
                                // gets y "1980" and m "01", and returns "1980-01-15T00:00:00".
                                ss = (ds + "0").Replace(".", String.Empty).Replace(" 00:00:00", string.Empty);
                                ilength = ss.Length;
                                y = ss.Substring((ilength - 4), 4);
                                if (Int32.Parse(y) <= DateTime.Now.Year & Int32.Parse(y) >= 1902)
                                    m = ss.Replace(y, String.Empty);
                                else y = "0000";
                            }
                        }
                        catch (Exception ex)
                        {
                            Message = "ConvertDRAROTECDate:\n" + ex.Message;
                        }
                        // A year that failed both tries is "0000", which becomes "0" and makes the
                        // Substring below throw, ending in the outer catch. Only non-numeric year
                        // text becomes "1800" and reaches the recursive call.
                        int ny = 0;
                        if (Int32.TryParse(y, out ny))
                            y = ny.ToString();
                        else
                            y = "1800";
                        // Wenn das Jahr nicht plausibel ist, auch kein Datum
                        if (y.Substring(0, 2) != "19" & y.Substring(0, 2) != "20")
                        {
                            // Each recursive call gets ds with one more trailing "0", which shifts
                            // the last four characters by one position. A non-empty result is used
                            // as is. A null result leads to the message and null here, overwriting
                            // any Message the inner call set.
                            string h = ConvertDRAROTECDate(sPID, ds + "0");
                            if (!string.IsNullOrEmpty(h))
                                rString = h;
                            else
                            {
                                Message = "Bei Patient mit PID [" + sPID + "] ist [" + ds + "] kein Geburtsdatum, auch nicht daraus generierbar";
                                rString = null;
                            }
                        }
                        else
                        {
                            rString = String.Format("{0,4:0000}-{1,2:00}-15T00:00:00", Int32.Parse(y), Int32.Parse(m));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer failures, such as an empty month or a one-character year, return null
                    // with the PID and the exception text in Message.
                    Message = "Bei Patient mit PID [" + sPID + "] ist [" + ds + "] kein Geburtsdatum, auch nicht daraus generierbar" + ex.Message;
                    rString = null;
                }
            }
            else
                rString = null;
            return rString;
        }

        /// <summary>
        /// Same as the DateTime overload of ConvertDRAROTECDate but without a time part, and with
        /// no range check on the year.
        /// </summary>
        public string ConvertDRAROTECInstanceDate(DateTime dt)
        {
            String rString = String.Empty;
            rString = dt.ToString("yyyy-MM-dd");
            return rString;
        }

        /// <summary>
        /// Looser variant: any date the current culture parses is accepted whatever its year, there
        /// is no outer try, and the fallback has no 19xx/20xx check. Only dots are removed, so with
        /// a trailing " 00:00:00" the last four characters come from the time text.
        /// </summary>
        public string ConvertDRAROTECInstanceDate(String ds)
        {
            DateTime d = new DateTime();
            int ilength = 0;
            string rString = String.Empty;
            if (!string.IsNullOrEmpty(ds))
            {
                if (DateTime.TryParse(ds, out d))
                    rString = d.ToString("yyyy-MM-dd");
                else
                {
                    string ss = String.Empty;
                    string y = "0000";
                    string m = "01";
                    try
                    {
                        ss = ds.Replace(".", String.Empty);
                        ilength = ss.Length;
                        y = ss.Substring((ilength - 4), 4);
                        // The month is the prefix before the year, taken with Substring rather
                        // than by replacing the year text. Example, when "3.2010" reaches this
                        // branch: ss is "32010", y is "2010" and m is "3", giving "2010-03-15".
                        if (Int32.Parse(y) <= DateTime.Now.Year)
                            m = ilength > 4 ? ss.Substring(0, ilength - 4) : m;
                        else y = "0000";
                    }
                    catch (Exception ex)
                    {
                        Message = "ConvertDRAROTECInstanceDate:\n" + ex.Message;
                    }
                    int ny = 0;
                    if (Int32.TryParse(y, out ny))
                        y = ny.ToString();
                    else
                        y = "1800";
                    // An unusable year leaves "0000", which TryParse turns into 0, so the output
                    // starts "0000-". Because "1800" is only set when TryParse fails, it is rarely
                    // used. A year alone keeps month 01; a non-numeric month gives null.
                    int im = 0;
                    // A month that isn't a whole number, such as "ab" from input "ab2010", gives
                    // null and a message instead of a date.
                    if (Int32.TryParse(m, out im))
                        rString = String.Format("{0,4:0000}-{1,2:00}-15", Int32.Parse(y), im);
                    else
                    {
                        Message = "[" + ds + "] ist kein Datum, auch nicht daraus generierbar";
                        rString = null;
                    }
                }
            }
            else
                rString = null;
            return rString;
        }

        /// <summary>
        /// Builds the patient key OrganisationAG + "_P" + PatientID, so "AG" and "42" give
        /// "AG_P42". A null, empty or "0" id returns String.Empty. OrganisationAG is not checked,
        /// so an empty one gives "_P42".
        /// </summary>
        public string GetPSN(string PatientID = "0", string OrganisationAG = "")
        {
            string rString = string.Empty;
            if (!string.IsNullOrEmpty(PatientID) & PatientID != "0")
                rString = OrganisationAG + "_P" + PatientID;
            return rString;
        }

        /// <summary>
        /// Returns the same key shape as GetPSN, but PatientID is trimmed and there is no empty or
        /// "0" check, so "0" gives "AG_P0". A null PatientID makes Trim throw
        /// NullReferenceException.
        /// </summary>
        public string GetEpisodeRef(string PatientID = "0", string OrganisationAG = "", string SampleDate = "")
        {
            string rString = string.Empty;
            DateTime d = new DateTime();
            string ymd = string.Empty;
            if (DateTime.TryParse(SampleDate, out d))
                ymd = d.ToString("yyyyMMdd");
            else
                ymd = "yyymmdd";
            rString = OrganisationAG + "_P" + PatientID.Trim();
            return rString;
        }

        /// <summary>
        /// Builds OrganisationAG + "_S" + SampleID only when Commons.IntParse reads SampleID as
        /// nonzero and OrganisationAG is non-empty; otherwise it returns String.Empty. The SampleID
        /// text is appended as passed in, not the parsed number.
        /// </summary>
        public string GetDRAROTECSampleID(string SampleID = "0", string OrganisationAG = "")
        {
            string rString = string.Empty;
            if (Commons.IntParse(SampleID) != 0 & !string.IsNullOrEmpty(OrganisationAG))
                rString = OrganisationAG + "_S" + SampleID;
            return rString;
        }

        /// <summary>
        /// Formats "{OrganisationAG}_A{AliquotID}", so "AG" and 7 give "AG_A7". Only AliquotID 0
        /// yields String.Empty; negative ids keep their sign, and OrganisationAG is not checked.
        /// </summary>
        public string GetDRAROTECAliquotID(int AliquotID = 0, string OrganisationAG = "")
        {
            string rString = string.Empty;
            if (AliquotID != 0)
                rString = String.Format("{0}_A{1}", OrganisationAG, AliquotID);
            return rString;
        }

        /// <summary>
        /// Maps risk ids 1 to 8 to one code each. Ids 0 and 9 share "NA", and any other id returns
        /// String.Empty.
        /// </summary>
        public string ConvertInfectRisk(int RiskID = 0)
        {
            string rString = string.Empty;

            switch (RiskID)
            {
                case 1:
                    rString = "CONT";
                    break;
                case 2:
                    rString = "IVDA";
                    break;
                case 3:
                    rString = "HAEM";
                    break;
                case 4:
                    rString = "TRAN";
                    break;
                case 5:
                    rString = "HETE";
                    break;
                case 6:
                    rString = "ENDE";
                    break;
                case 7:
                    rString = "PROF";
                    break;
                case 8:
                    rString = "PNAT";
                    break;
                case 9:
                case 0:
                    rString = "NA";
                    break;
                default:
                    break;
            }
            return rString;
        }

        public string ConvertDRAROTECSampleType(string SampleTypeID = "0")
        {
            string rString = string.Empty;

            // Int32.Parse throws FormatException on non-numeric text and ArgumentNullException on
            // null; the _OLD variant uses Commons.IntParse instead. Ids not listed in the switch
            // return String.Empty.
            int iType = Int32.Parse(SampleTypeID);
            // Several ids collapse to one code. Ids 0 and 10 both give "UNKNOWN", and the 211 to
            // 237 range is grouped in runs: for example, 220 to 228 all give "LIQUID_OTH" and 229
            // to 232 give "LIQUID_BAL".
            switch (iType)
            {
                case 0:
                    rString = "UNKNOWN";
                    break;
                case 1:
                    rString = "LIQUID_SER";
                    break;
                case 4:
                    rString = "LIQUID_STO_NAT";
                    break;
                case 5:
                    rString = "LIQUID_URI";
                    break;
                case 8:
                    rString = "LIQUID_PLA";
                    break;
                case 10:
                    rString = "UNKNOWN";
                    break;
                case 11:
                    rString = "LIQUID_PBMC";
                    break;
                case 19:
                    rString = "LIQUID_EDTA";
                    break;
                case 20:
                    rString = "LIQUID_PLA";
                    break;
                case 102:
                    rString = "LIQUID_URI";//(Morgen)
                    break;
                case 133:
                    rString = "LIQUID_BAL";
                    break;
                case 211:
                    rString = "LIQUID_STO_NAT";//Abstrich (engl. „swab“); SWAB_TRA
                    break;
                case 212:
                    rString = "LIQUID_STO_NAT";
                    break;
                case 213:
                    rString = "LIQUID_STO_NAT";
                    break;
                case 214:
                    rString = "LIQUID_FEC";//Stuhl (engl. „feces“); Kot; STOOL_NAT
                    break;
                case 215:
                    rString = "LIQUID_FEC";
                    break;
                case 216:
                    rString = "LIQUID_FEC";
                    break;
                case 217:
                    rString = "LIQUID_SAL";//Speichel (engl. „saliva“); SAL_CON
                    break;
                case 218:
                    rString = "LIQUID_SAL";
                    break;
                case 219:
                    rString = "LIQUID_SAL";
                    break;
                case 220:
                    rString = "LIQUID_OTH";// Punktat bzw. Punktion (engl. „fluid“); FLUID_PER
                    break;
                case 221:
                    rString = "LIQUID_OTH";
                    break;
                case 222:
                    rString = "LIQUID_OTH";
                    break;
                case 223:
                    rString = "LIQUID_OTH";
                    break;
                case 224:
                    rString = "LIQUID_OTH";
                    break;
                case 225:
                    rString = "LIQUID_OTH";
                    break;
                case 226:
                    rString = "LIQUID_OTH";
                    break;
                case 227:
                    rString = "LIQUID_OTH";
                    break;
                case 228:
                    rString = "LIQUID_OTH";
                    break;
                case 229:
                    rString = "LIQUID_BAL";// Lungenspülung (engl. „broncho-alveolar lavage“; BAL)
                    break;
                case 230:
                    rString = "LIQUID_BAL";
                    break;
                case 231:
                    rString = "LIQUID_BAL";
                    break;
                case 232:
                    rString = "LIQUID_BAL";
                    break;
                case 233:
                    rString = "LIQUID_URI";
                    break;
                case 234:
                    rString = "LIQUID_URI";
                    break;
                case 235:
                    rString = "LIQUID_RNA_PAX";
                    break;
                case 236:
                    rString = "LIQUID_PLA";
                    break;
                case 237:
                    rString = "LIQUID_PLA";
                    break;
            }
            return rString;
        }

        /// <summary>
        /// Older grouping of sample type ids. It maps several ids to other codes than
        /// ConvertDRAROTECSampleType, for example 229 to "LIQUID_SAL" instead of "LIQUID_BAL".
        /// </summary>
        public string ConvertDRAROTECSampleType_OLD(string SampleTypeID = "0")
        {
            string rString = string.Empty;

            // Ids 102 and 133, which ConvertDRAROTECSampleType maps, are not listed here and give
            // String.Empty. Ids 3, 6, 7, 9, 12 to 18, 58, 148, 152 and 153 appear only in this
            // mapping.
            switch (Commons.IntParse(SampleTypeID))
            {
                case 0:
                case 10:
                    rString = "UNKNOWN";
                    break;
                case 3:
                case 217:
                case 218:
                case 219:
                case 229:
                case 230:
                case 231:
                case 232:
                    rString = "LIQUID_SAL";
                    break;
                case 4:
                case 6:
                case 211:
                case 214:
                    rString = "LIQUID_STO_NAT";
                    break;
                case 5:
                case 233:
                case 234:
                    rString = "LIQUID_URI";
                    break;
                case 7:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                    rString = "LIQUID_BC";
                    break;
                case 11:
                    rString = "LIQUID_PBMC";
                    break;
                case 9:
                case 12:
                case 13:
                case 14:
                case 15:
                case 17:
                case 18:
                case 58:
                    rString = "LIQUID_SER";
                    break;
                case 16:
                case 148:
                case 152:
                case 153:
                case 212:
                case 213:
                    rString = "LIQUID_STO_STA";
                    break;
                case 8:
                case 20:
                case 215:
                case 216:
                case 236:
                case 237:
                    rString = "LIQUID_PLA";
                    break;
                case 1:
                case 19:
                    rString = "LIQUID_EDTA";
                    break;
                case 235:
                    // Id 235 gives the bare "LIQUID" here, where ConvertDRAROTECSampleType gives
                    // "LIQUID_RNA_PAX".
                    rString = "LIQUID";
                    break;
            }
            return rString;
        }
        /// <summary>
        /// Aliquot type codes follow the same mapping as ConvertDRAROTECSampleType for the shared ids.
        /// Id 0 means no aliquot was derived, and 9 or any unlisted id gives an empty string.
        /// </summary>
        public string ConvertDRAROTECAliquotType(int AliquotType = 0)
        {
            string rString = string.Empty;

            // Ids 1, 4, 5, 19, 20, 102 and 133, which ConvertDRAROTECSampleType knows, are not
            // listed, so they fall to the default and return String.Empty.
            switch (AliquotType)
            {
                case 0:
                    rString = "NO_ALIQUOT_DERIVED";
                    break;
                case 8:
                    rString = "LIQUID_PLA";
                    break;
                case 10:
                    rString = "UNKNOWN";
                    break;
                case 11:
                    rString = "LIQUID_PBMC";
                    break;
                case 211:
                    rString = "LIQUID_STO_NAT"; // Abstrich (engl. „swab“); SWAB_TRA
                    break;
                case 212:
                    rString = "LIQUID_STO_NAT";
                    break;
                case 213:
                    rString = "LIQUID_STO_NAT";
                    break;
                case 214:
                    rString = "LIQUID_FEC"; // Stuhl (engl. „feces“); Kot; STOOL_NAT
                    break;
                case 215:
                    rString = "LIQUID_FEC";
                    break;
                case 216:
                    rString = "LIQUID_FEC";
                    break;
                case 217:
                    rString = "LIQUID_SAL"; // Speichel (engl. „saliva“); SAL_CON
                    break;
                case 218:
                    rString = "LIQUID_SAL";
                    break;
                case 219:
                    rString = "LIQUID_SAL";
                    break;
                case 220:
                    rString = "LIQUID_OTH"; // Punktat bzw. Punktion (engl. „fluid“); FLUID_PER
                    break;
                case 221:
                    rString = "LIQUID_OTH";
                    break;
                case 222:
                    rString = "LIQUID_OTH";
                    break;
                case 223:
                    rString = "LIQUID_OTH";
                    break;
                case 224:
                    rString = "LIQUID_OTH";
                    break;
                case 225:
                    rString = "LIQUID_OTH";
                    break;
                case 226:
                    rString = "LIQUID_OTH";
                    break;
                case 227:
                    rString = "LIQUID_OTH";
                    break;
                case 228:
                    rString = "LIQUID_OTH";
                    break;
                case 229:
                    rString = "LIQUID_BAL"; // Lungenspülung (engl. „broncho-alveolar lavage“; BAL)
                    break;
                case 230:
                    rString = "LIQUID_BAL";
                    break;
                case 231:
                    rString = "LIQUID_BAL";
                    break;
                case 232:
                    rString = "LIQUID_BAL";
                    break;
                case 233:
                    rString = "LIQUID_URI";
                    break;
                case 234:
                    rString = "LIQUID_URI";
                    break;
                case 235:
                    rString = "LIQUID_RNA_PAX";
                    break;
                case 236:
                    rString = "LIQUID_PLA";
                    break;
                case 237:
                    rString = "LIQUID_PLA";
                    break;
                case 9:
                default:

                    break;
            }
            return rString;
        }
        /// <summary>
        /// Ids 0 and 10 give "UNKNOWN", every other listed id gives "LIQUID", and any unlisted id,
        /// such as 2, returns String.Empty. The id is an int, so no parsing happens here.
        /// </summary>
        public string ConvertDRAROTECSampleKind(int SampleTypeID = 0)
        {
            string rString = string.Empty;
            switch (SampleTypeID)
            {
                case 0:
                case 10:
                    rString = "UNKNOWN";
                    break;
                case 1:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 58:
                case 102:
                case 133:
                case 148:
                case 152:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 19:
                case 236:
                case 20:
                case 237:
                    rString = "LIQUID";
                    break;
            }
            return rString;
        }

        /// <summary>
        /// Never returns an empty string: ids 1, 2 and 4 have their own codes, and 3 or any
        /// unlisted id, including 0 and negatives, gives "UNKNOWN".
        /// </summary>
        public string ConvDRAROTECGender(int GenderID = 3)
        {
            string rString = string.Empty;
            switch (GenderID)
            {
                case 1:
                    rString = "MALE";
                    break;
                case 2:
                    rString = "FEMALE";
                    break;
                case 3:
                    rString = "UNKNOWN";
                    break;
                case 4:
                    rString = "UNDEFINED";
                    break;
                default:
                    rString = "UNKNOWN";
                    break;
            }
            return rString;
        }

        public string ConvDRAROTECUnits(string UnitID = "0")
        {
            string rString = string.Empty;
            // Unmatched ids fall back to "X", the same code as id 83, so the result is never
            // empty. Ids 33, 114, 118 and 125 all give "PC", and 3, 37 and 115 all give "ML".
            switch (Commons.IntParse(UnitID))
            {
                case 2:
                    rString = "MG";
                    break;
                case 4:
                    rString = "G";
                    break;
                case 12:
                    rString = "CM";
                    break;
                case 13:
                    rString = "KG";
                    break;
                case 14:
                    rString = "NG";
                    break;
                case 22:
                    rString = "PG";
                    break;
                case 26:
                    rString = "MM";
                    break;
                case 32:
                    rString = "MICG";
                    break;
                case 33:
                case 114:
                case 118:
                case 125:
                    rString = "PC";
                    break;
                case 3:
                case 37:
                case 115:
                    rString = "ML";
                    break;
                case 50:
                    rString = "PL";
                    break;
                case 51:
                    rString = "NL";
                    break;
                case 52:
                    rString = "MICL";
                    break;
                case 53:
                    rString = "L";
                    break;
                case 54:
                    rString = "DL";
                    break;
                case 83:
                    rString = "X";
                    break;
                case 116:
                    rString = "XE06";
                    break;
                default:
                    rString = "X";
                    break;
            }
            return rString;
        }

        /// <summary>
        /// Returns a Concentration only for UnitID 114, with Unit "XE06". Every other unit,
        /// including the default 0, returns null, so callers must check for null before reading
        /// Volume or Unit.
        /// </summary>
        public Concentration GetConcentration(string Volume, int UnitID = 0)
        {
            Concentration rConcentration = new Concentration();
            double cInput = 0.0;
            string iVolume = Volume;
            // Volume is parsed with the current culture, and text that doesn't parse becomes "0".
            // A parsed value is rounded to at most four decimals and a decimal comma is turned
            // into a dot, so 0.123456 gives "0.1235" and 2 gives "2".
            if (!Double.TryParse(Volume, out cInput))
                iVolume = "0";
            else
                iVolume = String.Format("{0:0.####}", cInput).Replace(",", ".");
            if (UnitID == 114)
            {
                rConcentration.Volume = iVolume;
                rConcentration.Unit = "XE06";
            }
            else
                rConcentration = null;
            return rConcentration;
        }
        /// <summary>
        /// Normalises numeric text: parsed with the current culture, rounded to at most four
        /// decimals, comma turned into dot, and "0" for null or unparsable input. Double.TryParse
        /// also accepts group separators, so where the comma is the group separator, "1,5" is read
        /// as 15.
        /// </summary>
        public string ConvertDecimal(string Number)
        {
            double cInput = 0.0;
            string nNumber = Number;
            if (!Double.TryParse(Number, out cInput))
                nNumber = "0";
            else
                nNumber = String.Format("{0:0.####}", cInput).Replace(",", ".");
            return nNumber;
        }
        /// <summary>
        /// Divides by Divisor before formatting, and returns "0" for zero, negative or unparsable
        /// input. Example: "10" with Divisor 4 gives "2.5". Divisor is promoted to double, so
        /// Divisor 0 with a positive number gives infinity, written with the culture's infinity
        /// symbol, and no exception is thrown.
        /// </summary>
        public string ConvertDecimal(string Number, int Divisor)
        {
            double cInput = 0.0;
            string nNumber = Number;
            if (!Double.TryParse(Number, out cInput))
                nNumber = "0";
            else
            {
                if (cInput > 0.0)
                {
                    nNumber = String.Format("{0:0.####}", (cInput / Divisor)).Replace(",", ".");
                }
                else
                    nNumber = "0";
            }
            return nNumber;
        }

        /// <summary>
        /// Bands include their bounds: 0 gives "RT", 2 to 10 "CO", -35 to -18 "FR", -85 to -60 "UF"
        /// and -196 to -150 "LN". Values between or outside the bands, such as 1, 20, -10 or -100,
        /// return String.Empty.
        /// </summary>
        public string ConvDRAROTECTemperature(int Temperature = 0)
        {
            string rString = string.Empty;
            if (Temperature == 0)
                rString = "RT";
            else if (Temperature >= 2 & Temperature <= 10)
                rString = "CO";
            else if (Temperature >= -35 & Temperature <= -18)
                rString = "FR";
            else if (Temperature >= -85 & Temperature <= -60)
                rString = "UF";
            else if (Temperature >= -196 & Temperature <= -150)
                rString = "LN";
            return rString;
        }

        /// <summary>
        /// Turns a value into text, with "0" when its text is empty. input must not be null,
        /// because ToString is called on it first. Strings are returned as they are; types whose
        /// name starts with "Int" (Int16, Int32, Int64) go through Int32.TryParse, so an Int64
        /// beyond the Int32 range gives "0". Every other type, such as Double or UInt32, returns
        /// String.Empty.
        /// </summary>
        public string NZ(Object input)
        {
            string rString = string.Empty;
            if (string.IsNullOrEmpty(input.ToString()))
                return "0";
            else
            {
                if (input.GetType().Name.ToLower().StartsWith("str"))
                {
                    if (string.IsNullOrEmpty(input.ToString()))
                        rString = "0";
                    else
                        rString = input.ToString();
                }
                else if (input.GetType().Name.ToLower().StartsWith("int"))
                {
                    int itest = 0;
                    if (!Int32.TryParse(input.ToString(), out itest))
                        rString = "0";
                    else
                        rString = itest.ToString();
                }
                return rString;

            }
        }

        /// <summary>
        /// Only container ids 16 and 19 have their own codes; any other value that Commons.IntParse
        /// returns gives "X".
        /// </summary>
        public string SprecSampleContainer(string ContainerID = "0")
        {
            string rString = string.Empty;
            switch (Commons.IntParse(ContainerID))
            {
                case 16:
                    rString = "PPS";
                    break;
                case 19:
                    rString = "EDG";
                    break;
                default:
                    rString = "X";
                    break;
            }
            return rString;
        }
        /// <summary>
        /// Ids 15 and 16 both give "E" and any other id gives "X", so the result is never empty.
        /// </summary>
        public string SprecAliquotContainer(int ContainerID = 0)
        {
            string rString = string.Empty;
            switch (ContainerID)
            {
                case 15:
                case 16:
                    rString = "E";
                    break;
                default:
                    rString = "X";
                    break;
            }
            return rString;
        }

        /// <summary>
        /// Returns a new array of the same length: the listed negative sentinel values are blanked,
        /// and every other value has its commas turned into dots, so "1,5" becomes "1.5". The input
        /// array is not changed. A null InputArray throws at Length, before the try.
        /// </summary>
        public string[] DropEmptyFieldAlias(string[] InputArray)
        {
            string[] OutputArray = InputArray;
            string[] ResultArray = new string[InputArray.Length];
            try
            {
                // A null element makes Replace throw; the catch stores the message and the loop
                // stops, so that element and all later ones stay null in the returned array.
                for (int i = 0; i < OutputArray.Length; i++)
                {
                    string sResult = string.Empty;
                    // Matching is exact, so " -99" with a space or "-99.0" is not blanked and only
                    // has its commas replaced.
                    switch (OutputArray[i])
                    {
                        case "-66":
                        case "-666":
                        case "-77":
                        case "-777":
                        case "-99":
                        case "-999":
                            sResult = string.Empty;
                            break;
                        default:
                            sResult = OutputArray[i].Replace(",", ".");
                            break;
                    }
                    ResultArray[i] = sResult;
                }
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return ResultArray;
        }

        /// <summary>
        /// Builds a SQL string literal: single quotes are doubled and the value is wrapped in
        /// quotes, so it's becomes 'it''s'. Null or empty input returns Default as raw SQL text, or
        /// the keyword null when Default is also empty. Passing "''" therefore yields an empty
        /// string literal.
        /// </summary>
        public string sNZ(string Input, string Default = "")
        {
            string rString = string.Empty;
            if (string.IsNullOrEmpty(Input))
            {
                if (string.IsNullOrEmpty(Default))
                    rString = "null";
                else
                    rString = Default;
            }
            else
                rString = "'" + Input.Replace("'", "''") + "'";
            return rString;
        }
        /// <summary>
        /// The check uses invariant culture with NumberStyles.Float, which allows surrounding
        /// spaces, a sign, a decimal point and an exponent, but no group separators. On success the
        /// trimmed input itself is returned, so " 12.5 " gives 12.5 and "1e3" stays 1e3. "12,5"
        /// fails and gives null; Default applies only to null or empty input.
        /// </summary>
        public string iNZ(string Input, string Default = "")
        {
            string rString = string.Empty;
            if (string.IsNullOrEmpty(Input))
            {
                if (string.IsNullOrEmpty(Default))
                    rString = "null";
                else
                    rString = Default;
            }
            else
            {
                double dTest = 0.0;
                if (Double.TryParse(Input, NumberStyles.Float, CultureInfo.InvariantCulture, out dTest))
                    rString = Input.Trim();
                else
                    rString = "null";
            }
            return rString;
        }
        /// <summary>
        /// Null or empty input gives Default or null. Text the current culture can't parse gives
        /// null even when Default is set.
        /// </summary>
        public string dNZ(string Input, string Default = "")
        {
            string rString = string.Empty;
            if (string.IsNullOrEmpty(Input))
            {
                if (string.IsNullOrEmpty(Default))
                    rString = "null";
                else
                    rString = Default;
            }
            else
            {
                // Example: "15.03.1985", read day-first by the current culture, gives
                // CONVERT(datetime, '15.03.1985 00:00:00', 104). Style 104 is the dd.mm.yyyy style
                // of SQL Server CONVERT, and any time part of the input is dropped.
                DateTime d = new DateTime();
                // The parse check uses the current culture, and the parsed date is written as
                // dd.MM.yyyy before ConvertDOBAlias builds the text passed into the SQL.
                if (DateTime.TryParse(Input, out d))
                    rString = "CONVERT(datetime, '" + ConvertDOBAlias(d.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)) + "', 104)";
                else
                    rString = "null";
            }
            return rString;
        }

        /// <summary>
        /// Removes every "{", "}" and ";"; null or empty input returns String.Empty.
        /// ConvertFieldType applies it to sNZ output, so the quotes stay, '{X1;}' becomes 'X1', and
        /// the keyword null passes through unchanged.
        /// </summary>
        public string GetICDwithoutBrackets(string InputICD)
        {
            string rString = string.Empty;
            if (!string.IsNullOrEmpty(InputICD))
            {
                rString = InputICD.Replace("{", string.Empty).Replace("}", string.Empty).Replace(";", string.Empty);
            }
            return rString;
        }

        /// <summary>
        /// Normalises dotted day-month-year text to "dd.MM.yyyy 00:00:00". The digits left after
        /// removing the dots are read as one int, padded to eight digits and split into two day,
        /// two month and four year digits. Input that isn't read as an int, such as text with a
        /// time part, gives "01.01.1899 00:00:00". dInput must not be null.
        /// </summary>
        public string ConvertDOBAlias(string dInput)
        {
            string rString = string.Empty;
            string bd = string.Empty;
            int ibd = 0;
            DateTime dtest = new DateTime();
            if (int.TryParse(dInput.Replace(".", string.Empty), out ibd))
            {
                // Padding restores dropped leading zeros: "3.1985" gives 31985, padded to
                // "00031985", so the result is "01.03.1985 00:00:00". Likewise "00.05.1970" gives
                // "01.05.1970 00:00:00".
                bd = string.Format("{0:00000000}", ibd);
                rString = String.Format("{0:00}.{1:00}.{2:0000} 00:00:00",
                    bd.Substring(0, 2) == "00" ? "01" : bd.Substring(0, 2),
                    bd.Substring(2, 2) == "00" ? "01" : bd.Substring(2, 2),
                    bd.Substring(4, 4) == "0000" ? "1899" : bd.Substring(4, 4));
                // The assembled text is checked with the current culture; if that culture can't
                // read it, the fixed fallback date is used.
                if (!DateTime.TryParse(rString, out dtest))
                    rString = "01.01.1899 00:00:00";
            }
            else
            {
                rString = "01.01.1899 00:00:00";
            }
            // A parsed year before 1899, as in "01.01.1850 00:00:00", is replaced by the fallback,
            // so the result is never earlier than 1 Jan 1899.
            if (DateTime.TryParse(rString, out dtest))
                if (dtest.Year < 1899)
                    rString = "01.01.1899 00:00:00";
            return rString;
        }

        /// <summary>
        /// Turns one field into SQL value text by column index fIndex, using sNZ for text, iNZ for
        /// numbers, dNZ for dates or GetICDwithoutBrackets over sNZ. Head is used only by
        /// CheckDateTime, which may set Message but doesn't change the result. Indexes 111 to 122
        /// return String.Empty, and any unlisted index, including negatives and those above 156,
        /// returns the text null.
        /// </summary>
        public string ConvertFieldType(string PID, string Head, int fIndex, string tField)
        {
            string rString = string.Empty;
            string fHead = Head;
            CheckDateTime(PID, fIndex, fHead, tField);
            // The defaults "" and "null" behave the same in sNZ, iNZ and dNZ, both giving the
            // keyword null for empty input. Only "''" differs, giving an empty string literal.
            switch (fIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    rString = iNZ(tField);
                    break;
                case 5:
                case 6:
                    rString = sNZ(tField);
                    break;
                case 7:
                case 8:
                    rString = iNZ(tField);
                    break;
                case 9:
                    rString = dNZ(tField);
                    break;
                case 10:
                    rString = iNZ(tField);
                    break;
                case 11:
                    rString = sNZ(tField);
                    break;
                case 12:
                    rString = iNZ(tField);
                    break;
                case 13:
                    rString = dNZ(tField);
                    break;
                case 14:
                    rString = iNZ(tField);
                    break;
                case 15:
                    rString = dNZ(tField);
                    break;
                case 16:
                    rString = sNZ(tField);
                    break;
                case 17:
                case 18:
                    rString = dNZ(tField);
                    break;
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                    rString = sNZ(tField);
                    break;
                case 37:
                    rString = dNZ(tField);
                    break;
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                    rString = sNZ(tField);
                    break;
                case 56:
                    // From 56 to 81 the fields come in groups of three: a bracket-stripped text
                    // field, then a middle field, then a text field that defaults to '' from 61
                    // on. The middle field is text up to 66 and a date from 69.
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 57:
                    rString = sNZ(tField, "null");
                    break;
                case 58:
                    rString = sNZ(tField);
                    break;
                case 59:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 60:
                    rString = sNZ(tField, "null");
                    break;
                case 61:
                    rString = sNZ(tField, "''");
                    break;
                case 62:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 63:
                    rString = sNZ(tField, "null");
                    break;
                case 64:
                    rString = sNZ(tField, "''");
                    break;
                case 65:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 66:
                    rString = sNZ(tField, "null");
                    break;
                case 67:
                    rString = sNZ(tField, "''");
                    break;
                case 68:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 69:
                    rString = dNZ(tField, "null");
                    break;
                case 70:
                    rString = sNZ(tField, "''");
                    break;
                case 71:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 72:
                    rString = dNZ(tField, "null");
                    break;
                case 73:
                    rString = sNZ(tField, "''");
                    break;
                case 74:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 75:
                    rString = dNZ(tField, "null");
                    break;
                case 76:
                    rString = sNZ(tField, "''");
                    break;
                case 77:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 78:
                    rString = dNZ(tField, "null");
                    break;
                case 79:
                    rString = sNZ(tField, "''");
                    break;
                case 80:
                    rString = GetICDwithoutBrackets(sNZ(tField));
                    break;
                case 81:
                    rString = dNZ(tField, "null");
                    break;
                case 82:
                case 83:
                case 84:
                case 85:
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                case 91:
                case 92:
                    rString = iNZ(tField, "null");
                    break;
                case 93:
                    rString = sNZ(tField, "''");
                    break;
                case 94:
                case 95:
                    rString = iNZ(tField, "null");
                    break;
                case 96:
                    rString = sNZ(tField, "''");
                    break;
                case 97:
                    rString = dNZ(tField, "null");
                    break;
                case 98:
                    rString = sNZ(tField, "''");
                    break;
                case 99:
                    rString = sNZ(tField, "''");
                    break;
                case 100:
                    rString = dNZ(tField, "null");
                    break;
                case 101:
                    rString = sNZ(tField, "''");
                    break;
                case 102:
                    rString = dNZ(tField, "null");
                    break;
                case 103:
                    rString = sNZ(tField, "''");
                    break;
                case 104:
                    rString = sNZ(tField, "''");
                    break;
                case 105:
                    rString = iNZ(tField, "null");
                    break;
                case 106:
                    rString = iNZ(tField, "null");
                    break;
                case 107:
                    rString = iNZ(tField, "null");
                    break;
                case 108:
                    rString = sNZ(tField, "''");
                    break;
                case 109:
                    rString = sNZ(tField, "null");
                    break;
                case 110:
                    rString = dNZ(tField, "null");
                    break;
                case 111:
                case 112:
                case 113:
                case 114:
                case 115:
                case 116:
                case 117:
                case 118:
                case 119:
                case 120:
                case 121:
                case 122:
                    // These indexes break without assigning, so the initial String.Empty is
                    // returned instead of a SQL value.
                    break;
                case 123:
                    rString = iNZ(tField, "null");
                    break;
                case 124:
                    rString = sNZ(tField, "''");
                    break;
                case 125:
                    rString = iNZ(tField, "null");
                    break;
                case 126:
                    rString = iNZ(tField, "null");
                    break;
                case 127:
                    rString = iNZ(tField, "null");
                    break;
                case 128:
                    rString = iNZ(tField, "null");
                    break;
                case 129:
                    rString = iNZ(tField, "null");
                    break;
                case 130:
                    rString = iNZ(tField, "null");
                    break;
                case 131:
                    rString = iNZ(tField, "null");
                    break;
                case 132:
                    rString = sNZ(tField, "''");
                    break;
                // From 133 to 156, odd indexes are text fields defaulting to '' and even indexes
                // are dates defaulting to null.
                case 133:
                    rString = sNZ(tField, "''");
                    break;
                case 134:
                    rString = dNZ(tField, "null");
                    break;
                case 135:
                    rString = sNZ(tField, "''");
                    break;
                case 136:
                    rString = dNZ(tField, "null");
                    break;
                case 137:
                    rString = sNZ(tField, "''");
                    break;
                case 138:
                    rString = dNZ(tField, "null");
                    break;
                case 139:
                    rString = sNZ(tField, "''");
                    break;
                case 140:
                    rString = dNZ(tField, "null");
                    break;
                case 141:
                    rString = sNZ(tField, "''");
                    break;
                case 142:
                    rString = dNZ(tField, "null");
                    break;
                case 143:
                    rString = sNZ(tField, "''");
                    break;
                case 144:
                    rString = dNZ(tField, "null");
                    break;
                case 145:
                    rString = sNZ(tField, "''");
                    break;
                case 146:
                    rString = dNZ(tField, "null");
                    break;
                case 147:
                    rString = sNZ(tField, "''");
                    break;
                case 148:
                    rString = dNZ(tField, "null");
                    break;
                case 149:
                    rString = sNZ(tField, "''");
                    break;
                case 150:
                    rString = dNZ(tField, "null");
                    break;
                case 151:
                    rString = sNZ(tField, "''");
                    break;
                case 152:
                    rString = dNZ(tField, "null");
                    break;
                case 153:
                    rString = sNZ(tField, "''");
                    break;
                case 154:
                    rString = dNZ(tField, "null");
                    break;
                case 155:
                    rString = sNZ(tField, "''");
                    break;
                case 156:
                    rString = dNZ(tField, "null");
                    break;
                default:
                    rString = "null";
                    break;
            }
            return rString;
        }

        /// <summary>
        /// Records in Message a value that is non-empty but not parseable by the current culture,
        /// when its header is one of the date columns below. It only reports: the value is not
        /// changed, and ConvertFieldType goes on either way.
        /// </summary>
        private void CheckDateTime(string PID, int fIndex, string sHead, string tField)
        {
            // Header names treated as date columns; a header not in this list skips the check
            // entirely.
            List<string> lDateTimeFields = new List<string>()
            {
                "v_4251",
                "v_4481",
                "v_3911",
                "v_3932",
                "v_3933",
                "v_3949",
                "v_4300",
                "v_4305",
                "v_4315",
                "v_4320",
                "v_4325",
                "v_4330",
                "v_4335",
                "v_4340",
                "v_1988",
                "v_4491",
                "v_4254",
                "v_4293",
                "v_3991",
                "v_3993",
                "v_3996",
                "v_3998",
                "v_4001",
                "v_4003",
                "v_4006",
                "v_4008",
                "v_4011",
                "v_4013",
                "v_4016",
                "v_4018"
            };
            try
            {
                // TrimEnd('\t') applies to the list entries, not to sHead, so the header must
                // match an entry exactly, including case.
                Boolean isDateField = lDateTimeFields.Exists(x => x.TrimEnd('\t') == sHead);
                if (isDateField)
                {
                    DateTime dtTest = DateTime.Now;
                    // Both sides of & are evaluated, so TryParse also runs for empty text, but
                    // only a non-empty, unparsable value sets Message.
                    if (!string.IsNullOrEmpty(tField) & !DateTime.TryParse(tField, out dtTest))
                    {
                        Message = "Patient: " + PID + " => Datum (" + tField + ") in [" + sHead + "] ist ungültig !";
                    }
                }
            }
            catch { }
        }
    }
}
