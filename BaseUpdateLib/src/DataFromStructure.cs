/*
 * Builds T-SQL scripts for a target database from the structure and extracted CSV lines held in
 * CommonData, and hands each script to SQLWriting. Public Get methods pick the entries of the
 * database named by CommonData.CurrentSourceBaseInWork, look up the matching line in the extracted
 * file of the right type and pass it to a private Write method, which prefixes USE of
 * CommonData.CurrentTargetBaseInWork and GO. BaseStructure, ExtractedList and both base names must
 * be set before these calls. Status text from this class and from SQLWriting reaches listeners
 * through MessageText, and CommonData.ForeignKeyHex is shared state advanced once for each foreign
 * key written.
 */
namespace BaseUpdateLib
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    public sealed class DataFromStructure : INotifyPropertyChanged, IDisposable
    {
        #region Fields

        private DataBaseData dataBaseData;

        /// <summary>
        /// Receives every generated script; its message changes are copied into MessageText.
        /// </summary>
        private SQLWriting sqlWriting;

        private string messageText;

        #endregion Fields

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this,
            new PropertyChangedEventArgs(propertyName));

        #region Constructors and destructors

        public DataFromStructure()
        {
            dataBaseData = new DataBaseData();
            sqlWriting = new SQLWriting();
            // The handler is removed again in Dispose.
            sqlWriting.PropertyChanged += OnSqlWritingPropertyChanged;
        }

        /// <summary>
        /// Dispose only unsubscribes, and removing a handler that is already gone does nothing, so
        /// it may run both explicitly and from here.
        /// </summary>
        ~DataFromStructure() { Dispose(); }

        #endregion Constructors and destructors

        #region Methods

        /// <summary>
        /// Expects a CSV line with at least four fields: field 0 is the database, fields 1 and 2
        /// are written as separate lines, and field 3 is the script body.
        /// </summary>
        private void WriteProcedureScript(string line)
        {
            var parts = line.Split(CommonData.CsvSeparator).ToArray();
            // Lines of any database other than the current source base are dropped, even when a
            // caller has already matched them against another database.
            if (!parts[0].Equals(CommonData.CurrentSourceBaseInWork,
                    StringComparison.OrdinalIgnoreCase))
                return;

            // The body is emitted twice: first as given, then rewritten from CREATE to ALTER.
            var script = "USE " + CommonData.CurrentTargetBaseInWork + Environment.NewLine + "GO" + Environment.NewLine + parts[1] +
                           Environment.NewLine + parts[2] + Environment.NewLine +
                           Helpers.ConvertScriptsForExecution(parts[3]) + Environment.NewLine +
                           Helpers.ConvertScriptsForExecution(Helpers.ConvertCreateToAlter(parts[3])) +
                           Environment.NewLine;

            sqlWriting.SQLWrite(script);
        }

        /// <summary>
        /// Same layout as WriteProcedureScript, but it needs five fields: field 2 is skipped, field
        /// 3 (the trigger name the callers match on) is written, and field 4 holds the body.
        /// </summary>
        private void WriteTriggerScript(string line)
        {
            var parts = line.Split(CommonData.CsvSeparator).ToArray();
            if (!parts[0].Equals(CommonData.CurrentSourceBaseInWork,
                    StringComparison.OrdinalIgnoreCase))
                return;

            var script = "USE " + CommonData.CurrentTargetBaseInWork + Environment.NewLine + "GO" + Environment.NewLine + parts[1] +
                           Environment.NewLine + parts[3] + Environment.NewLine +
                           Helpers.ConvertScriptsForExecution(parts[4]) + Environment.NewLine +
                           Helpers.ConvertScriptsForExecution(Helpers.ConvertCreateToAlter(parts[4])) +
                           Environment.NewLine;

            sqlWriting.SQLWrite(script);
        }

        private void WriteForeignKeyScript(FK foreignKey)
        {
            var script = string.Empty;

            try
            {
                // With ForeignKeyTable "Orders", RefTable "Customers" and ForeignKeyHex 26, the
                // name is "Orders_Customers_1A"; the shared counter keeps names unique across keys
                // between the same two tables.
                var constraintName = foreignKey.ForeignKeyTable + "_" + foreignKey.RefTable + "_" + CommonData.ForeignKeyHex.ToString("X");
                // The IF NOT EXISTS guard covers only the ADD statement that follows it; the
                // second ALTER TABLE, which sets the CHECK or NOCHECK state from GetCheckOption,
                // runs either way.
                script = "USE " + CommonData.CurrentTargetBaseInWork + Environment.NewLine + "GO" + Environment.NewLine + "IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[" +
                       foreignKey.SourceTableScheme + "].[" + constraintName + "]') AND parent_object_id = OBJECT_ID(N'[" + foreignKey.SourceTableScheme +
                       "].[" + foreignKey.ForeignKeyTable + "]'))" + Environment.NewLine + "ALTER TABLE [" + foreignKey.SourceTableScheme + "].[" + foreignKey.ForeignKeyTable + "] WITH NOCHECK ADD  CONSTRAINT [" +
                       constraintName + "] FOREIGN KEY([" + foreignKey.SourceColumn +
                       "]) REFERENCES " + foreignKey.RefTableScheme + ".[" + foreignKey.RefTable + "] ([" +
                       foreignKey.RefColumn + "])" + Environment.NewLine + "ALTER TABLE [" + foreignKey.SourceTableScheme + "].[" + foreignKey.ForeignKeyTable + "] " + GetCheckOption(foreignKey) + "CONSTRAINT [" +
                       constraintName + "]"
                       + Environment.NewLine + "GO" + Environment.NewLine;

                sqlWriting.SQLWrite(script);
                // The counter advances only after a successful write, so a failed key leaves it
                // unchanged and its name is used by the next key.
                CommonData.ForeignKeyHex++;
            }
            catch (Exception e)
            {
                // Failures are reported through MessageText instead of being thrown, so
                // GetForeignKeyData moves on to the next key.
                MessageText = e.Message;
            }
        }

        /// <summary>
        /// Returns true when at least one post-creation script for the table was written. The
        /// script name must equal scheme and table joined with no separator: scheme "dbo" and table
        /// "Users" match "dboUsers.sql".
        /// </summary>
        public bool GetScriptUse(string DataBaseName, string TableScheme, string TableName)
        {
            var used = false;

            foreach (var databases in CommonData.BaseStructure.database.Where(x => x.DataBaseName.Equals(DataBaseName,
                     StringComparison.OrdinalIgnoreCase)))
            foreach (var scripts in databases.DMS)
            foreach (var script in scripts.Script.Where(x => x.ScriptPurpose == ScriptUse.PostCreation)
                                          .OrderBy(x => x.OrderID))
            {
                if (!script.ScriptName.Replace(".sql", string.Empty).Equals(TableScheme + TableName,
                        StringComparison.OrdinalIgnoreCase)) continue;
                var zippedScripts = new List<ZipListStructure>(CommonData.ExtractedList.Where(x =>
                                                                 CommonData.Scriptos.Equals(x.FileType,
                                                                  StringComparison.OrdinalIgnoreCase)));
                if (zippedScripts == null) continue;
                foreach (var eStructure in zippedScripts)
                {
                    // Single throws when no line or more than one line matches, and the exception
                    // leaves this method. The database field is compared case-sensitively, while
                    // the name field ignores case.
                    var scriptText = eStructure.DataLines.Where(x =>
                                        x.Split(CommonData.CsvSeparator)[0] == DataBaseName &&
                                        x.Split(CommonData.CsvSeparator)[1].Replace(".sql", string.Empty)
                                         .Equals(TableScheme + TableName, StringComparison.OrdinalIgnoreCase))
                                    .Select(x => x.Split(CommonData.CsvSeparator)[2]).Single();

                    if (string.IsNullOrEmpty(scriptText)) continue;
                    // Extended properties in the written script are updated with
                    // sp_updateextendedproperty instead of being added.
                    sqlWriting.SQLWrite(Helpers.ConvertScriptsForExecution(scriptText)
                                               .Replace("EXEC sys.sp_addextendedproperty", "EXEC sys.sp_updateextendedproperty"));
                    // The same text can be written more than once if several post-creation entries
                    // or several script files match.
                    used = true;
                }
            }

            return used;
        }

        /// <summary>
        /// With NOCHECK forced globally, the clause is always WITH NOCHECK; otherwise the key's own Check
        /// flag chooses between WITH CHECK and WITH NOCHECK.
        /// </summary>
        private string GetCheckOption(FK foreignKey)
        {
            var option = string.Empty;
            // The returned text ends with a space because it is joined directly before
            // "CONSTRAINT".
            if (CommonData.IsFKeyforcedNOCHECK) option = "WITH NOCHECK CHECK ";
            else
            {
                if (foreignKey.Check) option = "WITH CHECK CHECK ";
                else option = "WITH NOCHECK CHECK ";
            }

            return option;
        }

        #endregion Methods

        #region Properties

        public string MessageText
        {
            get => messageText;
            set
            {
                // Notifies only on an actual change, so setting the same text twice raises no
                // second event.
                if (messageText != value)
                {
                    messageText = value;
                    OnPropertyChanged("MessageText");
                }
            }
        }

        /// <summary>
        /// Copies SQLWriting's message whichever of its properties changed.
        /// </summary>
        private void OnSqlWritingPropertyChanged(object sender, PropertyChangedEventArgs e) => MessageText = sqlWriting.MessageText;

        #endregion Properties

        /// <summary>
        /// Needs CommonData.BaseStructure to be set, as there is no null check here. Each target
        /// name is the source name plus "_MIOB": "Sales" gives "Sales_MIOB".
        /// </summary>
        public List<DBases> GetDataBaseData()
        {
            var result = new List<DBases>();
            foreach (var x in CommonData.BaseStructure.database)
                result.Add(new DBases
                        {
                            DatabaseName = x.DataBaseName,
                            DatabaseVersion = x.DataBaseVersion,
                            TargetbaseName = x.DataBaseName + "_MIOB"
                        });

            return result;
        }

        public ObservableCollection<DataBaseNamesStruct> GetSourceDataBases()
        {
            var result = new ObservableCollection<DataBaseNamesStruct>();
            // With no structure loaded, an empty collection is returned.
            if (CommonData.BaseStructure == null) return result;
            foreach (var x in CommonData.BaseStructure.database)
                result.Add(new DataBaseNamesStruct
                        {
                            DatabaseNameFromXML = x.DataBaseName,
                            DatabaseVersionFromXML = x.DataBaseVersion,
                            DatabaseNameNew = x.DataBaseName + "_MIOB",
                            DatabaseIsValid = true
                        });

            return result;
        }

        public void GetForeignKeyData()
        {
            var foreignKeys = new List<ForeignKeys>();

            try
            {
                // Only the first database whose name matches the current source base is used; if
                // none matches, the list stays empty and nothing is written.
                foreach (var x in CommonData.BaseStructure.database)
                    if (x.DataBaseName.Equals(CommonData.CurrentSourceBaseInWork,
                            StringComparison.OrdinalIgnoreCase))
                    {
                        foreignKeys = x.FKeys;
                        break;
                    }

                foreach (var x in foreignKeys)
                foreach (var b in x.ForeignKey)
                {
                    // Self-referencing keys, whose table equals the referenced table regardless of
                    // case, are skipped, and so are keys whose source column is a primary key.
                    if (!b.ForeignKeyTable.Equals(b.RefTable.ToLower(), StringComparison.OrdinalIgnoreCase) &&
                        !CommonData.IsColumnPrimaryKey(b.ForeignKeyTable, b.SourceColumn)) WriteForeignKeyScript(b);
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Writes the valid triggers attached to one table, matching scheme and table name against
        /// TableDomain and TableName regardless of case.
        /// </summary>
        public void GetTriggerData(DataBase db, dTables ta)
        {
            if (db.Trigger.Count <= 0) return;

            foreach (var tr in db.Trigger)
            foreach (var trigger in tr.TriggerData)
            {
                if ((trigger.TableScheme + "." + trigger.TableName).Equals(ta.TableDomain + "." + ta.TableName,
                     StringComparison.OrdinalIgnoreCase))
                {
                    if (trigger.Valid)
                    {
                        // SingleOrDefault returns null when no trigger file was extracted, and
                        // reading DataLines then throws; it also throws if there are several.
                        // Nothing here catches either.
                        foreach (var bd in CommonData.ExtractedList.Where(f => CommonData.Triggers.Equals(f.FileType,
                                  StringComparison.OrdinalIgnoreCase)).SingleOrDefault().DataLines)
                            if (db.DataBaseName.Equals(bd.Split(CommonData.CsvSeparator)[0],
                                StringComparison.OrdinalIgnoreCase))
                            {
                                // Field 3 holds the trigger name; only the first matching line is
                                // written.
                                if (trigger.TriggerName.Equals(bd.Split(CommonData.CsvSeparator)[3],
                                    StringComparison.OrdinalIgnoreCase))
                                {
                                    // Nothing is written unless db is the current source base,
                                    // since WriteTriggerScript checks that again.
                                    WriteTriggerScript(bd);
                                    break;
                                }
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Writes every valid trigger of the current source database. The database column is
        /// checked here before a line is passed to WriteTriggerScript.
        /// </summary>
        public void GetTriggerData()
        {
            foreach (var database in CommonData.BaseStructure.database)
                if (database.DataBaseName.Equals(CommonData.CurrentSourceBaseInWork, StringComparison.OrdinalIgnoreCase))
                    foreach (var tr in database.Trigger)
                        foreach (var z in tr.TriggerData)
                        {
                            if (!z.Valid) continue;

                            // This overload has no try/catch, so a missing or duplicated trigger
                            // file makes SingleOrDefault throw or DataLines fail, and that error
                            // reaches the caller.
                            foreach (var bd in CommonData.ExtractedList.Where(f => CommonData.Triggers.Equals(f.FileType,
                                      StringComparison.OrdinalIgnoreCase)).SingleOrDefault().DataLines)
                                if (database.DataBaseName.Equals(bd.Split(CommonData.CsvSeparator)[0],
                                    StringComparison.OrdinalIgnoreCase) &&
                                    z.TriggerName.Equals(bd.Split(CommonData.CsvSeparator)[3],
                                    StringComparison.OrdinalIgnoreCase))
                                {
                                    WriteTriggerScript(bd);
                                    // One status message is set for each trigger written.
                                    MessageText = z.TriggerName + " обработано";
                                    break;
                                }
                        }
        }

        /// <summary>
        /// Writes every valid procedure of the current source base, matching field 2 of each
        /// procedure CSV line against the procedure name.
        /// </summary>
        public void GetFunctionData()
        {
            try
            {
                foreach (var database in CommonData.BaseStructure.database)
                    if (database.DataBaseName.Equals(CommonData.CurrentSourceBaseInWork, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (var pr in database.Procedures)
                            foreach (var y in pr.ProcedureData)
                            {
                                if (!y.Valid) continue;

                                // As with triggers, a missing or duplicated procedure file makes
                                // this lookup fail; here the catch below ends the pass without a
                                // message.
                                foreach (var bd in CommonData.ExtractedList.Where(f => CommonData.Procedures.Equals(f.FileType,
                                          StringComparison.OrdinalIgnoreCase)).SingleOrDefault().DataLines)
                                    if (database.DataBaseName.Equals(bd.Split(CommonData.CsvSeparator)[0],
                                        StringComparison.OrdinalIgnoreCase))
                                    {
                                        if (y.ProcedureName.Equals(bd.Split(CommonData.CsvSeparator)[2],
                                            StringComparison.OrdinalIgnoreCase))
                                        {
                                            WriteProcedureScript(bd);
                                            MessageText = y.ProcedureName + " обработано";
                                            break;
                                        }
                                    }
                            }

                        // Stops after the first database that matches the current source base.
                        break;
                    }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Only detaches the SQLWriting handler; the SQLWriting object itself is left as it is.
        /// </summary>
        public void Dispose() => sqlWriting.PropertyChanged -= OnSqlWritingPropertyChanged;
    }
}
