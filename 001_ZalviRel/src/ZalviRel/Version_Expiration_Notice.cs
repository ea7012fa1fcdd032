/*
 * Shows a notice window with three labels, two link labels and an OK button. The OK button closes
 * the form. Each link label starts a new process that runs one fixed executable with one fixed web
 * address as its argument. Every control and the components container is paired with an _FVD_for_
 * descriptor field. Dispose releases the container before the base form.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
namespace ZalviRel
{
    [Class((ClassAttribute.ClassKind)1, true, BaseClassName = "System.Windows.Forms.Form")]
    public class Version_Expiration_Notice : System.Windows.Forms.Form
    {
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.LinkLabel welteRioLinkLabel;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.LinkLabel almevikLinkLabel;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.Label label3;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.Label label1;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.Label label2;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.Windows.Forms.Button okButton;
        [OriginalType((OriginalTypeAttribute.FortranType)2)]
        [Pointer]
        internal System.ComponentModel.IContainer components;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_welteRioLinkLabel;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_almevikLinkLabel;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_label3;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_label1;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_label2;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_okButton;
        [OriginalType((OriginalTypeAttribute.FortranType)1)]
        internal FortranVariableDescriptor _FVD_for_components;
        [ProcedureAttribute(false, false, false, true)]
        internal void Dispose([Argument((ArgumentAttribute.Intent)4)] ref bool disposing)
        {
            // The container is disposed only when disposing is true and it is not null. The base
            // form is disposed either way, after it.
            if (disposing)
                if (components != null)
                {
                    // The local copy holds the same reference as the field, so disposing through
                    // it disposes the form's own container.
                    System.ComponentModel.IContainer container = components;
                    container.Dispose();
                }
            base.Dispose(disposing);
        }

        [ProcedureAttribute(false, false, false, true)]
        internal void okButton_Click([Argument((ArgumentAttribute.Intent)4), Target, OriginalType((OriginalTypeAttribute.FortranType)2)] System.Object sender, [OriginalType((OriginalTypeAttribute.FortranType)2), Argument((ArgumentAttribute.Intent)4), Target] System.EventArgs e)
        {
            // Closing is the whole action of the OK button. No result value is set in this
            // handler.
            this.Close();
        }

        [ProcedureAttribute(false, false, false, true)]
        internal void almevikLinkLabel_LinkClicked([OriginalType((OriginalTypeAttribute.FortranType)2), Argument((ArgumentAttribute.Intent)4), Target] System.Object sender, [Argument((ArgumentAttribute.Intent)4), OriginalType((OriginalTypeAttribute.FortranType)2), Target] System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo startInfo;
            // The address goes to the named executable as a command-line argument rather than
            // being opened by a default handler, so that executable has to be resolvable by
            // Process.Start.
            startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "iexplore.exe";
            startInfo.Arguments = "http://lab-home.example";
            // Any exception from Process.Start, such as when the executable cannot be found, is
            // not caught here and propagates out of the event handler. The event arguments are not
            // read, so the label is not marked visited.
            System.Diagnostics.Process.Start(startInfo);
        }

        [ProcedureAttribute(false, false, false, true)]
        internal void welteRioLinkLabel_LinkClicked([Argument((ArgumentAttribute.Intent)4), Target, OriginalType((OriginalTypeAttribute.FortranType)2)] System.Object sender, [Argument((ArgumentAttribute.Intent)4), Target, OriginalType((OriginalTypeAttribute.FortranType)2)] System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo startInfo;
            // Follows the same steps as almevikLinkLabel_LinkClicked with a different fixed
            // address, so a change to how pages are opened has to be made in both handlers.
            startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "iexplore.exe";
            startInfo.Arguments = "http://roc-lab.example/roc_soft.htm";
            // The returned Process is discarded, so the handler does not wait for the launched
            // program and returns at once.
            System.Diagnostics.Process.Start(startInfo);
        }

    }
}
