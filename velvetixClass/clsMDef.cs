// The maker's shared settings: the fields src reads and writes, with defaults for those nothing sets.
using System.Linq;

namespace velvetixClass
{
    public class clsMDef
    {
        public enum HwpVersionNo { V2010 = 8, V2014, V2018, V2020, V2022, V2024 }
        public static string logFile = "", logPath = "", TmpPath = "", UploadFile = "", getIDUrl = "";
        public static bool debug = false, MSG_SHOW = false, HWPX = false, _PBEWithMD5AndDES = false;
        public static bool workMsg = true;
        public static string _PBEWithMD5AndDES_PassWord = "";
        public static string HwpExt = ".hwp";
        public static int RandomCount = 0;
        public static string hwpCurVersion4auto = "";
        // The major number of the HWP version string ("9, 1, ..." or "9.1...") is the enum value.
        public static HwpVersionNo hwpCurVersion
        {
            get { int n; int.TryParse(new string(hwpCurVersion4auto.TakeWhile(char.IsDigit).ToArray()), out n); return (HwpVersionNo)n; }
        }
    }
}
