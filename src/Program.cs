/*
 * Program entry point. It sets DPI awareness, works out the drive and debug state, reads a flag
 * file and runs initialization. It then starts exactly one form, chosen by clsDef.SubJob or, when
 * SubJob is empty, by args[0], and ends the process once that form closes. clsDpi wraps the native
 * Shcore call used at the start.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using velvetixClass;
namespace AutoReport
{
    internal static class Program
    {
        /// <summary>
        /// Two separate progress forms exist from startup, and they share FrmProgress2's static
        /// shown flag.
        /// </summary>
        internal static FrmProgress2 _fProc = new FrmProgress2();
        internal static FrmProgress2 progress = new FrmProgress2();
        [STAThread]
        static void Main(string[] args)
        {
            // Any exception from the native call, such as a missing Shcore.dll, sets the flag to
            // false. The returned HRESULT is not checked, so true only means the call did not
            // throw.
            try
            {
                // DPI Process
                clsDpi.SetProcessDpiAwareness((int)clsDpi.DpiAwareness.None);
                clsDef.SetProcessDpiAwareness = true;
            }
            catch (Exception)
            {
                clsDef.SetProcessDpiAwareness = false;
            }
            Application.EnableVisualStyles();
            var cwd = new System.IO.DirectoryInfo(Application.StartupPath);
            // For example, a root of "D:\" becomes "D:".
            clsDef.velvetixDrive = cwd.Root.Name.Replace("\\", "").Replace("/", "");
            if (Application.StartupPath.Contains("Debug"))
            {
                clsMDef.debug = true;
                clsDef.velvetixDrive = "c:";
            }
            var tmp = velvetixClass.clsMCommon.ReadFile("c:\\appdir\\allabex.txt");
            // Only file content exactly equal to "1" turns allabex on.
            if (tmp == "1") clsDef.allabex = true;
            clsFirst.InitProgram();
            if (clsMDef.MSG_SHOW)
            {
                MessageBox.Show(args.Length > 0 ? args[0] : "", "args[0]");
                MessageBox.Show(clsDef.SubJob, "clsDef.SubJob");
            }
            // With no arguments a warning is shown, no form runs, and execution still reaches the
            // cleanup below.
            if (args.Length == 0)
            {
                velvetixClass.clsMCommon.WMsg("잘못된 접근입니다.", "실행불가");
            }
            else
            {
                if (clsMDef.debug)
                    args[0] = "AutoReport";
                // A non-empty SubJob takes precedence over args[0]. An unrecognised args[0] runs
                // no form and raises no error.
                if (clsDef.SubJob == "")
                {
                    if (args[0].Equals("AutoReport"))
                    {
                        Application.Run(new FrmActiveHwp());
                    }
                    else if (args[0].Equals("PrivateInfo"))
                    {
                        Application.Run(new FrmPrivateInfo());
                    }
                    else if (args[0].Equals("test1360"))
                    {
                        clsMDef.debug = true;
                        Application.Run(new FrmLawPrt());
                    }
                }
                else if (clsDef.SubJob == "LawPrt")
                {
                    Application.Run(new FrmLawPrt());
                }
                else if (clsDef.SubJob == "ToPdf")
                {
                    Application.Run(new FrmToPdf());
                }
                else if (clsDef.SubJob == "FrmHtmlToHwp")
                {
                    Application.Run(new FrmHtmlToHwp());
                }
                else if (clsDef.SubJob == "BYUL")
                {
                    // "BYUL" opens the same form as "LawPrt", and "FrmEvvitroConsult" the same as
                    // "FrmEvvitroLaw".
                    Application.Run(new FrmLawPrt());
                }
                else if (clsDef.SubJob == "fileUpdate")
                {
                    Application.Run(new FrmfileUpdate());
                }
                else if (clsDef.SubJob.Equals("FrmEvvitroLaw"))
                {
                    Application.Run(new FrmEvvitroLaw());
                }
                else if (clsDef.SubJob.Equals("FrmEvvitroConsult"))
                {
                    Application.Run(new FrmEvvitroLaw());
                }
                else if (clsDef.SubJob.Equals("FrmAutoFill"))
                {
                    // FrmAutoFill reuses FrmfileUpdate.
                    Application.Run(new FrmfileUpdate());
                }
                else
                {
                    // An unknown SubJob is reported with its value, and then the process ends.
                    MessageBox.Show("clsDef.SubJob =\r" + clsDef.SubJob, "clsDef.SubJob 오류");
                }
            }
            // Runs after the chosen form closes or when no form ran. Environment.Exit ends the
            // process at once, so Application.Exit is never reached.
            velvetixClass.clsMCommon.ProcessEnd(clsDef.ProcessEndExeName, clsDef.WinTitle,
                Application.ProductName + ".vshost");
            Environment.Exit(0); // 프로그램 종료 처리
            Application.Exit();
        }
    }
    /// <summary>
    /// These enum values match the Windows process DPI awareness levels 0 to 2. None leaves the
    /// process unaware, so Windows scales its windows as bitmaps on high-DPI screens.
    /// </summary>
    public static class clsDpi
    {
        /// <summary>
        /// 응용 프로그램의 DPI(Dots per inch) 인식 모드를 설정합니다.
        /// </summary>
        /// <param name="processDpiAwareness">응용 프로그램의 DpiAwareness 열거형 값입니다.</param>
        /// <returns>성공하면 0(S_OK)을 반환합니다. 자세한 내용은 https://msdn.microsoft.com/ko-kr/library/windows/desktop/dn280512.aspx를 참조하십시오.</returns>
        [System.Runtime.InteropServices.DllImport("Shcore.dll")]
        public static extern int SetProcessDpiAwareness(int processDpiAwareness);
        /// <summary>
        /// 응용 프로그램의 DPI(Dots per inch) 인식 모드를 지정합니다.
        /// </summary>
        public enum DpiAwareness
        {
            /// <summary>
            /// DPI 인식을 처리하지 않습니다.
            /// </summary>
            None = 0,

            /// <summary>
            /// System DPI를 처리합니다.
            /// </summary>
            SystemAware = 1,

            /// <summary>
            /// 모니터별 DPI를 처리합니다.
            /// </summary>
            PerMonitorAware = 2
        }
    }
}
