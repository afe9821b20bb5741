/*
 * Shows a KeyInfoControl centered on a borderless, maximized form that has no caption, control box
 * or menu. The form closes itself when the control raises OKButtonPressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HandNotes
{
    public class KeyInfoForm : System.Windows.Forms.Form
    {

        private System.ComponentModel.IContainer components;

        private KeyInfoControl KIC;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( KeyInfoForm ) );
            this.KIC = new HandNotes.KeyInfoControl();
            this.SuspendLayout();
            // 
            // KIC
            // 
            this.KIC.Location = new System.Drawing.Point( 0, 43 );
            this.KIC.Name = "KIC";
            this.KIC.Size = new System.Drawing.Size( 240, 240 );
            this.KIC.TabIndex = 0;
            // 
            // KeyInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 240, 320 );
            this.Controls.Add( this.KIC );
            this.Location = new System.Drawing.Point( 0, 0 );
            this.ResumeLayout( false );

        }

        public KeyInfoForm()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because KIC is only created there.
            KIC.OKButtonPressed += new HandNotes.KeyInfoControl.OKButtonPressedEventHandler( this.KIC_OKButtonPressed );

            Text = "";
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			Menu = null;

            // Centers the control using the form's current size. With a 240 by 320 form and the
            // 240 by 240 control, the control lands at (0, 40).
            KIC.Location = new Point( this.Width / 2 - KIC.Size.Width / 2, this.Height / 2 - KIC.Size.Height / 2 );
        }

        /// <summary>
        /// Left empty so the background is not erased before painting.
        /// </summary>
        protected override void OnPaintBackground( PaintEventArgs e )
        {
        }

        private void KIC_OKButtonPressed( System.Object o, System.EventArgs a )
        {
            Close();
        }
    }
}
