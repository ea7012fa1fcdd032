/*
 * Shows Windows Forms message boxes for Fortran-style fixed-length character arguments passed as
 * byte arrays. Each kind of dialog has two overloads. The shorter overload wraps each array's
 * Length in a FortranVariableDescriptor and forwards to the longer one. The longer overload reads
 * the start subscript and character length from the descriptors, trims with the runtime's TRIM
 * intrinsic, turns the bytes into strings and calls MessageBox.Show with a fixed button and icon
 * set. The Yes/No variants report the user's choice through the ref bool pressedYes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using ClassKind = Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind;
using Access = Pelvitia.Fortran.Attributes.ClassAttribute.Accessibility;
using FortranType = Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType;
using Intent = Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent;

namespace FortranMessageBox
{
    [Class(ClassKind.Module, Access.Public)]
    public sealed class FortranMessageBox
    {
        /// <summary>
        /// Full form of the information box: the two descriptors give where each character value
        /// starts within its array and how many bytes it spans, so the arrays themselves need not
        /// match the value lengths. The dialog is modal, so this call returns only after the user
        /// presses OK.
        /// </summary>
        public static void DisplayInfoMessageBox([OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] infoMessage, [OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] boxCaption, [OriginalType(FortranType.Integer)] [Argument(Intent.None)] FortranVariableDescriptor messageDescriptor, [OriginalType(FortranType.Integer)] [Argument(Intent.None)] FortranVariableDescriptor captionDescriptor)
        {
            int infoMessage_lb, boxCaption_lb, infoMessage_len, boxCaption_len;
            
            // The start subscript and character length come from the descriptors, not from the
            // arrays, and are passed to Trim as the bounds of the value to read.
            infoMessage_lb = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            boxCaption_lb = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            infoMessage_len = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
            boxCaption_len = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);

            DialogResult dResult;
            // The trim buffer is sized to the untrimmed length, the most Trim can write. For a
            // 10-byte value "Done" followed by six blanks, Trim fills the first 4 bytes and sets
            // infoMessage_trim_length to 4, so only "Done" reaches the dialog. A zero length gives
            // a zero-length buffer.
            byte[] infoMessage_trim = new byte[infoMessage_len]; int infoMessage_trim_length = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(infoMessage_trim, ref infoMessage_trim_length, infoMessage, infoMessage_lb, infoMessage_len);
            // Only the first trim-length bytes are turned into text, and the rest of the buffer is
            // ignored.
            String infoMsg = Pelvitia.Fortran.Character.GetString(infoMessage_trim, 0, infoMessage_trim_length);
            byte[] boxCaption_trim = new byte[boxCaption_len]; int boxCaption_trim_length = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(boxCaption_trim, ref boxCaption_trim_length, boxCaption, boxCaption_lb, boxCaption_len);
            String boxCap = Pelvitia.Fortran.Character.GetString(boxCaption_trim, 0, boxCaption_trim_length);
            // OK button with the information icon; with a single button, the result carries no
            // choice back to the caller.
            dResult = MessageBox.Show(infoMsg, boxCap, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Short form for callers without descriptors: each array's Length becomes the character
        /// length of a new descriptor, so the whole array is the value that gets trimmed. A null
        /// array throws when its Length is read, before any dialog appears.
        /// </summary>
        public static void DisplayInfoMessageBox([Argument(Intent.In)][OriginalType(FortranType.Character, 0)] byte[] infoMessage, [Argument(Intent.In)][OriginalType(FortranType.Character, 0)] byte[] boxCaption)
        {
        int messageLength, captionLength;
        FortranVariableDescriptor captionDesc, messageDesc;
        
        messageLength = infoMessage.Length;
        messageDesc = new FortranVariableDescriptor(0, 0, messageLength);
        captionLength = boxCaption.Length;
        captionDesc = new FortranVariableDescriptor(0, 0, captionLength);
        // Delegating keeps the trimming and display in one place, so changes to how text is shown
        // belong in the descriptor overload.
        DisplayInfoMessageBox(infoMessage, boxCaption, messageDesc, captionDesc);
        }
        /// <summary>
        /// Same steps as the information box, but with Yes and No buttons and a warning icon.
        /// pressedYes is written after the dialog closes, whatever value it held on entry.
        /// </summary>
        public static void DisplayYesNoWarningBox([OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] infoMessage, [OriginalType(FortranType.Character,  -1)][Argument(Intent.In)] byte[] boxCaption, [Argument(Intent.Out)] ref bool pressedYes, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor messageDescriptor, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor captionDescriptor)
        {
        int infoMessage_lb, boxCaption_lb, infoMessage_len, boxCaption_len;
        
        infoMessage_lb = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        boxCaption_lb = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        infoMessage_len = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
        boxCaption_len = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
                
        DialogResult dResult;
        // As in the other overloads, this buffer bounds the trimmed message, and the caption
        // handling below mirrors it step for step.
        byte[] infoMessage_trim = new byte[infoMessage_len]; int infoMessage_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(infoMessage_trim, ref infoMessage_trim_length, infoMessage, infoMessage_lb, infoMessage_len);
        String infoMsg = Pelvitia.Fortran.Character.GetString(infoMessage_trim, 0, infoMessage_trim_length);       
        byte[] boxCaption_trim = new byte[boxCaption_len]; int boxCaption_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(boxCaption_trim, ref boxCaption_trim_length, boxCaption, boxCaption_lb, boxCaption_len);
        String boxCap = Pelvitia.Fortran.Character.GetString(boxCaption_trim, 0, boxCaption_trim_length);   
        // Shows a modal Yes/No dialog with the warning icon, and execution waits here until the
        // user answers.
        dResult = MessageBox.Show(infoMsg, boxCap, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        // Only DialogResult.Yes maps to true and any other result sets false, so pressedYes is
        // assigned on every path, as its Out intent requires.
        if (dResult == DialogResult.Yes) { pressedYes = true;} else { pressedYes=false;};
        }
        /// <summary>
        /// Descriptor-building wrapper for the warning query. pressedYes is passed by ref so the
        /// answer written by the full overload reaches this caller.
        /// </summary>
        public static void DisplayYesNoWarningBox([Argument(Intent.In)][OriginalType(FortranType.Character, 0)] byte[] infoMessage, [Argument(Intent.In)][OriginalType(FortranType.Character, 0)] byte[] boxCaption, [Argument(Intent.Out)] ref bool pressedYes)
        {
        int messageLength, captionLength;
        FortranVariableDescriptor captionDesc, messageDesc;
        
        messageLength = infoMessage.Length;
        messageDesc = new FortranVariableDescriptor(0, 0, messageLength);
        captionLength = boxCaption.Length;
        captionDesc = new FortranVariableDescriptor(0, 0, captionLength);
        DisplayYesNoWarningBox(infoMessage, boxCaption, ref pressedYes, messageDesc, captionDesc);
        }
        /// <summary>
        /// Identical to the Yes/No warning box except for the question icon, so keep the two in
        /// step when changing the trimming or the result mapping.
        /// </summary>
        public static void DisplayYesNoQuestionBox([OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] infoMessage, [OriginalType(FortranType.Character,  -1)][Argument(Intent.In)] byte[] boxCaption, [Argument(Intent.Out)] ref bool pressedYes, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor messageDescriptor, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor captionDescriptor)
        {
        int infoMessage_lb, boxCaption_lb, infoMessage_len, boxCaption_len;
        
        infoMessage_lb = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        boxCaption_lb = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        infoMessage_len = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
        boxCaption_len = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
                
        DialogResult dResult;
        byte[] infoMessage_trim = new byte[infoMessage_len]; int infoMessage_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(infoMessage_trim, ref infoMessage_trim_length, infoMessage, infoMessage_lb, infoMessage_len);
        String infoMsg = Pelvitia.Fortran.Character.GetString(infoMessage_trim, 0, infoMessage_trim_length);       
        byte[] boxCaption_trim = new byte[boxCaption_len]; int boxCaption_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(boxCaption_trim, ref boxCaption_trim_length, boxCaption, boxCaption_lb, boxCaption_len);
        String boxCap = Pelvitia.Fortran.Character.GetString(boxCaption_trim, 0, boxCaption_trim_length);   
        // The question icon is what sets this prompt apart from DisplayYesNoWarningBox; the
        // buttons and the result handling are the same.
        dResult = MessageBox.Show(infoMsg, boxCap, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        // Yes gives true and any other result gives false.
        if (dResult == DialogResult.Yes) { pressedYes = true;} else { pressedYes=false;};
        }
        /// <summary>
        /// Wraps both array lengths in descriptors and forwards pressedYes by ref to the full
        /// question overload.
        /// </summary>
        public static void DisplayYesNoQuestionBox([OriginalType(FortranType.Character, 0)][Argument(Intent.In)] byte[] infoMessage, [OriginalType(FortranType.Character, 0)][Argument(Intent.In)] byte[] boxCaption, [Argument(Intent.Out)] ref bool pressedYes)
        {
        int messageLength, captionLength;
        FortranVariableDescriptor captionDesc, messageDesc;
        
        messageLength = infoMessage.Length;
        messageDesc = new FortranVariableDescriptor(0, 0, messageLength);
        captionLength = boxCaption.Length;
        captionDesc = new FortranVariableDescriptor(0, 0, captionLength);
        DisplayYesNoQuestionBox(infoMessage, boxCaption, ref pressedYes, messageDesc, captionDesc);
        }
        /// <summary>
        /// Error variant of the OK box: the same descriptor reads and trimming, with the message
        /// parameter named errorMessage and the error icon.
        /// </summary>
        public static void DisplayErrorMessageBox([OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] errorMessage, [OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] boxCaption, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor messageDescriptor, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor captionDescriptor)
        {
        int errorMessage_lb, boxCaption_lb, errorMessage_len, boxCaption_len;
        
        errorMessage_lb = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        boxCaption_lb = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        errorMessage_len = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
        boxCaption_len = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
                
        DialogResult dResult;
        byte[] errorMessage_trim = new byte[errorMessage_len]; int errorMessage_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(errorMessage_trim, ref errorMessage_trim_length, errorMessage, errorMessage_lb, errorMessage_len);
        String errorMsg = Pelvitia.Fortran.Character.GetString(errorMessage_trim, 0, errorMessage_trim_length);       
        byte[] boxCaption_trim = new byte[boxCaption_len]; int boxCaption_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(boxCaption_trim, ref boxCaption_trim_length, boxCaption, boxCaption_lb, boxCaption_len);
        String boxCap = Pelvitia.Fortran.Character.GetString(boxCaption_trim, 0, boxCaption_trim_length);   
        // Error icon with a single OK button, and nothing is returned to the caller.
        dResult = MessageBox.Show(errorMsg, boxCap, MessageBoxButtons.OK, MessageBoxIcon.Error);       
        }
        /// <summary>
        /// Builds whole-array descriptors from both lengths and forwards to the full error
        /// overload.
        /// </summary>
        public static void DisplayErrorMessageBox([Argument(Intent.In)][OriginalType(FortranType.Character, 0)] byte[] errorMessage, [OriginalType(FortranType.Character, 0)][Argument(Intent.In)] byte[] boxCaption)
        {
        int messageLength, captionLength;
        FortranVariableDescriptor captionDesc, messageDesc;
        
        messageLength = errorMessage.Length;
        messageDesc = new FortranVariableDescriptor(0, 0, messageLength);
        captionLength = boxCaption.Length;
        captionDesc = new FortranVariableDescriptor(0, 0, captionLength);
        DisplayErrorMessageBox(errorMessage, boxCaption, messageDesc, captionDesc);
        }
        /// <summary>
        /// Warning variant of the OK box; it differs from DisplayInfoMessageBox only in its icon.
        /// </summary>
        public static void DisplayWarningMessageBox([OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] infoMessage, [OriginalType(FortranType.Character, -1)][Argument(Intent.In)] byte[] boxCaption, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor messageDescriptor, [OriginalType(FortranType.Integer)][Argument(Intent.None)] FortranVariableDescriptor captionDescriptor)
        {
        int infoMessage_lb, boxCaption_lb, infoMessage_len, boxCaption_len;
        
        infoMessage_lb = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        boxCaption_lb = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        infoMessage_len = messageDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
        boxCaption_len = captionDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
                
        DialogResult dResult;
        byte[] infoMessage_trim = new byte[infoMessage_len]; int infoMessage_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(infoMessage_trim, ref infoMessage_trim_length, infoMessage, infoMessage_lb, infoMessage_len);
        String infoMsg = Pelvitia.Fortran.Character.GetString(infoMessage_trim, 0, infoMessage_trim_length);       
        byte[] boxCaption_trim = new byte[boxCaption_len]; int boxCaption_trim_length = 0;
        Pelvitia.Fortran.Intrinsic.Character.Trim(boxCaption_trim, ref boxCaption_trim_length, boxCaption, boxCaption_lb, boxCaption_len);
        String boxCap = Pelvitia.Fortran.Character.GetString(boxCaption_trim, 0, boxCaption_trim_length);   
        // A single OK button with the warning icon; DisplayYesNoWarningBox is the counterpart that
        // asks for a choice.
        dResult = MessageBox.Show(infoMsg, boxCap, MessageBoxButtons.OK, MessageBoxIcon.Warning);        
        }
        /// <summary>
        /// Short form: the descriptors come from the array lengths, and then the full warning
        /// overload does the trimming and the display.
        /// </summary>
        public static void DisplayWarningMessageBox([Argument(Intent.In)][OriginalType(FortranType.Character, 0)] byte[] infoMessage, [OriginalType(FortranType.Character, 0)][Argument(Intent.In)] byte[] boxCaption)
        {
        int messageLength, captionLength;
        FortranVariableDescriptor captionDesc, messageDesc;
        
        messageLength = infoMessage.Length;
        messageDesc = new FortranVariableDescriptor(0, 0, messageLength);
        captionLength = boxCaption.Length;
        captionDesc = new FortranVariableDescriptor(0, 0, captionLength);
        DisplayWarningMessageBox(infoMessage, boxCaption, messageDesc, captionDesc);
        }
    }
}
