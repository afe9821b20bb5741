/*
 * Shows a small bordered panel where the user switches the visible sheet's alarm on or off and
 * picks its date and time. Reload copies the sheet's alarm state into the checkbox and pickers.
 * The save button joins the date picker's day with the time picker's hour and minute, then either
 * stores the alarm through DataManager or removes it, and hides the panel. Both paths do nothing
 * while CurrentPadDisplay is null.
 */
using System;

namespace HandNotes.Controls
{
    public class AlarmAppointment : PadDisplayControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        private void InitializeComponent()
        {
            this.LEFT = new System.Windows.Forms.Panel();
            this.TOP = new System.Windows.Forms.Panel();
            this.RIGHT = new System.Windows.Forms.Panel();
            this.BOTTOM = new System.Windows.Forms.Panel();
            this.DTP_time = new OpenNETCF.Windows.Forms.DateTimePicker2();
            this.BTN_send = new System.Windows.Forms.Button();
            this.DTP_date = new OpenNETCF.Windows.Forms.DateTimePicker2();
            this.DH = new MASPware.Windows.Forms.DialogHeader();
            this.CHB_alarmenabled = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // LEFT
            // 
            this.LEFT.BackColor = System.Drawing.Color.Black;
            this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
            this.LEFT.Location = new System.Drawing.Point(0, 1);
            this.LEFT.Name = "LEFT";
            this.LEFT.Size = new System.Drawing.Size(1, 113);
            // 
            // TOP
            // 
            this.TOP.BackColor = System.Drawing.Color.Black;
            this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOP.Location = new System.Drawing.Point(0, 0);
            this.TOP.Name = "TOP";
            this.TOP.Size = new System.Drawing.Size(220, 1);
            // 
            // RIGHT
            // 
            this.RIGHT.BackColor = System.Drawing.Color.Black;
            this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
            this.RIGHT.Location = new System.Drawing.Point(219, 1);
            this.RIGHT.Name = "RIGHT";
            this.RIGHT.Size = new System.Drawing.Size(1, 113);
            // 
            // BOTTOM
            // 
            this.BOTTOM.BackColor = System.Drawing.Color.Black;
            this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BOTTOM.Location = new System.Drawing.Point(1, 113);
            this.BOTTOM.Name = "BOTTOM";
            this.BOTTOM.Size = new System.Drawing.Size(218, 1);
            // 
            // DTP_time
            // 
            this.DTP_time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.DTP_time.Location = new System.Drawing.Point(125, 53);
            this.DTP_time.Name = "DTP_time";
            this.DTP_time.Size = new System.Drawing.Size(92, 20);
            this.DTP_time.TabIndex = 43;
            // 
            // BTN_send
            // 
            this.BTN_send.BackColor = System.Drawing.Color.Black;
            this.BTN_send.ForeColor = System.Drawing.Color.White;
            this.BTN_send.Location = new System.Drawing.Point(3, 79);
            this.BTN_send.Name = "BTN_send";
            this.BTN_send.Size = new System.Drawing.Size(214, 32);
            this.BTN_send.TabIndex = 45;
            this.BTN_send.Text = "button1";
            this.BTN_send.Click += new System.EventHandler(this.BTN_send_Click);
            // 
            // DTP_date
            // 
            this.DTP_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTP_date.Location = new System.Drawing.Point(3, 53);
            this.DTP_date.Name = "DTP_date";
            this.DTP_date.Size = new System.Drawing.Size(117, 20);
            this.DTP_date.TabIndex = 51;
            // 
            // DH
            // 
            this.DH.Dock = System.Windows.Forms.DockStyle.Top;
            this.DH.Location = new System.Drawing.Point(1, 1);
            this.DH.Name = "DH";
            this.DH.Size = new System.Drawing.Size(218, 25);
            this.DH.TabIndex = 52;
            // 
            // CHB_alarmenabled
            // 
            this.CHB_alarmenabled.Location = new System.Drawing.Point(2, 27);
            this.CHB_alarmenabled.Name = "CHB_alarmenabled";
            this.CHB_alarmenabled.Size = new System.Drawing.Size(215, 20);
            this.CHB_alarmenabled.TabIndex = 58;
            this.CHB_alarmenabled.Text = "checkBox1";
            // 
            // AlarmAppointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.CHB_alarmenabled);
            this.Controls.Add(this.DH);
            this.Controls.Add(this.DTP_date);
            this.Controls.Add(this.BTN_send);
            this.Controls.Add(this.DTP_time);
            this.Controls.Add(this.BOTTOM);
            this.Controls.Add(this.RIGHT);
            this.Controls.Add(this.LEFT);
            this.Controls.Add(this.TOP);
            this.Name = "AlarmAppointment";
            this.Size = new System.Drawing.Size(220, 114);
            this.ResumeLayout(false);

        }

