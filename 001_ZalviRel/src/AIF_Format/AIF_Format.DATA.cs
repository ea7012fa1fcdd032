namespace AIF_Format
{
    public sealed partial class AIF_Format
    {
        /// <summary>
        /// Fills the edit-descriptor tables, each slot blank-padded to the table's code width:
        /// AFMT slot n is An (slot 0 is A1), IFMT slot n is In (slot 0 is I1), and FFMTd holds
        /// slots 1 to 10 from byte 0, slot n being F(n+d).d, n the integer digits plus one.
        /// </summary>
        private static void _set_DATA()
        {
            for (int n = 0; n < 256; n++)
            {
                Pelvitia.Fortran.Character.CopyOverlapping(AFMT, n * 4, 4, Pelvitia.Fortran.Character.GetBytes("A" + System.Math.Max(n, 1)), 0, 1 + (System.Math.Max(n, 1)).ToString().Length);
            }
            byte[][] ffmt = { FFMT0, FFMT1, FFMT2, FFMT3, FFMT4, FFMT5 };
            for (int n = 0; n < 10; n++)
            {
                Pelvitia.Fortran.Character.CopyOverlapping(IFMT, n * 2, 2, Pelvitia.Fortran.Character.GetBytes("I" + System.Math.Max(n, 1)), 0, 2);
                for (int d = 0; d < 6; d++)
                {
                    byte[] code = Pelvitia.Fortran.Character.GetBytes("F" + (n + 1 + d) + "." + d);
                    Pelvitia.Fortran.Character.CopyOverlapping(ffmt[d], n * 5, 5, code, 0, code.Length);
                }
            }
        }
    }
}
