/*
 * Three integer constants, 20000, 0 and 1, plus an empty static constructor.
 */
namespace array_dimensions{
    public sealed class array_dimensions{
        public
        const int ncase=20000;
        public
        const int act_neg=0;
        public
        const int act_pos=1;
        static array_dimensions(){
        }
    }
}
