/*
 * Lists the available notepads, lets the user add, rename or delete one, and switches DataManager
 * to the chosen pad when the form closes. The field myMode (Default, Add or Edit) drives Reformat.
 * Reformat either rebuilds the list under the default menu, or disables the list and enables the
 * name text box under the Save/Cancel menu. Handlers that change state set the mode first and then
 * call Reformat. Closing by the menu, by Return or by any other route ends in the Closing handler,
 * which switches to the selected pad, or to the first one if none is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MASPware.Windows.Forms;

namespace HandNotes {
    public partial class PadListViewerForm : Form {
        /// <summary>
        /// Default shows the pad list; Add and Edit take a name in the text box.
        /// </summary>
        enum Mode { Default, Add, Edit };
        Mode myMode = Mode.Default;

        public PadListViewerForm() {
            InitializeComponent();
            // VGA screens get double the row height, 54 instead of 27.
            if (ConfigManager.IsVGA) {
                LB.ItemHeight = 54;
            } else {
                LB.ItemHeight = 27;
            }
            // These localized texts replace the fixed English captions set in InitializeComponent.
            LBL_header.Text = LanguageManager.GetText("Notepad management");
            MI_add.Text = LanguageManager.GetText("Add");
            MI_cancel.Text = LanguageManager.GetText("Cancel");
            MI_delete.Text = LanguageManager.GetText("Delete");
            MI_close.Text = LanguageManager.GetText("Close");
            MI_edit.Text = LanguageManager.GetText("Edit");
            MI_new.Text = LanguageManager.GetText("New");
            MI_save.Text = LanguageManager.GetText("Save");
            MI_menu.Text = LanguageManager.GetText("Menu");
            // Called last so the list is filled and the current pad preselected as the form opens.
            this.Reformat();
        }

        private void Reformat() {
            if(myMode==Mode.Default) {
                LB.Enabled = true;
                TB.Enabled = false;
                this.Menu = DefaultMenu;
                // BeginUpdate/EndUpdate wrap the rebuild so the list redraws once rather than once
                // per item.
                LB.BeginUpdate();
                LB.Items.Clear();
                List<String> avail = DataManager.AvailablePadNames;
                for(int i=0;i<avail.Count;i++) {
                    OpenNETCF.Windows.Forms.ListItem li = new OpenNETCF.Windows.Forms.ListItem(avail[i]);
                    LB.Items.Add(li);
                    // The open pad is found by file name, so a pad named Shopping matches dbfile
                    // "Shopping.pad". If no name matches, this loop sets no selection.
                    if(DataManager.dbfile.Equals(avail[i]+".pad")) {
                        LB.SelectedIndex = i;
                    }
                }
                LB.EndUpdate();
                LB.Focus();
            }
            if(myMode==Mode.Add) {
                LB.Enabled = false;
                TB.Enabled = true;
                // Add starts from an empty name, while Edit below starts from the selected pad's
                // name.
                TB.Text = "";
                this.Menu = AddEditMenu;
                TB.Focus();
            }
            if(myMode==Mode.Edit) {
                LB.Enabled = false;
                TB.Enabled = true;
                // Needs a selection; MI_edit only enters Edit mode when SelectedIndex is at least
                // 0.
                TB.Text = LB.Items[LB.SelectedIndex].Text;
                this.Menu = AddEditMenu;
                TB.Focus();
            }
        }

        private void MI_close_Click(object sender, EventArgs e) {
            // Close then raises Closing, which calls SwitchDatabase again for the same selection,
            // or for item 0 if nothing is selected.
            if(LB.SelectedIndex >= 0) {
                DataManager.SwitchDatabase(LB.Items[LB.SelectedIndex].Text);
            }
            this.Close();
        }

        private void MI_cancel_Click(object sender, EventArgs e) {
            myMode = Mode.Default;
            this.Reformat();
        }

        private void MI_save_Click(object sender, EventArgs e) {
            // A blank or whitespace-only name saves nothing, but the form still returns to Default
            // mode below.
            if(TB.Text.Trim().Length>0) {
                if(myMode==Mode.Add) {
                    DataManager.AddDatabase(TB.Text.Trim());
                }
                if(myMode==Mode.Edit) {
                    if(LB.SelectedIndex>=0) {
                        // RenameDatabase is given only the new name, so the pad being edited is
                        // made current first.
                        DataManager.SwitchDatabase(LB.Items[LB.SelectedIndex].Text);
                        DataManager.RenameDatabase(TB.Text.Trim());
                    }
                }
            }
            myMode = Mode.Default;
            Reformat();
        }

        /// <summary>
        /// New and Add both open the same Add mode.
        /// </summary>
        private void MI_new_Click(object sender, EventArgs e) {
            myMode = Mode.Add;
            Reformat();
        }

        private void MI_add_Click(object sender, EventArgs e) {
            myMode = Mode.Add;
            Reformat();
        }

        private void MI_edit_Click(object sender, EventArgs e) {
            if(LB.SelectedIndex>=0) {
                myMode = Mode.Edit;
                Reformat();
            } else {
                MessageBox.Show(LanguageManager.GetText("Please select a pad first!"), LanguageManager.GetText("Pad selection missing"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void MI_delete_Click(object sender, EventArgs e) {
            if(LB.SelectedIndex>=0) {
                // Button2 makes No the default, so a stray confirm does not delete.
                DialogResult dr = MessageBox.Show(LanguageManager.GetText("Do you really want to delete this pad?"), LanguageManager.GetText("Are you sure?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if(dr == DialogResult.Yes) {
                    DataManager.DeleteDatabase(LB.Items[LB.SelectedIndex].Text);
                    // The list is rebuilt from AvailablePadNames, so the deleted pad disappears.
                    Reformat();
                }
            } else {
                MessageBox.Show(LanguageManager.GetText("Please select a pad first!"), LanguageManager.GetText("Pad selection missing"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this handler sees Return even while the
        /// list or text box has focus.
        /// </summary>
        private void PadListViewerForm_KeyDown(object sender, KeyEventArgs e) {
            // In Add and Edit, Return saves the typed name like the Save item.
            if(e.KeyCode==Keys.Return && myMode!=Mode.Default) {
                MI_save_Click(sender, e);
            } else if(e.KeyCode==Keys.Return) {
                // With no selection, Return takes the first pad instead of closing without a
                // switch.
                if(LB.Items.Count>0 && LB.SelectedIndex<0) {
                    LB.SelectedIndex = 0;
                }
                this.MI_close_Click(sender, e);
            }
        }

        private void PadListViewerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Uses the same fallback on closing, so closing the form by any route also switches to
            // a pad. The form is already closing, so it switches without calling Close again.
            if(LB.Items.Count>0 && LB.SelectedIndex<0) {
                LB.SelectedIndex = 0;
            }
            if(LB.SelectedIndex >= 0) {
                DataManager.SwitchDatabase(LB.Items[LB.SelectedIndex].Text);
            }
        }

    }

}
