using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HandNotes
{
    public class PadList : UserControl
    {

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LB = new OpenNETCF.Windows.Forms.ListBox2();
            this.SuspendLayout();
            // 
            // LB
            // 
            this.LB.BackgroundImage = null;
            this.LB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB.EvenItemColor = System.Drawing.SystemColors.Window;
            this.LB.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.LB.ItemHeight = 32;
            this.LB.LineColor = System.Drawing.SystemColors.ControlText;
            this.LB.Location = new System.Drawing.Point(0, 0);
            this.LB.Name = "LB";
            this.LB.ShowLines = true;
            this.LB.Size = new System.Drawing.Size(150, 150);
            this.LB.TabIndex = 0;
            this.LB.Text = "listBox21";
            this.LB.WrapText = false;
            // 
            // PadList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.LB);
            this.Name = "PadList";
            this.ResumeLayout(false);

        }
        private OpenNETCF.Windows.Forms.ListBox2 LB;
        #endregion

        
        public PadList()
        {
            InitializeComponent();

            this.Refresh();
        }

        public override void Refresh()
        {
            // The clear and refill sit between BeginUpdate and EndUpdate so the list redraws once
            // rather than per item.
            this.LB.BeginUpdate();
            this.LB.Items.Clear();
            List<String> lb = DataManager.AvailablePadNames;
            int lastSelIndex = -1;
            for (int i = 0; i < lb.Count; i++)
            {
                OpenNETCF.Windows.Forms.ListItem lbi = new OpenNETCF.Windows.Forms.ListItem(lb[i]);
                this.LB.Items.Add(lbi);
                // If several pads share the current name, the last match wins because each hit
                // overwrites the index.
                if (DataManager.CurrentPadName.Equals(lb[i])) 
                {
                    lastSelIndex = i;
                }
            }

            // select the selected item from the list
            if (lastSelIndex >= 0)
            {
                this.LB.SelectedIndex = lastSelIndex;
            }
            else if (this.LB.Items.Count > 0)
            {
                // With no match, the first pad is preselected. An empty list is left with no
                // selection.
                this.LB.SelectedIndex = 0;
            }
            // end updating the list
            this.LB.EndUpdate();
            this.LB.Focus();
            base.Refresh();
        }

        public String SelectedPad
        {
            get 
            {
                // Returns null when nothing is selected or the list is empty.
                if (this.LB.SelectedIndex >= 0 &&
                    this.LB.SelectedIndex < this.LB.Items.Count)
                {
                    return this.LB.Items[this.LB.SelectedIndex].Text;
                }
                return null;
            }
        }
    }
}
