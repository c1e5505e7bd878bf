/*
 * Turns one table section of the extracted text data into SQL INSERT text and passes it to
 * SQLWriting in batches. ReadCsvProTable takes the lines of the matching zip entries from
 * CommonData.ExtractedList and finds the marker line naming domain_table. It treats the next line
 * as the header, then appends escaped rows to an INSERT built from that header. It flushes every
 * numberOfSplit rows and once more at the end. LineAsText reports progress to bound views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.XPath;
namespace BaseUpdateLib
{


    public sealed class DataFromCSV : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string MessageText
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged("MessageText");
                }
            }
        }

        /// <summary>
        /// Also raises MessageText, so anything bound to it refreshes on every progress update.
        /// </summary>
        public string LineAsText
        {
            get { return _lineAsText; }
            set
            {
                if (_lineAsText != value)
                {
                    _lineAsText = value;
                    OnPropertyChanged("MessageText");
                    OnPropertyChanged("LineAsText");
                }
            }
        }

        /// <summary>
        /// To Search for PrimeKey index.
        /// </summary>
        /// <param name="sPrime"></param>
        /// <param name="sColumnsName"></param>
        /// <returns></returns>
        private int GetSearchIndex(string sColumnsName, string sPrime)
        {
            int iReturn = -1;

            try
            {                
                // Both sides are lowercased, so matching ignores case: header columns Code and
                // Name with sPrime "NAME" give 1. Empty input, a missing column or an exception
                // gives -1.
                if (!(string.IsNullOrEmpty(sPrime) || string.IsNullOrEmpty(sColumnsName)))
                {
                    string[] column = sColumnsName.ToLower().Split(CommonData.ColumnSeparator).ToArray();
                    iReturn = Array.IndexOf(column, sPrime.ToLower());
                }
            }
            catch
            {
            }
            return iReturn;
        }

        private List<string> GetPrimeList(dTables lookupTable)
        {
            if (lookupTable.RowContents != null)
                return lookupTable.RowContents.RowIDs;
            return null;
        }

        /// <summary>
        /// Only an exact match in RowIDs gives true; a null RowContents, an empty list or an
        /// exception gives false.
        /// </summary>
        private bool PrimeConstrains(dTables lookupTable, string sID)
        {
            bool bReturn = false;
            try
            {
                if (lookupTable.RowContents != null)
                    if (lookupTable.RowContents.RowIDs.Count > 0)
                        bReturn = lookupTable.RowContents.RowIDs.Any(x => x == sID);
            }
            catch (Exception)
            {
                ;
            }

            return bReturn;
        }

        /// <summary>
        /// Fields are split on CommonData.ColumnSeparator, rejoined with |, and closed by a single
        /// trailing quote. Empty fields become (NULL), and a field starting with a double quote
        /// gets a single quote prefixed. Example: fields a, empty and b'c give a|(NULL)|b''c'.
        /// </summary>
        private string RemoveDoubleQuote(string sLine)
        {
            List<string> lColumns = new List<string>();
            string sReturn = string.Empty;
            int ic = 0;
            string inText = string.Empty;

            lColumns = sLine.Split(CommonData.ColumnSeparator).ToList();
            foreach (string item in lColumns)
            {
                if (item.StartsWith("\""))
                    inText = "'" + item;
                else inText = item;
                // ^ is doubled before | is escaped, so the ^ added for | is not doubled again. The
                // prefixed quote is itself doubled, so "x becomes ''"x.
                sReturn += ((string.IsNullOrEmpty(sReturn) ? "" : @"|") +
                    ((string.IsNullOrEmpty(inText) ? "(NULL)" : inText.Replace("^", @"^^").Replace("|", @"^|").Replace("'", @"''")) + @""));
                ic++;
            }
            sReturn += "'";

            return sReturn;
        }

        /// <summary>
        /// Example: domain D, table T and values a and b give " INSERT INTO D_T VALUES ('a',
        /// 'b');".
        /// </summary>
        private string SqlReplaceTemplate(string sDomain, string sTable, string sData)
        {
            string sReturn = string.Empty;
            List<string> lColumns = new List<string>();
            int i = 0;

            sReturn += (" INSERT INTO " + sDomain + @"_" + sTable + " VALUES " + "('");
            lColumns = sData.Split(CommonData.ColumnSeparator).ToList();
            foreach (string strings in lColumns)
            {
                sReturn += ((i > 0 ? @"', '" : "") + strings);
                i++;
            }
            sReturn += ("');");
            lColumns = null;

            return sReturn;
        }

        private string DataLineMerge(List<string> tsvLines, bool bRemoveHeader)
        {
            string sReturnlines = string.Empty;
            
            foreach (var line in tsvLines)
            {
                sReturnlines += RemoveDoubleQuote(line);
            }
            return sReturnlines;
        }

        /// <summary>
        /// A marker is a line starting with CommonData.CsvSeparator whose text, with every
        /// separator removed, equals domain_table ignoring case. The marker gets iR 0 and the
        /// header iR 1, so counting starts at iR 2. A marker, a header, three rows and the next
        /// marker give 3. Without a closing marker, rows are counted to the end.
        /// </summary>
        private int CountForTableItems(string sDomain, string sTable, List<string> LookupTemplate)
        {
            int iCount = 0;
            bool bStartOnce = false;
            int iR = 0;
            foreach (string sLine in LookupTemplate)
            {
                if ((sLine.StartsWith(CommonData.CsvSeparator.ToString()) &&
                    sLine.Replace(CommonData.CsvSeparator.ToString(), string.Empty)
                    .Equals(sDomain + @"_" + sTable + "", StringComparison.OrdinalIgnoreCase) && !bStartOnce))
                {
                    bStartOnce = true;
                    iR = 0;
                }
                else if (bStartOnce)
                {
                    if (sLine.StartsWith(CommonData.CsvSeparator.ToString()))
                    {
                        bStartOnce = false;
                        break;
                    }
                    else if (iR > 1) iCount++;
                }
                iR++;
            }
            return iCount;
        }

        /// <summary>
        /// When bIdentity is set, rows exist and Contents mention Identity or Add, each batch is
        /// wrapped in SET IDENTITY_INSERT ON and OFF. Each of those is preceded by the USE and GO
        /// lines in sIndentity.
        /// </summary>
        public void ReadCsvProTable(string DataBaseName, dTables dTab, bool bIdentity)
        {
            bool bStartOnce = false;
            string sHeaderString = string.Empty;
            string sHeaderInsert = string.Empty;
            string sTablePath = string.Empty;

            string sIndentity = @"
USE Physician
GO
";
            string sIndetityString = string.Empty;
            string sIndetityEnd = string.Empty;

            List<string> lUseTable = new List<string>();
            bool bUseOnly = false;
            int iR = 0;
            int iSkip = 0;
            int iLines = 0;
            int ix = -1;

            // With USEPKLIST and a non-empty RowIDs list, only rows whose prime-key value is
            // listed are written; an empty list falls back to all rows.
            if (dTab.Contents.Contains("USEPKLIST") && dTab.RowContents != null)
            {
                lUseTable = dTab.RowContents.RowIDs;
                if (lUseTable.Count > 0) bUseOnly = true;
            }
            // A table name containing the tablesName.Condition name, ignoring case, is read from
            // the CommonData.LoincTabs archive; all others are read from CommonData.LookupTabs.
            if (dTab.TableName.ToLower().Contains(tablesName.Condition.ToString().ToLower()))
                sTablePath = CommonData.LoincTabs + DataBaseName + @".zip";
            else
                sTablePath = CommonData.LookupTabs + DataBaseName + @".zip";

            var zp = CommonData.ExtractedList.Where(x => x.FileNameZipped.Equals(sTablePath, StringComparison.OrdinalIgnoreCase)).ToList();

            List<string> LookupTemplate = zp.SelectMany(x => x.DataLines).ToList();

            // This count only gates the identity wrapping and the final flush.
            int iNumberOfLines = bUseOnly ? lUseTable.Count : CountForTableItems(dTab.TableDomain, dTab.TableName, LookupTemplate);
            if ((iNumberOfLines > 0) && (dTab.Contents.Contains("Identity") || dTab.Contents.Contains("Add"))
                        && bIdentity)
            {
                sIndetityString = sIndentity + "SET IDENTITY_INSERT " + dTab.TableDomain + @"_" + dTab.TableName + @" ON
GO
" + Environment.NewLine;

                sIndetityEnd = sIndentity + "SET IDENTITY_INSERT " + dTab.TableDomain + @"_" + dTab.TableName + @" OFF
GO

" + Environment.NewLine;
            }

            int iLineCount = 0;
            foreach (string sLine in LookupTemplate)
            {
                bool bIncluded = false;
                if (sLine.StartsWith(CommonData.CsvSeparator.ToString()) &&
                    sLine.Replace(CommonData.CsvSeparator.ToString(), string.Empty)
                    .Equals(dTab.TableDomain + @"_" + dTab.TableName, StringComparison.OrdinalIgnoreCase) && !bStartOnce)
                {
                    bStartOnce = true;
                    iR = 0;
                    // continue skips the iR increment, so the header right after the marker is
                    // handled with iR 0.
                    continue;
                }
                else if (bStartOnce)
                {
                    if (sLine.StartsWith(CommonData.CsvSeparator.ToString()))
                    {
                        bStartOnce = false;
                        break;
                    }

                    if (iR == 0)
                    {
                        // The header is kept so the INSERT template can be rebuilt after each
                        // flush.
                        sHeaderString = sLine;
                        iSkip = 0;
                        // A table with no RowContents has no prime-key column, so the index stays -1.
                        ix = dTab.RowContents != null ? GetSearchIndex(sHeaderString, dTab.RowContents.PrimeName) : -1;
                        sHeaderInsert = SqlReplaceTemplate(dTab.TableDomain, dTab.TableName, sLine);
                    }
                    else
                    {
                        // Rows the filter later drops are counted too, so a flush happens at the
                        // first kept row once numberOfSplit rows have passed since the last flush.
                        iLines++;
                        if (bUseOnly)
                        {
                            if (ix >= 0 && sLine.Split(CommonData.ColumnSeparator).Count() > ix)
                            {
                                string sC = sLine.Split(CommonData.ColumnSeparator)[ix];
                                bIncluded = lUseTable.Exists(x => x == sC);
                            }
                        }

                        if (((bUseOnly) && (bUseOnly & bIncluded)) || (!bUseOnly))
                        {
                            if (iLines >= numberOfSplit)
                            {
                                // The ", '" joiner is omitted for the first row of a batch (iR 1).
                                // It is also omitted before any batch is written (iSkip 0) when
                                // the statement's last eight characters contain VALUES.
                                sHeaderInsert = sHeaderInsert +
                                ((iR > 1 && !(sHeaderInsert.Substring(sHeaderInsert.Length - 8).Contains("VALUES") && !(iSkip > 0)))
                                  ? @", '" + Environment.NewLine
                                  : string.Empty) + RemoveDoubleQuote(sLine);
                                 mSqlWriting.SQLWrite(sIndetityString);
                                // The identity ON and OFF text is written whether or not
                                // PatchNewTable approves the statement.
                                if (PatchNewTable(sHeaderInsert)) mSqlWriting.SQLWrite(sHeaderInsert + ";");
                                iSkip++;
                                mSqlWriting.SQLWrite(sIndetityEnd);

                                iLines = 0;
                                // The increment at the end of this iteration raises iR to 1. The
                                // next row therefore skips the header branch and gets no leading
                                // joiner.
                                iR = 0;
                                sHeaderInsert = SqlReplaceTemplate(dTab.TableDomain, dTab.TableName, sHeaderString);
                            }
                            else
                                sHeaderInsert = sHeaderInsert + ((iR > 1) ? @" , '" + Environment.NewLine : "")
                                        + RemoveDoubleQuote(sLine);
                        }
                    }
                    // Counts every line of the section, header included, starting at 0.
                    LineAsText = iLineCount.ToString();
                    iLineCount++;
                    iR++;
                }
            }
            // Flushes the final partial batch after the loop. Without the Identity or Add path,
            // the batch is written without IDENTITY_INSERT wrapping.
            if ((iNumberOfLines > 0) && (dTab.Contents.Contains("Identity") || dTab.Contents.Contains("Add"))
                        && bIdentity)
            {
                mSqlWriting.SQLWrite(sIndetityString);
                if (PatchNewTable(sHeaderInsert))                    mSqlWriting.SQLWrite(sHeaderInsert);
                mSqlWriting.SQLWrite(sIndetityEnd);
            }
            else if (iNumberOfLines > 0)
            {
                if (PatchNewTable(sHeaderInsert))                    mSqlWriting.SQLWrite(sHeaderInsert);
            }
        }

        /// <summary>
        /// Returns true when more than one character follows the first VALUES (ignoring case) and
        /// the next '(' is absent or within index 0–7 of that remainder. Example: " INSERT INTO D_T
        /// VALUES ('a');" leaves " ('a');" with '(' at 1, giving true.
        /// </summary>
        private bool PatchNewTable(string sText)
        {
            bool bRet = false;
            string sValues = "VALUES";
            int iPos = sText.IndexOf(sValues, StringComparison.OrdinalIgnoreCase);
            string sRemainder = sText.Substring(iPos + sValues.Length);
            if (sRemainder.Length > 1)
            {
                int ix = sRemainder.IndexOf('(');
                if (ix < 8) bRet = true;
            }
            return bRet;
        }
        #region Variables
        /// <summary>
        /// Rows per batch; the constructor sets it to 5.
        /// </summary>
        private int numberOfSplit;
        private string _message;
        private string _lineAsText;
        private SQLWriting mSqlWriting;
        #endregion

        public DataFromCSV()
        {
            numberOfSplit = 5;
            mSqlWriting = new SQLWriting();
        }
    }
}
