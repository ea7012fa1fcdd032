using System;
using System.Diagnostics;

namespace Pelvitia.Fortran.ServiceRoutine {

    /// <summary>
    /// ETIME
    /// </summary>
    public class Etime
    {
        /// <summary>
        /// Stores the processor time spent in system mode and in user mode into the array and returns their sum.
        /// </summary>
        public static float jwe_Etime(float[] x)
        {
            // x must have at least two elements. x[0] gets privileged (system) time and x[1] user
            // time, both in seconds.
            Process proc = Process.GetCurrentProcess();
            TimeSpan system_time = proc.PrivilegedProcessorTime;
            TimeSpan user_time = proc.UserProcessorTime;
            // Parts below a millisecond are dropped, so 1 min 2.345 s gives 62.345.
            x[0] = system_time.Days * 86400f + system_time.Hours * 3600f + system_time.Minutes * 60f
                + system_time.Seconds + system_time.Milliseconds / 1000f;
            x[1] = user_time.Days * 86400f + user_time.Hours * 3600f + user_time.Minutes * 60f
                + user_time.Seconds + user_time.Milliseconds / 1000f;
            return x[0] + x[1];
        }
    }
}
