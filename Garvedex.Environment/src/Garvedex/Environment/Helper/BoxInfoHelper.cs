/*
 * Loads a storage box and the aliquots stored in it, then works out which row/column slots are
 * free and which hold more than one aliquot. The DataBioBoxes constructor, SetBox and Update set
 * Box and call Initialize, which reloads the aliquots from the database and rebuilds both slot
 * lists. The placed and not-placed views are filtered from the loaded list on each read. The
 * BoxData constructor only copies box fields, so it leaves BoxAliquots null and the slot lists
 * empty until SetBox or Update runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garvedex.Data;
using Garvedex.Environment.GarvedexObjects;
using Garvedex.Global;

namespace Garvedex.Environment.Helper
{
	public class BoxInfoHelper
	{
		public DataBioBoxes Box { get; set; }
		public List<Aliquot> BoxAliquots { get; set; }

		public List<Aliquot> PlacedAliquots { get => BoxAliquots.Where(a => !string.IsNullOrEmpty(a.PlaceName)).ToList(); }
		public List<Aliquot> NotPlacedAliquots { get => BoxAliquots.Where(a => string.IsNullOrEmpty(a.PlaceName)).ToList(); }
		/// <summary>
		/// An aliquot with Row or Column set to -1 never matches any slot in SetAvailableSpace, so
		/// it counts toward neither the free nor the double-placed slots.
		/// </summary>
		public List<Aliquot> MissingRowColumnAliquots { get => PlacedAliquots.Where(a => a.Row == -1 || a.Column == -1).ToList(); }

		/// <summary>
		/// These hold (row, column) pairs and are filled only by SetAvailableSpace. The public
		/// properties return array copies of them.
		/// </summary>
		private List<Tuple<int, int>> m_availablePlace = new List<Tuple<int, int>>();
		private List<Tuple<int, int>> m_doublePlaced = new List<Tuple<int, int>>();

		public Tuple<int, int>[] AvailablePlace { get => m_availablePlace.ToArray(); }
		public Tuple<int, int>[] DoublePlaced { get => m_doublePlaced.ToArray(); }
		/// <summary>
		/// IsFull comes from the slot scan, not from Box.IsFull. A box with zero rows or columns
		/// has no free slot, so it reads as full.
		/// </summary>
		public bool IsFull { get => m_availablePlace.Count() == 0; }
		public bool IsEmpty { get => ((this.BoxAliquots?.Count ?? 0) == 0); }
		/// <summary>
		/// For example, a box with 8 columns and 12 rows gives 96. A null Box gives 0.
		/// </summary>
		public int MaxAliquotAmount { get => (Box?.AmountBoxColumns ?? 0 ) * (Box?.AmountBoxRows ?? 0); }
		public BoxInfoHelper()
		{

		}

		public BoxInfoHelper(DataBioBoxes box)
		{
			this.Box = box;
			this.Initialize();
		}
		/// <summary>
		/// The box fields are copied, but Initialize is not called, so the aliquots and the slot
		/// lists stay unloaded.
		/// </summary>
		public BoxInfoHelper(BoxData box)
		{
			Box = new DataBioBoxes() {
				AmountBoxColumns = box.AmountBoxColumns,
				AmountBoxRows = box.AmountBoxRows,
				BoxName = box.BoxName,
				BoxID = box.BoxID,
				BoxType = box.BoxType,
				Image = box.Image,
				IsActive = box.IsActive,
				IsEditable = box.IsEditable,
				IsFull = box.IsFull,
				LocationID = box.LocationID,
				RackID = box.RackID
			};
		}

		public void SetBox(int id)
		{
			// If no box matches, FirstOrDefault yields null, and Initialize then clears the
			// aliquots and both slot lists.
			this.Box = GarvedexRepository.Instance.Boxes.Where(b => b.BoxID == id).FirstOrDefault();
			this.Initialize();
		}

		public void SetBox(string name)
		{
			this.Box = GarvedexRepository.Instance.Boxes.Where(b => b.BoxName == name).FirstOrDefault();
			this.Initialize();
		}

		public void Update()
		{
			// This reads the BoxID of the current Box, so Box must already be set.
			this.Box = GarvedexRepository.Instance.Boxes.Where(b => b.BoxID == this.Box.BoxID).FirstOrDefault();
			this.Initialize();
		}

		/// <summary>
		/// Any aliquot other than aID counts as occupying the slot. That lets an aliquot re-check
		/// its own position and still get true.
		/// </summary>
		public bool IsPlaceFree(int row, int col, int aID)
		{
			Aliquot aliquot = BoxAliquots.Where(a => a.Row == row && a.Column == col && a.AliquotID != aID).FirstOrDefault();
			return aliquot == null;
		}

		public bool IsPlaceNameFree(string pName, int aID)
		{
			Aliquot aliquot = BoxAliquots.Where(a => a.PlaceName == pName && a.AliquotID != aID).FirstOrDefault();
			return aliquot == null;
		}

		/// <summary>
		/// Bounds are zero-based: with 8 rows, rows 0 to 7 pass and row 8 fails.
		/// </summary>
		public bool IsWithinBox(int rowInt, int columnInt)
		{
			return rowInt >= 0
																&& columnInt >= 0
																&& this.Box.AmountBoxColumns > columnInt
																&& this.Box.AmountBoxRows > rowInt;
		}

		private void Initialize()
		{
			// A name or ID that matches no box leaves no aliquots and no slots.
			if (this.Box == null)
			{
				this.BoxAliquots = null;
				m_availablePlace.Clear();
				m_doublePlaced.Clear();
				return;
			}
			this.SetAliquots();
			this.SetAvailableSpace();
		}

		private void SetAliquots()
		{
			using (new EntityFactory().CreateEntities())
			{
				this.BoxAliquots = new List<Aliquot>();
				LaboratoryHelper lHelper = new LaboratoryHelper();

				// Only the box ID is passed as a real value. The other arguments are null or -1.
				var aliquotsSP = lHelper.GetAliquotsFromDataBase(null, null, null, -1, -1, -1, this.Box.BoxID);
				LaboratoryHelper.FillAliquotsSP(this.BoxAliquots, aliquotsSP);
			}
		}

		/// <summary>
		/// This delegates to BoxHelper for the current Box. The meaning of the returned codes is
		/// defined there.
		/// </summary>
		public int CheckBox()
		{
			return BoxHelper.CheckBox(this.Box);
		}

		public int CheckRowsColumns()
		{
			return BoxHelper.CheckRowsColumns(this.Box);
		}

		public int CheckLocation()
		{
			return BoxHelper.CheckLocation(this.Box);
		}

		private void SetAvailableSpace()
		{
			m_availablePlace.Clear();
			m_doublePlaced.Clear();

			for (int row = 0; row < Box.AmountBoxRows; row++)
			{

				Console.WriteLine("Row:" + row);

				for (int col = 0; col < Box.AmountBoxColumns; col++)
				{
					Console.WriteLine("Col:" + col);

					// Each slot is classified by its count: 0 aliquots adds it to the free list, 2
					// or more adds it to the double-placed list, and exactly 1 adds it to neither.
					var aliquots = BoxAliquots.Where(x => x.Row == row && x.Column == col).ToList();
					if (aliquots.Count == 0)
						m_availablePlace.Add(new Tuple<int, int>(row, col));
					else if (aliquots.Count > 1)
						m_doublePlaced.Add(new Tuple<int, int>(row, col));
					}
			}
		}
	}
}
