/*
 * Backs an options dialog for the default folder and default file type. Picks are staged in
 * tempDefaultDirectory and tempDefaultFileType, and only okButton_Click copies them into Globals
 * and then calls SetOptions. resetButton_Click instead writes currentDefaultDirectory and
 * currentDefaultFileType back into Globals. Cancel closes without touching Globals. Both byte
 * buffers must be allocated by InitializeDirectoryBuffers before any of these handlers copy into
 * or out of them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelvitia.Fortran;

namespace ZalviRel
{
    public partial class UserOptionsForm : System.Windows.Forms.Form
    {
        internal HelpProvider helpProvider1;
        internal Panel favFolderPanel;
        internal Label favFolderLabel;
        internal Button favFolderButton;
        internal TextBox favFolderTextBox;
        internal Panel favFileTypePanel;
        internal Label favFileTypeLabel;
        internal GroupBox favFileTypeGroupBox;
        internal RadioButton fspButton;
        internal RadioButton lrcButton;
        internal RadioButton inButton;
        internal RadioButton txtButton;
        internal RadioButton allButton;
        internal Button okButton;
        internal Button cancelButton;
        internal Button resetButton;
        internal FolderBrowserDialog folderBrowserDialog1;
        internal IContainer components;
        /// <summary>
        /// Fixed 256-byte directory buffers, matching the 256 count every copy in this form uses.
        /// </summary>
        internal byte[] currentDefaultDirectory;
        internal byte[] tempDefaultDirectory;
        internal int currentDefaultFileType;
        internal ToolTip toolTip1;
        internal RadioButton csvButton;
        internal int tempDefaultFileType;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal void favFolderButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog1.SelectedPath;
                // The chosen path is first placed in a fresh 256-byte buffer, so bytes past the
                // path's length start as zero. The whole buffer then overwrites
                // tempDefaultDirectory.
                byte[] pathBuffer = new byte[256];
                Character.CopyOverlapping(pathBuffer, 0, 256, Character.GetBytes(selectedPath), 0, selectedPath.Length);
                favFolderTextBox.Text = folderBrowserDialog1.SelectedPath;
                Character.CopyOverlapping(tempDefaultDirectory, 0, 256, pathBuffer, 0, 256);
            }
        }

        /// <summary>
        /// Each radio handler stores a fixed code: lrc 1, txt 2, in 3, fsp 4, csv 5 and all 6.
        /// These codes reach Globals.defaultFileType only through OK.
        /// </summary>
        internal void lrcButton_CheckedChanged(object sender, EventArgs e)
        {
            tempDefaultFileType = 1;
        }

        internal void txtButton_CheckedChanged(object sender, EventArgs e)
        {
            tempDefaultFileType = 2;
        }

        internal void inButton_CheckedChanged(object sender, EventArgs e)
        {
            tempDefaultFileType = 3;
        }

        internal void fspButton_CheckedChanged(object sender, EventArgs e)
        {
            tempDefaultFileType = 4;
        }

        internal void allButton_CheckedChanged(object sender, EventArgs e)
        {
            tempDefaultFileType = 6;
        }

        internal void folderBrowserDialog1_HelpRequest(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Commits the staged folder and type to Globals before SetOptions runs, so SetOptions sees
        /// the new values.
        /// </summary>
        internal void okButton_Click(object sender, EventArgs e)
        {
            Character.CopyOverlapping(Globals.Globals.defaultDirectory, 0, 256, tempDefaultDirectory, 0, 256);
            Globals.Globals.defaultFileType = tempDefaultFileType;
            INI_Handler_NET.INI_Handler_NET.SetOptions();
            Close();
        }

        /// <summary>
        /// Puts back the current values and closes without calling SetOptions.
        /// </summary>
        internal void resetButton_Click(object sender, EventArgs e)
        {
            Character.CopyOverlapping(Globals.Globals.defaultDirectory, 0, 256, currentDefaultDirectory, 0, 256);
            Globals.Globals.defaultFileType = currentDefaultFileType;
            Close();
        }

        internal void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        internal void csvButton_CheckedChanged(object sender, EventArgs e)
        {
            tempDefaultFileType = 5;
        }

        /// <summary>
        /// Must run before the folder button, OK or Reset handlers, since they all copy 256 bytes
        /// to or from these arrays.
        /// </summary>
        private void InitializeDirectoryBuffers()
        {
            currentDefaultDirectory = new byte[256];
            tempDefaultDirectory = new byte[256];
        }
    }
}
