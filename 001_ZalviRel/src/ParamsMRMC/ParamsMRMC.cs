/*
 * Keeps one shared static parameter record, ParamRecMRMC, and an unlock flag for each parameter.
 * InitParamRecMRMC writes the defaults into the record and unlocks every flag. Each setter then
 * accepts one value for its field, locks that field and reports the outcome through errorCode, and
 * the getters read the record directly. Static bool fields start out false, so a setter called
 * before InitParamRecMRMC fails with errorCode 1.
 */
using System.Runtime;
using System.Diagnostics.CodeAnalysis;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;

namespace ParamsMRMC
{
	public sealed class ParamsMRMC
	{
		/// <summary>
		/// A true flag means the matching field can still be written once; the flags are
		/// process-wide and shared by every caller.
		/// </summary>
		internal static bool analysisTypeUnlocked;

		internal static bool methodologyUnlocked;

		internal static bool specificityUnlocked;

		internal static bool sensitivityUnlocked;

		internal static bool when1pUnlocked;

		internal static bool chanceCrossThreshUnlocked;

		internal static bool desiredDeltaUnlocked;

		internal static bool pabSpecUnlocked;

		internal static bool pabSensUnlocked;

		internal static bool pseudoMethodUnlocked;

		public static ParamTypeMRMC ParamRecMRMC = new ParamTypeMRMC();

		/// <summary>
		/// Calling this again restores the defaults and reopens every field, including fields a
		/// setter has already locked.
		/// </summary>
		public static void InitParamRecMRMC()
		{
			Pelvitia.Fortran.Character.CopyOverlapping(ParamsMRMC.ParamRecMRMC.fileName, 0, 64, Constants.Constants.DEFAULT_CHAR_80, 0, 80);
			ParamsMRMC.ParamRecMRMC.analysisType = 0;
			ParamsMRMC.ParamRecMRMC.methodology = 0;
			ParamsMRMC.ParamRecMRMC.specificity = 0.90f;
			ParamsMRMC.ParamRecMRMC.sensitivity = 0.90f;
			ParamsMRMC.ParamRecMRMC.whenOneParameter = 0;
			ParamsMRMC.ParamRecMRMC.chanceCrossingThreshold = 0.90;
			ParamsMRMC.ParamRecMRMC.desiredDeltaRatio = 4.0f;
			ParamsMRMC.ParamRecMRMC.partialAreaLowerBoundary = 0.00f;
			ParamsMRMC.ParamRecMRMC.partialAreaUpperBoundary = 0.10f;
			ParamsMRMC.ParamRecMRMC.pseudoMethod = 1;
			ParamsMRMC.analysisTypeUnlocked = true;
			ParamsMRMC.methodologyUnlocked = true;
			ParamsMRMC.specificityUnlocked = true;
			ParamsMRMC.sensitivityUnlocked = true;
			ParamsMRMC.when1pUnlocked = true;
			ParamsMRMC.chanceCrossThreshUnlocked = true;
			ParamsMRMC.desiredDeltaUnlocked = true;
			ParamsMRMC.pabSpecUnlocked = true;
			ParamsMRMC.pabSensUnlocked = true;
			ParamsMRMC.pseudoMethodUnlocked = true;
		}

		/// <summary>
		/// The first call after init stores newValue, locks the field and sets errorCode to 0. A
		/// later call, for example 2 after 1, leaves 1 in place and sets errorCode to 1. newValue
		/// is passed by ref but is never changed.
		/// </summary>
		public static void setMethodology(ref int newValue, ref int errorCode)
		{
			if (ParamsMRMC.methodologyUnlocked)
			{
				ParamsMRMC.ParamRecMRMC.methodology = newValue;
				ParamsMRMC.methodologyUnlocked = false;
				errorCode = 0;
			}
			else
			{
				errorCode = 1;
			}
		}

		public static int getMethodology()
		{
			return ParamsMRMC.ParamRecMRMC.methodology;
		}

		/// <summary>
		/// Same set-once rule, guarded by specificityUnlocked, and the default 0.90 stays until
		/// this call succeeds.
		/// </summary>
		public static void setSpecificity(ref double newValue, ref int errorCode)
		{
			if (ParamsMRMC.specificityUnlocked)
			{
				ParamsMRMC.ParamRecMRMC.specificity = newValue;
				ParamsMRMC.specificityUnlocked = false;
				errorCode = 0;
			}
			else
			{
				errorCode = 1;
			}
		}

		public static double getSpecificity()
		{
			return ParamsMRMC.ParamRecMRMC.specificity;
		}

		/// <summary>
		/// This uses its own flag, so locking specificity does not block setting sensitivity.
		/// </summary>
		public static void setSensitivity(ref double newValue, ref int errorCode)
		{
			if (ParamsMRMC.sensitivityUnlocked)
			{
				ParamsMRMC.ParamRecMRMC.sensitivity = newValue;
				ParamsMRMC.sensitivityUnlocked = false;
				errorCode = 0;
			}
			else
			{
				errorCode = 1;
			}
		}

		public static double getSensitivity()
		{
			return ParamsMRMC.ParamRecMRMC.sensitivity;
		}
	}
}