        #endregion

        public AlarmAppointment()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it writes the Text of controls created
            // there.
            Localize();
        }

        public override void Localize()
        {
            DH.Text = ConfigManager.myLanguageManager.Translate("Sheet alarm");
            BTN_send.Text = ConfigManager.myLanguageManager.Translate("Save");
            CHB_alarmenabled.Text = ConfigManager.myLanguageManager.Translate("Alarm enabled");
        }

        public void Reload()
        {
            // With no pad display attached, the controls keep whatever values they last showed.
            if (CurrentPadDisplay != null)
            {
                CHB_alarmenabled.Checked = CurrentPadDisplay.VisibleSheet.AlarmEnabled;

                // When the alarm is off, both pickers start at the current moment instead of an
                // old alarm time.
                if (!CHB_alarmenabled.Checked)
                {
                    DTP_date.Value = DateTime.Now;
                    DTP_time.Value = DateTime.Now;
                }
                else //ansonsten eben der Zeitpunkt des Alarms
                {
                    DTP_date.Value = CurrentPadDisplay.VisibleSheet.AlarmDateTime;
                    DTP_time.Value = CurrentPadDisplay.VisibleSheet.AlarmDateTime;
                }
            }
        }

        private void BTN_send_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                // Seconds are fixed at 1. For example, date 5 March and time 14:30:47 give
                // 14:30:01 on 5 March.
                DateTime alarmstime = new DateTime(DTP_date.Value.Year, DTP_date.Value.Month, DTP_date.Value.Day, DTP_time.Value.Hour, DTP_time.Value.Minute, 1);

                if (CHB_alarmenabled.Checked)
                {
                    // A time picked within the current minute can already be past. For example, at
                    // 14:30:30, picking 14:30 gives 14:30:01, which is rejected.
                    if (alarmstime < DateTime.Now)
                    {
                        //"The alarm timepoint is not in the future! Please choose a timepoint in the future."
                        System.Windows.Forms.MessageBox.Show(ConfigManager.myLanguageManager.Translate("The alarm timepoint is not in the future! Please choose a timepoint in the future."),
                                                             ConfigManager.myLanguageManager.Translate("Error!"), System.Windows.Forms.MessageBoxButtons.OK,
                                                             System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        // Returning without hiding keeps the panel open so the user can pick
                        // another time.
                        return;
                    }
                    else
                    {
                        DataManager.Alarm_Set(CurrentPadDisplay.VisibleSheetID, alarmstime);
                        this.Hide();
                    }
                }
                else //Enabled = false => remove
                {
                    // An unchecked box removes the alarm whatever the pickers show.
                    DataManager.Alarm_Remove(CurrentPadDisplay.VisibleSheetID);
                    this.Hide();
                }
            }
        }
        #region Fields

        private System.Windows.Forms.Panel LEFT;
        private System.Windows.Forms.Panel TOP;
        private System.Windows.Forms.Panel RIGHT;
        private System.Windows.Forms.Panel BOTTOM;
        private OpenNETCF.Windows.Forms.DateTimePicker2 DTP_time;
        private System.Windows.Forms.Button BTN_send;
        private OpenNETCF.Windows.Forms.DateTimePicker2 DTP_date;
        private MASPware.Windows.Forms.DialogHeader DH;
        private System.Windows.Forms.CheckBox CHB_alarmenabled;

        #endregion Fields
    }
}
