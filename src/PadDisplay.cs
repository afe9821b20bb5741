/*
 * A user control that shows one sheet of the current pad, records pen strokes on it and hosts a
 * set of panels, of which at most one is shown at a time. Redraw renders the visible sheet into
 * the off-screen buffer image and adds the page counter and pad name. OnPaint either copies that
 * buffer or, while a stroke is being drawn, paints only that stroke. The mouse handlers build a
 * LineSet from press to release, store it on the sheet, and then either paint it straight into the
 * buffer or rebuild the buffer with Redraw. The navigation methods move visibleSheetID, create
 * sheets where needed and save the index in ConfigManager.LastSheetNum.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OpenNETCF.WindowsCE;
using HandNotes.Core;
using HandNotes.Controls;
using InTheHand.Media;

namespace HandNotes {
  public class PadDisplay : System.Windows.Forms.UserControl {
    /// <summary>
    /// The stroke in progress, or null when no stroke is under way. Page changes set it to null, so
    /// a stroke cut off by one is dropped: Sheet_MouseUp then returns early.
    /// </summary>
    private HandNotes.Core.LineSet lineset;
    /// <summary>
    /// Rendered image of the visible sheet. Redraw disposes it and builds a new one; Sheet_MouseUp
    /// paints finished pen strokes into it.
    /// </summary>
    private System.Drawing.Image buffer;
    private HandNotes.Controls.NavigationBar navigationBar1;
    private HandNotes.Controls.ToolBar toolBar1;
    private HandNotes.Controls.SheetsOverview sheetsOverview1;
    private HandNotes.Controls.Mover mover1;
    private HandNotes.Controls.QuickControls quickControls1;
    private HandNotes.Controls.SheetModification sheetModification1;
    private HandNotes.Controls.Actions actions1;
    private HandNotes.Controls.SendMail sendMail1;
    private HandNotes.Controls.AlarmAppointment alarmAppointment1;
    private bool showstatistics = false;
    /// <summary>
    /// Backed by ConfigManager.LastThickness rather than by a field, so CreateLineset reads the
    /// current setting each time a pen stroke starts.
    /// </summary>
    public Pad.PenThicknesses Thickness {
      get { return ConfigManager.LastThickness; }
      set { ConfigManager.LastThickness = value; }
    }
    /// <summary>
    /// Redraw overwrites this with the page counter before drawing it. For example, index 2 of 5
    /// sheets gives "3/5".
    /// </summary>
    private string bottomtext = "";
    /// <summary>
    /// Zero-based index into DataManager.CurrentPad.
    /// </summary>
    private int visibleSheetID;
    private Pad.PenModes mode;
    #region Standard-Code
    private System.ComponentModel.IContainer components;
    #endregion
    public PadDisplay() {
      InitializeComponent();	
      // Redraw returns at once if no pad is loaded yet.
      Redraw();
    }
    /// <summary>
    /// Casts every child control to PadDisplayControl, so any control added through AddControl must
    /// derive from it or the cast throws InvalidCastException.
    /// </summary>
    public void Localize() {
      for (int i = 0; i < Controls.Count; i++) {
        ((PadDisplayControl)Controls[i]).Localize();
      }
    }
    /// <summary>
    /// Guarantees the pad has at least one sheet, adding one with the configured default color and
    /// style, then shows index 0.
    /// </summary>
    public void First() {
      if (DataManager.CurrentPad.Count == 0) {
        Sheet newsheet = new Sheet();
        newsheet.BackColor = ConfigManager.StdSheetColor;
        newsheet.Style = ConfigManager.StdSheetStyle;
        newsheet.OwnerPad = DataManager.CurrentPadName;
        DataManager.CurrentPad.Add(newsheet);
      }
      lineset = null;
      visibleSheetID = 0;
      Redraw();
    }
    public void Last() {
      if (DataManager.CurrentPad.Count == 0) {
        First();
        return;
      }
      lineset = null;
      visibleSheetID = DataManager.CurrentPad.Count - 1;
      Redraw();
    }
    /// <summary>
    /// On the last sheet, moves forward only if that sheet has content: it appends a new sheet with
    /// the same color and style. For example, with 3 sheets and index 2, the pad grows to 4 sheets
    /// and index 3 is shown. An empty last sheet just beeps. LastSheetNum is saved on every path.
    /// </summary>
    public void Next() {
      lineset = null;
      if (visibleSheetID == DataManager.CurrentPad.Count - 1) {
        if (VisibleSheet.HasContent) {
          // auto create new sheet at end
          Sheet newsheet = new Sheet();
          newsheet.BackColor = VisibleSheet.BackColor;
          newsheet.Style = VisibleSheet.Style;
          newsheet.OwnerPad = DataManager.CurrentPadName;
          DataManager.CurrentPad.Add(newsheet);
          visibleSheetID++;
          Redraw();
        }
        else {
          SystemSounds.Beep.Play();
        }
      }
      else {
        visibleSheetID++;
        Redraw();
      }
      ConfigManager.LastSheetNum = visibleSheetID;
    }
    public void Previous() {
      lineset = null;
      if (visibleSheetID > 0) {
        visibleSheetID--;
        ConfigManager.LastSheetNum = visibleSheetID;
        Redraw();
      }
      else {
        SoundManager.ErrorBeep();
      }
    }
    /// <summary>
    /// Redraws only if the sheet reports that something was undone.
    /// </summary>
    public void Undo() {
      if (VisibleSheet.Undo()) {
        Redraw();
      }
      else {
        SoundManager.ErrorBeep();
      }
    }
    /// <summary>
    /// Refuses on an empty sheet. Otherwise it inserts the new sheet directly after the current one
    /// and shows it. For example, at index 1 of 3 the new sheet becomes index 2 and the old index 2
    /// moves to 3.
    /// </summary>
    public void Insert() {
      if (visibleSheetID < 0 || visibleSheetID >= DataManager.CurrentPad.Count || !VisibleSheet.HasContent) {
        SoundManager.ErrorBeep();
        return;
      }
      lineset = null;
      Sheet newsheet = new Sheet();
      newsheet.BackColor = VisibleSheet.BackColor;
      newsheet.Style = VisibleSheet.Style;
      newsheet.OwnerPad = DataManager.CurrentPadName;
      visibleSheetID++;
      DataManager.CurrentPad.Insert(visibleSheetID, newsheet);
      Redraw();
      ConfigManager.LastSheetNum = visibleSheetID;
    }
    /// <summary>
    /// Moves the current sheet one place toward the front and follows it. At index 0 the target
    /// passed to Move is -1, and the shown index is clamped back to 0.
    /// </summary>
    public void MoveLeft() {
      if (visibleSheetID < 0 || visibleSheetID >= DataManager.CurrentPad.Count) {
        return;
      }
      DataManager.CurrentPad.Move(visibleSheetID, visibleSheetID - 1);
      visibleSheetID--;
      if (visibleSheetID < 0) {
        visibleSheetID = 0;
      }
      Redraw();
      ConfigManager.LastSheetNum = visibleSheetID;
    }
    /// <summary>
    /// Mirror of MoveLeft. Moving past the end is clamped to the last index.
    /// </summary>
    public void MoveRight() {
      if (visibleSheetID < 0 || visibleSheetID >= DataManager.CurrentPad.Count) {
        return;
      }
      DataManager.CurrentPad.Move(visibleSheetID, visibleSheetID + 1);
      visibleSheetID++;
      if (visibleSheetID >= DataManager.CurrentPad.Count) {
        visibleSheetID = DataManager.CurrentPad.Count - 1;
      }
      Redraw();
      ConfigManager.LastSheetNum = visibleSheetID;
    }
    /// <summary>
    /// After removal the index is clamped to the new last sheet. Deleting the only sheet leaves
    /// Count 0 and index -1. The VisibleSheet read below then adds a fresh default sheet and resets
    /// the index to 0, so the getter call is what matters, not the unused local.
    /// </summary>
    public void Delete() {
      if (visibleSheetID < 0 || visibleSheetID >= DataManager.CurrentPad.Count) {
        return;
      }
      DataManager.CurrentPad.RemoveAt(visibleSheetID);
      if (visibleSheetID >= DataManager.CurrentPad.Count) {
        visibleSheetID = DataManager.CurrentPad.Count - 1;
      }
      if (DataManager.CurrentPad.Count == 0) {
        Sheet newsheet = VisibleSheet;
      }
      Redraw();
      ConfigManager.LastSheetNum = visibleSheetID;
    }
    /// <summary>
    /// The VisibleSheet read plays the same role as in Delete: an empty pad gets a sheet again
    /// before the index is clamped.
    /// </summary>
    public void ClearPad() {
      VisibleSheet.Clear();
      lineset = null;
      if (DataManager.CurrentPad.Count == 0) {
        Sheet newsheet = VisibleSheet;
      }
      if (visibleSheetID > DataManager.CurrentPad.Count - 1) {
        visibleSheetID = DataManager.CurrentPad.Count - 1;
      }
      Redraw();
    }
    /// <summary>
    /// The mail panel is built on first use, then shown alone.
    /// </summary>
    public void SendMail() {
      if (sendMail1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        sendMail1 = new HandNotes.Controls.SendMail();
        AddControl(sendMail1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide(); 
      }
      HideAllControls();
      sendMail1.Visible = true;
    }
    public bool ShowStatistics {
      get {
        return showstatistics;
      }
      set {
        showstatistics = value;
        Redraw();
      }
    }
    public string BottomText {
      get {
        return bottomtext;
      }
      set {
        bottomtext = value;
        Redraw();
      }
    }
    public int VisibleSheetID {
      get {
        return visibleSheetID;
      }
      // An index outside the pad falls back to 0. For example, 7 on a 5-sheet pad shows the first
      // sheet.
      set {
        if (value >= 0 && value <= DataManager.CurrentPad.Count - 1) {
          visibleSheetID = value;
        }
        else {
          visibleSheetID = 0;
        }
        Redraw();
      }
    }
    /// <summary>
    /// Always yields a sheet. An empty pad gets a new default sheet and index 0. A non-empty pad
    /// with an out-of-range index returns the last sheet but leaves visibleSheetID unchanged.
    /// </summary>
    public Sheet VisibleSheet {
      get {
        if (DataManager.CurrentPad.Count > 0 && visibleSheetID >= 0 && visibleSheetID < DataManager.CurrentPad.Count) {
          return DataManager.CurrentPad[visibleSheetID];
        }
        else {
          if (DataManager.CurrentPad.Count == 0) {
            Sheet newsheet = new Sheet();
            newsheet.BackColor = ConfigManager.StdSheetColor;
            newsheet.Style = ConfigManager.StdSheetStyle;
            newsheet.OwnerPad = DataManager.CurrentPadName;
            DataManager.CurrentPad.Add(newsheet);
            visibleSheetID = 0;
          }
          return DataManager.CurrentPad[DataManager.CurrentPad.Count - 1];
        }
      }
    }
    public Sheet.SheetStyles Style {
      get {
        return VisibleSheet.Style;
      }
      set {
        VisibleSheet.Style = value;
        Redraw();
      }
    }
    /// <summary>
    /// Only invalidates, because the mode affects just the notice overlay and strokes started
    /// afterwards, not the buffer.
    /// </summary>
    public Pad.PenModes Mode {
      get { return mode; }
      set {
        mode = value;
        Invalidate();
      }
    }
    /// <summary>
    /// The control's background color is that of the visible sheet, so setting it recolors the
    /// sheet and rebuilds the buffer.
    /// </summary>
    public override Color BackColor {
      get {
        return VisibleSheet.BackColor;
      }
      set {
        VisibleSheet.BackColor = value;
        Redraw();
      }
    }
    protected override void OnPaint(PaintEventArgs e) {
      #region Linienset mit aktuellem Stift zeichen      
      // A stroke needs at least two points for DrawLines. Until then, and when no stroke is
      // active, the buffer is shown instead.
      if (lineset != null && lineset.Count > 1) {
        Point[] rl = lineset.ToArray();
        if (lineset.RubberMode == true) {
          // Rubber strokes are drawn in the sheet's background color, which covers what lies
          // beneath them.
          e.Graphics.DrawLines(new Pen(VisibleSheet.BackColor, VisibleSheet.RubberThickness), rl);
        }
        else if (lineset.MarkerMode == true) {
          e.Graphics.DrawLines(new Pen(VisibleSheet.MarkerColor, VisibleSheet.MarkerThickness), rl);
        }
        else {
          Color drawcol = lineset.MyColor;
          int size = (int)lineset.ThicknessValue;
          if (rl.Length > 0) {
            // A filled circle at the first point gives the pen stroke a round start as wide as the
            // line.
            e.Graphics.FillEllipse(new SolidBrush(drawcol), rl[0].X - size / 2, rl[0].Y - size / 2, size, size);
          }
          e.Graphics.DrawLines(new Pen(drawcol, size), rl);
        }
      }
      else {
        e.Graphics.DrawImage(buffer, 0, 0);
      }
      #endregion
      #region Mode zeichen
      // The mode notice is centered on the bottom edge: a red box with a black frame, sized by
      // MeasureString, with white text.
      if (Mode == Pad.PenModes.TipEx || Mode == Pad.PenModes.Marker) {
        string notice = "! " + ConfigManager.myLanguageManager.Translate("Rubber mode") + " !";
        if (Mode == Pad.PenModes.Marker) {
          notice = "! " + ConfigManager.myLanguageManager.Translate("Marker mode") + " !";
        }
        Font fontnotice = new Font(FontFamily.GenericMonospace, 12, FontStyle.Bold);
        SizeF msnotice = e.Graphics.MeasureString(notice, fontnotice);
        e.Graphics.FillRectangle(new SolidBrush(Color.Red),
                (int)(Width - msnotice.Width)/2,
                Height - (int)msnotice.Height,
                                 (int)msnotice.Width, (int)msnotice.Height);
        e.Graphics.DrawRectangle(new Pen(Color.Black),
          (int)(Width - msnotice.Width) / 2,
          Height - (int)msnotice.Height,
                                 (int)msnotice.Width, (int)msnotice.Height);
        e.Graphics.DrawString(notice, fontnotice, new SolidBrush(Color.White),
                              (int)(Width - msnotice.Width)/2, Height - (int)(msnotice.Height));
        fontnotice.Dispose();
      }
      #endregion
      #region Statistics
      // Counts the strokes of the visible sheet and their points, and shows them in a box at the
      // bottom left.
      if (showstatistics) {
        int pointcount = 0;
        int polycount = 0;
        if (VisibleSheet != null) {
          for (int i = 0; i < VisibleSheet.Count; i++) {
            pointcount += VisibleSheet[i].ToArray().Length;
          }
          polycount = VisibleSheet.Count;
        }
        string ms = polycount + " " + ConfigManager.myLanguageManager.Translate("Polygons") + " - " + pointcount + " " + ConfigManager.myLanguageManager.Translate("Points");
        Font font = new Font(FontFamily.GenericMonospace, 8, FontStyle.Bold);
        SizeF sz = e.Graphics.MeasureString(ms, font);
        e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(200, 100, 50)), 0, Height - (int)sz.Height, (int)sz.Width, (int)sz.Height);
        e.Graphics.DrawString(ms, font, new SolidBrush(Color.Black), 0, Height - sz.Height);
        e.Graphics.DrawRectangle(new Pen(Color.Black), -1, Height - (int)sz.Height, (int)sz.Width, (int)sz.Height + 2);
        font.Dispose();        
      }
      #endregion
      base.OnPaint(e);
    }
    /// <summary>
    /// Paints no background; everything visible comes from OnPaint.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) {
    }
    /// <summary>
    /// The arrow keys turn pages and open panels (see Main_KeyDown), so they reach the form as
    /// key presses instead of moving the focus between controls.
    /// </summary>
    protected override bool IsInputKey(Keys keyData) {
      return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
    }
    /// <summary>
    /// Rubber and marker strokes take color and width from the sheet when painted. A pen stroke
    /// copies ForeColor and Thickness at its start, so later changes don't alter it.
    /// </summary>
    private void CreateLineset(Point startpoint) {
      this.lineset = new LineSet(startpoint);
      if (Mode == Pad.PenModes.TipEx) {
        this.lineset.RubberMode = true;
        this.lineset.MarkerMode = false;
      }
      else if (Mode == Pad.PenModes.Marker) {
        this.lineset.RubberMode = false;
        this.lineset.MarkerMode = true;
      }
      else {
        this.lineset.MyColor = ForeColor;
        this.lineset.Thickness = Thickness;
      }
    }
    /// <summary>
    /// Touching the sheet closes any open panel and takes the focus back from it, so the arrow keys
    /// turn pages again; then the stroke starts.
    /// </summary>
    private void Sheet_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
      for (int i = 0; i < Controls.Count; i++) {
        if (Controls[i].Visible) {
          Controls[i].Visible = false;
        }
      }
      // Under Mono a hidden panel stays the active control and takes back any focus given to the
      // sheet, so it is taken out and put back first.
      Control panel = ActiveControl;
      if (panel != null) {
        Controls.Remove(panel);
        Controls.Add(panel);
      }
      this.Focus();
      CreateLineset(new Point(e.X, e.Y));
      this.Invalidate();
    }
    /// <summary>
    /// Points are added on every move while a stroke exists, whatever the button state.
    /// </summary>
    private void Sheet_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      if (lineset != null) {
        lineset.Add(new Point(e.X, e.Y)); // store new point
      }
      else if (e.Button != MouseButtons.None) {
        // A move with the pen down but no stroke started begins a new stroke at this point; a
        // mouse that only hovers draws nothing.
        CreateLineset(new Point(e.X, e.Y));
      }
      this.Invalidate();
    }
    /// <summary>
    /// The closing point is added so that a simple tap still has two points.
    /// </summary>
    private void Sheet_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
      if (lineset != null) {
        lineset.Add(new Point(e.X, e.Y)); // store new point
      } else {
        // The press went to a panel that closed before the release, so there is no stroke.
        return;
      }
      // The stroke is stored on the sheet before the buffer is updated.
      VisibleSheet.Add(lineset);
      Invalidate();
      // A pen stroke is painted into the existing buffer; rubber and marker strokes rebuild the
      // whole buffer with Redraw instead.
      if (lineset.RubberMode == false && lineset.MarkerMode == false) {
        // only if not rubber mode, making redraw unnecessary
        Graphics g = Graphics.FromImage(buffer);
        Color drawcol = lineset.MyColor;
        int size = (int)lineset.ThicknessValue;
        if (lineset.Count > 0) {
          // With antialiasing, a line one pixel wider in the color from GetAntiAliasColor is laid
          // under the stroke first. For example, a size-4 stroke gets a size-5 underlay.
          if (ConfigManager.useantialiasing) {
            // draw antialiasing line and shadow
            g.FillEllipse(new SolidBrush(VisibleSheet.GetAntiAliasColor(drawcol)), lineset.ToArray()[0].X - (size + 1) / 2, lineset.ToArray()[0].Y - (size + 1) / 2, size + 1, size + 1);
            g.DrawLines(new Pen(VisibleSheet.GetAntiAliasColor(drawcol), size + 1), lineset.ToArray());
          }
          // draw line
          g.FillEllipse(new SolidBrush(drawcol), lineset.ToArray()[0].X - size / 2, lineset.ToArray()[0].Y - size / 2, size, size);
          g.DrawLines(new Pen(drawcol, size), lineset.ToArray());
        }
        g.Dispose();
      } else {
        Redraw();
      }
      // Clearing the stroke makes OnPaint show the buffer again.
      lineset = null;
    }
    /// <summary>
    /// Rebuilds the buffer from the visible sheet. It draws the page counter at the bottom right
    /// and, when the open file is not the default database, the pad name centered at the top. A
    /// visible sheets overview is refreshed as well.
    /// </summary>
    public void Redraw() {
      if (DataManager.CurrentPad == null) {
        return;
      }
      if (sheetsOverview1 != null && sheetsOverview1.Visible == true) {
        sheetsOverview1.Refresh();
      }
      Cursor.Current = Cursors.WaitCursor; 
      Cursor.Show();
      this.bottomtext = (visibleSheetID + 1) + "/" + DataManager.CurrentPad.Count;
      if (buffer != null) {
        buffer.Dispose();
      }
      // Drawing positions below use the control's Width and Height, so they assume the sheet image
      // matches the control's size.
      buffer = VisibleSheet.Image(ConfigManager.useantialiasing, false);
      Graphics graph = Graphics.FromImage(buffer);
      Font font = new Font(FontFamily.GenericMonospace, 8.0F, FontStyle.Bold);
      if (BottomText.Length > 0) {
        SizeF size = graph.MeasureString(BottomText, font);
        graph.DrawString(BottomText, font, new SolidBrush(Color.Black), Width - size.Width, Height - size.Height);
      }      
      if (DataManager.CurrentFilename.Equals(DataManager.dbpath + DataManager.defaultdbfile) == false) {
        font = new Font(FontFamily.GenericSansSerif, 9.0F, FontStyle.Bold);
        SizeF size = graph.MeasureString(DataManager.CurrentPadName, font);
        graph.DrawString(DataManager.CurrentPadName, font, new SolidBrush(Color.Black), (Width - size.Width) / 2, 0);
      }
      font.Dispose();
      graph.Dispose();
      graph=null;
      Cursor.Current = Cursors.Default; 
      Cursor.Hide();
      Invalidate(); // do not Refresh - gets too slow
    }
    /// <summary>
    /// Panels start hidden. Sheet_Resize then recenters every child, including the new one, and
    /// redraws if the pad has sheets.
    /// </summary>
    private void AddControl(Control c) {
      c.Visible = false;
      Controls.Add(c);
      Sheet_Resize(null, new EventArgs());
    }
    /// <summary>
    /// Used before showing any panel, so at most one panel is visible at a time.
    /// </summary>
    private void HideAllControls() {
      for (int i = 0; i < Controls.Count; i++) {
        if (Controls[i].Visible) {
          Controls[i].Visible = false;
        }
      }
    }
    /// <summary>
    /// The toggle pattern: build the panel on first use with a wait cursor, then hide everything if
    /// it was visible, or show it alone. Hiding invalidates so the sheet shows again where the
    /// panel was.
    /// </summary>
    public void ToggleNavigationBar() {
      if (navigationBar1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        navigationBar1 = new NavigationBar();
        AddControl(navigationBar1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (navigationBar1.Visible == true) {
        HideAllControls();
        Invalidate();
      }
      else {
        HideAllControls();
        navigationBar1.Visible = true;
      }
    }
    public void ToggleToolBar() {
      if (toolBar1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        toolBar1 = new HandNotes.Controls.ToolBar();
        AddControl(toolBar1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (toolBar1.Visible == true) {
        HideAllControls();
        Invalidate();
      }
      else {
        HideAllControls();
        toolBar1.Visible = true;
      }
    }
    public void ToggleSheetsOverview() {
      if (sheetsOverview1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        sheetsOverview1 = new SheetsOverview();
        AddControl(sheetsOverview1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (sheetsOverview1.Visible == true) {
        HideAllControls();
        Invalidate();
      }
      else {
        // Showing the overview calls Redraw, which also refreshes the overview now that it is
        // visible.
        HideAllControls();
        sheetsOverview1.Visible = true;
        Redraw();
      }
    }
    /// <summary>
    /// Creates the overview on first access but leaves it hidden.
    /// </summary>
    public SheetsOverview SheetsOverview {
      get {
        if (sheetsOverview1 == null) {
          Cursor.Current = Cursors.WaitCursor; 
          Cursor.Show();
          sheetsOverview1 = new SheetsOverview();
          AddControl(sheetsOverview1);
          Cursor.Current = Cursors.Default; 
          Cursor.Hide();
        }
        return sheetsOverview1;
      }
    }
    /// <summary>
    /// False when the overview was never created.
    /// </summary>
    public bool SheetsOverviewVisible {
      get {
        if (sheetsOverview1 == null) {
          return false;
        }
        return sheetsOverview1.Visible;
      }
    }
    /// <summary>
    /// False when the alarm panel was never created.
    /// </summary>
    public bool AlarmEnterVisible {
      get {
        if (alarmAppointment1 == null) {
          return false;
        }
        return alarmAppointment1.Visible;
      }
    }
    public void ToggleMover() {
      if (mover1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        mover1 = new Mover();
        AddControl(mover1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (mover1.Visible == true) {
        HideAllControls();
        Invalidate();
      } else {					
        HideAllControls();
        mover1.Visible = true;
      }
    }
    public void ToggleQuickControls() {
      if (quickControls1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        quickControls1 = new QuickControls();
        AddControl(quickControls1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (quickControls1.Visible == true) {
        HideAllControls();
        Invalidate();
      } else {
        HideAllControls();
        quickControls1.Visible = true;
      }
    }
    public void ToggleSheetModifications() {
      if (sheetModification1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        sheetModification1 = new SheetModification();
        AddControl(sheetModification1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (sheetModification1.Visible == true) {
        HideAllControls();
        Invalidate();
      } else {
        HideAllControls();
        sheetModification1.Visible = true;
      }
    }
    public void ToggleActions() {
      if (actions1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        actions1 = new Actions();
        AddControl(actions1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (actions1.Visible == true) {
        HideAllControls();
        Invalidate();
      } else {
        HideAllControls();
        actions1.Visible = true;
      }
    }
    public void ToggleAlarm() {
      if (alarmAppointment1 == null) {
        Cursor.Current = Cursors.WaitCursor; 
        Cursor.Show();
        alarmAppointment1 = new AlarmAppointment();
        AddControl(alarmAppointment1);
        Cursor.Current = Cursors.Default; 
        Cursor.Hide();
      }
      if (alarmAppointment1.Visible == true) {
        HideAllControls();
        Invalidate();
      } else {
        // Reload runs before the alarm panel becomes visible, so it opens with fresh data.
        HideAllControls();
        alarmAppointment1.Reload();
        alarmAppointment1.Visible = true;
      }
    }
    /// <summary>
    /// Centers each child in the control. For example, a width of 240 and a 200-wide panel give x =
    /// 20.
    /// </summary>
    private void Sheet_Resize(object sender, System.EventArgs e) {
      if (DataManager.CurrentPad.Count > 0) {
        Redraw();
      }
      for (int i = 0; i < Controls.Count; i++) {
        Controls[i].Location = new Point((Width - Controls[i].Width) / 2, (Height - Controls[i].Height) / 2);
      }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      // Releases the designer's component container; the base class handles the rest.
      if( disposing ) {
        if (components != null) 
          components.Dispose();				
      }
      base.Dispose( disposing );
    }		
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// PadDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "PadDisplay";
			this.Size = new System.Drawing.Size(141, 139);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Sheet_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Sheet_MouseDown);
			this.Resize += new System.EventHandler(this.Sheet_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Sheet_MouseUp);
			this.ResumeLayout(false);

		}
    #endregion
  }
}
