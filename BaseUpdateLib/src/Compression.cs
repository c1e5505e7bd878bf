/*
 * Opens the update package chosen through SelectedFileStruct, unlocks it with
 * CommonData.CompressionPWD when that is set, and reads each file entry as UTF-8 text into one
 * ZipListStructure. Each entry is sorted by its extension and file-name prefix. Message and
 * UnPacked raise PropertyChanged so a bound view can follow the run. The chosen path is also
 * written to CommonData.TxtCurrentFilePath and CompressedFileName. Any failure returns null, and
 * the finally block always closes the archive and sets the last Message.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace BaseUpdateLib
{
    /// <summary>
    /// Zip and Unzip Files
    /// </summary>
    public sealed class Compression : INotifyPropertyChanged
    {
        /// <summary>
        /// INotifyPropertyChanged struct
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void Changed(string s)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(s));
            }
        }

        private string m_Message = null;
        /// <summary>
        /// Result Message
        /// </summary>
        public string Message { get { return m_Message; } set { if (m_Message != value) { m_Message = value; Changed("Message"); } } }
        private bool _UnPacked = false;
        /// <summary>
        /// UnPacked status
        /// </summary>
        public bool UnPacked { get { return _UnPacked; } set { if (_UnPacked != value) { _UnPacked = value; Changed("UnPacked"); } } }
        /// <summary>
        /// Extract Zip archive to list
        /// </summary>
        public List<ZipListStructure> ExtractZipFile()
        {
            ZipFile zf = null;
            // UnPacked is reset first, so a call that returns early or throws leaves it false even
            // after an earlier success.
            UnPacked = false;
            // Set in the catch block and read in finally to choose the closing message.
            bool IsError = false;
            List<ZipListStructure> llstr = new List<ZipListStructure>();
            try
            {
                HcdFileListStruct f = SelectedFileStruct();
                if (f == null)
                {
                    // The finally block replaces this text with its own "not selected" message,
                    // because zf is still null at that point.
                    Message = "Файла нет в списке";
                    return null;
                }
                CommonData.TxtCurrentFilePath = Path.GetFileName(f.fPath);
                CommonData.CompressedFileName = f.fPath;
                // Opening the archive also locks in the file name that the finally message
                // reports.
                zf = zf ?? new ZipFile(CommonData.CompressedFileName);
                if (!string.IsNullOrEmpty(CommonData.CompressionPWD)) zf.Password = CommonData.CompressionPWD;
                foreach (ZipEntry entry in zf)
                {
                    if (!entry.IsFile)
                    {
                        continue;
                    }
                    string entryFileName = entry.Name;
                    // Gives the bare extension in lower case, so both "a.HCF" and "a.hcf" give
                    // "hcf". The switch below matches only these lower-case values.
                    string extension = Path.GetExtension(entryFileName).Replace(".", string.Empty).ToLower();
                    // The using StreamReader below disposes this entry stream when the entry has
                    // been read.
                    Stream zipStream = zf.GetInputStream(entry);
                    ZipListStructure zs = new ZipListStructure();
                    zs.FileNameZipped = entry.Name;
                    using (StreamReader sr = new StreamReader(zipStream, Encoding.UTF8))
                    {
                        switch (extension.ToLower())
                        {
                            // Данные
                            case "hcdp":
                            case "bcp":
                            // The structure description DB_AutoStruct.xml
                            case "xml":
                                // AsList false tells a consumer to read DataLineString rather than
                                // DataLines. Data, bcp and xml entries all keep their whole text
                                // in one StringBuilder.
                                zs.AsList = false;
                                zs.FileType = "Data";
                                zs.DataBaseName = string.Empty;
                                zs.DataLineString = new StringBuilder();
                                while (!sr.EndOfStream) zs.DataLineString.AppendLine(sr.ReadLine());
                                break;
                            // Таблица
                            case "hcf":
                                zs.AsList = true;
                                // StartsWith is case-sensitive here. An hcf entry with neither
                                // prefix gets AsList and DataLines but no FileType.
                                if (entryFileName.StartsWith("hcf"))
                                {
                                    zs.FileType = "Table";
                                    // DataBaseName is null on a freshly created ZipListStructure
                                    // unless its constructor sets it, so this assignment runs only
                                    // when the structure does not already supply a value.
                                    if (string.IsNullOrEmpty(zs.DataBaseName)) zs.DataBaseName = entryFileName.Replace(".hcf", string.Empty).Replace("hcf" + extension, string.Empty);
                                }
                                else if (entryFileName.StartsWith("tab"))
                                {
                                    zs.FileType = "Loinc";
                                    if (string.IsNullOrEmpty(zs.DataBaseName)) zs.DataBaseName = entryFileName.Replace(".tab", string.Empty).Replace("tab" + extension, string.Empty);
                                }
                                zs.DataLines = new List<string>();
                                // A read failure here reaches the outer catch, as with the other
                                // entry types.
                                while (!sr.EndOfStream) zs.DataLines.Add(sr.ReadLine());
                                break;
                            // Триггера и скриптописание
                            case "trigger":
                                // Both prefixes share the "trigger" extension and differ only in
                                // the FileType they set, so the consumer must go by FileType, not
                                // by extension.
                                if (entryFileName.StartsWith("triggerhcdfile"))
                                {
                                    zs.FileType = CommonData.Triggers;
                                    // Triggers, scripts and procedures leave DataBaseName empty,
                                    // unlike hcf tables.
                                    if (!string.IsNullOrEmpty(zs.DataBaseName)) zs.DataBaseName = string.Empty;
                                }
                                else if (entryFileName.StartsWith("scriptohcdfile"))
                                {
                                    zs.FileType = CommonData.Scriptos;
                                    if (!string.IsNullOrEmpty(zs.DataBaseName)) zs.DataBaseName = string.Empty;
                                }
                                zs.AsList = true;
                                zs.DataLines = new List<string>();
                                while (!sr.EndOfStream) zs.DataLines.Add(sr.ReadLine());
                                break;
                            // Процедуры
                            case "procedure":
                                if (entryFileName.StartsWith("storedprocedurehcdfile"))
                                {
                                    zs.FileType = CommonData.Procedures;
                                    if (!string.IsNullOrEmpty(zs.DataBaseName)) zs.DataBaseName = string.Empty;
                                }
                                zs.AsList = true;
                                zs.DataLines = new List<string>();
                                while (!sr.EndOfStream) zs.DataLines.Add(sr.ReadLine());
                                break;
                        }
                        // Every file entry is added, even one whose extension matches no case.
                        // Such an entry carries only FileNameZipped.
                        llstr.Add(zs);
                    }

                }
                // Set only after the last entry has been read, so a partial read never reports
                // success.
                UnPacked = true;
                return llstr;
            }
            catch (Exception e)
            {
                // When zf is not null, the finally block overwrites this message with a generic
                // error text. The exception text then shows only briefly through PropertyChanged.
                Message = "Exception during : " + e.Message;
                IsError = true;
                return null;
            }
            finally
            {
                if (zf != null)
                {
                    // Set before Close so that closing also shuts the file stream the ZipFile
                    // constructor opened. This releases the package file for other processes.
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close(); // Ensure we release resources
                    // The finally block runs after every return in the try block, so this message
                    // is the last one a caller sees.
                    if (IsError) Message = "Завершение с ошибками";
                    else Message = "Файл " + CommonData.TxtCurrentFilePath + " успешно распакован";
                }
                else Message = "Файл для распаковки не выбран!";
            }
        }
        private HcdFileListStruct SelectedFileStruct()
        {
            // A file chosen by hand (DataFile.FLSelection) comes first; otherwise DataFile.Start()
            // looks for the newest package. Returns null when neither gives a path.
            if (!string.IsNullOrEmpty(DataFile.FLSelection.fPath) || DataFile.Start())
            {
                return DataFile.FLSelection;
            }
            return null;
        }

    }
}
