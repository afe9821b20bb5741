// Stand-in for the forms of the maker's own library MASPware.Windows.Forms: the dialog header,
// the splash screen, the language chooser and the about dialog. Written from HandNotes' calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MASPware.Windows.Forms
{
    /// <summary>
    /// A bold header line showing its Text.
    /// </summary>
    public class DialogHeader : Label
    {
        public DialogHeader()
        {
            Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold);
            BackColor = Color.White;
            TextAlign = ContentAlignment.MiddleLeft;
            BorderStyle = BorderStyle.FixedSingle;
        }
    }

    /// <summary>
    /// Image, product, version and one status line, framed by a border of the given width.
    /// </summary>
    public class SplashForm : Form
    {
        public delegate void UpdateStatusDelegate(string status);
        public UpdateStatusDelegate dUpdateStatus;
        private Label status;

        public SplashForm(int borderWidth, string product, string version, Image image)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 160);
            BackColor = Color.Black;
            Panel inner = new Panel();
            inner.BackColor = Color.White;
            inner.Bounds = new Rectangle(borderWidth, borderWidth, ClientSize.Width - 2 * borderWidth, ClientSize.Height - 2 * borderWidth);
            Controls.Add(inner);

            PictureBox picture = new PictureBox();
            picture.Image = image;
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            picture.Bounds = new Rectangle(0, 0, inner.Width, 50);
            inner.Controls.Add(picture);
            inner.Controls.Add(NewLine(product, 50, 14F, FontStyle.Bold, inner.Width));
            inner.Controls.Add(NewLine(version, 80, 9F, FontStyle.Regular, inner.Width));
            status = NewLine("", 110, 8F, FontStyle.Italic, inner.Width);
            inner.Controls.Add(status);
            dUpdateStatus = new UpdateStatusDelegate(UpdateStatus);
        }

        private static Label NewLine(string text, int top, float size, FontStyle style, int width)
        {
            Label label = new Label();
            label.Text = text;
            label.Font = new Font(FontFamily.GenericSansSerif, size, style);
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Bounds = new Rectangle(0, top, width, 28);
            return label;
        }

        private void UpdateStatus(string text)
        {
            status.Text = text;
            status.Refresh();
        }

        public void CloseSplashscreen(object sender, EventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// Lists the language IDs it is given; the first is selected until the user picks another.
    /// </summary>
    public class LanguageChooserDialog : Form
    {
        private ListBox list = new ListBox();

        public LanguageChooserDialog(string[] languageIDs)
        {
            Text = "Language";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(200, 160);
            list.Items.AddRange(languageIDs);
            list.Dock = DockStyle.Fill;
            if (list.Items.Count > 0)
                list.SelectedIndex = 0;
            list.DoubleClick += delegate { Close(); };
            Button ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            ok.DialogResult = DialogResult.OK;
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public string SelectedLanguage
        {
            get { return list.SelectedItem != null ? (string)list.SelectedItem : (string)list.Items[0]; }
        }
    }

    /// <summary>
    /// Product, version, image and owner. While a registration formula is handed in, a field
    /// takes a registration code.
    /// </summary>
    public class AboutForm : Form
    {
        private TextBox code;

        public AboutForm(string product, string version, Image image, string customVersion, string productID, string rpn, string lang, string owner)
        {
            Text = product;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 240);
            FlowLayoutPanel lines = new FlowLayoutPanel();
            lines.FlowDirection = FlowDirection.TopDown;
            lines.Dock = DockStyle.Fill;
            PictureBox picture = new PictureBox();
            picture.Image = image;
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            picture.Size = new Size(200, 50);
            lines.Controls.Add(picture);
            lines.Controls.Add(NewLabel(product));
            lines.Controls.Add(NewLabel(version));
            lines.Controls.Add(NewLabel(owner));
            if (rpn != null)
            {
                lines.Controls.Add(NewLabel("Registration code:"));
                code = new TextBox();
                code.Width = 200;
                lines.Controls.Add(code);
            }
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            lines.Controls.Add(ok);
            Controls.Add(lines);
            AcceptButton = ok;
        }

        private static Label NewLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.Width = 200;
            return label;
        }

        /// <summary>
        /// What was entered, or "" when no field was offered.
        /// </summary>
        public string RegCode
        {
            get { return code != null ? code.Text.Trim() : ""; }
        }
    }
}
