/*
 * Reads storage locations row by row from an Excel worksheet and stores each one as a
 * LookupBioLocations record in its own entity context. It then calls CreateLocationWithTowersRacks
 * to build that location's towers and racks. The Obsolete attribute with error set to true makes
 * any call to this method a compile error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Garvedex.Data;
using Garvedex.Environment;
using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace Garvedex.ViewModels
{
    public partial class ImportModuleViewModel : INotifyPropertyChanged
    {
        [Obsolete("do not use aanymore", true)]
        private int ImportStorageLocations(Application excel, Worksheet ws)
        {
            // Progress step per row: with TotalCount 50, each row adds 2, so 50 rows reach 100.
            double f = 100f / TotalCount;

            // Rows start at 2, so row 1 is never imported.
            var i = 2;

            // UsedRange.Rows.Count is read again on every pass, so the loop ends once i exceeds
            // the worksheet's used row count.
            while (i <= ws.UsedRange.Rows.Count)
            {
                Progress += f;

                // Columns A to N of the current row map to Place, Notes, Temperature, Building,
                // Floor, Room, Storage type, Towers, Tower naming, Racks per tower, Per-tower
                // naming, Racks, Rack naming and Imported ID.
                var a = ws.Range["A" + i, "A" + i];
                var b = ws.Range["B" + i, "B" + i];
                var c = ws.Range["C" + i, "C" + i];
                var d = ws.Range["D" + i, "D" + i];
                var e = ws.Range["E" + i, "E" + i];
                var fa = ws.Range["F" + i, "F" + i];
                var g = ws.Range["G" + i, "G" + i];
                var h = ws.Range["H" + i, "H" + i];
                var j = ws.Range["I" + i, "I" + i];
                var k = ws.Range["J" + i, "J" + i];
                var l = ws.Range["K" + i, "K" + i];
                var m = ws.Range["L" + i, "L" + i];
                var n = ws.Range["M" + i, "M" + i];
                var o = ws.Range["N" + i, "N" + i];

                // Each row gets its own context, which is disposed before the next row.
                using (var entities = m_entityFactory.CreateEntities())
                {
                    // Rows with an empty column A create nothing, but the loop still moves on.
                    if (!string.IsNullOrEmpty(a.Value2))
                    {
                        var p = entities.LookupBioLocations.Create();
                        if (c.Value2 != null)
                            p.Temperatur = c.Value2.ToString();
                        if (a.Value2 != null)
                            p.LocationPlace = a.Value2.ToString();
                        if (b.Value2 != null)
                            p.LocationNotes = b.Value2.ToString();

                        if (m.Value2 != null)
                        {
                            p.AmountRacks = Convert.ToInt32(m.Value2);
                            p.HasRacks = 1;
                        }
                        // Column J supplies the racks-per-tower count, under the same condition as
                        // the rack count.
                        if (m.Value2 != null)
                        {
                            p.AmountRacksPerTower = Convert.ToInt32(k.Value2);
                        }
                        if (h.Value2 != null)
                        {
                            p.AmountTowers = Convert.ToInt32(h.Value2);
                            p.HasTowers = 1;
                        }
                        if (d.Value2 != null)
                            p.Building = d.Value2.ToString();
                        if (e.Value2 != null)
                            p.Floor = e.Value2.ToString();
                        p.LastChangeDate = DateTime.Now;

                        if (n.Value2 != null)
                            p.NamingRacks = n.Value2.ToString();
                        if (l.Value2 != null)
                            p.NamingRacksPerTower = l.Value2.ToString();
                        if (fa.Value2 != null)
                            p.Room = fa.Value2.ToString();
                        if (g.Value2 != null)
                        {
                            p.StorageTypeID = Convert.ToInt32(g.Value2);
                        }

                        if (j.Value2 != null)
                            p.TowerNaming = j.Value2.ToString();
                        p.UserId = -1;

                        if (o.Value2 != null)
                            p.ImportedID = Convert.ToInt32(o.Value2);

                        entities.LookupBioLocations.Add(p);
                        // Saving here comes before the ID lookup below, so the new location is
                        // already in the table when the highest ID is read.
                        entities.SaveChanges();

                        // The highest LocationID is taken as the ID of the row just saved.
                        var lastid = entities.LookupBioLocations.Max(r => r.LocationID);

                        // Rack naming comes from column L when HasRacks is 1, otherwise from
                        // column K; NamingAlphabetic maps to 1, NamingRoman to 2, anything else to
                        // 0.
                        var amount = (p.HasRacks == 1) ? p.NamingRacks : p.NamingRacksPerTower;
                        int t = 0;
                        if (amount == NamingAlphabetic)
                            t = 1;
                        if (amount == NamingRoman)
                            t = 2;

                        // Tower naming uses the same mapping: alphabetic 1, Roman 2, otherwise 0.
                        int namingtowertype = (p.TowerNaming == NamingAlphabetic) ? 1 : (p.TowerNaming == NamingRoman) ? 2 : 0;

                        // With towers, the racks-per-tower count is passed; without towers, the
                        // total rack count is passed.
                        int result =
                            entities.CreateLocationWithTowersRacks(lastid, p.HasTowers.GetValueOrDefault(), p.AmountTowers.GetValueOrDefault(),
                                namingtowertype,
                                (p.HasTowers == 1) ? p.AmountRacksPerTower : p.AmountRacks, t);

                        entities.SaveChanges();

                    }
                  
                }

                i++;
            }
            // Returns the first row index past the loop: a sheet with 10 used rows returns 11, and
            // an empty sheet returns 2.
            return i;
        }
    }
}
