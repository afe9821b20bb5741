namespace HandNotes {
    partial class PadListViewerForm {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu DefaultMenu;
        private System.Windows.Forms.MenuItem MI_new;
        private System.Windows.Forms.MenuItem MI_menu;
        private System.Windows.Forms.MenuItem MI_add;
        private System.Windows.Forms.MenuItem MI_edit;
        private System.Windows.Forms.MenuItem MI_delete;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem MI_close;
        private System.Windows.Forms.Label LBL_header;
        private System.Windows.Forms.TextBox TB;
        private System.Windows.Forms.MainMenu AddEditMenu;
        private System.Windows.Forms.MenuItem MI_save;
        private System.Windows.Forms.MenuItem MI_cancel;
        private OpenNETCF.Windows.Forms.ListBox2 LB;
        private System.Windows.Forms.Panel PNL;
        private System.Windows.Forms.Panel PNL_top;
        private System.Windows.Forms.Panel PNL_main;
        private System.Windows.Forms.Panel PNL_right;
        private System.Windows.Forms.Panel PNL_left;
        private System.Windows.Forms.Panel PNL_bottom;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.DefaultMenu = new System.Windows.Forms.MainMenu();
            this.MI_new = new System.Windows.Forms.MenuItem();
            this.MI_menu = new System.Windows.Forms.MenuItem();
            this.MI_add = new System.Windows.Forms.MenuItem();
            this.MI_edit = new System.Windows.Forms.MenuItem();
            this.MI_delete = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.MI_close = new System.Windows.Forms.MenuItem();
            this.LBL_header = new System.Windows.Forms.Label();
            this.TB = new System.Windows.Forms.TextBox();
            this.AddEditMenu = new System.Windows.Forms.MainMenu();
            this.MI_save = new System.Windows.Forms.MenuItem();
            this.MI_cancel = new System.Windows.Forms.MenuItem();
            this.LB = new OpenNETCF.Windows.Forms.ListBox2();
            this.PNL = new System.Windows.Forms.Panel();
            this.PNL_main = new System.Windows.Forms.Panel();
            this.PNL_right = new System.Windows.Forms.Panel();
            this.PNL_left = new System.Windows.Forms.Panel();
            this.PNL_bottom = new System.Windows.Forms.Panel();
            this.PNL_top = new System.Windows.Forms.Panel();
            this.PNL.SuspendLayout();
            this.PNL_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // DefaultMenu
            // 
            this.DefaultMenu.MenuItems.Add(this.MI_new);
            this.DefaultMenu.MenuItems.Add(this.MI_menu);
            // 
            // MI_new
            // 
            this.MI_new.Text = "New";
            this.MI_new.Click += new System.EventHandler(this.MI_new_Click);
            // 
            // MI_menu
            // 
            this.MI_menu.MenuItems.Add(this.MI_add);
            this.MI_menu.MenuItems.Add(this.MI_edit);
            this.MI_menu.MenuItems.Add(this.MI_delete);
            this.MI_menu.MenuItems.Add(this.menuItem4);
            this.MI_menu.MenuItems.Add(this.MI_close);
            this.MI_menu.Text = "Menu";
            // 
            // MI_add
            // 
            this.MI_add.Text = "Add";
            this.MI_add.Click += new System.EventHandler(this.MI_add_Click);
            // 
            // MI_edit
            // 
            this.MI_edit.Text = "Edit";
            this.MI_edit.Click += new System.EventHandler(this.MI_edit_Click);
            // 
            // MI_delete
            // 
            this.MI_delete.Text = "Delete";
            this.MI_delete.Click += new System.EventHandler(this.MI_delete_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // MI_close
            // 
            this.MI_close.Text = "Close";
            this.MI_close.Click += new System.EventHandler(this.MI_close_Click);
            // 
            // LBL_header
            // 
            this.LBL_header.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.LBL_header.Location = new System.Drawing.Point(-3, 0);
            this.LBL_header.Name = "LBL_header";
            this.LBL_header.Size = new System.Drawing.Size(240, 20);
            this.LBL_header.Text = "Notepad management";
            this.LBL_header.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // TB
            // 
            this.TB.Dock = System.Windows.Forms.DockStyle.Top;
            this.TB.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.TB.Location = new System.Drawing.Point(0, 0);
            this.TB.Name = "TB";
            this.TB.Size = new System.Drawing.Size(232, 23);
            this.TB.TabIndex = 1;
            // 
            // AddEditMenu
            // 
            this.AddEditMenu.MenuItems.Add(this.MI_save);
            this.AddEditMenu.MenuItems.Add(this.MI_cancel);
            // 
            // MI_save
            // 
            this.MI_save.Text = "Save";
            this.MI_save.Click += new System.EventHandler(this.MI_save_Click);
            // 
            // MI_cancel
            // 
            this.MI_cancel.Text = "Cancel";
            this.MI_cancel.Click += new System.EventHandler(this.MI_cancel_Click);
            // 
            // LB
            // 
            this.LB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(250)))));
            this.LB.BackgroundImage = null;
            this.LB.DataSource = null;
            this.LB.DisplayMember = null;
            this.LB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB.EvenItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.LB.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.LB.ForeColor = System.Drawing.Color.Black;
            this.LB.ImageList = null;
            this.LB.ItemHeight = 13;
            this.LB.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.LB.Location = new System.Drawing.Point(0, 23);
            this.LB.Name = "LB";
            this.LB.SelectedIndex = -1;
            this.LB.ShowLines = true;
            this.LB.ShowScrollbar = true;
            this.LB.Size = new System.Drawing.Size(232, 137);
            this.LB.TabIndex = 3;
            this.LB.Text = "listBox21";
            this.LB.TopIndex = 0;
            this.LB.WrapText = false;
            // 
            // PNL
            // 
            this.PNL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL.Controls.Add(this.PNL_main);
            this.PNL.Controls.Add(this.PNL_right);
            this.PNL.Controls.Add(this.PNL_left);
            this.PNL.Controls.Add(this.PNL_bottom);
            this.PNL.Controls.Add(this.PNL_top);
            this.PNL.Location = new System.Drawing.Point(3, 23);
            this.PNL.Name = "PNL";
            this.PNL.Size = new System.Drawing.Size(234, 162);
            // 
            // PNL_main
            // 
            this.PNL_main.Controls.Add(this.LB);
            this.PNL_main.Controls.Add(this.TB);
            this.PNL_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_main.Location = new System.Drawing.Point(1, 1);
            this.PNL_main.Name = "PNL_main";
            this.PNL_main.Size = new System.Drawing.Size(232, 160);
            // 
            // PNL_right
            // 
            this.PNL_right.BackColor = System.Drawing.Color.Black;
            this.PNL_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.PNL_right.Location = new System.Drawing.Point(233, 1);
            this.PNL_right.Name = "PNL_right";
            this.PNL_right.Size = new System.Drawing.Size(1, 160);
            // 
            // PNL_left
            // 
            this.PNL_left.BackColor = System.Drawing.Color.Black;
            this.PNL_left.Dock = System.Windows.Forms.DockStyle.Left;
            this.PNL_left.Location = new System.Drawing.Point(0, 1);
            this.PNL_left.Name = "PNL_left";
            this.PNL_left.Size = new System.Drawing.Size(1, 160);
            // 
            // PNL_bottom
            // 
            this.PNL_bottom.BackColor = System.Drawing.Color.Black;
            this.PNL_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PNL_bottom.Location = new System.Drawing.Point(0, 161);
            this.PNL_bottom.Name = "PNL_bottom";
            this.PNL_bottom.Size = new System.Drawing.Size(234, 1);
            // 
            // PNL_top
            // 
            this.PNL_top.BackColor = System.Drawing.Color.Black;
            this.PNL_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.PNL_top.Location = new System.Drawing.Point(0, 0);
            this.PNL_top.Name = "PNL_top";
            this.PNL_top.Size = new System.Drawing.Size(234, 1);
            // 
            // PadListViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ClientSize = new System.Drawing.Size(240, 188);
            this.Controls.Add(this.LBL_header);
            this.Controls.Add(this.PNL);
            this.KeyPreview = true;
            this.Menu = this.DefaultMenu;
            this.MinimizeBox = false;
            this.Name = "PadListViewerForm";
            this.Text = "HandNotes";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PadListViewerForm_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PadListViewerForm_KeyDown);
            this.PNL.ResumeLayout(false);
            this.PNL_main.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
