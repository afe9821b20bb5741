using System;
using System.Windows.Forms;

using OpenNETCF.Windows.Forms;

using HandNotes.Core;

namespace HandNotes.Controls
{
    public partial class QuickControls : PadDisplayControl
    {
        /// <summary>
        /// Builds the panel for any attached pad display; the toggle handlers check for a missing
        /// display, so the panel can exist before one is assigned.
        /// </summary>
        public QuickControls()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because the labels it writes to are created
            // there and otherwise hold only their designer placeholder text.
            Localize();
        }

        /// <summary>
        /// Localize all strings and texts on this dialog
        /// </summary>
        public override void Localize()
        {
            LBL_action.Text = ConfigManager.myLanguageManager.Translate("Sheet actions");
            LBL_actions.Text = ConfigManager.myLanguageManager.Translate("Sheet exchange");
            LBL_nav.Text = ConfigManager.myLanguageManager.Translate("Page turning");
            LBL_tools.Text = ConfigManager.myLanguageManager.Translate("Writing tools");
        }

        /// <summary>
        /// When clicked, toggles the status of the tools bar
        /// </summary>
        private void BTN_tools_Click(object sender, EventArgs e)
        {
            // Clicks can arrive before a pad display is attached; in that case the click does
            // nothing.
            if (this.CurrentPadDisplay != null)
            {
                this.CurrentPadDisplay.ToggleToolBar();
            }
        }

        /// <summary>
        /// When clicked, toggles the status of the tools bar
        /// </summary>
        private void LBL_tools_Click(object sender, EventArgs e)
        {
            // The label forwards to the button handler so that both share one toggle path and
            // cannot drift apart.
            BTN_tools_Click(sender, e);
        }

        /// <summary>
        /// When clicked, toggles the status of the navigation bar
        /// </summary>
        private void BTN_navigation_Click(object sender, EventArgs e)
        {
            if (this.CurrentPadDisplay != null)
            {
                this.CurrentPadDisplay.ToggleNavigationBar();
            }
        }

        /// <summary>
        /// When clicked, toggles the status of the navigation bar
        /// </summary>
        private void LBL_nav_Click(object sender, EventArgs e)
        {
            BTN_navigation_Click(sender, e);
        }

        /// <summary>
        /// When clicked, toggles the status of the sheet modification area
        /// </summary>
        private void BTN_action_Click(object sender, EventArgs e)
        {
            if (this.CurrentPadDisplay != null)
            {
                this.CurrentPadDisplay.ToggleSheetModifications();
            }
        }

        /// <summary>
        /// When clicked, toggles the status of the sheet modification area
        /// </summary>
        private void LBL_action_Click(object sender, EventArgs e)
        {
            // Same forwarding as the other labels: the label and the button must stay on one
            // handler.
            BTN_action_Click(sender, e);
        }
        /// <summary>
        /// Toggles the sheet exchange area, which is the area labelled by LBL_actions.
        /// </summary>
        private void BTN_actions_Click(object sender, EventArgs e)
        {
            if (this.CurrentPadDisplay != null)
            {
                this.CurrentPadDisplay.ToggleActions();
            }
        }

        /// <summary>
        /// Label twin of BTN_actions_Click, kept on the same path as the other label and button
        /// pairs.
        /// </summary>
        private void LBL_actions_Click(object sender, EventArgs e)
        {
            BTN_actions_Click(sender, e);
        }
    }
}
