/*
 * Shows a window holding a progress bar whose caption can be set from a byte buffer and its
 * descriptor through setTitle. Each control field, and the components container, is paired with a
 * descriptor field of the same name prefixed _FVD_for_. Dispose releases the components container
 * before handing off to the base form. The Load and Click handlers are empty.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
namespace ZalviRel
{
    [Class((ClassAttribute.ClassKind)1, true, BaseClassName = "System.Windows.Forms.Form")]
    public partial class ProgressBarForm : System.Windows.Forms.Form
    {
        [Pointer]
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        public System.Windows.Forms.ProgressBar progressBar;
        [Pointer]
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal System.ComponentModel.Container components;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        public FortranVariableDescriptor _FVD_for_progressBar;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_components;
        [ProcedureAttribute(false, false, false, true)]
        internal void Dispose([Argument((ArgumentAttribute.Intent)4)] ref bool disposing)
        {
            // Managed children are released only on an explicit dispose. When disposing is false
            // only the base class runs, and a null components container is skipped.
            if (disposing)
                if (components != null)
                    components.Dispose();
            // The base form is disposed after the container, whatever the value of disposing.
            base.Dispose(disposing);
        }

        [ProcedureAttribute(false, false, false, true)]
        internal void ProgressBarForm_Load([Argument((ArgumentAttribute.Intent)4), OriginalType((OriginalTypeAttribute.FortranType)2), Target] System.Object sender, [Argument((ArgumentAttribute.Intent)4), OriginalType((OriginalTypeAttribute.FortranType)2), Target] System.EventArgs e)
        {
            // do nothing
            return;
        }

        [ProcedureAttribute(false, false, false, true)]
        internal void progressBar_Click([Argument((ArgumentAttribute.Intent)4), Target, OriginalType((OriginalTypeAttribute.FortranType)2)] System.Object sender, [OriginalType((OriginalTypeAttribute.FortranType)2), Argument((ArgumentAttribute.Intent)4), Target] System.EventArgs e)
        {
            // do nothing
            return;
        }

        /// <summary>
        /// newTitleDesc must describe newTitle: only the span of bytes it delimits, not the whole
        /// array, becomes the window caption.
        /// </summary>
        [ProcedureAttribute(false, false, false, true)]
        public void setTitle([Argument((ArgumentAttribute.Intent)4), OriginalType((OriginalTypeAttribute.FortranType)3, -1)] byte[] newTitle, [OriginalType((OriginalTypeAttribute.FortranType)1), Argument((ArgumentAttribute.Intent)4)] FortranVariableDescriptor newTitleDesc)
        {
            string title;
            // Both values are read from dimension 1 of the descriptor. For example, a 20-byte
            // buffer whose descriptor reports start 4 and length 6 yields a caption built from
            // those 6 bytes at that position, and the other 14 bytes are ignored.
            int titleStart = newTitleDesc.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int titleLength = newTitleDesc.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
            title = Pelvitia.Fortran.Character.GetString(newTitle, titleStart, titleLength);
            // Setting Text replaces the window caption at once.
            this.Text = title;
        }

    }
}
