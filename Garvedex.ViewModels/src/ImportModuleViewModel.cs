/*
 * Drives an Excel-to-database import through a hidden Excel instance created over COM. Initialize
 * must run before LoadRows, because only Initialize creates the sheet-name list that LoadRows
 * appends to. After UnloadAll, Initialize must run again, since UnloadAll releases the Excel
 * instance. LoadRows opens the workbook and matches sheets named patient, sample, studies,
 * aliquot, location and boxes by name, ignoring case. For each match it stores the worksheet, a
 * row-count text and a found flag. StartImport then runs the import routine for each sheet that is
 * both found and ticked, in a fixed order. Messages gather in tList, which ShowSheetErrors filters
 * per sheet, and the Loading flag makes Initialize and UnloadAll leave Excel alone while a load or
 * import is running.
 */
using Garvedex.Data;
using Garvedex.Environment.Helper;
using Garvedex.Global;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Garvedex.ViewModels
{
    public partial class ImportModuleViewModel : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name. CallerMemberName would fill the name when it
        /// is left out, but every setter in this class passes its property name as a literal.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion INotifyPropertyChanged Members

        /// <summary>
        /// Holds the messages from the type checks and from each imported row. The import methods
        /// create it on first use, and ShowSheetErrors filters it by sheet name.
        /// </summary>
        private List<TypeCheckStruct> tList { get; set; }

        /// <summary>
        /// Supplies the data contexts used for duplicate checks. ImportPatientsNew opens and
        /// disposes a separate context for each row that has a ClinicPID.
        /// </summary>
        private readonly IEntityFactory m_entityFactory;

        /// <summary>
        /// These private auto-properties back the bound properties below. Each public setter
        /// compares against its backing value before raising PropertyChanged.
        /// </summary>
        private bool _loading { get; set; }
        private bool _dataDropped { get; set; }
        private double _progress { get; set; }
        private string _patientCount { get; set; }
        private string _sampleCount { get; set; }
        private string _studiesCount { get; set; }
        private string _aliquotsCount { get; set; }
        private string _locationCount { get; set; }
        private string _boxesCount { get; set; }
        private bool _readyForImport { get; set; }
        /// <summary>
        /// Per-sheet status codes. ImportPatientsNew sets 1 when the sheet ends without any
        /// error-flagged message, and 2 when a message is flagged as an error, the sheet check
        /// fails or an exception occurs.
        /// </summary>
        private int _studyStatus { get; set; }
        private int _aliquotStatus { get; set; }
        private int _sampleStatus { get; set; }
        private int _boxesStatus { get; set; }
        private int _locationStatus { get; set; }
        private int _patientStatus { get; set; }
        /// <summary>
        /// LoadRows sets these flags true only when the matching sheet has at least one data row
        /// below the header. StartImport imports a sheet only when its flag is set.
        /// </summary>
        public bool _patientSheetFound { get; set; }
        public bool _sampleSheetFound { get; set; }
        private bool _studiesSheetFound { get; set; }
        public bool _aliquotsSheetFound { get; set; }
        public bool _locationSheetFound { get; set; }
        public bool _boxesSheetFound { get; set; }
        /// <summary>
        /// Set to 1 when at least one message for the sheet is recorded, whether it is a warning or
        /// an error, and to 0 after a run with no messages.
        /// </summary>
        private int _boxErrorInfo { get; set; }
        private int _sampleErrorInfo { get; set; }
        private int _aliquotErrorInfo { get; set; }
        private int _studyErrorInfo { get; set; }
        private int _patientErrorInfo { get; set; }
        private int _locationErrorInfo { get; set; }
        private string _sourceXLFile { get; set; }
        private string _targetDatabase { get; set; }
        /// <summary>
        /// Selections made by the user. LoadRows clears one when its sheet has zero data rows but
        /// never sets one to true, and StartImport reads them to choose which sheets to count and
        /// import.
        /// </summary>
        private bool _studySelected { get; set; }
        private bool _patientsSelected { get; set; }
        private bool _samplesSelected { get; set; }
        private bool _aliquotsSelected { get; set; }
        private bool _boxesSelected { get; set; }
        private bool _locationSelected { get; set; }

        /// <summary>
        /// Display text in the form "10 Rows", written by LoadRows. Like every property in this
        /// class, the setter raises PropertyChanged only when the value differs, so assigning the
        /// same value twice notifies once.
        /// </summary>
        public string PatientCount
        {
            get { return _patientCount; }
            set
            {
                if (_patientCount != value)
                {
                    _patientCount = value;
                    OnPropertyChanged("PatientCount");
                }
            }
        }

        public string SampleCount
        {
            get { return _sampleCount; }
            set
            {
                if (_sampleCount != value)
                {
                    _sampleCount = value;
                    OnPropertyChanged("SampleCount");
                }
            }
        }

        public string StudiesCount
        {
            get { return _studiesCount; }
            set
            {
                if (_studiesCount != value)
                {
                    _studiesCount = value;
                    OnPropertyChanged("StudiesCount");
                }
            }
        }

        public string AliquotsCount
        {
            get { return _aliquotsCount; }
            set
            {
                if (_aliquotsCount != value)
                {
                    _aliquotsCount = value;
                    OnPropertyChanged("AliquotsCount");
                }
            }
        }

        public string LocationCount
        {
            get { return _locationCount; }
            set
            {
                if (_locationCount != value)
                {
                    _locationCount = value;
                    OnPropertyChanged("LocationCount");
                }
            }
        }

        public string BoxesCount
        {
            get { return _boxesCount; }
            set
            {
                if (_boxesCount != value)
                {
                    _boxesCount = value;
                    OnPropertyChanged("BoxesCount");
                }
            }
        }

        /// <summary>
        /// Display text "Import source: " followed by the workbook's file name without its folder.
        /// </summary>
        public string SourceXLFile
        {
            get { return _sourceXLFile; }
            set
            {
                if (_sourceXLFile != value)
                {
                    _sourceXLFile = value;
                    OnPropertyChanged("SourceXLFile");
                }
            }
        }

        /// <summary>
        /// Display text "Import target: " followed by the current database, set on each Initialize.
        /// </summary>
        public string TargetDatabase
        {
            get { return _targetDatabase; }
            set
            {
                if (_targetDatabase != value)
                {
                    _targetDatabase = value;
                    OnPropertyChanged("TargetDatabase");
                }
            }
        }

        /// <summary>
        /// Bound status code for the studies sheet, on the same 1 and 2 scale that
        /// ImportPatientsNew uses for PatientStatus.
        /// </summary>
        public int StudyStatus
        {
            get { return _studyStatus; }
            set
            {
                if (_studyStatus != value)
                {
                    _studyStatus = value;
                    OnPropertyChanged("StudyStatus");
                }
            }
        }

        public int AliquotStatus
        {
            get { return _aliquotStatus; }
            set
            {
                if (_aliquotStatus != value)
                {
                    _aliquotStatus = value;
                    OnPropertyChanged("AliquotStatus");
                }
            }
        }

        public int SampleStatus
        {
            get { return _sampleStatus; }
            set
            {
                if (_sampleStatus != value)
                {
                    _sampleStatus = value;
                    OnPropertyChanged("SampleStatus");
                }
            }
        }

        public int BoxesStatus
        {
            get { return _boxesStatus; }
            set
            {
                if (_boxesStatus != value)
                {
                    _boxesStatus = value;
                    OnPropertyChanged("BoxesStatus");
                }
            }
        }

        public int LocationStatus
        {
            get { return _locationStatus; }
            set
            {
                if (_locationStatus != value)
                {
                    _locationStatus = value;
                    OnPropertyChanged("LocationStatus");
                }
            }
        }

        public int PatientStatus
        {
            get { return _patientStatus; }
            set
            {
                if (_patientStatus != value)
                {
                    _patientStatus = value;
                    OnPropertyChanged("PatientStatus");
                }
            }
        }

        /// <summary>
        /// Whether the user has ticked the studies sheet for import. LoadRows clears it when that
        /// sheet has no data rows.
        /// </summary>
        public bool StudySelected
        {
            get { return _studySelected; }
            set
            {
                if (_studySelected != value)
                {
                    _studySelected = value;
                    OnPropertyChanged("StudySelected");
                }
            }
        }

        public bool PatientsSelected
        {
            get { return _patientsSelected; }
            set
            {
                if (_patientsSelected != value)
                {
                    _patientsSelected = value;
                    OnPropertyChanged("PatientsSelected");
                }
            }
        }

        public bool SamplesSelected
        {
            get { return _samplesSelected; }
            set
            {
                if (_samplesSelected != value)
                {
                    _samplesSelected = value;
                    OnPropertyChanged("SamplesSelected");
                }
            }
        }

        public bool BoxesSelected
        {
            get { return _boxesSelected; }
            set
            {
                if (_boxesSelected != value)
                {
                    _boxesSelected = value;
                    OnPropertyChanged("BoxesSelected");
                }
            }
        }

        public bool AliquotsSelected
        {
            get { return _aliquotsSelected; }
            set
            {
                if (_aliquotsSelected != value)
                {
                    _aliquotsSelected = value;
                    OnPropertyChanged("AliquotsSelected");
                }
            }
        }

        public bool LocationSelected
        {
            get { return _locationSelected; }
            set
            {
                if (_locationSelected != value)
                {
                    _locationSelected = value;
                    OnPropertyChanged("LocationSelected");
                }
            }
        }

        /// <summary>
        /// Public flag that LoadRows sets per matched sheet. Together with the matching Selected
        /// flag, it decides whether StartImport imports that sheet.
        /// </summary>
        public bool PatientSheetFound
        {
            get { return _patientSheetFound; }
            set
            {
                if (_patientSheetFound != value)
                {
                    _patientSheetFound = value;
                    OnPropertyChanged("PatientSheetFound");
                }
            }
        }

        public bool SampleSheetFound
        {
            get { return _sampleSheetFound; }
            set
            {
                if (_sampleSheetFound != value)
                {
                    _sampleSheetFound = value;
                    OnPropertyChanged("SampleSheetFound");
                }
            }
        }

        public bool StudiesSheetFound
        {
            get { return _studiesSheetFound; }
            set
            {
                if (_studiesSheetFound != value)
                {
                    _studiesSheetFound = value;
                    OnPropertyChanged("StudiesSheetFound");
                }
            }
        }

        public bool AliquotsSheetFound
        {
            get { return _aliquotsSheetFound; }
            set
            {
                if (_aliquotsSheetFound != value)
                {
                    _aliquotsSheetFound = value;
                    OnPropertyChanged("AliquotsSheetFound");
                }
            }
        }

        public bool LocationSheetFound
        {
            get { return _locationSheetFound; }
            set
            {
                if (_locationSheetFound != value)
                {
                    _locationSheetFound = value;
                    OnPropertyChanged("LocationSheetFound");
                }
            }
        }

        public bool BoxesSheetFound
        {
            get { return _boxesSheetFound; }
            set
            {
                if (_boxesSheetFound != value)
                {
                    _boxesSheetFound = value;
                    OnPropertyChanged("BoxesSheetFound");
                }
            }
        }

        /// <summary>
        /// Percentage from 0 to 100. LoadRows adds a share for each worksheet, the import loops add
        /// a share for each row, and both paths end by showing 100 for two seconds and then
        /// resetting to 0.
        /// </summary>
        public double Progress
        {
            get { return _progress; }
            set
            {
                if (_progress != value)
                {
                    _progress = value;
                    OnPropertyChanged("Progress");
                }
            }
        }

        /// <summary>
        /// Becomes true as soon as LoadRows starts, and stays true even if opening the workbook
        /// fails.
        /// </summary>
        public bool DataDropped
        {
            get { return _dataDropped; }
            set
            {
                if (_dataDropped != value)
                {
                    _dataDropped = value;
                    OnPropertyChanged("DataDropped");
                }
            }
        }

        /// <summary>
        /// True for the whole of LoadRows and StartImport. Initialize skips creating Excel and
        /// UnloadAll skips teardown while it is set.
        /// </summary>
        public bool Loading
        {
            get { return _loading; }
            set
            {
                if (_loading != value)
                {
                    _loading = value;
                    OnPropertyChanged("Loading");
                }
            }
        }

        /// <summary>
        /// Set true after a load or import when any sheet was found with data rows. StartImport
        /// clears it for the duration of the import, and UnloadAll clears it.
        /// </summary>
        public bool ReadyForImport
        {
            get { return _readyForImport; }
            set
            {
                if (_readyForImport != value)
                {
                    _readyForImport = value;
                    OnPropertyChanged("ReadyForImport");
                }
            }
        }

        /// <summary>
        /// Bound flag for the boxes sheet, on the same 0 and 1 scale as PatientErrorInfo.
        /// </summary>
        public int BoxErrorInfo
        {
            get { return _boxErrorInfo; }
            set
            {
                if (_boxErrorInfo != value)
                {
                    _boxErrorInfo = value;
                    OnPropertyChanged("BoxErrorInfo");
                }
            }
        }

        public int SampleErrorInfo
        {
            get { return _sampleErrorInfo; }
            set
            {
                if (_sampleErrorInfo != value)
                {
                    _sampleErrorInfo = value;
                    OnPropertyChanged("SampleErrorInfo");
                }
            }
        }

        public int AliquotErrorInfo
        {
            get { return _aliquotErrorInfo; }
            set
            {
                if (_aliquotErrorInfo != value)
                {
                    _aliquotErrorInfo = value;
                    OnPropertyChanged("AliquotErrorInfo");                }
            }
        }

        public int StudyErrorInfo
        {
            get { return _studyErrorInfo; }
            set
            {
                if (_studyErrorInfo != value)
                {
                    _studyErrorInfo = value;
                    OnPropertyChanged("StudyErrorInfo");
                }
            }
        }

        public int PatientErrorInfo
        {
            get { return _patientErrorInfo; }
            set
            {
                if (_patientErrorInfo != value)
                {
                    _patientErrorInfo = value;
                    OnPropertyChanged("PatientErrorInfo");
                }
            }
        }

        public int LocationErrorInfo
        {
            get { return _locationErrorInfo; }
            set
            {
                if (_locationErrorInfo != value)
                {
                    _locationErrorInfo = value;
                    OnPropertyChanged("LocationErrorInfo");
                }
            }
        }

        /// <summary>
        /// Names of every worksheet in the opened workbook, including sheets that match no import.
        /// It stays null until Initialize runs, so LoadRows fails on Add if Initialize has not been
        /// called.
        /// </summary>
        private List<string> ExcelSheetsList { get; set; }
        /// <summary>
        /// LoadRows adds each matched sheet's data-row count. StartImport resets it and sums
        /// MaxRowCell of the ticked sheets, and the import loops divide 100 by it to get the
        /// progress per row.
        /// </summary>
        public int TotalCount { get; set; } = 0;
        /// <summary>
        /// References into the open workbook m_wb. LoadRows assigns one when a sheet of that name
        /// is present, and the import routines read and may delete it.
        /// </summary>
        private Worksheet PatientSheet { get; set; } = null;
        private Worksheet SampleSheet { get; set; } = null;
        private Worksheet AliquotsSheet { get; set; } = null;
        private Worksheet StudiesSheet { get; set; } = null;
        private Worksheet LocationSheet { get; set; } = null;
        private Worksheet BoxesSheet { get; set; } = null;
        public readonly string NamingAlphabetic = "alphabetical";
        public readonly string NamingNumerical = "numerical";
        public readonly string NamingRoman = "roman";
        /// <summary>
        /// Hidden Excel instance. It is created in the constructor and again in Initialize when no
        /// load is running, and it is released in UnloadAll.
        /// </summary>
        private Application m_excel = null;
        /// <summary>
        /// Workbook opened by LoadRows. UnloadAll closes it without saving.
        /// </summary>
        private Workbook m_wb = null;

        /// <summary>
        /// Starts a hidden Excel instance and the entity factory but not the sheet-name list, so
        /// Initialize is still required before LoadRows.
        /// </summary>
        public ImportModuleViewModel()
        {
            Loading = false;
            DataDropped = false;

            // Resolves the COM type from the class ID and instantiates it, then casts the result
            // to the interop Excel Application interface.
            m_excel = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            m_excel.Visible = false;
            m_entityFactory = new EntityFactory();
        }

        /// <summary>
        /// When no load is running, starts a new sheet-name list and a new hidden Excel instance.
        /// In every case it resets the status fields through SetStartStatus and refreshes the
        /// target text.
        /// </summary>
        public void Initialize()
        {
            if (!Loading)
            {
                ExcelSheetsList = new List<string>();
                m_excel = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                m_excel.Visible = false;
            }

            SetStartStatus();
            TargetDatabase = "Import target: " + Definintions.Instance.CurrentDatabase;
        }

        /// <summary>
        /// Closes the workbook without saving, quits Excel and releases both COM objects. Nothing
        /// is torn down while Loading is true, so an unload during a load leaves the sheet list
        /// and Excel untouched.
        /// </summary>
        public void UnloadAll()
        {
            // Empty unless Excel is still alive when teardown runs. It is passed to XlsHammer
            // after the COM objects are gone.
            string excelPath = string.Empty;

            if (!Loading)
            {
                // The sheet list is cleared only when no load is running; Initialize creates it
                // again.
                ExcelSheetsList = null;
                SetStartStatus();
                ReadyForImport = false;

                try
                {
                    if (m_excel != null)
                    {
                        // Read before Quit and release, because the COM object cannot be queried
                        // afterwards.
                        excelPath = m_excel.Path;

                        if (m_wb != null)
                        {
                            // SaveChanges 0 discards edits. Sheets deleted by the import routines
                            // therefore remain in the file on disk.
                            m_wb.Close(0);
                            // Drops the runtime callable wrapper's reference count to zero, so
                            // Excel is not held open by this reference.
                            Marshal.FinalReleaseComObject(m_wb);
                            m_wb = null;
                        }

                        // Quit is called before the final release, while the application object is
                        // still usable.
                        m_excel.Quit();
                        Marshal.FinalReleaseComObject(m_excel);
                        m_excel = null;
                    }
                }
                catch (Exception ex)
                {
                    // Any teardown failure is swallowed here, and execution continues to the
                    // garbage collection and XlsHammer.
                    var strDumm = ex.Message;
                }

                // Collecting and then waiting for finalizers lets any leftover wrappers, such as
                // the stored worksheet references, release their COM references before XlsHammer
                // runs.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                XlsHammer(excelPath);
            }
        }

        /// <summary>
        /// Opens the workbook at Path and records every sheet name. For each recognised sheet it
        /// stores the worksheet, its data-row count, its found flag and a cleared selection when
        /// the sheet is empty, then enables import if anything was found.
        /// </summary>
        public void LoadRows(string Path)
        {
            Progress = 0;
            DataDropped = true;
            // Set before the open so that Initialize and UnloadAll calls arriving during the load
            // leave Excel untouched.
            Loading = true;

            try
            {
                // If the open throws, Loading is reset and the exception is rethrown to the
                // caller. DataDropped and Progress keep the values set above.
                m_wb = m_excel.Workbooks.Open(Path);
            }
            catch
            {
                Loading = false;
                throw;
            }
            Sheets mySheets = m_wb.Worksheets;
            // Equal share of 100 for each worksheet. For example, a workbook with 4 sheets
            // advances Progress by 25 per sheet.
            double fProg = ((float)100 / mySheets.Count);
            SourceXLFile = "Import source: " + System.IO.Path.GetFileName(Path);

            // Appends to the list without clearing it, so a second LoadRows without Initialize in
            // between adds the names again.
            foreach (Worksheet wsDummy in mySheets) ExcelSheetsList.Add(wsDummy.Name);

            foreach (Worksheet ws in mySheets)
            {
                // Subtracts one from MaxRowCell to leave out the header row. For example, 11 gives
                // "10 Rows", and the import loop likewise starts at row 2.
                int iLoopCount = MaxRowCell(ws) - 1;

                // The lowercased name must equal the case label exactly, so "Patient" matches but
                // "Patients" does not. Excel does not allow duplicate sheet names, so each case is
                // hit at most once.
                switch (ws.Name.ToLower())
                {
                    case "patient":
                        int pCount = iLoopCount;
                        PatientCount = string.Format("{0} Rows", pCount);
                        TotalCount += pCount;
                        PatientSheet = ws;
                        // A sheet with zero data rows is unticked. A sheet with rows keeps
                        // whatever selection it already had.
                        if(iLoopCount == 0)PatientsSelected = false;
                        PatientSheetFound = (iLoopCount > 0) ? true : false;
                        break;
                    case "sample":
                        int sCount = iLoopCount;
                        TotalCount += sCount;
                        SampleCount = string.Format("{0} Rows", sCount);
                        SampleSheet = ws;
                        if (iLoopCount == 0) SamplesSelected = false;
                        SampleSheetFound = (iLoopCount > 0) ? true : false;
                        break;
                    case "studies":
                        int dCount = iLoopCount;
                        TotalCount += dCount;
                        StudiesCount = string.Format("{0} Rows", dCount);
                        StudiesSheet = ws;
                        if (iLoopCount == 0) StudySelected = false;
                        StudiesSheetFound = (iLoopCount > 0) ? true : false;
                        break;
                    case "aliquot":
                        int aCount = iLoopCount;
                        TotalCount += aCount;
                        AliquotsCount = string.Format("{0} Rows", aCount);
                        AliquotsSheet = ws;
                        if (iLoopCount == 0) AliquotsSelected = false;
                        AliquotsSheetFound = (iLoopCount > 0) ? true : false;
                        break;
                    case "location":
                        int lCount = iLoopCount;
                        TotalCount += lCount;
                        LocationCount = string.Format("{0} Rows", lCount);
                        LocationSheet = ws;
                        if (iLoopCount == 0) LocationSelected = false;
                        LocationSheetFound = (iLoopCount > 0) ? true : false;
                        break;
                    case "boxes":
                        int bCount = iLoopCount;
                        TotalCount += bCount;
                        BoxesCount = string.Format("{0} Rows", bCount);
                        BoxesSheet = ws;
                        if (iLoopCount == 0) BoxesSelected = false;
                        BoxesSheetFound = (iLoopCount > 0) ? true : false;
                        break;
                }

                // Advances for every worksheet, including those that match no case, so all sheets
                // together reach about 100.
                Progress += fProg;
            }

            Progress = 100;
            // Blocks the calling thread for two seconds so that the completed bar stays visible
            // before being reset.
            Thread.Sleep(2000);
            Progress = 0;

            Loading = false;

            // Only sets the flag. When nothing is found, ReadyForImport keeps its previous value.
            if (AliquotsSheetFound || LocationSheetFound || BoxesSheetFound || PatientSheetFound || SampleSheetFound || StudiesSheetFound)
                ReadyForImport = true;
        }

        /// <summary>
        /// Recounts the rows of the ticked sheets into TotalCount, then imports each sheet that is
        /// both found and ticked, in a fixed order: patients, studies, locations, boxes, samples,
        /// aliquots.
        /// </summary>
        public void StartImport()
        {
            Loading = true;
            ReadyForImport = false;
            // Reset so that the total from LoadRows is replaced. The sums below use MaxRowCell
            // without subtracting the header, unlike LoadRows.
            TotalCount = 0;

            // A box ticked for a sheet that was never loaded adds 0 here (MaxRowCell of a null
            // sheet), and the Found check below skips that sheet.
            if(PatientsSelected) TotalCount += MaxRowCell(PatientSheet);
            if (StudySelected) TotalCount += MaxRowCell(StudiesSheet);
            if (LocationSelected) TotalCount += MaxRowCell(LocationSheet);
            if (BoxesSelected) TotalCount += MaxRowCell(BoxesSheet);
            if (SamplesSelected) TotalCount += MaxRowCell(SampleSheet);
            if (AliquotsSelected) TotalCount += MaxRowCell(AliquotsSheet);

            // The return values of the import routines are not checked. Each routine records its
            // own outcome in the status, error-info fields and tList.
            if (PatientSheetFound && PatientsSelected) ImportPatientsNew(m_excel, PatientSheet);
            if (StudiesSheetFound && StudySelected) ImportStudiesNew(m_excel, StudiesSheet);
            if (LocationSheetFound && LocationSelected) ImportStorageLocationsNew(m_excel, LocationSheet);
            if (BoxesSheetFound && BoxesSelected) ImportBoxesNew(m_excel, BoxesSheet);
            if (SampleSheetFound && SamplesSelected) ImportSamplesNew(m_excel, SampleSheet);
            if (AliquotsSheetFound && AliquotsSelected) ImportAliquotsNew(m_excel, AliquotsSheet);

            // Sets the end value directly, whatever the per-row increments added up to.
            Progress = 100;
            Thread.Sleep(2000);
            Progress = 0;

            Loading = false;

            if (AliquotsSheetFound || LocationSheetFound || BoxesSheetFound || PatientSheetFound || SampleSheetFound || StudiesSheetFound)
                ReadyForImport = true;
        }

        /// <summary>
        /// Returns the messages whose sheet name equals sheetname, ignoring case. The result is a
        /// new list, which is empty when tList is null or has no entries.
        /// </summary>
        public List<TypeCheckStruct> ShowSheetErrors(string sheetname)
        {
            List<TypeCheckStruct> lRet = new List<TypeCheckStruct>();

            if (tList != null && tList.Count > 0) lRet = tList.Where(x => x.sheetname.Equals(sheetname, StringComparison.OrdinalIgnoreCase)).ToList();

            return lRet;
        }

        /// <summary>
        /// Converts a cell value to text, returning deft when the value is null. For example, null
        /// with deft "x" gives "x", and 5 gives "5".
        /// </summary>
        private string IsVarNull(object varobj, string deft = "")
        {
            string sRet = (varobj == null) ? deft : varobj.ToString();
            return sRet;
        }

        /// <summary>
        /// Imports patient rows from the sheet's used range, reading one patient per row from row 2
        /// on through fixed columns 1 to 15. It returns 0 when there are no rows and -9 when the
        /// sheet check fails. After the loop it returns MaxRows + 1, or the row that was reached
        /// when an exception stopped it.
        /// </summary>
        private int ImportPatientsNew(Application excel, Worksheet ws)
        {
            int iLoop = 0;

            ImHelpStruct myHelpStruct = GetUsedRows(ws);

            // Returns early, so the sheet is neither checked nor deleted.
            if (myHelpStruct == null || myHelpStruct.MaxRows == 0) return 0;

            try
            {
                if (tList == null) tList = new List<TypeCheckStruct>();

                // Type-check messages are added before any row is read, so they count toward the
                // status computed after the loop.
                tList.AddRange(CheckTypeEntries(myHelpStruct));

                // tList was just created above, so the result turns on whether any recorded sheet
                // name starts with "pati". On failure it returns -9 before the row loop and before
                // ws.Delete.
                if (tList != null && !ExcelSheetsList.Where(x => x.ToLower().StartsWith("pati")).Any())
                {
                    PatientStatus = 2;
                    PatientErrorInfo = 1;
                    return -9;
                }

                // Float division by the total from StartImport. For example, a TotalCount of 50
                // adds 2 per row.
                var fProg = (float)100 / TotalCount;

                if (tList == null) tList = new List<TypeCheckStruct>();

                // valueArray is indexed with 1-based row and column numbers, and row 1 is the
                // header. With MaxRows 11, rows 2 to 11 are read, giving 10 patients.
                for (iLoop = 2; iLoop <= myHelpStruct.MaxRows; iLoop++)
                {
                    // Advances for every row, whether the row is saved, skipped or rejected.
                    Progress = Progress + fProg;

                    // Each field reads a fixed column: 1 ClinicPID, 2 StudyPID, 3 PublicID, 4 to 6
                    // additional info, 7 gender, 8 comment, 9 city, 10 birth date, 11 nation
                    // status, 12 country, 13 religion, 14 family status, 15 imported ID. Empty
                    // cells become "".
                    var ClinicPID_e = (myHelpStruct.valueArray[iLoop, 1] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 1].ToString();
                    var StudyPID = (myHelpStruct.valueArray[iLoop, 2] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 2].ToString();
                    var PublicID = (myHelpStruct.valueArray[iLoop, 3] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 3].ToString();
                    var AdditionalInfo1 = (myHelpStruct.valueArray[iLoop, 4] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 4].ToString();
                    var AdditionalInfo2 = (myHelpStruct.valueArray[iLoop, 5] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 5].ToString();
                    var AdditionalInfo3 = (myHelpStruct.valueArray[iLoop, 6] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 6].ToString();
                    var GenderID = (myHelpStruct.valueArray[iLoop, 7] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 7].ToString();
                    var comment = (myHelpStruct.valueArray[iLoop, 8] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 8].ToString();
                    var city = (myHelpStruct.valueArray[iLoop, 9] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 9].ToString();
                    var datebirth = (myHelpStruct.valueArray[iLoop, 10] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 10].ToString();
                    var nationstatus = (myHelpStruct.valueArray[iLoop, 11] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 11].ToString();
                    var country = (myHelpStruct.valueArray[iLoop, 12] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 12].ToString();
                    var religion = (myHelpStruct.valueArray[iLoop, 13] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 13].ToString();
                    var familystatus = (myHelpStruct.valueArray[iLoop, 14] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 14].ToString();
                    var importedID = (myHelpStruct.valueArray[iLoop, 15] == null)
                        ? ""
                        : myHelpStruct.valueArray[iLoop, 15].ToString();

                    // A row without a ClinicPID is skipped with a warning, recorded as not an
                    // error, and no context is opened for it.
                    if (string.IsNullOrEmpty(ClinicPID_e))
                    {
                        tList.Add(new TypeCheckStruct("patient",
                            string.Format("The patient in row {0} has an empty ClinicPID. This patient is skipped", iLoop),
                            false));
                    }
                    else
                    {
                        // This context is only used for the duplicate check and to create entity
                        // instances. It is never saved, and the row is written by
                        // PatientHelper.SaveImportedPatient.
                        using (var garvedexContext = m_entityFactory.CreateEntities())
                        {
                            DataAdditionPatientIdenfications dadp = null;
                            DataPatients dp = null;
                            DataAdresses da = null;
                            // Stays -2 when the imported-ID column is empty. Otherwise
                            // ParseInteger receives -2 as its second argument.
                            int importedIDAsInt = -2;
                            if (!string.IsNullOrEmpty(importedID)) importedIDAsInt = ParseInteger(importedID, -2);

                            // Compares the ClinicPID after lowercasing both sides, so "ab12" in
                            // the sheet matches a stored "AB12". A match skips the row with a
                            // warning.
                            if (
                                garvedexContext.DataAdditionPatientIdenfications.Where(
                                    x => x.ClinicPID.ToLower() == ClinicPID_e.ToLower()).Any())
                            {
                                tList.Add(new TypeCheckStruct("patient",
                                    string.Format("The patient [{0}] in row {1} already exists. This patient is skipped",
                                        ClinicPID_e, iLoop),
                                    false));
                            }
                            else
                            {
                                // Create returns new entity instances without adding them to the
                                // context.
                                dp = garvedexContext.DataPatients.Create();
                                dadp = garvedexContext.DataAdditionPatientIdenfications.Create();
                                da = garvedexContext.DataAdresses.Create();

                                if (!string.IsNullOrEmpty(ClinicPID_e)) dadp.ClinicPID = ClinicPID_e;
                                if (!string.IsNullOrEmpty(StudyPID)) dadp.StudyPID = StudyPID;
                                if (!string.IsNullOrEmpty(PublicID)) dadp.PublicID = PublicID;
                                if (!string.IsNullOrEmpty(importedID)) dadp.ImportedID = importedIDAsInt;
                                if (!string.IsNullOrEmpty(AdditionalInfo1)) dp.AdditionalInfo1 = AdditionalInfo1;
                                if (!string.IsNullOrEmpty(AdditionalInfo2)) dp.AdditionalInfo2 = AdditionalInfo2;
                                if (!string.IsNullOrEmpty(AdditionalInfo3)) dp.AdditionalInfo3 = AdditionalInfo3;
                                // Convert.ToInt32 throws on non-numeric text such as "m". The
                                // exception leaves the row loop for the catch below, so the rest
                                // of the sheet is not imported.
                                if (!string.IsNullOrEmpty(GenderID)) dp.GenderID = Convert.ToInt32(GenderID);
                                if (!string.IsNullOrEmpty(comment)) dp.Comment = comment;
                                if (!string.IsNullOrEmpty(city)) da.City = city;
                                if (!string.IsNullOrEmpty(religion)) da.ReligionID = Convert.ToInt32(religion);
                                if (!string.IsNullOrEmpty(datebirth)) dp.DateBirth = ParseDateTime(datebirth);
                                if (!string.IsNullOrEmpty(nationstatus)) da.NationStatusID = Convert.ToInt32(nationstatus);
                                if (!string.IsNullOrEmpty(country)) da.CountryID = Convert.ToInt32(country);
                                if (!string.IsNullOrEmpty(familystatus)) da.FamilyStatusID = Convert.ToInt32(familystatus);
                                // The address is attached to the patient only when an imported ID
                                // is present. It is still passed to SaveImportedPatient separately
                                // in every case.
                                if (!string.IsNullOrEmpty(importedID))
                                {
                                    dp.ImportedID = importedIDAsInt;
                                    da.ImportedID = importedIDAsInt;
                                    dp.DataAdresses = da;
                                }

                                // Fixed values written on every imported patient, regardless of
                                // the sheet's contents.
                                dp.IsAddedViaGarvedex = 2;
                                dp.CreatorID = -1;
                                dp.LastChangedDate = DateTime.Now;

                                int insertID = 0;

                                List<AdditionalStudyID> AdditionalStudyIDs = new List<AdditionalStudyID>();

                                PatientHelper myPatHelper = new PatientHelper();
                                // dadp is not saved itself. Its ClinicPID, StudyPID and PublicID
                                // are passed as separate values, along with an empty list of
                                // additional study IDs.
                                insertID = myPatHelper.SaveImportedPatient(dp, da, dadp.ClinicPID, dadp.StudyPID, dadp.PublicID, AdditionalStudyIDs, importedIDAsInt);
                            }
                        }
                    }
                }

                // Row messages are recorded under "patient" and matched to the sheet name ignoring
                // case. For example, two skipped rows and no flagged errors give ErrorInfo 1 and
                // Status 1.
                if (tList.Count(x => x.sheetname.Equals(myHelpStruct.SheetName, StringComparison.OrdinalIgnoreCase)) > 0)
                {
                    PatientErrorInfo = 1;

                    if (tList.Where(x => x.sheetname.Equals(myHelpStruct.SheetName, StringComparison.OrdinalIgnoreCase))
                        .Count(y => y.AdditionalComment_IsError) > 0)
                    {
                        PatientStatus = 2;
                    }
                    else PatientStatus = 1;
                }
                else
                {
                    PatientStatus = 1;
                    PatientErrorInfo = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure marks the sheet as failed and records the exception message, or
                // "n.c." when the message is empty. The inner catch ensures that recording the
                // failure cannot throw.
                try
                {
                    PatientErrorInfo = 1;
                    PatientStatus = 2;
                    if (tList == null) tList = new List<TypeCheckStruct>();
                    tList.Add(new TypeCheckStruct
                    {
                        sheetname = "patient",
                        AdditionalComment = string.IsNullOrEmpty(ex.Message) ? "n.c." : ex.Message,
                        AdditionalComment_IsError = true
                    });
                }
                catch
                { }
            }

            myHelpStruct = null;

            try
            {
                // Removes the processed sheet from the open workbook, ignoring any failure. This
                // runs after the loop or after a caught exception, but not after the early returns
                // above.
                ws.Delete();
            }
            catch
            { }

            return iLoop;
        }
    }
}
