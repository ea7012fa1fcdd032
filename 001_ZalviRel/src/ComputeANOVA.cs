using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Runtime;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
using Pelvitia.Fortran.Annotate;
using Pelvitia.Fortran.Intrinsic.IEEE;
using static Pelvitia.Fortran.Builtin;
using static Pelvitia.Fortran.Intrinsic.IEEE.kinds;
using static Pelvitia.Fortran.Math;
using static Pelvitia.Fortran.Runtime.kinds;
using static Pelvitia.Fortran.Intrinsic.ISO_FORTRAN_ENV.kinds;
using static Pelvitia.Fortran.IO.kinds;

[Class(ClassKind.Module)]
public sealed partial class ComputeANOVA {
    /// <summary>
    /// Empty parameterless constructor; it sets no state, so anything the analysis-of-variance
    /// routines need must be supplied through their own calls.
    /// </summary>
    [Procedure(false, false, false, true)]
    public ComputeANOVA() { }
}
