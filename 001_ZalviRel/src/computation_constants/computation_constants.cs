/*
 * Holds numeric thresholds and constants for the computation code as compile-time values in a
 * private module that uses data_types.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Intrinsic;
using System.Reflection;
using Pelvitia.Fortran.Attributes;
namespace computation_constants
{
[Class(ClassAttribute.ClassKind.Module, ClassAttribute.Accessibility.Private, true, new byte[] {  }, new string[] {  }, BaseClassName = "Object")]
[Use("data_types", 1, true, new byte[] { 47 }, new string[] { "" }, new string[] { "double" })]
internal sealed class computation_constants
{
	// c_almost_one equals 1 - c_almost_zero, and p_q_closeto_one equals 1 - p_q_closeto_zero, so
	// each pair lies the same distance from 0 and from 1.
	public const double c_almost_zero = 1.0E-11;
	public const double c_almost_one = 0.99999999999;
	public const double d_a_almost_zero = 1.0E-8;
	public const double d_a_almost_Infinity = 5;
	public const double p_q_closeto_zero = 1.0E-14;
	public const double p_q_closeto_one = 0.99999999999999;
	// The double nearest to π, the same value as Math.PI.
	public const double pi = 3.1415926535897931;
	public const double max_c_2_d_a = 4.0E+8;
	public const int ncategory = 400;

	[Procedure(false, false, false, true)]
	static computation_constants()
	{
	}
}

}
