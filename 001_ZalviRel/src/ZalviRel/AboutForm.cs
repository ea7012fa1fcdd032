/*
 * An About dialog built on a Windows Forms Form, holding three labels, a build label, two link
 * labels and a component container. Each link label's click handler opens a browser on a fixed
 * page. It first asks for a named browser executable, and if the system cannot start it, hands the
 * page address to the shell instead. The process object obtained either way is released at once
 * without waiting. Dispose releases the component container before passing the call on to the base
 * form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
namespace ZalviRel {
	[Class(Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind.DerivedType, true, BaseClassName = "System.Windows.Forms.Form")]
	public partial class AboutForm : System.Windows.Forms.Form {
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)]
		[Pointer]
		internal System.Windows.Forms.Label label1;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)]
		[Pointer]
		internal System.Windows.Forms.Label label2;
		[Pointer]
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)]
		internal System.Windows.Forms.Label label3;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)]
		[Pointer]
		internal System.Windows.Forms.LinkLabel obvovioObmevexLinkLabel;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)]
		[Pointer]
		internal System.Windows.Forms.LinkLabel almevikLinkLabel;
		[Pointer]
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)]
		internal System.Windows.Forms.Label buildLabel;
		[Pointer]
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal System.ComponentModel.Container components;
		/// <summary>
		/// One descriptor field is paired with each of the seven fields above, named by prefixing
		/// _FVD_for_ to that field's name.
		/// </summary>
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal Pelvitia.Fortran.FortranVariableDescriptor _FVD_for_label1;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal Pelvitia.Fortran.FortranVariableDescriptor _FVD_for_label2;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal Pelvitia.Fortran.FortranVariableDescriptor _FVD_for_label3;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal Pelvitia.Fortran.FortranVariableDescriptor _FVD_for_obvovioObmevexLinkLabel;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal Pelvitia.Fortran.FortranVariableDescriptor _FVD_for_almevikLinkLabel;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal Pelvitia.Fortran.FortranVariableDescriptor _FVD_for_buildLabel;
		[OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Type)]
		internal Pelvitia.Fortran.FortranVariableDescriptor _FVD_for_components;
		[Procedure(HasExplicitInterface = true)]
		internal void Dispose([Argument(ArgumentAttribute.Intent.InOut)] ref bool disposing) {
			if (disposing) {
				if ((this.components != null)) {
					this.components.Dispose();
				}
				base.Dispose(disposing);
			}
		}
		[Procedure(HasExplicitInterface = true)]
		internal void obvovioObmevexLinkLabel_LinkClicked([Target][Argument(ArgumentAttribute.Intent.InOut)][OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)] object sender, [Argument(ArgumentAttribute.Intent.InOut)][OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)] [Target] System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Diagnostics.ProcessStartInfo psinfo = new System.Diagnostics.ProcessStartInfo();
			// The browser is named explicitly rather than passing the URL as the file name. The
			// link therefore opens in that browser; where it cannot be found, the page is opened
			// through the default handler instead.
			psinfo.FileName = "iexplore.exe";
			psinfo.Arguments = "http://roc-lab.example/software.htm";
			// The returned Process is held only in locals. The handler does not wait for the
			// browser, so the dialog stays responsive while the page loads; the handle is closed.
			System.Diagnostics.Process MyProcess;
			try {
				// A Win32Exception here means the executable could not be started, typically
				// because it was not found; only that exception type is caught.
				MyProcess = System.Diagnostics.Process.Start(psinfo);
			} catch (System.ComponentModel.Win32Exception) {
				// Passing only the address lets the shell choose the registered handler. If this
				// call also throws, its exception is not caught and leaves the handler.
				MyProcess = System.Diagnostics.Process.Start(psinfo.Arguments);
			}
			// Process.Start returns null when no new process is created, for instance when the
			// shell hands the page to a program that is already running. This check keeps Dispose
			// from being called on null.
			if ((MyProcess != null)) {
				MyProcess.Dispose();
			}
			return;
		}
		[Procedure(HasExplicitInterface = true)]
		internal void almevikLinkLabel_LinkClicked([Argument(ArgumentAttribute.Intent.InOut)][OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)] [Target] object sender, [OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)] [Target][Argument(ArgumentAttribute.Intent.InOut)] System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Diagnostics.ProcessStartInfo psinfo = new System.Diagnostics.ProcessStartInfo();
			psinfo.FileName = "iexplore.exe";
			psinfo.Arguments = "http://imaging-lab.example";
			System.Diagnostics.Process MyProcess;
			try {
				MyProcess = System.Diagnostics.Process.Start(psinfo);
			} catch (System.ComponentModel.Win32Exception) {
				MyProcess = System.Diagnostics.Process.Start(psinfo.Arguments);
			}
			if ((MyProcess != null)) {
				MyProcess.Dispose();
			}
			return;
		}
		[Procedure(HasExplicitInterface = true)]
		internal void label1_Click([Argument(ArgumentAttribute.Intent.InOut)][Target][OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)] object sender, [Target][OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)][Argument(ArgumentAttribute.Intent.InOut)] System.EventArgs e) {
		}
		[Procedure(HasExplicitInterface = true)]
		internal void label2_Click([Target][Argument(ArgumentAttribute.Intent.InOut)][OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)] object sender, [Target][Argument(ArgumentAttribute.Intent.InOut)] [OriginalType(Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType.Class)] System.EventArgs e) {
		}
	}
}
