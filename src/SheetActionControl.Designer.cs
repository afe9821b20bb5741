namespace HandNotes
{
    partial class SheetActionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.PB_first = new System.Windows.Forms.PictureBox();
            this.PB_third = new System.Windows.Forms.PictureBox();
            this.BTN_moveleft = new System.Windows.Forms.Button();
            this.BTN_moveright = new System.Windows.Forms.Button();
            this.LBL_move = new System.Windows.Forms.Label();
            this.BTN_insert = new System.Windows.Forms.Button();
            this.BTN_delete = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BTN_clear = new System.Windows.Forms.Button();
            this.BTN_export = new System.Windows.Forms.Button();
            this.LBL_header = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PB_first
            // 
            this.PB_first.Location = new System.Drawing.Point(4, 4);
            this.PB_first.Name = "PB_first";
            this.PB_first.Size = new System.Drawing.Size(50, 60);
            // 
            // PB_third
            // 
            this.PB_third.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PB_third.Location = new System.Drawing.Point(186, 4);
            this.PB_third.Name = "PB_third";
            this.PB_third.Size = new System.Drawing.Size(50, 60);
            // 
            // BTN_moveleft
            // 
            this.BTN_moveleft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BTN_moveleft.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.BTN_moveleft.Location = new System.Drawing.Point(59, 14);
            this.BTN_moveleft.Name = "BTN_moveleft";
            this.BTN_moveleft.Size = new System.Drawing.Size(16, 16);
            this.BTN_moveleft.TabIndex = 4;
            this.BTN_moveleft.Text = "<";
            this.BTN_moveleft.Click += new System.EventHandler(this.BTN_moveleft_Click);
            // 
            // BTN_moveright
            // 
            this.BTN_moveright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_moveright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BTN_moveright.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.BTN_moveright.Location = new System.Drawing.Point(165, 14);
            this.BTN_moveright.Name = "BTN_moveright";
            this.BTN_moveright.Size = new System.Drawing.Size(16, 16);
            this.BTN_moveright.TabIndex = 5;
            this.BTN_moveright.Text = ">";
            this.BTN_moveright.Click += new System.EventHandler(this.BTN_moveright_Click);
            // 
            // LBL_move
            // 
            this.LBL_move.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_move.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.LBL_move.Location = new System.Drawing.Point(75, 16);
            this.LBL_move.Name = "LBL_move";
            this.LBL_move.Size = new System.Drawing.Size(90, 12);
            this.LBL_move.Text = "Move";
            this.LBL_move.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BTN_insert
            // 
            this.BTN_insert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BTN_insert.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.BTN_insert.Location = new System.Drawing.Point(59, 31);
            this.BTN_insert.Name = "BTN_insert";
            this.BTN_insert.Size = new System.Drawing.Size(61, 16);
            this.BTN_insert.TabIndex = 7;
            this.BTN_insert.Text = "Insert";
            this.BTN_insert.Click += new System.EventHandler(this.BTN_insert_Click);
            // 
            // BTN_delete
            // 
            this.BTN_delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BTN_delete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.BTN_delete.Location = new System.Drawing.Point(121, 31);
            this.BTN_delete.Name = "BTN_delete";
            this.BTN_delete.Size = new System.Drawing.Size(60, 16);
            this.BTN_delete.TabIndex = 8;
            this.BTN_delete.Text = "Delete";
            this.BTN_delete.Click += new System.EventHandler(this.BTN_delete_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 1);
            // 
            // BTN_clear
            // 
            this.BTN_clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BTN_clear.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.BTN_clear.Location = new System.Drawing.Point(59, 48);
            this.BTN_clear.Name = "BTN_clear";
            this.BTN_clear.Size = new System.Drawing.Size(61, 16);
            this.BTN_clear.TabIndex = 14;
            this.BTN_clear.Text = "Clear";
            this.BTN_clear.Click += new System.EventHandler(this.BTN_clear_Click);
            // 
            // BTN_export
            // 
            this.BTN_export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_export.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BTN_export.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.BTN_export.Location = new System.Drawing.Point(121, 48);
            this.BTN_export.Name = "BTN_export";
            this.BTN_export.Size = new System.Drawing.Size(60, 16);
            this.BTN_export.TabIndex = 15;
            this.BTN_export.Text = "Export";
            this.BTN_export.Click += new System.EventHandler(this.BTN_export_Click);
            // 
            // LBL_header
            // 
            this.LBL_header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_header.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.LBL_header.Location = new System.Drawing.Point(59, 1);
            this.LBL_header.Name = "LBL_header";
            this.LBL_header.Size = new System.Drawing.Size(122, 16);
            this.LBL_header.Text = "Sheet action";
            this.LBL_header.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SheetActionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.BTN_moveright);
            this.Controls.Add(this.BTN_moveleft);
            this.Controls.Add(this.LBL_move);
            this.Controls.Add(this.LBL_header);
            this.Controls.Add(this.BTN_export);
            this.Controls.Add(this.BTN_clear);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.BTN_delete);
            this.Controls.Add(this.BTN_insert);
            this.Controls.Add(this.PB_third);
            this.Controls.Add(this.PB_first);
            this.Name = "SheetActionControl";
            this.Size = new System.Drawing.Size(240, 68);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PB_first;
        private System.Windows.Forms.PictureBox PB_third;
        private System.Windows.Forms.Button BTN_moveleft;
        private System.Windows.Forms.Button BTN_moveright;
        private System.Windows.Forms.Label LBL_move;
        private System.Windows.Forms.Button BTN_insert;
        private System.Windows.Forms.Button BTN_delete;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button BTN_clear;
        private System.Windows.Forms.Button BTN_export;
        private System.Windows.Forms.Label LBL_header;
    }
}
