using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public partial class CosqhSinqh
    {
        /// <summary>
        /// Sets vcosh and vsinh to cosh and sinh of y quarter turns (y*pi/2), the hyperbolic
        /// factors of cosq and sinq of a complex argument with imaginary part y.
        /// </summary>
        public void jwe_CosqhSinqh(double y)
        {
            double t = y * (Math.PI / 2.0);
            vcosh = Math.Cosh(t);
            vsinh = Math.Sinh(t);
        }
    }
}
