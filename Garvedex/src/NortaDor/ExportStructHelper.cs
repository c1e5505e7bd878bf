/*
 * Builds the small objects and strings that the exchange XML model needs, taking patient, sample
 * and aliquot values either from a DataTable row or as plain strings. Most DataTable overloads
 * read through GetDataTableAttribute, which swallows lookup errors and returns an empty string, so
 * callers get a value instead of an exception. In the date helpers, a string starting with 1800
 * marks an unknown date and is mapped to Precision UNKNOWN. IDs and the organisation unit
 * reference both take a provider part from Commons.DatabaseName by removing the text garvedex and
 * any leading dashes or underscores; an unmatched or null name leaves that part empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Windows;

namespace Garvedex.NortaDor
{
    public class ExportStructHelper
    {
        //# Ermitteln der Organization. Class Centrali
        public string OrganisationUnitRef
        {
            // Recomputed from Commons.DatabaseName on every read and never cached, so a changed
            // database name shows up on the next access.
            get { return GetOrganisationUnitRef(); }
        }

        /// <summary>
        /// Looks up ClinicPID for the row and formats it as a patient ID. With a one-row table, any
        /// RowNumber above 0 reads row 0. A failed lookup formats an empty PID, so the name then
        /// ends in the patient prefix P with nothing after it.
        /// </summary>
        public string GetInstanceName(DataTable PatsDt, int RowNumber)
        {
            return "DRAROTEC - Allgemeine Daten - " + this.IDformat(IDtarget.Patient, GetDataTableAttribute(PatsDt, RowNumber, "ClinicPID"));
        }

        public string GetInstanceName(string PID)
        {
            return "DRAROTEC - Allgemeine Daten - " + this.IDformat(IDtarget.Patient, PID);
        }

        /// <summary>
        /// Returns defaultValue only when InputValue is null. An empty string is not null, so
        /// NZ("", x) returns the empty string. For non-nullable value types the null test is never
        /// true, so InputValue always comes back.
        /// </summary>
        public T NZ<T>(T InputValue, T defaultValue)
        {
            if (InputValue == null)
            {
                return defaultValue;
            }
            else
            {
                return InputValue;
            }
        }
        // normale Datenbank liefert in Textfeldern alles in einer Zeile. Ersetzen der Zeilenumbrüche und Tabulatoren
        public string ReplCR(string InputLines)
        {
            // Writes control characters as literal text so that a value fits on one line: a CR LF
            // pair between a and b becomes aU+000DU+000Ab. The escapes are plain six-character
            // strings, not the characters themselves, and nothing in this class turns them back.
            return InputLines.Replace("\r", "U+000D").Replace("\n", "U+000A").Replace("\t", "U+0009");
        }

        /// <summary>
        /// Wraps a key/value pair in a SampleIDContainer, the type MasterSample uses. The overload
        /// below builds the same FlexibleID inside an IDContainer.
        /// </summary>
        public SampleIDContainer GetFlexibleID(string InputKey, string InputValue)
        {
            SampleIDContainer idc = new SampleIDContainer()
            {
                FlexibleID = new FlexibleID()
                {
                    Key = InputKey,
                    Value = InputValue
                }
            };

            return idc;
        }

        /// <summary>
        /// The bool parameter is never read. It only gives this overload a different signature from
        /// the SampleIDContainer version, so true and false give the same result.
        /// </summary>
        public IDContainer GetFlexibleID(bool IsIDContainer, string InputKey, string InputValue)
        {
            IDContainer idc = new IDContainer()
            {
                FlexibleID = new FlexibleID()
                {
                    Key = InputKey,
                    Value = InputValue
                }
            };

            return idc;
        }

        public DateOfBirth GetDateOfBirth(DataTable dt, int RowNo)
        {
            DateOfBirth dob = new DateOfBirth();

            try
            {
                // The NZ default only matters for a null result. GetDataTableAttribute yields
                // empty strings rather than null, and the next check catches those.
                String ibirthd = NZ(GetDataTableAttribute(dt, RowNo, "DateBirth"), "1800-01-01T00:00:00");

                // A missing column or DBNull yields an empty string, which is treated like the
                // "1800" sentinel and exported with Precision UNKNOWN.
                if (ibirthd.Length == 0 || ibirthd.StartsWith("1800"))
                {
                    // Date stays null here, and XmlSerializer leaves out null string elements, so
                    // only Precision is written.
                    dob.Precision = "UNKNOWN";
                }
                else
                {
                    // Date keeps the whole stored string, time part included. Only Precision marks
                    // it as year-precise; no trimming to the year happens here.
                    dob.Date = ibirthd;
                    dob.Precision = "YEAR";
                }

            }
            catch
            {
            }
            return dob;
        }

        public DateOfBirth GetDateOfBirth(string DateBirth)
        {
            DateOfBirth dob = new DateOfBirth();

            try
            {
                // A null argument becomes the 1800 sentinel and so exports as UNKNOWN. Unlike the
                // DataTable overload, this one makes no separate empty-string test.
                String ibirthd = NZ(DateBirth, "1800-01-01T00:00:00");

                if (ibirthd.StartsWith("1800"))
                {
                    dob.Precision = "UNKNOWN";
                }
                else
                {
                    dob.Date = ibirthd;
                    dob.Precision = "YEAR";
                }

            }
            catch
            {
            }

            return dob;
        }

        public Date GetStartDate(DataTable dt, int RowNo)
        {

            Date sdate = new Date();
            try
            {
                //ergänze Date und Zeit mit Dummy-Daten, falls nicht geliefert (sonst Schema-Prüfung nicht erfolgreich)
                String startdate = NZ(GetDataTableAttribute(dt, RowNo, "StartDate"), "1800-01-01T00:00:00");
                // Uses the same sentinel rule as GetDateOfBirth but with DAY precision; a value
                // such as 2019-03-05T10:00:00 is written unchanged with Precision DAY. An empty
                // lookup result does not start with 1800, so it takes the DAY branch with an empty
                // date.
                if (startdate.StartsWith("1800"))
                {
                    sdate.Precision = "UNKNOWN";
                }
                else
                {
                    sdate.date = startdate;
                    sdate.Precision = "DAY";
                }
            }

            catch
            {
            }

            return sdate;
        }

        public Date GetStartDate(string StartDate)
        {

            Date sdate = new Date();
            try
            {
                //ergänze Date und Zeit mit Dummy-Daten, falls nicht geliefert (sonst Schema-Prüfung nicht erfolgreich)
                String startdate = NZ(StartDate, "1800-01-01T00:00:00");
                // Null becomes the sentinel and so UNKNOWN. Any other string passes through
                // unchanged with DAY precision.
                if (startdate.StartsWith("1800"))
                {
                    sdate.Precision = "UNKNOWN";
                }
                else
                {
                    sdate.date = startdate;
                    sdate.Precision = "DAY";
                }
            }

            catch
            {
            }

            return sdate;
        }

        //IDformat zentrumsspezifisch für GarveDex
        public string IDformat(IDtarget trg, string IDstring)
        {
            string closingIDstring = string.Empty;
            string prefix = string.Empty;

            // Maps the target kind to a one-letter prefix. An IDtarget value not listed here
            // leaves the prefix empty, so IDstring follows the underscore directly.
            switch (trg)
            {
                case IDtarget.Sample:
                    prefix = "S";
                    break;
                case IDtarget.Patient:
                    prefix = "P";
                    break;
                case IDtarget.Aliquot:
                    prefix = "A";
                    break;
                case IDtarget.Process:
                    prefix = "X";
                    break;
                case IDtarget.Study:
                    prefix = "T";
                    break;
                default:
                    break;
            }


            // The result has the shape CityCode_provider_prefixID. For example, DatabaseName
            // garvedex_nord with Patient and 123 gives CityCode followed by _nord_P123. With no
            // provider found, the middle part is empty and the result is CityCode followed by
            // __P123.
            closingIDstring = Commons.CityCode + "_" + this.GetIDprefix() + "_" + prefix + IDstring;

            return closingIDstring;
        }

        public string GetAliquotInstance(DataTable dt, int RowNumber)
        {
            // Uses a fixed A prefix plus the raw AliquotID without IDformat, so neither the city
            // code nor the provider appears in this instance name.
            return "DRAROTEC - Aliquot - A" + this.GetDataTableAttribute(dt,RowNumber,"AliquotID");
        }

        public string GetAliquotInstance(string AliquotID)
        {
            return "DRAROTEC - Aliquot - A" + AliquotID;
        }

        // 07.11.2019: "PID" bzw. Spalte[0] aus der Datatable dürfen nicht mehr verwendet werden,
        //                     da sie im Datenexport zu Verwirrung im Ablauf führt, wenn mehrere PIDs angefragt werden. (Statt setzt ein "auswahlfeld" als neue Spalte ein.) 
        //                     BITTE DIESEN BEFEHL IN ZUFUNFT NICHT MEHR VERWENDEN (WEGEN NICHT ANGEPASST SPALTEN MAL MIT GROß, MAL MIT KLEIN (PID,pid))
        public string GetDataTableAttribute(DataTable dt, int Row, string ColumnName)
        {
            string Attrib = string.Empty;

            try
            {
                // A single-row table serves every row index for ClinicPID: with Row 3 and one row,
                // row 0 is read instead of failing. Other columns get no such fallback.
                if ((Row > 0) && (dt.Rows.Count == 1) && ColumnName == "ClinicPID")
                {
                    Attrib = dt.Rows[0][ColumnName].ToString();
                }
                else
                {
                    // An out-of-range row, a missing column or a null table throws, and the catch
                    // below turns that into the empty string. DBNull converts to an empty string
                    // through ToString.
                    Attrib = dt.Rows[Row][ColumnName].ToString();
                }
            }
            catch
            {
                // nichts 
            }

            return Attrib;
        }

        public string GetVolume(DataTable dt, int RowNumber, string ItemName)
        {
            string Volume = string.Empty;

            // A decimal comma becomes a point, so 1,5 becomes 1.5. Every comma is replaced, so
            // 1,000,5 becomes 1.000.5. Because the lookup never returns null, a missing value
            // comes back as an empty string and the 0.00 default is not used.
            string vol = this.GetDataTableAttribute(dt, RowNumber, ItemName).Replace(",", ".");

            Volume = NZ(vol, "0.00");

            return Volume;
        }

        public string GetVolume(string Amount, string ItemName)
        {
            string Volume = string.Empty;

            // Applies the same comma-to-point conversion as the DataTable overload. A null Amount
            // throws here, since nothing catches it.
            string vol = Amount.Replace(",", ".");

            Volume = NZ(vol, "0.00");

            return Volume;
        }

        /// <summary>
        /// The provider part is derived from the database name. If "garvedex" is absent, IndexOf
        /// returns -1, Remove throws, and the result is just "GarveDex_".
        /// </summary>
        private string GetOrganisationUnitRef()
        {
            string Provider = string.Empty;

            string ProviderDB = Commons.DatabaseName;

            try
            {
                // The match ignores case, so GarveDex-Nord and GARVEDEX_nord both work. Only the
                // first occurrence is removed and only leading dashes and underscores are trimmed:
                // nord-garvedex gives nord-, and the result is GarveDex_nord-.
                int pos = ProviderDB.IndexOf("garvedex", StringComparison.OrdinalIgnoreCase);
                Provider = ProviderDB.Remove(pos, "garvedex".Length).TrimStart(new char[] { '-', '_' });
            }
            catch
            {
            }

            return "GarveDex_" + Provider;

        }

        /// <summary>
        /// Same derivation as GetOrganisationUnitRef, but without the "GarveDex_" prefix. Failure
        /// yields an empty provider.
        /// </summary>
        private string GetIDprefix()
        {
            string Provider = string.Empty;

            string ProviderDB = Commons.DatabaseName;

            try
            {
                // Repeats the derivation in GetOrganisationUnitRef. A change to the matching rule
                // has to be made in both places, or organisation refs and IDs stop sharing the
                // same provider part.
                int pos = ProviderDB.IndexOf("garvedex", StringComparison.OrdinalIgnoreCase);
                Provider = ProviderDB.Remove(pos, "garvedex".Length).TrimStart(new char[] { '-', '_' });
            }
            catch
            {
            }

            return Provider;

        }



    }
}
