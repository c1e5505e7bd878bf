/*
 * Turns imported values into the text codes and formats the DRAROTEC export expects, and builds
 * SQL literal text for column values. The date methods first try DateTime.TryParse. If that fails,
 * they rebuild the date from text: the last four digits become the year, the rest becomes the
 * month, and the day is fixed at 15. When nothing usable comes out they return null and leave a
 * text in Message. Lookup methods map numeric IDs to fixed codes through switch tables.
 * ConvertFieldType chooses sNZ, iNZ, dNZ or GetICDwithoutBrackets for each column index, after
 * CheckDateTime may have written to Message.
 */
using Garvedex.TIARAextension;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Data.SqlClient;
using System.IO;    // StreamReader 
using System.Text;  // Encoding
using System.Globalization;

namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// Holds no state apart from Message, so one instance can serve many calls in turn. Message is
    /// only ever assigned, never cleared or appended, so after a run it holds the text of the most
    /// recent problem.
    /// </summary>
    public class ConversionHelper
    {
        /// <summary>
        /// Written by the conversion methods whenever input cannot be converted or an exception is
        /// caught. A successful call leaves the previous text in place, so read it right after the
        /// call in question.
        /// </summary>
        public string Message { get; set; }

        #region Datentypkonvertierung

        /// <summary>
        /// wandelt ein .NET-DateTime in ein ziffsches Datum um
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string ConvertDRAROTECDate(DateTime dt)
        {
            string Result = string.Empty;

            // The 'T' is not a format specifier and is copied as a literal, and the time part is
            // fixed text. Any time of day is therefore dropped: 14:30 on a given day becomes that
            // day followed by T00:00:00.
            Result = dt.ToString("yyyy-MM-ddT00:00:00");

            return Result;
        }

        /// <summary>
        /// wandelt ein 01.01.1970 Datum in ein ziffsches Datum um (nur YYYY-MM-DD stimmen auch beim Import)
        /// </summary>
        /// <param name="ds">string das in Datum gewandelt werden soll</param>
        /// <returns></returns>
        public string ConvertDRAROTECSimpleDate(string ds)
        {
            // Returns yyyy-MM-dd, or null for null, empty or unconvertible input. The result has
            // only two sources: a direct parse with the current culture, or a text fallback that
            // always sets the day to 15.
            DateTime dRes = new DateTime();
            int iLen = 0;
            string res = string.Empty;

            if (!String.IsNullOrEmpty(ds))
            {
                // The outer catch turns any exception thrown by the fallback (for example
                // int.Parse on a non-numeric month) into a null result with Message set.
                try
                {
                    // einfach einmal so versuchen ...
                    if (DateTime.TryParse(ds, out dRes) && dRes > DateTime.Parse("01.01.1900")) 
                        res = dRes.ToString("yyyy-MM-dd");
                    else // es muss also eine Textkonvertie3rung erfolgen
                    {
                        // year and month start at "0000" and "01" so that they keep usable values
                        // if the inner try fails partway through.
                        string sAns = string.Empty;
                        string year = "0000";
                        string month = "01";

                        try
                        {
                            // Removing the dots and a trailing " 00:00:00" reduces "03.2015
                            // 00:00:00" to "032015". The last four characters then give the year
                            // "2015", and what is left ("03") is the month.
                            sAns = ds.Replace(".", string.Empty)
                                     .Replace(" 00:00:00", string.Empty);
                            // When the text has fewer than four characters, Substring throws. The
                            // inner catch handles it and year stays "0000".
                            iLen = sAns.Length;
                            year = sAns.Substring(iLen - 4, 4);
                            // Years later than the current year are reset to "0000". That value is
                            // rejected by the prefix check below, so the result becomes null.
                            if (int.Parse(year) <= DateTime.Now.Year)
                                month = sAns.Replace(year, string.Empty);
                            else
                                year = "0000";
                        }
                        catch (Exception cle)
                        {
                            Message = "ConvertDRAROTECDate:\n" + cle.Message;
                        }
                        // The int round trip drops leading zeros and turns non-numeric text into
                        // "1800". Both outcomes then fail the 19/20 prefix check.
                        int i = 0;
                        if (int.TryParse(year, out i))
                            year = i.ToString();
                        else
                            year = "1800";
                        // Only years starting with 19 or 20 are accepted. A year of "0000" becomes
                        // "0" after the round trip, so Substring(0, 2) throws and the outer catch
                        // returns null.
                        if (year.Substring(0, 2) != "19" && year.Substring(0, 2) != "20")
                        {
                            Message = "["+ds+"] ist kein Datum, auch nichtr daraus generierbar";
                            res = null;
                        }
                        else
                            res = string.Format("{0,4:0000}-{1,2:00}-15"
                                      , int.Parse(year), int.Parse(month));
                    }
                }
                catch (Exception cle)
                {
                    Message = "[" + ds + "] ist kein Datum, auch nicht daraus generierbar\n"+cle.Message;
                    res = null;
                }
            }
            else
                res = null;

            return res;
        }


        /// <summary>
        /// wandelt ein String-Datum in ein ziffsches Datum mit Zeit um
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public string ConvertDRAROTECDate(string ds)
        {
            // Same approach as ConvertDRAROTECSimpleDate, but a direct parse keeps the real time
            // of day (yyyy-MM-ddTHH:mm:ss). The text fallback always appends T00:00:00.
            DateTime dRes = new DateTime();
            int iLen = 0;
            string res = string.Empty;

            if (!String.IsNullOrEmpty(ds))
            {
                try
                {
                    // einfach einmal so versuchen ...
                    if (DateTime.TryParse(ds, out dRes) && dRes > DateTime.Parse("01.01.1900"))
                        res = dRes.ToString("yyyy-MM-ddTHH:mm:ss");
                    else // es muss also eine Textkonvertie3rung erfolgen
                    {
                        string sAns = string.Empty;
                        string year = "0000";
                        string month = "01";

                        try
                        {
                            // As in the simple variant, "03.2015 00:00:00" is reduced to "032015",
                            // giving year 2015 and month 03.
                            sAns = ds.Replace(".", string.Empty)
                                     .Replace(" 00:00:00", string.Empty);
                            iLen = sAns.Length;
                            year = sAns.Substring(iLen - 4, 4);
                            if (int.Parse(year) <= DateTime.Now.Year)
                                month = sAns.Replace(year, string.Empty);
                            else
                                year = "0000";
                        }
                        catch (Exception cle)
                        {
                            Message = "ConvertDRAROTECDate:\n" + cle.Message;
                        }
                        int i = 0;
                        if (int.TryParse(year, out i))
                            year = i.ToString();
                        else
                            year = "1800";
                        // The same 19/20 year-prefix rule as the simple variant. A rejected year
                        // leaves Message set and returns null.
                        if (year.Substring(0, 2) != "19" && year.Substring(0, 2) != "20")
                        {
                            Message = "[" + ds + "] ist kein Datum, auch nichtr daraus generierbar";
                            res = null;
                        }
                        else
                            res = string.Format("{0,4:0000}-{1,2:00}-15T00:00:00"
                                      , int.Parse(year), int.Parse(month));
                    }
                }
                catch (Exception cle)
                {
                    Message = "[" + ds + "] ist kein Datum, auch nicht daraus generierbar\n" + cle.Message;
                    res = null;
                }
            }
            else
                res = null;

            return res;
        }


        /// <summary>
        /// wandelt ein Geburtsdatum eines Patienten in ein ziffsches Datum mit Zeit um
        /// </summary>
        /// <param name="sPID"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public string ConvertDRAROTECDate(string sPID, string ds)
        {
            // A birth-date variant of ConvertDRAROTECDate. Unlike the other variants, a direct
            // parse must also lie before DateTime.Now, and the fallback only accepts years from
            // 1902 to the current year. sPID appears only in Message texts.
            DateTime dRes = new DateTime();
            int iLen = 0;
            string res = string.Empty;

            if (!String.IsNullOrEmpty(ds))
            {
                // A future date that TryParse accepts falls through to the text fallback instead
                // of being returned.
                try
                {
                    // einfach einmal so versuchen ...
                    if (DateTime.TryParse(ds, out dRes) && dRes > DateTime.Parse("01.01.1900")
                            && dRes < DateTime.Now)
                        res = dRes.ToString("yyyy-MM-ddTHH:mm:ss");
                    else // es muss also eine Textkonvertie3rung erfolgen
                    {
                        string sAns = string.Empty;
                        string year = "0000";
                        string month = "01";

                        try
                        {
                            sAns = ds.Replace(".", string.Empty)
                                     .Replace(" 00:00:00", string.Empty);
                            iLen = sAns.Length;
                            year = sAns.Substring(iLen - 4, 4);
                            // A year outside 1902 to the current year triggers one retry with "0"
                            // appended. For example, "1.199" first gives the year 1199. The retry
                            // "1.1990" gives "11990", so the year is 1990 and the month is "1".
                            if (int.Parse(year) <= DateTime.Now.Year &&
                                int.Parse(year) >= 1902)
                                month = sAns.Replace(year, string.Empty);
                            else
                            {
                                // The retry reads the last four characters again from the extended
                                // text, so one more digit moves into the year position.
                                sAns = (ds + "0").Replace(".", string.Empty)
                                                 .Replace(" 00:00:00", string.Empty);
                                iLen = sAns.Length;
                                year = sAns.Substring(iLen - 4, 4);
                                if (int.Parse(year) <= DateTime.Now.Year &&
                                    int.Parse(year) >= 1902)
                                    month = sAns.Replace(year, string.Empty);
                                else
                                {
                                    // Failing the retry as well resets the year to "0000". That
                                    // ends this level in the outer catch (see the prefix check
                                    // below) and returns null.
                                    year = "0000";
                                }
                            }
                        }
                        catch (Exception cle)
                        {
                            Message = "ConvertDRAROTECDate:\n" + cle.Message;
                        }
                        int i = 0;
                        if (int.TryParse(year, out i))
                            year = i.ToString();
                        else
                            year = "1800";
                        if (year.Substring(0, 2) != "19" && year.Substring(0, 2) != "20")
                        {
                            // A year with two or more digits that is not 19xx or 20xx (for example
                            // "1800" from non-numeric text) recurses with one more "0" appended.
                            // Each level moves trailing non-digits further out of the four year
                            // positions. A null from the deeper call is replaced here by this
                            // level's own Message and a null result.
                            string t = this.ConvertDRAROTECDate(sPID, ds + "0");
                            if (!string.IsNullOrEmpty(t))
                                res = t;
                            else
                            {
                                Message = "Bei Patient mit PID [" + sPID + "] ist [" + ds + "] kein Geburtsdatum, auch nicht daraus generierbar";
                                res = null;
                            }
                        }
                        else
                            res = string.Format("{0,4:0000}-{1,2:00}-15T00:00:00"
                                      , int.Parse(year), int.Parse(month));
                    }
                }
                catch (Exception cle)
                {
                    Message = "Bei Patient mit PID [" + sPID + "] ist [" + ds + "] kein Geburtsdatum, auch nicht daraus generierbar" + cle.Message;
                    res = null;
                }
            }
            else
                res = null;

            return res;
        }



        /// <summary>
        /// wandelt ein .NET-DateTime in ein ziffsches Datum (ohne Zeit) um
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string ConvertDRAROTECInstanceDate(DateTime dt)
        {
            string Result = string.Empty;

            // Date only, no time. Example: any moment on a given day formats to that day's
            // yyyy-MM-dd.
            Result = dt.ToString("yyyy-MM-dd");

            return Result;
        }



        /// <summary>
        /// wandelt ein String-Datum in ein ziffsches Datum (ohne Zeit) um
        /// </summary>
        /// <param name="ds">string der ein datum (dd.mm.yyyy hh:mm zu erwarten ist)</param>
        /// <returns></returns>
        public string ConvertDRAROTECInstanceDate(string ds)
        {
            // Returns yyyy-MM-dd, or null for null or empty input or a non-numeric month. Unlike
            // the other string variants, it has no 1900 cutoff on the direct parse and no outer
            // try. Its fallback can also return a year "0000" instead of null.
            DateTime dRes = new DateTime();
            int iLen = 0;
            string res = string.Empty;

            if (!String.IsNullOrEmpty(ds))
            {
                // einfach einmal so versuchen ...
                if (DateTime.TryParse(ds, out dRes))
                    res = dRes.ToString("yyyy-MM-dd");
                else // es muss also eine Textkonvertie3rung erfolgen
                {
                    string sAns = string.Empty;
                    string year = "0000";
                    string month = "01";

                    try
                    {
                        // Only dots are removed here. A time suffix stays in the text and makes
                        // the month part non-numeric, which leads to a null result.
                        sAns = ds.Replace(".", string.Empty);
                        iLen = sAns.Length;
                        // With fewer than four characters, Substring throws. The catch keeps year
                        // "0000" and month "01", and the method returns "0000-01-15".
                        year = sAns.Substring(iLen - 4, 4);
                        // The month is the leading text before the last four characters
                        // (Substring, not Replace). With exactly four characters it stays "01".
                        // Example: "3.2015" becomes "32015", giving month "3" and "2015-03-15".
                        if (int.Parse(year) <= DateTime.Now.Year)
                            month = iLen > 4 ? sAns.Substring(0, iLen - 4) : month;
                        else
                            year = "0000";
                    }
                    catch (Exception cle)
                    {
                        Message = "ConvertDRAROTECInstanceDate:\n" + cle.Message;
                    }
                    // No 19/20 prefix check follows. A future year reset to "0000" round-trips to
                    // "0" and the {0,4:0000} format pads it back to "0000".
                    int i = 0;
                    if (int.TryParse(year, out i))
                        year = i.ToString();
                    else
                        year = "1800";
                    // Only a month that int.TryParse rejects produces null. Month values are not
                    // range-checked.
                    int m = 0;
                    if (int.TryParse(month, out m))
                        res = string.Format("{0,4:0000}-{1,2:00}-15"
                                  , int.Parse(year), m);
                    else
                    {
                        Message = "[" + ds + "] ist kein Datum, auch nicht daraus generierbar";
                        res = null;
                    }
                }
            }
            else
                res = null;

            return res;
        }



        /// <summary>
        /// erzeugt das Pseudonym eines Patienten aus Organisation und PatientID
        /// </summary>
        /// <param name="PatientID"></param>
        /// <param name="OrganisationAG"></param>
        /// <returns></returns>
        public string GetPSN(string PatientID = "0", string OrganisationAG = "")
        {
            string Result = string.Empty;

            // Empty, null or "0" patient IDs give the empty string. Otherwise OrganisationAG is
            // prefixed unchecked, so "X" and "42" give "X_P42", and an empty organisation gives
            // "_P42".
            if (!String.IsNullOrEmpty(PatientID) && PatientID != "0")
                Result = OrganisationAG + "_P" + PatientID;

            return Result;
        }



        /// <summary>
        /// Builds OrganisationAG + "_P" + the trimmed PatientID. Unlike GetPSN, it has no check for
        /// "0" or empty, so the default gives OrganisationAG + "_P0".
        /// </summary>
        public string GetEpisodeRef(string PatientID = "0", string OrganisationAG = "", string SampleDate = "")
        {
            string Result = string.Empty;

            Result = OrganisationAG + "_P" + PatientID.Trim();


            return Result;
        }



        /// <summary>
        /// The ID passes through Commons.IntParse with "0" as second argument. Only a nonzero
        /// result together with a non-empty OrganisationAG yields OrganisationAG + "_S" + SampleID,
        /// built from the original SampleID text. Otherwise the result is the empty string.
        /// </summary>
        public string GetDRAROTECSampleID(string SampleID = "0", string OrganisationAG = "")
        {
            string Result = string.Empty;

            if (Commons.IntParse(SampleID, "0") != 0 && !String.IsNullOrEmpty(OrganisationAG))
                Result = OrganisationAG + "_S" + SampleID;

            return Result;
        }



        /// <summary>
        /// Zero gives the empty string. Any other value, negatives included, is formatted as
        /// organisation + "_A" + number, so "X" and 7 give "X_A7". The organisation is not checked
        /// for emptiness.
        /// </summary>
        public string GetDRAROTECAliquotID(int AliquotID = 0, string OrganisationAG = "")
        {
            string Result = string.Empty;

            if (AliquotID != 0)
                Result = String.Format("{0}_A{1}", OrganisationAG, AliquotID);

            return Result;
        }



        /// <summary>
        /// wandelt die Risikogruppe der Infektion in den ziffschen Code um,
        /// unbekannt oder nicht angegeben ergibt "NA"
        /// </summary>
        /// <param name="RiskID"></param>
        /// <returns></returns>
        public string ConvertInfectRisk(int RiskID = 0)
        {
            // Risk starts empty, and the switch has no default. IDs 0 and 9 give "NA", but any
            // value outside 0 to 9 returns the empty string.
            string Risk = string.Empty;

            switch (RiskID)
            {
                case 1:
                    Risk = "CONT";
                    break;
                case 2:
                    Risk = "IVDA";
                    break;
                case 3:
                    Risk = "HAEM";
                    break;
                case 4:
                    Risk = "TRAN";
                    break;
                case 5:
                    Risk = "HETE";
                    break;
                case 6:
                    Risk = "ENDE";
                    break;
                case 7:
                    Risk = "PROF";
                    break;
                case 8:
                    Risk = "PNAT";
                    break;
                case 0:
                case 9:
                    Risk = "NA";
                    break;
            }

            return Risk;

        }


        /// <summary>
        /// erzeugt einen ziffschen Materialcode aus dem SampleType
        /// </summary>
        /// <param name="SampleTypeID">das gehört zum Terminal-Profil</param>
        /// <returns></returns>
        public string ConvertDRAROTECSampleType(string SampleTypeID = "0")
        {
            // Unlisted IDs return the empty string, since the switch has no default. Several IDs
            // share one code: 8, 20, 236 and 237 all give LIQUID_PLA.
            string Result = string.Empty;

            // Only the empty string is mapped to "0". Non-numeric text makes Int32.Parse throw a
            // FormatException, and nothing here catches it.
            int iSampleTypeID = Int32.Parse(SampleTypeID == "" ? "0" : SampleTypeID);

            switch (iSampleTypeID)
            {
                case 0:
                    Result = "UNKNOWN";
                    break;
                /// Serum
                case 1:
                    Result = "LIQUID_SER";
                    break;
                case 4:
                    Result = "LIQUID_STO_NAT";
                    break;
                /// Urin
                case 5:
                    Result = "LIQUID_URI";
                    break;
                /// PLASMA
                case 8: // plasma
                    Result = "LIQUID_PLA";
                    break;
                case 10:
                    Result = "UNKNOWN";
                    break;
                // PBMC
                case 11:
                    Result = "LIQUID_PBMC";
                    break;
                /// EDTA
                case 19:
                    Result = "LIQUID_EDTA";
                    break;
                /// Plasma
                case 20:
                    Result = "LIQUID_PLA";
                    break;
                /// Urin
                case 102: // urin
                    Result = "LIQUID_URI";
                    break;
                /// BAL
                case 133:
                    Result = "LIQUID_BAL";
                    break;
                /// normale Blutalquots
                case 211: // normale Blutalquots ...
                case 212:
                case 213:
                    Result = "LIQUID_STO_NAT";
                    break;
                /// Stuhlprobenbehälter
                case 214: // Stuhlprobenbehälter
                case 215: // Stuhlprobenbehälter
                case 216: // Stuhlprobenbehälter
                    Result = "LIQUID_FEC";
                    break;
                /// speichel
                case 217:
                case 218:
                case 219:
                    Result = "LIQUID_SAL";
                    break;
                /// Röhrchen o.ä.
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                    Result = "LIQUID_OTH";
                    break;
                /// BAL
                case 229:
                case 230:
                case 231:
                case 232:
                    Result = "LIQUID_BAL";
                    break;
                /// Urin
                case 233:
                case 234:
                    Result = "LIQUID_URI";
                    break;
                case 235:
                    Result = "LIQUID_RNA_PAX";
                    break;
                /// Plasma
                case 236:
                case 237:
                    Result = "LIQUID_PLA";
                    break;
            }

            return Result;
        }

        /// <summary>
        /// A separate table whose groupings differ from ConvertDRAROTECSampleType. For example, 1
        /// maps to LIQUID_EDTA here but to LIQUID_SER there, and 220 to 228 map to LIQUID_BC
        /// instead of LIQUID_OTH. The ID goes through Commons.IntParse with "0" as second argument,
        /// and unlisted IDs return the empty string.
        /// </summary>
        public string ConvertDRAROTECSampleType_OLD(string SampleTypeID = "0")
        {
            string Type = string.Empty;

            switch (Commons.IntParse(SampleTypeID, "0"))
            {
                case 0:
                case 10:
                    Type = "UNKNOWN";
                    break;
                /// Speichel
                case 3:
                case 217:
                case 218:
                case 219:
                case 229:
                case 230:
                case 231:
                case 232:
                    Type = "LIQUID_SAL";
                    break;
                case 4:
                case 6:
                case 211:
                case 214:
                    Type = "LIQUID_STO_NAT";
                    break;
                /// Urin
                case 5:
                case 233:
                case 234:
                    Type = "LIQUID_URI";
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
                    Type = "LIQUID_BC";
                    break;
                /// PBMCs
                case 11:
                    Type = "LIQUID_PBMC";
                    break;
                /// normale Serumalquots
                case 9:
                case 12:
                case 13:
                case 14:
                case 15:
                case 17:
                case 18:
                case 58:
                    Type = "LIQUID_SER";
                    break;
                case 16:
                case 148:
                case 152:
                case 153:
                case 212:
                case 213:
                    Type = "LIQUID_STO_STA";
                    break;
                /// Plasma
                case 8:
                case 20:
                case 215:
                case 216:
                case 236:
                case 237:
                    Type = "LIQUID_PLA";
                    break;
                /// EDTA
                case 1:
                case 19:
                    Type = "LIQUID_EDTA";
                    break;
                case 235:
                    Type = "LIQUID";
                    break;
            }
            return Type;
        }

        /// <summary>
        /// wandelt eine AliquotTypeID in den ziffschen Aliquot-Materialcode um
        /// </summary>
        /// <param name="AliquotType"></param>
        /// <returns></returns>
        public string ConvertDRAROTECAliquotType(int AliquotType = 0)
        {
            // Only 0 gives NO_ALIQUOT_DERIVED. The table lacks IDs such as 1, 5, 19 and 20 that
            // the sample-type table maps, so those return the empty string here.
            string Result = string.Empty;

            switch (AliquotType)
            {
                case 0:
                    Result = "NO_ALIQUOT_DERIVED";
                    break;
                // PLasma
                case 8:
                    Result = "LIQUID_PLA";
                    break;
                case 10:
                    Result = "UNKNOWN";
                    break;
                case 11:
                    Result = "LIQUID_PBMC";
                    break;
                    // normale Blutalquots ...
                case 211:
                case 212:
                case 213:
                    Result = "LIQUID_STO_NAT";
                    break;
                ///Stuhlprobenbehälter
                case 214:
                case 215:
                case 216:
                    Result = "LIQUID_FEC";
                    break;
                // speichel
                case 217:
                case 218:
                case 219:
                    Result = "LIQUID_SAL";
                    break;
                ///Röhrchen o.ä.
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                    Result = "LIQUID_OTH";
                    break;
                /// BAL
                case 229:
                case 230:
                case 231:
                case 232:
                    Result = "LIQUID_BAL";
                    break;
                /// Urin
                case 233:
                case 234:
                    Result = "LIQUID_URI";
                    break;
                case 235:
                    Result = "LIQUID_RNA_PAX";
                    break;
                /// Plasma
                case 236:
                case 237:
                    Result = "LIQUID_PLA";
                    break;
            }
            return Result;
        }


        /// <summary>
        /// erzeugt aus einem Materialcode tuasächlich die geforderte SampleKind Definition
        /// </summary>
        /// <param name="SampleTypeID">Materialcode/Röhrchencode aus dem Terminal</param>
        /// <returns></returns>
        public string ConvertDRAROTECSampleKind(int SampleTypeID = 0)
        {
            // Every listed ID maps to the single value LIQUID, and 0 and 10 map to UNKNOWN. Any ID
            // not in the list returns the empty string, so a new material code must be added here
            // as well as in the type tables.
            string SampleKind = string.Empty;
            switch (SampleTypeID)
            {
                case 0:
                case 10:
                    SampleKind = "UNKNOWN";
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
                case 19:
                case 20:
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
                case 236:
                case 237:
                    SampleKind = "LIQUID";
                    break;
            }
            return SampleKind;
        }



        /// <summary>
        /// Never returns an empty string: 3 and every value outside 1 to 4 fall into the UNKNOWN
        /// branch, and only 4 gives UNDEFINED.
        /// </summary>
        public string ConvDRAROTECGender(int GenderID = 3)
        {
            string sGender = string.Empty;

            switch (GenderID)
            {
                case 1:
                    sGender = "MALE";
                    break;
                case 2:
                    sGender = "FEMALE";
                    break;
                case 3:
                    sGender = "UNKNOWN";
                    break;
                case 4:
                    sGender = "UNDEFINED";
                    break;
                default:
                    sGender = "UNKNOWN";
                    break;
            }

            return sGender;
        }


        /// <summary>
        /// rechnet die Maßeinheiten in die ziffsche Einheitendesignation um
        /// </summary>
        /// <param name="UnitID">Maßeinheit-Id im Volumen</param>
        /// <returns>Ziffsche Einheitendesignation</returns>
        public string ConvDRAROTECUnits(string UnitID = "0")
        {
            // Always returns a non-empty code because the switch has a default of "X". Several IDs
            // collapse onto one code: 33, 114, 118 and 125 give PC, and 3, 37 and 115 give ML.
            string Result = string.Empty;

            switch (Commons.IntParse(UnitID, "0"))
            {
                case 2:
                    Result = "MG";
                    break;
                case 4:
                    Result = "G";
                    break;
                case 12:
                    Result = "CM";
                    break;
                case 13:
                    Result = "KG";
                    break;
                case 14:
                    Result = "NG";
                    break;
                case 22:
                    Result = "PG";
                    break;
                case 26:
                    Result = "MM";
                    break;
                case 32:
                    Result = "MICG";
                    break;
                case 33:
                    Result = "PC";
                    break;
                case 114:
                    Result = "PC";
                    break;
                case 118:
                    Result = "PC";
                    break;
                case 125:
                    Result = "PC";
                    break;
                case 3:
                    Result = "ML";
                    break;
                case 37:
                    Result = "ML";
                    break;
                case 50:
                    Result = "PL";
                    break;
                case 51:
                    Result = "NL";
                    break;
                case 52:
                    Result = "MICL";
                    break;
                case 53:
                    Result = "L";
                    break;
                case 54:
                    Result = "DL";
                    break;
                case 83:
                    Result = "X";
                    break;
                case 115:
                    Result = "ML";
                    break;
                case 116:
                    Result = "XE06";
                    break;
                default:
                    Result = "X";
                    break;
            }

            return Result;
        }


        /// <summary>
        /// Returns a Concentration only for UnitID 114 and null for every other unit, so callers
        /// must handle null.
        /// </summary>
        public Concentration GetConcentration(string Volume, int UnitID = 0)
        {
            Concentration Result = new Concentration();
            double dVal = 0;
            string strVol = Volume;

            // The volume is parsed with the current culture and formatted with at most four
            // decimals. A decimal comma is then turned into a dot. Example: 3.14159 becomes
            // "3.1416", and unparseable text becomes "0".
            if (!double.TryParse(Volume, out dVal))
                strVol = "0";
            else
                strVol = String.Format("{0:0.####}", dVal).Replace(",", ".");

            if (UnitID == 114)
            {
                Result.Volume = strVol;
                Result.Unit = "XE06";
            }
            else
                Result = null;

            return Result;
        }


        /// <summary>
        /// Normalizes a number to dot-decimal text with up to four decimals. No grouping separators
        /// are written, so 1234.5 becomes "1234.5", and text that does not parse becomes "0".
        /// </summary>
        public string ConvertDecimal(string Number)
        {
            double dVal = 0;
            string strVol = Number;

            if (!double.TryParse(Number, out dVal))
                strVol = "0";
            else
                strVol = String.Format("{0:0.####}", dVal).Replace(",", ".");

            return strVol;
        }


        /// <summary>
        /// Only values greater than zero are divided. Zero, negative and unparseable input all give
        /// "0". Example: "2500" with Divisor 1000 becomes "2.5".
        /// </summary>
        public string ConvertDecimal(string Number, int Divisor)
        {
            double dVal = 0;
            string strVol = Number;

            if (!double.TryParse(Number, out dVal))
                strVol = "0";
            else
            {
                if (dVal > 0)
                {
                    strVol = String.Format("{0:0.####}", dVal / Divisor).Replace(",", ".");
                }
                else
                    strVol = "0";
            }
            return strVol;
        }


        /// <summary>
        /// Maps a temperature to a storage-class code by closed ranges: 0 gives RT, 2 to 10 CO, -35
        /// to -18 FR, -85 to -60 UF and -196 to -150 LN. Values in the gaps, such as 1, 20 or -10,
        /// return the empty string.
        /// </summary>
        public string ConvDRAROTECTemperature(int Temperature = 0)
        {
            string Result = string.Empty;

            if (Temperature == 0)
                Result = "RT";
            else if (Temperature >= 2 && Temperature <= 10)
                Result = "CO";
            else if (Temperature >= -35 && Temperature <= -18)
                Result = "FR";
            else if (Temperature >= -85 && Temperature <= -60)
                Result = "UF";
            else if (Temperature >= -196 && Temperature <= -150)
                Result = "LN";

            return Result;
        }


        /// <summary>
        /// Empty text gives "0". Otherwise the result depends on the runtime type name. For types
        /// whose name starts with "str" (String) the text comes back unchanged.
        /// </summary>
        public string NZ(object input)
        {
            string Result = string.Empty;

            if (String.IsNullOrEmpty(input.ToString()))
                return "0";
            else
            {
                // Type names are compared in lower case, so String matches "str", and Int16, Int32
                // and Int64 all match "int".
                if (input.GetType().Name.ToLower().StartsWith("str")) // ist Input String?
                {
                    if (String.IsNullOrEmpty(input.ToString()))
                        Result = "0";
                    else
                        Result = input.ToString();
                }
                else if (input.GetType().Name.ToLower().StartsWith("int")) // ist Input Integer?
                {
                    // The round trip through int.TryParse makes a long outside the int range, such
                    // as 5000000000, return "0". Types matching neither prefix (double, DateTime)
                    // keep the initial empty string.
                    int i = 0;
                    if (!int.TryParse(input.ToString(), out i))
                        Result = "0";
                    else
                        Result = i.ToString();
                }
            }
            return Result;
        }



        public string SprecSampleContainer(string ContainerID = "0")
        {
            string res = string.Empty;

            // The ID goes through Commons.IntParse with "0" as second argument. Only 16 and 19
            // have specific codes, and everything else gives "X".
            switch (Commons.IntParse(ContainerID, "0"))
            {
                case 16:
                    res = "PPS";
                    break;
                case 19:
                    res = "EDG";
                    break;
                default:
                    res = "X";
                    break;
            }

            return res;
        }

        /// <summary>
        /// E für Container 15 und 16 oder X für unbekannt
        /// </summary>
        /// <param name="ContainerID"></param>
        /// <returns></returns>
        public string SprecAliquotContainer(int ContainerID = 0)
        {
            string res = string.Empty;

            switch (ContainerID)
            {
                case 15:
                case 16:
                    res = "E";
                    break;
                default:
                    res = "X";
                    break;
            }

            return res;
        }

        /// <summary>
        /// arbeitet durch das In-Array und tauscht irreguläre Felder gegen empty aus 
        /// 
        /// Muster 
        /// 
        ///        10294710189;Wert1;Wert2;Wert3;null;null;-66;-777;-99;-9;1;53;15;83;9;100;;4;;;;null;;;;;;;;;
        ///        
        /// ==> 10294710189;Wert1;Wert2;Wert3;null;null;;;;-9;1;53;15;83;9;100;;4;;;;null;;;;;;;;;
        /// 
        /// </summary>
        /// <param name="InputArray"></param>
        /// <returns></returns>
        public string[] DropEmptyFieldAlias(string[] InputArray)
        {
            // Builds a new array of the same length rather than changing InputArray in place, so
            // the caller's array keeps its original values.
            string[] Data = InputArray;
            string[] StrList = new string[InputArray.Length];

            try
            {
                for (int i = 0; i < Data.Length; i++)
                {
                    string s = string.Empty;
                    // Only exact matches of these six texts are blanked. "-9" or "-66 " (with a
                    // space) fall to the default and are kept, as the doc example shows for -9.
                    switch (Data[i])
                    {
                        case "-66":
                        case "-666":
                        case "-77":
                        case "-777":
                        case "-99":
                        case "-999":
                            s = string.Empty;
                            break;
                        default:
                            // A comma decimal separator becomes a dot, so "1,5" is stored as
                            // "1.5". A null element makes Replace throw here.
                            s = Data[i].Replace(",", ".");
                            break;
                    }
                    StrList[i] = s;
                }
            }
            catch (Exception cle)
            {
                // An exception ends the loop. Entries from that index onward stay null in the
                // returned array, and only the message is kept.
                this.Message = cle.Message;
            }

            return StrList;
        }

        #endregion Datentypkonvertierung


        #region sql-spezification

        /// <summary>
        /// Methode für die Aufbereitung von sql-konform abgelegten Variablen als string
        /// </summary>
        /// <param name="Input"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        public string sNZ(string Input, string Default)
        {
            // Returns SQL literal text. An empty Input gives Default inserted verbatim and
            // unquoted, or the keyword null when Default is also empty. Callers therefore pass
            // "''" or "null" as Default when they want those literals.
            string res = string.Empty;

            // Non-empty input is wrapped in single quotes with embedded quotes doubled, so it's
            // becomes 'it''s'.
            if (String.IsNullOrEmpty(Input))
            {
                if (String.IsNullOrEmpty(Default))
                    res = "null";
                else
                    res = Default;
            }
            else
                res = "'" + Input.Replace("'", "''") + "'";

            return res;
        }


        /// <summary>
        /// Methode für die Aufbereitung von sql-konform ablegten Variablen als integer
        /// </summary>
        /// <param name="Input"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        public string iNZ(string Input, string Default)
        {
            // Returns a number literal for SQL: the original Input text, unchanged, when it
            // parses; the keyword null when it does not; Default or null when it is empty.
            string res = string.Empty;

            if (String.IsNullOrEmpty(Input))
            {
                if (String.IsNullOrEmpty(Default))
                    res = "null";
                else
                    res = Default;
            }
            else
            {
                decimal n;
                // Parsing uses the invariant culture and allows only a sign, a dot decimal point
                // and surrounding white space. "1,5", "1e3" and "1.000,5" all become null, while "
                // -12.5 " is accepted and returned with its spaces.
                if (decimal.TryParse(Input,
                                     NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint
                                     | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite,
                                     CultureInfo.InvariantCulture, out n))
                    res = Input;
                else
                    res = "null";
            }

            return res;
        }


        /// <summary>
        /// Methode für die Aufbereitung von sql-konform abgelegten datetime Variablen als string
        /// </summary>
        /// <param name="Input"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        public string dNZ(string Input, string Default)
        {
            // Builds a SQL Server CONVERT expression with style 104 (dd.mm.yyyy). Empty input
            // gives Default or null, and text that does not parse gives the keyword null.
            string res = string.Empty;
            DateTime d = new DateTime();

            if (String.IsNullOrEmpty(Input))
            {
                if (String.IsNullOrEmpty(Default))
                    res = "null";
                else
                    res = Default;
            }
            else
            {
                // The parsed date is written as dd.MM.yyyy and normalized by ConvertDOBAlias,
                // which clamps years before 1899. Example: the 5th of March 2015 becomes
                // "05.03.2015", then "05.03.2015 00:00:00" inside the CONVERT call.
                if (DateTime.TryParse(Input, out d))
                    res = "CONVERT(datetime, '" + ConvertDOBAlias(d.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)) + "', 104)"; // 104" ==> dd.mm.yyyy als Datum
                else
                    res = "null";
            }
            return res;
        }

        #endregion

        #region Konvertierung der IN-Array-Inhalte in typisierung der Felder

        /// <summary>
        /// ICD-10 Spalten liegen in der Form {ICD-10}; vor
        ///     
        ///     Ziel dieser Methode ist es die Klammern und Semikolons zu entfernen
        /// </summary>
        /// <param name="InputICD"></param>
        /// <returns></returns>
        public string GetICDwithoutBrackets(string InputICD)
        {
            // Removes every brace and semicolon, wherever it appears. Null or empty input gives
            // the empty string. In ConvertFieldType it runs on the already quoted sNZ text, so
            // "{A01.1};" ends up as 'A01.1'.
            string ICD = string.Empty;
            if (!string.IsNullOrEmpty(InputICD))
            {
                ICD = InputICD.Replace("{",string.Empty)
                              .Replace("}",string.Empty)
                              .Replace(";",string.Empty);
            }
            return ICD;
        }


        /// <summary>
        /// Geburtsdaten der Form "ddmmyyyy" werden in "dd.mm.yyyy 00:00:00" gewandelt;
        /// fehlende Tage/Monate werden zu 01, fehlende oder zu frühe Jahre
        /// sowie ungültige Werte ergeben "01.01.1899 00:00:00"
        /// </summary>
        /// <param name="dInput"></param>
        /// <returns></returns>
        public string ConvertDOBAlias(string dInput)
        {
            // Always returns a dd.MM.yyyy 00:00:00 string. 01.01.1899 00:00:00 is the fallback for
            // non-numeric text, impossible dates and years before 1899.
            string res = string.Empty;
            string dString = string.Empty;
            int i = 0;
            DateTime dt = new DateTime();

            // The digits must fit an int once the dots are removed. Longer inputs, such as more
            // than ten digits, fail TryParse and give the 1899 fallback.
            if (int.TryParse(dInput.Replace(".",string.Empty), out i))
            {
                // Zero-padding to eight digits restores a leading zero that the int parse dropped.
                // "05.03.2015" becomes 5032015 and then "05032015", which splits into day 05,
                // month 03 and year 2015.
                dString = String.Format("{0:00000000}", i);
                // A zero day or month becomes 01, and a zero year becomes 1899. So "00002015"
                // gives 01.01.2015, and "0" gives 01.01.1899.
                res = string.Format("{0:00}.{1:00}.{2:0000} 00:00:00"
                                       , (dString.Substring(0, 2) == "00" ? "01" : dString.Substring(0, 2))
                                       , (dString.Substring(2, 2) == "00" ? "01" : dString.Substring(2, 2))
                                       , (dString.Substring(4, 4) == "0000" ? "1899" : dString.Substring(4, 4)));
                // The rebuilt text is checked with the current culture. An impossible date such as
                // 31.02.1990 fails this check and falls back to 01.01.1899.
                if (!DateTime.TryParse(res, out dt))
                    res = "01.01.1899 00:00:00";
            }
            else
            {
                res = "01.01.1899 00:00:00";
            }

            // Final clamp: any year that parses but is earlier than 1899 is replaced by the
            // fallback date.
            if (DateTime.TryParse(res, out dt))
                if (dt.Year < 1899)
                    res = "01.01.1899 00:00:00";

            return res;
        }


        /// <summary>
        /// wandelt einen Spaltenwert abhängig vom Spaltenindex in einen sql-konformen Wert um
        /// (Datum, Integer, String oder ICD-10 ohne Klammern)
        /// </summary>
        /// <param name="PID">Patienten-ID</param>
        /// <param name="Head">Spaltenname</param>
        /// <param name="fIndex">Spaltenindex</param>
        /// <param name="tField">Spaltenwert</param>
        /// <returns></returns>
        public string ConvertFieldType(string PID, string Head, int fIndex, string tField)
        {
            // Returns the SQL literal text for one cell, chosen by its column index. Head is used
            // only for the date check.
            string Type = string.Empty;
            string sHead = Head;

            // Runs first only to record an invalid date in Message. It does not change tField or
            // the chosen conversion.
            CheckDateTime(PID, fIndex, sHead, tField);

            // For most columns up to 56 the Default is "", so an empty cell becomes the keyword
            // null. Later columns pass "''" to get an empty string literal, or "null" to get the
            // keyword null. Indices 111 to 122 assign nothing and return the empty string, and any
            // index above 156 returns null.
            switch (fIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    Type = iNZ(tField, "");
                    break;
                case 5:
                case 6:
                    Type = sNZ(tField, "");
                    break;
                case 7:
                case 8:
                    Type = iNZ(tField, "");
                    break;
                case 9:
                    Type = dNZ(tField, "");
                    break;
                case 10:
                    Type = iNZ(tField, "");
                    break;
                case 11:
                    Type = sNZ(tField, "");
                    break;
                case 12:
                    Type = iNZ(tField, "");
                    break;
                case 13:
                    Type = dNZ(tField, "");
                    break;
                case 14:
                    Type = iNZ(tField, "");
                    break;
                case 15:
                    Type = dNZ(tField, "");
                    break;
                case 16:
                    Type = sNZ(tField, "");
                    break;
                case 17:
                    Type = dNZ(tField, "");
                    break;
                case 18:
                    Type = dNZ(tField, "");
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
                    Type = sNZ(tField, "");
                    break;
                case 37:
                    Type = dNZ(tField, "");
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
                    Type = sNZ(tField, "");
                    break;
                case 56:
                    // The ICD columns are quoted by sNZ first and then have their braces and
                    // semicolons stripped, so the quotes stay in place.
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 57:
                    Type = sNZ(tField, "null");
                    break;
                case 58:
                    Type = sNZ(tField, "");
                    break;
                case 59:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 60:
                    Type = sNZ(tField, "null");
                    break;
                case 61:
                    Type = sNZ(tField, "''");
                    break;
                case 62:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 63:
                    Type = sNZ(tField, "null");
                    break;
                case 64:
                    Type = sNZ(tField, "''");
                    break;
                case 65:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 66:
                    Type = sNZ(tField, "null");
                    break;
                case 67:
                    Type = sNZ(tField, "''");
                    break;
                case 68:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 69:
                    Type = dNZ(tField, "null");
                    break;
                case 70:
                    Type = sNZ(tField, "''");
                    break;
                case 71:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 72:
                    Type = dNZ(tField, "null");
                    break;
                case 73:
                    Type = sNZ(tField, "''");
                    break;
                case 74:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 75:
                    Type = dNZ(tField, "null");
                    break;
                case 76:
                    Type = sNZ(tField, "''");
                    break;
                case 77:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 78:
                    Type = dNZ(tField, "null");
                    break;
                case 79:
                    Type = sNZ(tField, "''");
                    break;
                case 80:
                    Type = GetICDwithoutBrackets(sNZ(tField, ""));
                    break;
                case 81:
                    Type = dNZ(tField, "null");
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
                    Type = iNZ(tField, "null");
                    break;
                case 93:
                    Type = sNZ(tField, "''");
                    break;
                case 94:
                case 95:
                    Type = iNZ(tField, "null");
                    break;
                case 96:
                    Type = sNZ(tField, "''");
                    break;
                case 97:
                    Type = dNZ(tField, "null");
                    break;
                case 98:
                    Type = sNZ(tField, "''");
                    break;
                case 99:
                    Type = sNZ(tField, "''");
                    break;
                case 100:
                    Type = dNZ(tField, "null");
                    break;
                case 101:
                    Type = sNZ(tField, "''");
                    break;
                case 102:
                    Type = dNZ(tField, "null");
                    break;
                case 103:
                    Type = sNZ(tField, "''");
                    break;
                case 104:
                    Type = sNZ(tField, "''");
                    break;
                case 105:
                    Type = iNZ(tField, "null");
                    break;
                case 106:
                    Type = iNZ(tField, "null");
                    break;
                case 107:
                    Type = iNZ(tField, "null");
                    break;
                case 108:
                    Type = sNZ(tField, "''");
                    break;
                case 109:
                    Type = sNZ(tField, "null");
                    break;
                case 110:
                    Type = dNZ(tField, "null");
                    break;
                case 111:
                    break;
                case 112:
                    break;
                case 113:
                    break;
                case 114:
                    break;
                case 115:
                    break;
                case 116:
                    break;
                case 117:
                    break;
                case 118:
                    break;
                case 119:
                    break;
                case 120:
                    break;
                case 121:
                    break;
                case 122:
                    break;
                case 123:
                    Type = iNZ(tField, "null");
                    break;
                case 124:
                    Type = sNZ(tField, "''");
                    break;
                case 125:
                    Type = iNZ(tField, "null");
                    break;
                case 126:
                    Type = iNZ(tField, "null");
                    break;
                case 127:
                    Type = iNZ(tField, "null");
                    break;
                case 128:
                    Type = iNZ(tField, "null");
                    break;
                case 129:
                    Type = iNZ(tField, "null");
                    break;
                case 130:
                    Type = iNZ(tField, "null");
                    break;
                case 131:
                    Type = iNZ(tField, "null");
                    break;
                case 132:
                    Type = sNZ(tField, "''");
                    break;
                case 133:
                    Type = sNZ(tField, "''");
                    break;
                case 134:
                    Type = dNZ(tField, "null");
                    break;
                case 135:
                    Type = sNZ(tField, "''");
                    break;
                case 136:
                    Type = dNZ(tField, "null");
                    break;
                case 137:
                    Type = sNZ(tField, "''");
                    break;
                case 138:
                    Type = dNZ(tField, "null");
                    break;
                case 139:
                    Type = sNZ(tField, "''");
                    break;
                case 140:
                    Type = dNZ(tField, "null");
                    break;
                case 141:
                    Type = sNZ(tField, "''");
                    break;
                case 142:
                    Type = dNZ(tField, "null");
                    break;
                case 143:
                    Type = sNZ(tField, "''");
                    break;
                case 144:
                    Type = dNZ(tField, "null");
                    break;
                case 145:
                    Type = sNZ(tField, "''");
                    break;
                case 146:
                    Type = dNZ(tField, "null");
                    break;
                case 147:
                    Type = sNZ(tField, "''");
                    break;
                case 148:
                    Type = dNZ(tField, "null");
                    break;
                case 149:
                    Type = sNZ(tField, "''");
                    break;
                case 150:
                    Type = dNZ(tField, "null");
                    break;
                case 151:
                    Type = sNZ(tField, "''");
                    break;
                case 152:
                    Type = dNZ(tField, "null");
                    break;
                case 153:
                    Type = sNZ(tField, "''");
                    break;
                case 154:
                    Type = dNZ(tField, "null");
                    break;
                case 155:
                    Type = sNZ(tField, "''");
                    break;
                case 156:
                    Type = dNZ(tField, "null");
                    break;
                default:
                    Type = "null";
                    break;
            }

            return Type;
        }

        /// <summary>
        /// Dieser Test prüft ausgewählte Inputspalten auf Richtigkeit der Datumsausprägungen
        /// und hinterlegt bei ungültigen Werten eine Meldung in Message
        /// </summary>
        /// <param name="PID"></param>
        /// <param name="fIndex"></param>
        /// <param name="sHead"></param>
        /// <param name="tField"></param>
        private void CheckDateTime(string PID,int fIndex, string sHead, string tField)
        {
            // Column headers whose values must be parseable dates. Any other header returns
            // without a check.
            List<string> RowsToTest = new List<string>()
                                      {
                                          "v_4251","v_4481", "v_3911","v_3932"
                                          ,"v_3933","v_3949","v_4300"
                                          ,"v_4305","v_4315"
                                          ,"v_4320","v_4325"
                                          ,"v_4330","v_4335"
                                          ,"v_4340","v_1988"
                                          ,"v_4491","v_4254"
                                          ,"v_4293","v_3991"
                                          ,"v_3993","v_3996"
                                          ,"v_3998","v_4001"
                                          ,"v_4003","v_4006"
                                          ,"v_4008","v_4011"
                                          ,"v_4013","v_4016"
                                          ,"v_4018"
                                      };

            try
            {
                // Trailing tabs are trimmed from the list entries, not from sHead, so sHead must
                // match an entry exactly.
                bool t = RowsToTest.Exists(x => x.TrimEnd('\t') == sHead);
                if (t)
                {
                    DateTime dTest = DateTime.Now;
                    // Empty cells are not reported. The non-short-circuit & evaluates both
                    // operands, so TryParse also runs on empty text, but only a non-empty value
                    // that fails to parse sets Message.
                    if (!string.IsNullOrEmpty(tField) & !DateTime.TryParse(tField, out dTest))
                    {
                        // Each invalid cell overwrites Message, so after a row only the last bad
                        // date is kept. Any exception in the check is swallowed by the empty
                        // catch.
                        this.Message = "Patient: " + PID + " => Datum ("+tField+") in ["+sHead+"] ist ungültig !";
                    }
                }
            }
            catch
            {}
        }


        #endregion
    }
}
