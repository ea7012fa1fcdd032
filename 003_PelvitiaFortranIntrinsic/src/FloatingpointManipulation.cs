/*
 * Gathers float and double entry points for Exponent, Fraction, Rrspacing, Scale, Set_exponent and
 * Spacing in one class. Each forwards its arguments unchanged to the jwe_ method of the same-named
 * class and returns that result.
 */
namespace Pelvitia.Fortran.Intrinsic
{
public class FloatingpointManipulation
{
	/// <summary>
	/// The full namespace path is needed because the simple name Exponent inside this class
	/// resolves to the method, not the class.
	/// </summary>
	public static int Exponent(float x)
	{
		return Pelvitia.Fortran.Intrinsic.Exponent.jwe_Exponent(x);
	}
	public static int Exponent(double x)
	{
		return Pelvitia.Fortran.Intrinsic.Exponent.jwe_Exponent(x);
	}
	public static float Fraction(float x)
	{
		return Pelvitia.Fortran.Intrinsic.Fraction.jwe_Fraction(x);
	}
	public static double Fraction(double x)
	{
		return Pelvitia.Fortran.Intrinsic.Fraction.jwe_Fraction(x);
	}
	public static float Rrspacing(float x)
	{
		return Pelvitia.Fortran.Intrinsic.Rrspacing.jwe_Rrspacing(x);
	}
	public static double Rrspacing(double x)
	{
		return Pelvitia.Fortran.Intrinsic.Rrspacing.jwe_Rrspacing(x);
	}
	public static float Scale(float x, int i)
	{
		return Pelvitia.Fortran.Intrinsic.Scale.jwe_Scale(x,i);
	}
	public static double Scale(double x, int i)
	{
		return Pelvitia.Fortran.Intrinsic.Scale.jwe_Scale(x,i);
	}
	public static float Set_exponent(float x, int i)
	{
		return Pelvitia.Fortran.Intrinsic.Set_exponent.jwe_Set_exponent(x,i);
	}
	public static double Set_exponent(double x, int i)
	{
		return Pelvitia.Fortran.Intrinsic.Set_exponent.jwe_Set_exponent(x,i);
	}
	public static float Spacing(float x)
	{
		return Pelvitia.Fortran.Intrinsic.Spacing.jwe_Spacing(x);
	}
	public static double Spacing(double x)
	{
		return Pelvitia.Fortran.Intrinsic.Spacing.jwe_Spacing(x);
	}
}
}
