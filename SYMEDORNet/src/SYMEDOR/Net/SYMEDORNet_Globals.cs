/*
 * Gives the folder that holds the running assembly, where the transfer configs look for their
 * schema files.
 */
using System.IO;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_Globals
    {
        public static string BinDirectory
        {
            get
            {
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }
    }
}
