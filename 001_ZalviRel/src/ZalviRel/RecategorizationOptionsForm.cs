/*
 * Lets the user choose whether and how to recategorize data. The choice is written straight into
 * static fields of Recategorization.Recategorization rather than returned. The check box turns the
 * rebin group on or off and sets recatDesired, and each radio handler then stores a numeric
 * recatType and enables OK. OK stays disabled after the box is checked until a type is picked, and
 * while the box is unchecked it stays disabled whenever recatNeeded is set. OK and Cancel both
 * only close the form, so the static values keep whatever the last handler wrote.
 */
namespace ZalviRel
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class RecategorizationOptionsForm : Form
    {
        internal Label minCatValLabel;
        internal Label maxCatValLabel;
        internal Label numCategoriesLabel;
        internal TextBox minCatValTextBox;
        internal TextBox maxCatValTextBox;
        internal TextBox numCatTextBox;
        internal Label minPermitCatValLabel;
        internal Label maxPermitCatValLabel;
        internal Label maxPermitNumCatLabel;
        internal TextBox minPermitCatValTextBox;
        internal TextBox maxPermitCatValTextBox;
        internal TextBox maxPermitNumCatTextBox;
        internal Panel infoPanel;
        internal Panel panel1;
        internal Label rebinLabel;
        internal GroupBox rebinGroupBox;
        internal RadioButton to10EvenButton;
        internal RadioButton to20EvenButton;
        internal RadioButton to20FineButton;
        internal RadioButton to5EvenButton;
        internal RadioButton customButton;
        internal RadioButton labroc4button;
        internal RadioButton valrotecButton;
        internal Button okButton;
        internal Button cancelButton;
        internal Label recatNeededLabel;
        internal CheckBox recatCheckBox;
        internal HelpProvider helpProvider1;
        /// <summary>
        /// Holds the designer components and is disposed in Dispose when it is not null.
        /// </summary>
        internal System.ComponentModel.Container components;
        /// <summary>
        /// Cleans up only when disposing is true: it disposes the components container if present,
        /// then calls the base Form Dispose(bool), because a plain bool argument cannot match this
        /// ref overload.
        /// </summary>
        internal virtual void Dispose(ref bool disposing)
        {
            if (disposing)
            {
                if (!((components is null)))
                {
                    this.components.Dispose();
                }
                this.Dispose(disposing);
            }
        }
        /// <summary>
        /// No control state is set here when the form opens.
        /// </summary>
        internal virtual void RecategorizationOptionsForm_Load(object sender, System.EventArgs e)
        {
        }
        internal virtual void recatCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((this.recatCheckBox.CheckState == CheckState.Checked))
            {
                this.rebinGroupBox.Enabled = true;
                Recategorization.Recategorization.recatDesired = true;
                // OK is held off until a radio button is checked, and the radio handlers turn it
                // back on.
                this.okButton.Enabled = false;
            }
            else
            {
                this.rebinGroupBox.Enabled = false;
                Recategorization.Recategorization.recatDesired = false;
                // With recategorization declined, OK is usable only when recatNeeded is false, so
                // OK stays blocked while recatNeeded is set.
                if (Recategorization.Recategorization.recatNeeded)
                {
                    this.okButton.Enabled = false;
                }
                else
                {
                    this.okButton.Enabled = true;
                }
                // Unchecking each radio button raises its CheckedChanged handler with Checked
                // false, and the guarded handlers then leave recatType and OK unchanged.
                this.to20FineButton.Checked = false;
                this.to20EvenButton.Checked = false;
                this.to10EvenButton.Checked = false;
                this.to5EvenButton.Checked = false;
                this.labroc4button.Checked = false;
                this.valrotecButton.Checked = false;
                this.customButton.Checked = false;
            }
        }
        /// <summary>
        /// CheckedChanged fires when a button is checked and when it is unchecked, so each of these
        /// handlers sets its code only when its button is the one checked.
        /// </summary>
        internal virtual void to20FineButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // The recatType codes are 1 for fine 20, 2 for even 20, 3 for even 10, 4 for even 5, 5
            // for labroc4, 6 for valrotec and 7 for custom.
            if (this.to20FineButton.Checked)
            {
                Recategorization.Recategorization.recatType = 1;
                this.okButton.Enabled = true;
            }
        }
        internal virtual void to20EvenButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.to20EvenButton.Checked)
            {
                Recategorization.Recategorization.recatType = 2;
                this.okButton.Enabled = true;
            }
        }
        internal virtual void to10EvenButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.to10EvenButton.Checked)
            {
                Recategorization.Recategorization.recatType = 3;
                this.okButton.Enabled = true;
            }
        }
        internal virtual void to5EvenButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.to5EvenButton.Checked)
            {
                Recategorization.Recategorization.recatType = 4;
                this.okButton.Enabled = true;
            }
        }
        internal virtual void customButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unlike the other radio handlers, this one has no Checked guard and does not enable
            // OK.
            Recategorization.Recategorization.recatType = 7;
        }
        internal virtual void labroc4button_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.labroc4button.Checked)
            {
                Recategorization.Recategorization.recatType = 5;
                this.okButton.Enabled = true;
            }
        }
        internal virtual void valrotecButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.valrotecButton.Checked)
            {
                Recategorization.Recategorization.recatType = 6;
                this.okButton.Enabled = true;
            }
        }
        internal virtual void okButton_Click(object sender, System.EventArgs e)
        {
            // Closing leaves recatDesired and recatType as the handlers last set them, and neither
            // button resets them.
            this.Close();
        }
        internal virtual void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Behaves the same as OK: it only closes the form and does not roll back the static
            // values.
            this.Close();
        }
    }
}
