/*
 * Shows a splash window with a picture, a label and a timer, and the form closes itself on the
 * first timer tick. Every control and the components container has a matching _FVD_for_ descriptor
 * field. Dispose frees the container before the base form. The Load handler does nothing, so
 * nothing shown here starts the timer, and the tick that closes the window arrives only once it is
 * running.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
namespace ZalviRel
{
    [Class((ClassAttribute.ClassKind)1, true, BaseClassName = "System.Windows.Forms.Form")]
    public partial class Splash : System.Windows.Forms.Form
    {
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.Timer timer1;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.PictureBox pictureBox1;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.Label label1;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.ComponentModel.IContainer components;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_timer1;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_pictureBox1;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_label1;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_components;
        [ProcedureAttribute(false, false, false, true)]
        internal void Dispose([Argument((ArgumentAttribute.Intent)4)] ref bool disposing)
        {
            // Components are released only on an explicit dispose with a non-null container. The
            // base form is disposed in every case, after the container.
            if (disposing)
                if (components != null)
                {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        [ProcedureAttribute(false, false, false, true)]
        internal void timer1_Tick([Argument((ArgumentAttribute.Intent)4), Target, OriginalType((OriginalTypeAttribute.FortranType)2)] System.Object sender, [Argument((ArgumentAttribute.Intent)4), Target, OriginalType((OriginalTypeAttribute.FortranType)2)] System.EventArgs e)
        {
            // Stopping the timer before Close keeps a further tick from calling Close again on a
            // form that is already closing.
            this.timer1.Stop();
            // Close is the only way this window ends on its own, so how long the splash stays up
            // depends entirely on the timer's interval.
            this.Close();
        }

        [ProcedureAttribute(false, false, false, true)]
        internal void Splash_Load([Argument((ArgumentAttribute.Intent)4), OriginalType((OriginalTypeAttribute.FortranType)2), Target] System.Object sender, [OriginalType((OriginalTypeAttribute.FortranType)2), Argument((ArgumentAttribute.Intent)4), Target] System.EventArgs e)
        {
            // do nothing
            return;
        }

    }
}
