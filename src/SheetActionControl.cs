/*
 * Shows small images of the sheets on either side of the current one, with buttons that only raise
 * events for insert, delete, clear, export and move. The owner subscribes to the events and does
 * the work. `SetCurrent` stores the index and redraws. Images are read from `DataManager` only at
 * that moment, so `SetCurrent` must be called again after the sheet list changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HandNotes {
	public partial class SheetActionControl : UserControl {
		public delegate void ClearSheetEventHandler();
		public event ClearSheetEventHandler ClearSheetClicked;

		public delegate void InsertSheetEventHandler();
		public event InsertSheetEventHandler InsertSheetClicked;

		public delegate void DeleteSheetEventHandler();
		public event DeleteSheetEventHandler DeleteSheetClicked;

		public delegate void ExportSheetEventHandler();
		public event ExportSheetEventHandler ExportSheetClicked;

		/// <summary>
		/// The left button passes false and the right button passes true.
		/// </summary>
		public delegate void MoveSheetEventHandler(bool direction);
		public event MoveSheetEventHandler MoveSheetClicked;

		/// <summary>
		/// Index of the current sheet; the images show `middle - 1` and `middle + 1`.
		/// </summary>
		private int middle;

		#region Init
		public SheetActionControl() {
			InitializeComponent();
			LokalizeForm();
		}

		/// <summary>
		/// Replaces the designer texts with `LanguageManager` lookups; it can be called again to
		/// relabel the control.
		/// </summary>
		public void LokalizeForm() {
			BTN_clear.Text = LanguageManager.GetText("Clear");
			BTN_delete.Text = LanguageManager.GetText("Delete");
			BTN_insert.Text = LanguageManager.GetText("Insert");
			LBL_move.Text = LanguageManager.GetText("Move");
			BTN_export.Text = LanguageManager.GetText("Export");
			LBL_header.Text = LanguageManager.GetText("Sheet action");
		}
		#endregion

		public void SetCurrent(int id) {
			middle = id;
			Redraw();
		}

		/// <summary>
		/// With 3 sheets and middle 0, `PB_first` is hidden and `PB_third` shows sheet 1. With
		/// middle 2, only `PB_first` shows, with sheet 1.
		/// </summary>
		private void Redraw() {
			if (middle - 1 >= 0) {
				PB_first.Visible = true; PB_first.Image = DataManager.SheetsGet(middle - 1).Image(PB_first.Size, false, true, false);
			} else { PB_first.Visible = false; }

			if (middle + 1 < DataManager.SheetsCount) {
				PB_third.Visible = true; PB_third.Image = DataManager.SheetsGet(middle + 1).Image(PB_third.Size, false, true, false);
			} else { PB_third.Visible = false; }
		}

		private void BTN_insert_Click(object sender, EventArgs e) {
			// With no subscriber the click does nothing; the other buttons work the same way.
			if (InsertSheetClicked != null) { InsertSheetClicked(); }
		}

		private void BTN_delete_Click(object sender, EventArgs e) {
			if (DeleteSheetClicked != null) { DeleteSheetClicked(); }
		}

		private void BTN_clear_Click(object sender, EventArgs e) {
			if (ClearSheetClicked != null) { ClearSheetClicked(); }
		}

		private void BTN_moveleft_Click(object sender, EventArgs e) {
			if (MoveSheetClicked != null) { MoveSheetClicked(false); }
		}

		private void BTN_moveright_Click(object sender, EventArgs e) {
			if (MoveSheetClicked != null) { MoveSheetClicked(true); }
		}

		private void BTN_export_Click(object sender, EventArgs e) {
			if (ExportSheetClicked != null) { ExportSheetClicked(); }
		}
	}
}
