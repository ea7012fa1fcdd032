/*
 * Static storage shared process-wide: a 256-byte name buffer and a flag.
 */
namespace FileNameData{
    public sealed class FileNameData{
        public
        static byte[] fileName=new byte[256];
        public
        static bool disableFileMenuOpen;
    }
}
