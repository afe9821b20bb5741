/*
 * Shows a thumbnail of one sheet of DataManager.CurrentPad and rebuilds it lazily. SetSheet picks
 * the sheet and drops any stale image. OnPaint compares the sheet's Count with oldcount and calls
 * Reload when they differ. Reload starts a background thread that only marshals SetImage back onto
 * the control's thread, where the image is rendered and the control repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace HandNotes.Controls
{
    /// <summary>
    /// Shows a small preview of one sheet of DataManager.CurrentPad. The image is rebuilt whenever
    /// the slot gets another sheet or that sheet's Count differs from the count it was built at.
    /// </summary>
    class SheetMiniImage: Control
    {
        private Thread loadingThread = null;
        private Image  myImage = null;
        /// <summary>
        /// When true, OnPaint adds a red frame around the thumbnail.
        /// </summary>
        private bool active = false;
        private bool loading = false;
        private int sheetID = -1;
        /// <summary>
        /// The sheet Count the current image was built at; -1 forces a rebuild on the next paint.
        /// </summary>
        private int oldcount = -1;

        public void SetSheet(int sheetID, bool active)
        {
            this.active = active;
            // The old image is dropped when the sheet changes or the id is out of range; keeping
            // the same valid id keeps the image.
            if ((sheetID != this.sheetID) || (sheetID < 0) || (sheetID>= DataManager.CurrentPad.Count))
            {
                if (myImage != null) 
                {
                    myImage.Dispose();
                    myImage = null;
                }
                oldcount = -1;
            }            
            // Ids past the end become -1, so OnPaint skips the reload; negative ids are stored as
            // they are.
            this.sheetID = (sheetID < DataManager.CurrentPad.Count) ? sheetID : -1;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.sheetID >= 0)
            {
                // Any change in the sheet's Count since the last build throws the image away and
                // starts a new load.
                if (oldcount != DataManager.CurrentPad[sheetID].Count)
                {
                    if (myImage != null)
                    {
                        myImage.Dispose();
                        myImage = null;
                    }
                    Reload();
                }
            }
            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), 0, 0, this.Width, this.Height);
            if (myImage != null)
            {
                // The image is drawn unscaled at the top-left, since it was requested at
                // this.Size.
                e.Graphics.DrawImage(myImage, 0, 0);
            }
            else if (loading)
            {
                // With no image yet and a load running, a cross over the whole area stands in for
                // the preview.
                e.Graphics.DrawLine(new Pen(Color.Black), this.Width, 0, 0, Height);
                e.Graphics.DrawLine(new Pen(Color.Black), 0, 0, this.Width, Height);
            }
            if (loading)
            {
                e.Graphics.DrawRectangle(new Pen(this.ForeColor), 0, 0, Width - 1, Height - 1);
            }
            if (active)
            {
                e.Graphics.DrawRectangle(new Pen(Color.Red, 3), 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// Left empty because OnPaint fills the whole area with BackColor itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        private void Reload()
        {
            if (sheetID >= 0)
            {
                // oldcount is updated before the thread starts, so paints that happen meanwhile
                // don't start more loads.
                oldcount = DataManager.CurrentPad[sheetID].Count;

                if (loadingThread != null)
                {
                    // Only one load thread is kept; a running one is aborted before the next
                    // starts.
                    loadingThread.Abort();
                }
                loadingThread = new Thread(new ThreadStart(LoadingRunner));
                loadingThread.IsBackground = true;
                loadingThread.Priority = ThreadPriority.BelowNormal;
                loadingThread.Start();
            }
        }

        private void LoadingRunner()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks this thread until SetImage has finished on the control's thread.
                this.Invoke(new d_SetImage(this.SetImage));
                return;
            }
            this.SetImage();
        }

        delegate void d_SetImage();    

        private void SetImage()
        {
            if (sheetID >= 0)
            {
                loading = true;
                Invalidate();

                // The sheet renders itself at the control's size.
                myImage = DataManager.CurrentPad[sheetID].Image(this.Size, false, true);

                oldcount = DataManager.CurrentPad[sheetID].Count;
                loading = false;

                Invalidate();
            }
        }
    }
}
