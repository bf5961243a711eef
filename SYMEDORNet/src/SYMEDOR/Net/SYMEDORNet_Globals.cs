using System.IO;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_Globals
    {
        /// <summary>
        /// Directory of the executing assembly, so schema and helper files resolve next to the DLL.
        /// </summary>
        public static string BinDirectory
        {
            get
            {
                var dir = System.Reflection.Assembly.GetExecutingAssembly().Location;
                dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }
    }
}
