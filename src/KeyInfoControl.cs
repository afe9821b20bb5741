/*
 * A user control that shows a fixed help screen for key assignments: a background picture filling
 * the control, six text labels laid over it, and an OK button along the bottom. The constructor
 * builds the child controls, picks one of two embedded GIF images by the primary screen's width,
 * and then replaces each label's text with the result of LanguageManager.GetText. Clicking OK
 * raises OKButtonPressed, so whatever hosts the control decides what happens once the user has
 * read the screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace HandNotes
{
  public class KeyInfoControl : UserControl
  {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Releases the components container only when disposing is true and the container exists, then
    /// lets the base class finish disposal, which also disposes the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent ()
    {
      this.PB_background = new System.Windows.Forms.PictureBox();
      this.LBL_left = new System.Windows.Forms.Label();
      this.LBL_down = new System.Windows.Forms.Label();
      this.LBL_right = new System.Windows.Forms.Label();
      this.LBL_up = new System.Windows.Forms.Label();
      this.LBL_action = new System.Windows.Forms.Label();
      this.LBL_header = new System.Windows.Forms.Label();
      this.BTN_ok = new System.Windows.Forms.Button();
      // Layout stays suspended while every property is set, and ResumeLayout(false) at the end
      // resumes it without forcing an immediate layout pass.
      this.SuspendLayout();
      // PB_background
      this.PB_background.Dock = System.Windows.Forms.DockStyle.Fill;
      // Docked to fill, the picture box covers the whole 240 by 240 control, so its image forms
      // the backdrop for every label.
      this.PB_background.Location = new System.Drawing.Point(0, 0);
      this.PB_background.Name = "PB_background";
      this.PB_background.Size = new System.Drawing.Size(240, 240);
      // LBL_left
      this.LBL_left.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.LBL_left.Location = new System.Drawing.Point(3, 169);
      this.LBL_left.Name = "LBL_left";
      this.LBL_left.Size = new System.Drawing.Size(100, 15);
      this.LBL_left.Text = "Previous page";
      // LBL_down
      this.LBL_down.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      // This label spans nearly the full width (234) with centered text, unlike the half-width
      // corner labels.
      this.LBL_down.Location = new System.Drawing.Point(3, 190);
      this.LBL_down.Name = "LBL_down";
      this.LBL_down.Size = new System.Drawing.Size(234, 15);
      this.LBL_down.Text = "Sent to background";
      this.LBL_down.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // LBL_right
      this.LBL_right.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      // The right label starts at 137 and is 100 wide, ending at 237 to mirror the left label at
      // 3; right alignment keeps its text against that edge.
      this.LBL_right.Location = new System.Drawing.Point(137, 169);
      this.LBL_right.Name = "LBL_right";
      this.LBL_right.Size = new System.Drawing.Size(100, 15);
      this.LBL_right.Text = "Next page";
      this.LBL_right.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // LBL_up
      this.LBL_up.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.LBL_up.Location = new System.Drawing.Point(3, 28);
      this.LBL_up.Name = "LBL_up";
      this.LBL_up.Size = new System.Drawing.Size(100, 15);
      this.LBL_up.Text = "Open menu";
      // LBL_action
      this.LBL_action.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.LBL_action.Location = new System.Drawing.Point(137, 28);
      this.LBL_action.Name = "LBL_action";
      this.LBL_action.Size = new System.Drawing.Size(100, 15);
      this.LBL_action.Text = "Switch Mode";
      this.LBL_action.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // LBL_header
      this.LBL_header.Font = new System.Drawing.Font ("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.LBL_header.Location = new System.Drawing.Point(3, 3);
      this.LBL_header.Name = "LBL_header";
      this.LBL_header.Size = new System.Drawing.Size(234, 20);
      this.LBL_header.Text = "Default key settings";
      this.LBL_header.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // BTN_ok
      this.BTN_ok.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (200)))), ((int) (((byte) (225)))), ((int) (((byte) (225))))); 
      this.BTN_ok.Font = new System.Drawing.Font ("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.BTN_ok.Location = new System.Drawing.Point(2, 213);
      this.BTN_ok.Name = "BTN_ok";
      this.BTN_ok.Size = new System.Drawing.Size(236, 25);
      this.BTN_ok.TabIndex = 12;
      this.BTN_ok.Text = "OK";
      this.BTN_ok.Click += new System.EventHandler (this.BTN_ok_Click);
      // KeyInfoControl
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (175)))), ((int) (((byte) (200)))), ((int) (((byte) (200))))); 
      // Controls added earlier sit higher in the z-order, so the picture box, added last, stays
      // behind the labels and the button.
      this.Controls.Add (this.BTN_ok);
      this.Controls.Add (this.LBL_header);
      this.Controls.Add (this.LBL_action);
      this.Controls.Add (this.LBL_up);
      this.Controls.Add (this.LBL_down);
      this.Controls.Add (this.LBL_right);
      this.Controls.Add (this.LBL_left);
      this.Controls.Add (this.PB_background);
      this.Name = "KeyInfoControl";
      this.Size = new System.Drawing.Size(240, 240);
      this.ResumeLayout (false);
    }
    #endregion

    private System.Windows.Forms.PictureBox PB_background;
    private System.Windows.Forms.Label LBL_left;
    private System.Windows.Forms.Label LBL_down;
    private System.Windows.Forms.Label LBL_right;
    private System.Windows.Forms.Label LBL_up;
    private System.Windows.Forms.Label LBL_action;
    private System.Windows.Forms.Label LBL_header;
    private System.Windows.Forms.Button BTN_ok;
    public delegate void OKButtonPressedEventHandler (object o, EventArgs e);
    /// <summary>
    /// Raised only from BTN_ok_Click; it stays null until a handler subscribes.
    /// </summary>
    public event OKButtonPressedEventHandler OKButtonPressed;

    public KeyInfoControl ()
    {
      InitializeComponent();
      // A primary screen wider than 320 pixels gets the VGA image; a 480-wide screen uses
      // keyinfo_VGA.gif, while 240 or 320 uses keyinfo_QVGA.gif. Both names must exactly match the
      // assembly's embedded resource names.
      if (Screen.PrimaryScreen.Bounds.Width > 320)
      {
        PB_background.Image = new Bitmap (Assembly.GetExecutingAssembly().GetManifestResourceStream ("HandNotes._graphics.keyinfo_VGA.gif"));
      }
      else
      {
        PB_background.Image = new Bitmap (Assembly.GetExecutingAssembly().GetManifestResourceStream ("HandNotes._graphics.keyinfo_QVGA.gif"));
      }
      // The English texts double as lookup keys for LanguageManager.GetText, and whatever it
      // returns replaces the text set in InitializeComponent.
      LBL_action.Text = LanguageManager.GetText ("Switch Mode");
      LBL_up.Text = LanguageManager.GetText ("Open menu");
      LBL_down.Text = LanguageManager.GetText ("Sent to background");
      LBL_left.Text = LanguageManager.GetText ("Previous page");
      LBL_right.Text = LanguageManager.GetText ("Next page");
      LBL_header.Text = LanguageManager.GetText ("Default key settings");
    }

    private void BTN_ok_Click(object sender, EventArgs e)
    {
      // The null check skips the call when nothing has subscribed. The sender passed is the
      // button, not this control, and the event data is always EventArgs.Empty.
      if (OKButtonPressed != null)
      {
        OKButtonPressed (BTN_ok, EventArgs.Empty);
      }
    }
  }
}
