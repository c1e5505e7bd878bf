/*
 * Holds the aliquot Excel column lookup rows, filtered by the milk setting, and writes changes to
 * their selection and order back to the database. The constructor loads two separate copies of the
 * rows: one that the view edits and one kept as a snapshot. The view edits through the
 * ExcelColumnsAliquot property and InsertExcelColumn, which change IsSelected and Sort on the
 * edited entities. SaveExcelColumnAliquotChanges compares edited rows with the snapshot, copies
 * changed values onto freshly loaded entities, saves, and reloads both copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garvedex.Data;
using Garvedex.Environment;
using Garvedex.Global;

namespace Garvedex.ViewModels
{
    public class ExcelColumnsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

        private EntityFactory m_entityFactory;

        /// <summary>
        /// Rows the view edits. The getter builds a new filtered list on each call, but it holds
        /// these same objects, so setting Sort or IsSelected on its items changes these rows.
        /// </summary>
        private List<LookUpExcelColumnsAliquot> m_excelColumnsAliquot = new List<LookUpExcelColumnsAliquot>();
        /// <summary>
        /// Snapshot from the last load, used only to find which values changed.
        /// </summary>
        private List<LookUpExcelColumnsAliquot> m_excelColumnsAliquotOld = new List<LookUpExcelColumnsAliquot>();

        public ExcelColumnsViewModel()
        {
            m_entityFactory = new EntityFactory();
            LoadExcelColumns();
        }

        public void LoadExcelColumns()
        {
            using (var _entities = m_entityFactory.CreateEntities())
            {
                ExcelColumnsAliquot = _entities.LookUpExcelColumnsAliquot.ToList();
            }

            // A second context gives distinct entity objects, so edits to the working rows leave
            // this snapshot unchanged.
            using (var _entities = m_entityFactory.CreateEntities())
            {
                m_excelColumnsAliquotOld = _entities.LookUpExcelColumnsAliquot.ToList();
            }
        }



        public List<LookUpExcelColumnsAliquot> ExcelColumnsAliquot
        {
            get
            {
                // The milk view shows rows with MilkView_Int 1 or 2; the other view shows every
                // row except those with 1.
                if (Garvedex.Global.Definintions.Instance.IsMilk)
                {
                    return m_excelColumnsAliquot.Where(x => x.MilkView_Int == 1 || x.MilkView_Int == 2).OrderBy(s => s.Sort).ToList();
                }
                else
                {
                    return m_excelColumnsAliquot.Where(x => x.MilkView_Int != 1).OrderBy(s => s.Sort).ToList();
                }
            }

            set
            {
                // This compares references, so passing back the same list instance neither
                // replaces the rows nor raises PropertyChanged.
                if (value != m_excelColumnsAliquot)
                {
                    m_excelColumnsAliquot = value;
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ExcelColumnsAliquot"));
                }
            }
        }

        public bool SaveExcelColumnAliquotChanges()
        {
            try
            {
                using (var _entities = m_entityFactory.CreateEntities())
                {
                    _entities.LookUpExcelColumnsAliquot.ToList().ForEach(s =>
                    {
                        var oldExcelColHead = m_excelColumnsAliquotOld.Where(b => b.ExcelColumnID == s.ExcelColumnID).FirstOrDefault();
                        var newExcelColHead = m_excelColumnsAliquot.Where(b => b.ExcelColumnID == s.ExcelColumnID).FirstOrDefault();

                        // Only values that differ from the snapshot are copied onto the fresh
                        // entity.
                        if (oldExcelColHead.IsSelected != newExcelColHead.IsSelected)
                            s.IsSelected = newExcelColHead.IsSelected;

                        if (oldExcelColHead.Sort != newExcelColHead.Sort)
                            s.Sort = newExcelColHead.Sort;
                    });
                    _entities.SaveChanges();
                }
                // Reloading makes the snapshot match what was just saved.
                LoadExcelColumns();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the database or from matching a row in either list, is
                // logged and reported as false.
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Moves the row at rowIndex to index, both counted in the shown (filtered) list, and
        /// renumbers Sort from 0 in the new order. Hidden columns keep the places they stood at in
        /// the whole order, so the other view (milk or not) keeps its own order; the shown columns
        /// fill the other places. Columns 10 to 14 with 12 hidden show [10, 11, 13, 14]; moving row
        /// 0 to row 2 shows [11, 13, 10, 14] and leaves 12 at Sort 2.
        /// </summary>
        public void InsertExcelColumn(int rowIndex, int index)
        {
            // This is a new list, so reordering it leaves m_excelColumnsAliquot untouched; only
            // the Sort values written below change the stored order.
            List<LookUpExcelColumnsAliquot> shown = ExcelColumnsAliquot;
            if (rowIndex < 0 || index < 0 || rowIndex >= shown.Count || index >= shown.Count)
                return;

            if (rowIndex == index)
                return;

            LookUpExcelColumnsAliquot column = shown[rowIndex];
            shown.RemoveAt(rowIndex);
            shown.Insert(index, column);

            List<LookUpExcelColumnsAliquot> all = m_excelColumnsAliquot.OrderBy(s => s.Sort).ToList();
            int next = 0;
            for (int i = 0; i < all.Count; i++)
            {
                if (shown.Contains(all[i]))
                    all[i] = shown[next++];
            }

            for (int i = 0; i < all.Count; i++)
            {
                all[i].Sort = i;
            }

            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ExcelColumnsAliquot"));
        }
    }
}
