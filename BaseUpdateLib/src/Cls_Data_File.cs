/*
 * Finds the most recently written matching data file under the assembly folder and both desktops,
 * and records it in the static FLSelection and in CommonData.TxtCurrentFilePath. It also offers a
 * desktop log writer, a recursive folder search and a launcher for an external executable. Start
 * drives the lookup: it calls the recursive GetAllFiles once for each root, then picks a file by
 * last write time. ExecuteProgram is the only member that needs an instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BaseUpdateLib
{
    public sealed class DataFile
    {
        #region FileSystic

        /// <summary>
        /// Appends a timestamp formatted with CommonData.DataTimeStringFormat, a line break and
        /// sData, with no trailing newline, to CommonData.TxtHcdLogFile on the current user's
        /// desktop. Any exception is swallowed, so logging failures do not reach the caller.
        /// </summary>
        public static void WriteToFile(string sData)
        {
            try
            {
                string docPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                StreamWriter outputFile = new StreamWriter(Path.Combine(docPath, CommonData.TxtHcdLogFile), true);
                outputFile.Write(DateTime.Now.ToString(CommonData.DataTimeStringFormat) + Environment.NewLine + sData);
                outputFile.Close();
            }
            catch
            {
            }
        }

        #endregion fileSystic

        #region FileSelection

        /// <summary>
        /// Until Start succeeds this is an empty instance whose fPath is null; a Start that finds
        /// nothing leaves it unchanged.
        /// </summary>
        public static HcdFileListStruct FLSelection = new HcdFileListStruct();

        #endregion FileSelection

        #region NewRegion

        /// <summary>
        /// Collects, depth-first, files whose name contains pattern and whose full path ends with
        /// CommonData.TextFileExtension (case-sensitive), each with its last write time. An
        /// exception ends the scan of that folder only: the parent still receives whatever that
        /// folder had gathered, and it goes on with its own remaining subfolders.
        /// </summary>
        private static List<HcdFileListStruct> GetAllFiles(string rootPath, string pattern)
        {
            List<HcdFileListStruct> lFileStruct = new List<HcdFileListStruct>();
            try
            {
                string[] allfiles = Directory.GetFiles(rootPath);
                foreach (string currentFile in allfiles)
                {
                    string sFileName = Path.GetFileName(currentFile);
                    if (sFileName.Contains(pattern))
                    {
                        if (currentFile.EndsWith(CommonData.TextFileExtension))
                            lFileStruct.Add(new HcdFileListStruct { fPath = currentFile, fLastDate = File.GetLastWriteTime(currentFile) });
                    }
                    DateTime lastDate = File.GetLastWriteTime(currentFile);
                }

                string[] allfolders = Directory.GetDirectories(rootPath);
                foreach (string currentFolder in allfolders)
                {
                    lFileStruct.AddRange(GetAllFiles(currentFolder, pattern));
                }
            }
            catch (Exception ex)
            {
                string handleEx = ex.Message;
            }
            return lFileStruct;
        }

        /// <summary>
        /// Leading asterisks are trimmed from CommonData.HcdFileTemplate, so a template "*abc"
        /// matches any name containing "abc". When no file is found, it returns false and changes
        /// nothing. Overlapping roots can list a file twice, which does not change the pick. On
        /// equal timestamps, the stable ordering keeps the file found first.
        /// </summary>
        public static bool Start()
        {
            bool bReturn = false;
            string exePath = string.Empty;
            exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            ObservableCollection<string> _rootServer = new ObservableCollection<string>
            {
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory),
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };

            List<HcdFileListStruct> allDirTables = new List<HcdFileListStruct>();

            foreach (string server in _rootServer)
            {
                allDirTables.AddRange(GetAllFiles(server, CommonData.HcdFileTemplate.TrimStart('*')));
            }

            if (allDirTables.Count > 0)
                bReturn = true;

            if (bReturn)
            {
                FLSelection = allDirTables.OrderByDescending(x => x.fLastDate).FirstOrDefault();
                CommonData.TxtCurrentFilePath = FLSelection.fPath;
            }
            return bReturn;
        }

        #endregion NewRegion

        #region Folder Search

        /// <summary>
        /// Search never clears this, so it keeps a match from an earlier search.
        /// </summary>
        private static string _strFolderName;

        /// <summary>
        /// Descends into the subfolders of src, but not when src is a reparse point, so junctions
        /// and links are not followed. A folder matches when "DIR " followed by its name equals
        /// CommonData.HcdFileTemplate. The padding from strleng is removed by Trim, so depth does
        /// not affect the match. Access denied on a subfolder skips only that subfolder.
        /// </summary>
        private static void Search(string src, int strleng)
        {
            string dirCheck = string.Empty;
            try
            {
                if ((File.GetAttributes(src) & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
                {
                    foreach (string dir in Directory.GetDirectories(src))
                    {
                        try
                        {
                            dirCheck = string.Format("{0}DIR {1}", new string(' ', strleng), Path.GetFileName(dir));
                            if (dirCheck.Trim().Equals(CommonData.HcdFileTemplate))
                            {
                                _strFolderName = dir;
                                // break ends only this level's loop; parent levels keep walking
                                // their own subfolders, so a later match overwrites
                                // _strFolderName.
                                break;
                            }
                            Search(dir, strleng + 2);
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        #endregion Folder Search

        #region Execute Task

        /// <summary>
        /// CommonData.SelectedLaunch "0" selects exPath and "1" selects exPathX86; any other value
        /// returns without launching. The program starts maximized only if the file exists, and
        /// every exception is swallowed.
        /// </summary>
        public void ExecuteProgram()
        {
            try
            {
                string strCmdText = string.Empty;
                string exPathX86 = Path.Combine(Helpers.ProgramFilesx86(), @"Microsoft Office\Office16", @"MSACCESS.EXE");
                string exPath = Path.Combine(Helpers.ProgramFilesx86(), @"Microsoft Office\Office15", @"MSACCESS.EXE");
                if (CommonData.SelectedLaunch == "0") strCmdText = exPath;
                else if (CommonData.SelectedLaunch == "1") strCmdText = exPathX86;
                else return;

                if (System.IO.File.Exists(strCmdText))
                {
                    // Disposing the Process object releases only its handle; the started program
                    // keeps running.
                    using (var ps = new System.Diagnostics.Process())
                    {
                        ps.StartInfo = new System.Diagnostics.ProcessStartInfo(strCmdText) { WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized };
                        ps.Start();
                    }
                }
            }
            catch
            {
                ;
            }
        }

        #endregion Execute Task
    }

    public class HcdFileListStruct
    {
        public string fPath { get; set; }
        public DateTime fLastDate { get; set; }
    }
}
