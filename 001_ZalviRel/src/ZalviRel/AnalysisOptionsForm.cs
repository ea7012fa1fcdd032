/*
 * Lets the user choose an analysis measure, a curve-fitting method, numeric bounds and ANOVA
 * output flags, holding most choices in temp fields until the dialog is confirmed or dismissed.
 * Radio-button handlers write integer codes into tempAnalysisType and tempMethodology, raise the
 * analysisSet and curveFittingSet flags, and enable or disable the controls that suit the choice;
 * once both flags are true the OK button is enabled. The sensitivity, specificity and partial-area
 * text boxes are checked in Validating to hold a number in [0, 1] and parsed into their temp
 * fields in Validated. OK copies the temp fields into the shared
 * ParamsMRMC.ParamsMRMC.ParamRecMRMC record and closes, while Cancel writes the saved fields there
 * instead. The ANOVA check boxes skip this staging and set static flags on MRMC_ANOVA.MRMC_ANOVA
 * as soon as they change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
using ParamsMRMC;
using MRMC_ANOVA;


namespace ZalviRel
{
    [ClassAttribute(ClassAttribute.ClassKind.DerivedType, true, BaseClassName="System.Windows.Forms.Form")] public partial class AnalysisOptionsForm : Form
    {
        /// <summary>
        /// Controls whose Enabled, Checked and Text properties the handlers below read and change;
        /// the measure and method radio buttons switch each other on and off to limit which
        /// combinations can be picked.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.GroupBox methodBox;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton trapButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton proprocButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton cbmButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton oneparamRSButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton bigammaButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton rscoreButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.GroupBox analysisBox;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton areaButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton sensButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton specButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton partAreaButton;
        /// <summary>
        /// Lower partial-area bound; Validating keeps it to a number in [0, 1] and Validated stores
        /// it in tempPartialAreaLowerBoundary.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.TextBox paLowBoundTextBox;
        /// <summary>
        /// Cut-point measure, code 5; its handler changes no other control's Enabled state.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton cutPointButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.GroupBox anovaBox;
        /// <summary>
        /// These three ANOVA boxes, with orCheckBox, write straight to static flags on
        /// MRMC_ANOVA.MRMC_ANOVA, so their effect does not wait for OK.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.CheckBox rdrcaseBox;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.CheckBox caseBox;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.CheckBox rdrBox;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.Label anovaLabel;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.Button okOptionButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.Button cancelOptionButton;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton dcbmButton;
        /// <summary>
        /// Enabled when specificity is the chosen measure, so the user supplies the sensitivity at
        /// which specificity is taken; its value ends up in tempSensitivity.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.TextBox sensTextBox;
        /// <summary>
        /// Enabled when sensitivity is the chosen measure; its value ends up in tempSpecificity.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.TextBox specTextBox;
        /// <summary>
        /// Upper partial-area bound, handled like the lower one and stored in
        /// tempPartialAreaUpperBoundary.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.TextBox paHighBoundTextBox;
        /// <summary>
        /// Shows the per-box messages set by the Validating handlers; passing an empty string
        /// clears a box's error mark.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Container released in Dispose when disposing is true.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.ComponentModel.IContainer components;
        /// <summary>
        /// Each setting comes as a pair: the temp value is what OK publishes to ParamRecMRMC, and
        /// the saved value is what Cancel writes back there instead.
        /// </summary>
        public int tempAnalysisType;
        public int savedAnalysisType;
        public int tempMethodology;
        public int savedMethodology;
        public double tempSpecificity;
        public double savedSpecificity;
        public double tempSensitivity;
        public double savedSensitivity;
        public int tempWhenOneParameter;
        public int savedWhenOneParameter;
        /// <summary>
        /// No handler shown here changes the chance-crossing threshold, delta ratio, pseudo method
        /// or one-parameter setting, so OK copies the temp values of these as they were first set.
        /// </summary>
        public double tempChanceCrossingThreshold;
        public double savedChanceCrossingThreshold;
        public double tempDesiredDeltaRatio;
        public double savedDesiredDeltaRatio;
        public double tempPartialAreaLowerBoundary;
        public double savedPartialAreaLowerBoundary;
        public double tempPartialAreaUpperBoundary;
        public double savedPartialAreaUpperBoundary;
        public int tempPseudoMethod;
        public int savedPseudoMethod;
        /// <summary>
        /// Raised by any curve-fitting handler; together with analysisSet it decides whether OK is
        /// enabled.
        /// </summary>
        public bool curveFittingSet;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.Label paLowLabel;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.Label paHighLabel;
        /// <summary>
        /// Partial-area sub-option giving code 3; paTPrbutton gives code 4, and either takes effect
        /// only while partAreaButton is checked.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton paFPrbutton;
        /// <summary>
        /// Enabled by the partial-area handler so that the two sub-option buttons can be used.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.GroupBox paButtonGroup;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.RadioButton paTPrbutton;
        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] [Pointer]
        internal System.Windows.Forms.ToolTip toolTip1;
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.Label otherANOVALabel;
        /// <summary>
        /// Drives MRMC_ANOVA.MRMC_ANOVA.showORVarComp as soon as its state changes.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Pointer]
        internal System.Windows.Forms.CheckBox orCheckBox;
        /// <summary>
        /// Raised by any measure handler that stores an analysis code; OK becomes available only
        /// when this and curveFittingSet are both true.
        /// </summary>
        public bool analysisSet;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_methodBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_trapButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_proprocButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_cbmButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_oneparamRSButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_bigammaButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_rscoreButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_analysisBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_areaButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_sensButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_specButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_partAreaButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_paLowBoundTextBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_cutPointButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_anovaBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_rdrcaseBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_caseBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_rdrBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_anovaLabel;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_okOptionButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_cancelOptionButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_dcbmButton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_sensTextBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_specTextBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_paHighBoundTextBox;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_errorProvider1;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_components;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_paLowLabel;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_paHighLabel;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_paFPrbutton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_paButtonGroup;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_paTPrbutton;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_toolTip1;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_otherANOVALabel;

        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] 
        internal FortranVariableDescriptor _FVD_for_orCheckBox; 

        /// <summary>
        /// Releases the components container only for an explicit dispose, then lets the base Form
        /// release its own resources.
        /// </summary>
        [Procedure(false, false, false, true)] protected override void Dispose([ArgumentAttribute(ArgumentAttribute.Intent.InOut)] bool disposing)
        {
            // When called from a finalizer, disposing is false and other managed objects may
            // already be gone, so they are left alone.
            if ( disposing == true )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base call must run whichever way disposing is set, so the form's window handle
            // is released in both cases.
            base.Dispose(disposing);

            return;
        }

        /// <summary>
        /// Confirms the dialog by publishing every staged temp value to the shared ParamRecMRMC
        /// record, then closes the form.
        /// </summary>
        [Procedure(false, false, false, true)] internal void okOptionButton_Click([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            // All ten fields are copied together, so values the user never touched are also
            // written, taken from whatever the temp fields held.
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = tempAnalysisType;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.chanceCrossingThreshold = tempChanceCrossingThreshold;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.desiredDeltaRatio = tempDesiredDeltaRatio;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology = tempMethodology;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaUpperBoundary = tempPartialAreaUpperBoundary;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaLowerBoundary = tempPartialAreaLowerBoundary;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.pseudoMethod = tempPseudoMethod;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.sensitivity = tempSensitivity;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.specificity = tempSpecificity;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.whenOneParameter = tempWhenOneParameter;
            // Close runs only after the record is updated, so code that waits for the form to
            // close sees the new values.
            this.Close();
            return;
        }

        /// <summary>
        /// Dismisses the dialog by writing the saved values into ParamRecMRMC, so the record ends
        /// up holding them whatever the user changed meanwhile.
        /// </summary>
        [Procedure(false, false, false, true)] internal void cancelOptionButton_Click([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            // Only the ten ParamRecMRMC fields are restored; the ANOVA flags already set by the
            // check boxes keep their current values.
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = savedAnalysisType;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.chanceCrossingThreshold = savedChanceCrossingThreshold;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.desiredDeltaRatio = savedDesiredDeltaRatio;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology = savedMethodology;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaUpperBoundary = savedPartialAreaUpperBoundary;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaLowerBoundary = savedPartialAreaLowerBoundary;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.pseudoMethod = savedPseudoMethod;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.sensitivity = savedSensitivity;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.specificity = savedSpecificity;
            ParamsMRMC.ParamsMRMC.ParamRecMRMC.whenOneParameter = savedWhenOneParameter;
            this.Close();
            return;
        }

        /// <summary>
        /// Selects curve-fitting method code 1, the only method handler here that turns on
        /// partAreaButton, so partial area can be picked alongside it.
        /// </summary>
        [Procedure(false, false, false, true)] internal void proprocButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            // The code and flag are written on every change of this button, whether it became
            // checked or unchecked; only the enabling of measures waits for Checked.
            this.tempMethodology = 1;
            this.curveFittingSet = true;

            // Re-enables all four measures, which also undoes an earlier handler having disabled
            // partAreaButton.
            if (proprocButton.Checked == true)
            {
                partAreaButton.Enabled = true;
                sensButton.Enabled = true;
                specButton.Enabled = true;
                areaButton.Enabled = true;
            }
            // Every handler ends with this same check, so OK turns on after whichever of the two
            // choices, measure or method, comes second.
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Selects curve-fitting method code 2 and disables partial area, leaving area, sensitivity
        /// and specificity as the measures that can be picked.
        /// </summary>
        [Procedure(false, false, false, true)] internal void cbmButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempMethodology = 2;
            this.curveFittingSet = true;

            // partAreaButton is disabled but not unchecked, so a partial area chosen earlier stays
            // selected.
            if (cbmButton.Checked == true)
            {
                partAreaButton.Enabled = false;
                sensButton.Enabled = true;
                specButton.Enabled = true;
                areaButton.Enabled = true;
            }
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        [Procedure(false, false, false, true)] internal void dcbmButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            return;
        }

        [Procedure(false, false, false, true)] internal void oneparamRSButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Selects curve-fitting method code 0 and, like the code-2 and code-3 handlers, disables
        /// partial area while enabling the other three measures.
        /// </summary>
        [Procedure(false, false, false, true)] internal void trapButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            // As in the other method handlers, this runs on both checking and unchecking of the
            // button.
            this.tempMethodology = 0;
            this.curveFittingSet = true;

            if (trapButton.Checked == true)
            {
                partAreaButton.Enabled = false;
                sensButton.Enabled = true;
                specButton.Enabled = true;
                areaButton.Enabled = true;
            }
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }

            return;
        }

        /// <summary>
        /// Sets code 4 and re-checks whether OK can be enabled. Unlike the other fitting handlers,
        /// it does not change which measures are enabled.
        /// </summary>
        [Procedure(false, false, false, true)] internal void bigammaButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempMethodology = 4;
            this.curveFittingSet = true;
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Selects curve-fitting method code 3 and disables partial area while enabling area,
        /// sensitivity and specificity.
        /// </summary>
        [Procedure(false, false, false, true)] internal void rscoreButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempMethodology = 3;
            this.curveFittingSet = true;

            if (rscoreButton.Checked == true)
            {
                sensButton.Enabled = true;
                specButton.Enabled = true;
                partAreaButton.Enabled = false;
                areaButton.Enabled = true;
            }
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }

            return;
        }

        /// <summary>
        /// Selects measure code 0 and turns on the four methods trap, proproc, cbm and rscore
        /// again, undoing what the partial-area handler disables.
        /// </summary>
        [Procedure(false, false, false, true)] internal void areaButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            // The code is stored without checking areaButton.Checked, so this also runs when the
            // button is being unchecked.
            this.tempAnalysisType = 0;
            this.analysisSet = true;
            // The text boxes are left as they are; other measure handlers decide which of them are
            // enabled.
            rscoreButton.Enabled = true;
            cbmButton.Enabled = true;
            proprocButton.Enabled = true;
            trapButton.Enabled = true;

            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// When partial area is checked, opens its sub-options and bound boxes, limits the methods
        /// to those this handler leaves enabled, closes the sensitivity and specificity boxes, and
        /// stores code 3 or 4 from the sub-option.
        /// </summary>
        [Procedure(false, false, false, true)] internal void partAreaButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            if (partAreaButton.Checked == true)
            {
                // Methods trap, cbm and rscore are disabled here; proproc, and bigamma, which this
                // handler does not touch, keep their current state.
                paButtonGroup.Enabled = true;
                paLowBoundTextBox.Enabled = true;
                paHighBoundTextBox.Enabled = true;
                cbmButton.Enabled = false;
                rscoreButton.Enabled = false;
                trapButton.Enabled = false;
                sensTextBox.Enabled = false;
                specTextBox.Enabled = false;
            }
            // The code follows the sub-option already checked: with paFPrbutton checked it is 3,
            // with paTPrbutton checked it is 4, and with neither checked the code and analysisSet
            // stay as they were, so OK may remain off.
            if (paFPrbutton.Checked == true)
            {
                this.tempAnalysisType = 3;
                this.analysisSet = true;
            }
            else
            {
                if (paTPrbutton.Checked == true)
                {
                    this.tempAnalysisType = 4;
                    this.analysisSet = true;
                }
            }
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Selects measure code 1; since sensitivity is measured at a given specificity, it is
        /// specTextBox that opens and receives focus.
        /// </summary>
        [Procedure(false, false, false, true)] internal void sensButton_CheckedChanged([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            this.tempAnalysisType = 1;
            this.analysisSet = true;
            // The enable/disable block runs only when the button becomes checked, while the code
            // above is written on any change.
            if (sensButton.Checked == true)
            {
                // Moving focus into the box means leaving it later triggers
                // specTextBox_Validating, which keeps the entry to [0, 1].
                specTextBox.Enabled = true;
                specTextBox.Focus();
                rscoreButton.Enabled = true;
                cbmButton.Enabled = true;
                proprocButton.Enabled = true;
                trapButton.Enabled = true;
                // The partial-area bound boxes and sensTextBox are closed because they do not
                // apply to this measure; the methods are reopened in case partial area disabled
                // them.
                sensTextBox.Enabled = false;
                paLowBoundTextBox.Enabled = false;
                paHighBoundTextBox.Enabled = false;
            }
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Selects measure code 2; specificity is measured at a given sensitivity, so sensTextBox
        /// opens and receives focus while specTextBox closes.
        /// </summary>
        [Procedure(false, false, false, true)] internal void specButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            this.tempAnalysisType = 2;
            this.analysisSet = true;
            if (specButton.Checked == true)
            {
                sensTextBox.Enabled = true;
                sensTextBox.Focus();
                rscoreButton.Enabled = true;
                cbmButton.Enabled = true;
                proprocButton.Enabled = true;
                trapButton.Enabled = true;
                // Mirrors the sensitivity handler with the two text boxes swapped.
                specTextBox.Enabled = false;
                paLowBoundTextBox.Enabled = false;
                paHighBoundTextBox.Enabled = false;
            }
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Cut point, code 5.
        /// </summary>
        [Procedure(false, false, false, true)] internal void cutPointButton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempAnalysisType = 5;
            this.analysisSet = true;
            // Unlike the area, sensitivity and specificity handlers, no controls are enabled or
            // disabled here.
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }
        
        /// <summary>
        /// Drives MRMC_ANOVA.MRMC_ANOVA.doRRRC from rdrcaseBox straight away; the flag follows the
        /// box on every change and Cancel does not reset it.
        /// </summary>
        [Procedure(false, false, false, true)] internal void rdrcaseBox_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            // CheckState is compared only with Checked, so an Indeterminate box clears the flag
            // the same way Unchecked does.
            if (rdrcaseBox.CheckState == CheckState.Checked)
            {
                MRMC_ANOVA.MRMC_ANOVA.doRRRC = true;
            }
            else
            {
                MRMC_ANOVA.MRMC_ANOVA.doRRRC = false;
            }
            return;
        }

        /// <summary>
        /// Drives MRMC_ANOVA.MRMC_ANOVA.doFRRC from caseBox the same way, with immediate effect.
        /// </summary>
        [Procedure(false, false, false, true)] internal void caseBox_CheckedChanged([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            if (caseBox.CheckState == CheckState.Checked)
            {
                MRMC_ANOVA.MRMC_ANOVA.doFRRC = true;
            }
            else
            {
                MRMC_ANOVA.MRMC_ANOVA.doFRRC = false;
            }
            return;
        }

        /// <summary>
        /// Drives MRMC_ANOVA.MRMC_ANOVA.doRRFC from rdrBox the same way, with immediate effect.
        /// </summary>
        [Procedure(false, false, false, true)] internal void rdrBox_CheckedChanged([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            if (rdrBox.CheckState == CheckState.Checked)
            {
                MRMC_ANOVA.MRMC_ANOVA.doRRFC = true;
            }
            else
            {
                MRMC_ANOVA.MRMC_ANOVA.doRRFC = false;
            }
            return;
        }

        [Procedure(false, false, false, true)] internal void paHighBoundTextBox_TextChanged([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            return;
        }

        [Procedure(false, false, false, true)] internal void sensTextBox_TextChanged([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            return;
        }

        [Procedure(false, false, false, true)] internal void specTextBox_TextChanged([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            return;
        }

        [Procedure(false, false, false, true)] internal void AnalysisOptionsForm_Load([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            return;
        }

        [Procedure(false, false, false, true)] internal void paLowBoundTextBox_TextChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Stores the lower bound once the box has passed validation; Validated fires only when
        /// Validating did not cancel, so this parse sees the text that was just accepted.
        /// </summary>
        [Procedure(false, false, false, true)] internal void paLowBoundTextBox_Validated([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempPartialAreaLowerBoundary = double.Parse(paLowBoundTextBox.Text);
            return;
        }

        /// <summary>
        /// Rejects text that is not a number or lies outside [0, 1], keeping focus in the box until
        /// it is corrected.
        /// </summary>
        [Procedure(false, false, false, true)] internal void paLowBoundTextBox_Validating([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.ComponentModel.CancelEventArgs e)
        {
            double value=0.0;
            try
            {
                // Parsing uses the current culture, so the decimal separator must match the user's
                // locale, and "0,2" may fail where "0.2" is accepted.
                value = double.Parse(paLowBoundTextBox.Text);
                // The range is closed at both ends: 0.2, 0 and 1 pass and clear the error mark,
                // while 1.5 or -0.1 reach the else branch.
                if (value >= 0.0 && value <= 1.0)
                {
                    errorProvider1.SetError((paLowBoundTextBox), "");
                }
                else
                {
                    errorProvider1.SetError((paLowBoundTextBox), "Value out of range");

                    // Setting Cancel keeps focus in the box and stops Validated from running, so
                    // tempPartialAreaLowerBoundary keeps its previous value.
                    e.Cancel = true;
                    // Selecting all the text lets the user type over the bad entry at once.
                    paLowBoundTextBox.SelectAll();
                }
            }
            catch (System.Exception)
            {
                // Any exception from parsing, such as for empty text or "abc", is reported as a
                // non-number and handled like an out-of-range value.
                errorProvider1.SetError((paLowBoundTextBox), "Not a real value");

                e.Cancel = true;
                paLowBoundTextBox.SelectAll();
            }

            return;
        }

        /// <summary>
        /// Stores the upper bound after a successful validation, just as the lower-bound handler
        /// does.
        /// </summary>
        [Procedure(false, false, false, true)] internal void paHighBoundTextBox_Validated([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempPartialAreaUpperBoundary = double.Parse(paHighBoundTextBox.Text);
            return;
        }

        /// <summary>
        /// Applies the same [0, 1] check as the lower bound; nothing here requires the upper bound
        /// to be above the lower, so 0.8 and 0.2 would both be accepted.
        /// </summary>
        [Procedure(false, false, false, true)] internal void paHighBoundTextBox_Validating([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.ComponentModel.CancelEventArgs e)
        {
            double value;
            try
            {
                value = double.Parse(paHighBoundTextBox.Text);
                // For example 0.9 passes and clears the mark, while 2 sets "Value out of range"
                // and keeps focus here.
                if (value >= 0.0 && value <= 1.0)
                {
                    errorProvider1.SetError((paHighBoundTextBox), "");
                }
                else
                {
                    errorProvider1.SetError((paHighBoundTextBox), "Value out of range");
                    e.Cancel = true;
                    paHighBoundTextBox.SelectAll();
                }
            }
            catch (System.Exception)
            {
                errorProvider1.SetError((paHighBoundTextBox), "Not a real value");

                e.Cancel = true;
                paHighBoundTextBox.SelectAll();
            }
            return;
        }

        /// <summary>
        /// Stores the specificity that sensitivity is taken at, after specTextBox_Validating has
        /// accepted the text.
        /// </summary>
        [Procedure(false, false, false, true)] internal void specTextBox_Validated([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempSpecificity = double.Parse(specTextBox.Text);
            return;
        }

        /// <summary>
        /// Keeps the specificity entry to a number in [0, 1]; on failure the box keeps focus and
        /// tempSpecificity is not updated.
        /// </summary>
        [Procedure(false, false, false, true)] internal void specTextBox_Validating([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.ComponentModel.CancelEventArgs e)
        {
            double value=0.0;
            try
            {
                // As with the bound boxes, "0.95" passes, "95" is out of range, and an empty box
                // counts as not a real value.
                value = double.Parse(specTextBox.Text);
                if (value >= 0.0 && value <= 1.0)
                {
                    errorProvider1.SetError((specTextBox), "");
                }
                else
                {
                    errorProvider1.SetError((specTextBox), "Value out of range");
                    e.Cancel = true;
                    specTextBox.SelectAll();
                }
            }
            catch (System.Exception)
            {
                errorProvider1.SetError((specTextBox), "Not a real value");
                e.Cancel = true;
                specTextBox.SelectAll();
            }
            return;
        }

        /// <summary>
        /// Stores the sensitivity that specificity is taken at, after sensTextBox_Validating has
        /// accepted the text.
        /// </summary>
        [Procedure(false, false, false, true)] internal void sensTextBox_Validated([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            this.tempSensitivity = double.Parse(sensTextBox.Text);
            return;
        }

        /// <summary>
        /// Keeps the sensitivity entry to a number in [0, 1], refusing and re-selecting anything
        /// else so focus cannot leave the box.
        /// </summary>
        [Procedure(false, false, false, true)] internal void sensTextBox_Validating([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] System.ComponentModel.CancelEventArgs e)
        {
            double value=0.0;
            try
            {
                // Failure to parse, for example with empty text, jumps to the catch block before
                // any range test.
                value = double.Parse(sensTextBox.Text);
                if (value >= 0.0 && value <= 1.0)
                {
                    errorProvider1.SetError((sensTextBox), "");
                }
                else
                {
                    errorProvider1.SetError((sensTextBox), "Value out of range");
                    e.Cancel = true;
                    sensTextBox.SelectAll();
                }
            }
            catch (System.Exception)
            {
                errorProvider1.SetError((sensTextBox), "Not a real value");
                e.Cancel = true;
                sensTextBox.SelectAll();
            }
            return;
        }

        /// <summary>
        /// Partial-area sub-option, code 3. It sets the code only while partial area itself is the
        /// selected measure.
        /// </summary>
        [Procedure(false, false, false, true)] internal void paFPrbutton_CheckedChanged([Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            if (partAreaButton.Checked == true)
            {
                this.tempAnalysisType = 3;
                this.analysisSet = true;
            }
            // The OK check runs even when partial area is not selected, so this handler can enable
            // OK based on flags left by other handlers.
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Partial-area sub-option giving code 4; it changes the code only while partAreaButton is
        /// checked, so choosing it first and partial area later still yields 4 through the
        /// partial-area handler.
        /// </summary>
        [Procedure(false, false, false, true)] internal void paTPrbutton_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [Target] object sender,  [OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
            if (partAreaButton.Checked == true)
            {
                this.tempAnalysisType = 4;
                this.analysisSet = true;
            }
            if (analysisSet == true && curveFittingSet == true)
            {
                okOptionButton.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Drives MRMC_ANOVA.MRMC_ANOVA.showORVarComp from orCheckBox on every change, with the
        /// same immediate effect as the other ANOVA boxes.
        /// </summary>
        [Procedure(false, false, false, true)] internal void orCheckBox_CheckedChanged([OriginalType(OriginalTypeAttribute.FortranType.Character)] [Target] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] object sender,  [Target] [OriginalType(OriginalTypeAttribute.FortranType.Character)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] System.EventArgs e)
        {
           // As in the other check-box handlers, only the Checked state sets the flag and every
           // other state clears it.
           if (orCheckBox.CheckState == CheckState.Checked)
            {
                MRMC_ANOVA.MRMC_ANOVA.showORVarComp = true;
            }
            else
            {
                MRMC_ANOVA.MRMC_ANOVA.showORVarComp = false;
            }
            return;
        }
    }
}
