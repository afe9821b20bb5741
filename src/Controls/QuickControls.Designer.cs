namespace HandNotes.Controls
{
    partial class QuickControls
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickControls));
            this.BTN_action = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_tools = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_navigation = new OpenNETCF.Windows.Forms.Button2();
            this.TOP = new System.Windows.Forms.Panel();
            this.RIGHT = new System.Windows.Forms.Panel();
            this.LBL_action = new System.Windows.Forms.LinkLabel();
            this.LBL_tools = new System.Windows.Forms.LinkLabel();
            this.LBL_nav = new System.Windows.Forms.LinkLabel();
            this.LBL_actions = new System.Windows.Forms.LinkLabel();
            this.BTN_actions = new OpenNETCF.Windows.Forms.Button2();
            this.LEFT = new System.Windows.Forms.Panel();
            this.BOTTOM = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // BTN_action
            // 
            this.BTN_action.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_action.BackgroundImage")));
            this.BTN_action.Location = new System.Drawing.Point(3, 3);
            this.BTN_action.Name = "BTN_action";
            this.BTN_action.Size = new System.Drawing.Size(32, 32);
            this.BTN_action.TabIndex = 2;
            this.BTN_action.Click += new System.EventHandler(this.BTN_action_Click);
            // 
            // BTN_tools
            // 
            this.BTN_tools.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_tools.BackgroundImage")));
            this.BTN_tools.Location = new System.Drawing.Point(3, 71);
            this.BTN_tools.Name = "BTN_tools";
            this.BTN_tools.Size = new System.Drawing.Size(32, 32);
            this.BTN_tools.TabIndex = 3;
            this.BTN_tools.Click += new System.EventHandler(this.BTN_tools_Click);
            // 
            // BTN_navigation
            // 
            this.BTN_navigation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_navigation.BackgroundImage")));
            this.BTN_navigation.Location = new System.Drawing.Point(3, 105);
            this.BTN_navigation.Name = "BTN_navigation";
            this.BTN_navigation.Size = new System.Drawing.Size(32, 32);
            this.BTN_navigation.TabIndex = 4;
            this.BTN_navigation.Click += new System.EventHandler(this.BTN_navigation_Click);
            // 
            // TOP
            // 
            this.TOP.BackColor = System.Drawing.Color.Black;
            this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOP.Location = new System.Drawing.Point(0, 0);
            this.TOP.Name = "TOP";
            this.TOP.Size = new System.Drawing.Size(210, 1);
            // 
            // RIGHT
            // 
            this.RIGHT.BackColor = System.Drawing.Color.Black;
            this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
            this.RIGHT.Location = new System.Drawing.Point(209, 1);
            this.RIGHT.Name = "RIGHT";
            this.RIGHT.Size = new System.Drawing.Size(1, 139);
            // 
            // LBL_action
            // 
            this.LBL_action.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_action.ForeColor = System.Drawing.Color.Black;
            this.LBL_action.Location = new System.Drawing.Point(36, 11);
            this.LBL_action.Name = "LBL_action";
            this.LBL_action.Size = new System.Drawing.Size(171, 16);
            this.LBL_action.TabIndex = 5;
            this.LBL_action.Text = "linkLabel1";
            this.LBL_action.Click += new System.EventHandler(this.LBL_action_Click);
            // 
            // LBL_tools
            // 
            this.LBL_tools.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_tools.ForeColor = System.Drawing.Color.Black;
            this.LBL_tools.Location = new System.Drawing.Point(36, 79);
            this.LBL_tools.Name = "LBL_tools";
            this.LBL_tools.Size = new System.Drawing.Size(171, 16);
            this.LBL_tools.TabIndex = 6;
            this.LBL_tools.Text = "linkLabel1";
            this.LBL_tools.Click += new System.EventHandler(this.LBL_tools_Click);
            // 
            // LBL_nav
            // 
            this.LBL_nav.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_nav.ForeColor = System.Drawing.Color.Black;
            this.LBL_nav.Location = new System.Drawing.Point(36, 113);
            this.LBL_nav.Name = "LBL_nav";
            this.LBL_nav.Size = new System.Drawing.Size(171, 16);
            this.LBL_nav.TabIndex = 7;
            this.LBL_nav.Text = "linkLabel1";
            this.LBL_nav.Click += new System.EventHandler(this.LBL_nav_Click);
            // 
            // LBL_actions
            // 
            this.LBL_actions.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_actions.ForeColor = System.Drawing.Color.Black;
            this.LBL_actions.Location = new System.Drawing.Point(36, 45);
            this.LBL_actions.Name = "LBL_actions";
            this.LBL_actions.Size = new System.Drawing.Size(171, 16);
            this.LBL_actions.TabIndex = 11;
            this.LBL_actions.Text = "linkLabel1";
            this.LBL_actions.Click += new System.EventHandler(this.LBL_actions_Click);
            // 
            // BTN_actions
            // 
            this.BTN_actions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_actions.BackgroundImage")));
            this.BTN_actions.Location = new System.Drawing.Point(3, 37);
            this.BTN_actions.Name = "BTN_actions";
            this.BTN_actions.Size = new System.Drawing.Size(32, 32);
            this.BTN_actions.TabIndex = 10;
            this.BTN_actions.Click += new System.EventHandler(this.BTN_actions_Click);
            // 
            // LEFT
            // 
            this.LEFT.BackColor = System.Drawing.Color.Black;
            this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
            this.LEFT.Location = new System.Drawing.Point(0, 1);
            this.LEFT.Name = "LEFT";
            this.LEFT.Size = new System.Drawing.Size(1, 139);
            // 
            // BOTTOM
            // 
            this.BOTTOM.BackColor = System.Drawing.Color.Black;
            this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BOTTOM.Location = new System.Drawing.Point(1, 139);
            this.BOTTOM.Name = "BOTTOM";
            this.BOTTOM.Size = new System.Drawing.Size(208, 1);
            // 
            // QuickControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.BOTTOM);
            this.Controls.Add(this.LEFT);
            this.Controls.Add(this.LBL_actions);
            this.Controls.Add(this.BTN_actions);
            this.Controls.Add(this.LBL_nav);
            this.Controls.Add(this.LBL_tools);
            this.Controls.Add(this.LBL_action);
            this.Controls.Add(this.RIGHT);
            this.Controls.Add(this.TOP);
            this.Controls.Add(this.BTN_navigation);
            this.Controls.Add(this.BTN_tools);
            this.Controls.Add(this.BTN_action);
            this.Name = "QuickControls";
            this.Size = new System.Drawing.Size(210, 140);
            this.ResumeLayout(false);

        }

        #endregion

        private OpenNETCF.Windows.Forms.Button2 BTN_action;
        private OpenNETCF.Windows.Forms.Button2 BTN_tools;
        private OpenNETCF.Windows.Forms.Button2 BTN_navigation;
        private System.Windows.Forms.Panel TOP;
        private System.Windows.Forms.Panel RIGHT;
        private System.Windows.Forms.LinkLabel LBL_action;
        private System.Windows.Forms.LinkLabel LBL_tools;
        private System.Windows.Forms.LinkLabel LBL_nav;
        private System.Windows.Forms.LinkLabel LBL_actions;
        private OpenNETCF.Windows.Forms.Button2 BTN_actions;
        private System.Windows.Forms.Panel LEFT;
        private System.Windows.Forms.Panel BOTTOM;
    }
}
