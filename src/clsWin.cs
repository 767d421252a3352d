/*
 * Starts out-of-process Hwp automation instances, tracks each one's process and top-level window,
 * and embeds that window inside a WinForms panel with user32 calls. getHwpVersion is meant to run
 * first: it records the version string and sets before2014, and that flag picks every later
 * branch. For before2014 instances the process is found by scanning process titles; for the others
 * the window is found with FindWindow and its process with GetWindowThreadProcessId. Each new
 * instance increments the shared hwpSerial and gets the title prefix plus that serial, which is
 * how its window is located. The hwpAuto holder carries the object, process and handle from
 * creation through embedding (SetParent, then MoveWindow to fill the panel) to later resizing, and
 * registry helpers write or read the module and install paths.
 */
using System;
using HwpObjectLib;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using velvetixClass;
using System.Runtime.InteropServices;


namespace AutoReport
{
    /// <summary>
    /// Every member is static except _hwpA, so all instances share the version, the before2014 flag
    /// and the serial counter.
    /// </summary>
    public class clsWin
    {
        private const int SWP_NOOWNERZORDER = 0x200;
        private const int SWP_NOREDRAW = 0x8;
        private const int SWP_NOZORDER = 0x4;
        private const int SWP_SHOWWINDOW = 0x0040;
        private const int WS_EX_MDICHILD = 0x40;
        private const int SWP_FRAMECHANGED = 0x20;
        private const int SWP_NOACTIVATE = 0x10;
        private const int SWP_ASYNCWINDOWPOS = 0x4000;
        private const int SWP_NOMOVE = 0x2;
        private const int SWP_NOSIZE = 0x1;
        private const int GWL_STYLE = (-16);
        private const int WS_VISIBLE = 0x10000000;
        private const int WM_CLOSE = 0x10;
        private const int WS_CHILD = 0x40000000;
        /// <summary>
        /// With a null class name, FindWindow matches on the exact window title alone and returns
        /// IntPtr.Zero when no top-level window has it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// SetParent turns the Hwp window into a child of the panel's handle, so it moves and clips
        /// with the panel. After that, MoveWindow coordinates are relative to the panel.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
        private static extern long SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll", EntryPoint = "GetWindowLongA", SetLastError = true)]
        private static extern long GetWindowLong(IntPtr hwnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLongA", SetLastError = true)]
        private static extern long SetWindowLong(IntPtr hwnd, int nIndex, long dwNewLong);
        [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
        private static extern long SetWindowPos(IntPtr hwnd, long hWndInsertAfter, long x, long y, long cx, long cy, long wFlags);
        [DllImport("user32.dll", EntryPoint = "MoveWindow", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);
        [DllImport("user32.dll", EntryPoint = "PostMessageA", SetLastError = true)]
        private static extern bool PostMessage(IntPtr hwnd, uint Msg, long wParam, long lParam);
        /// <summary>
        /// The owning process id is written to processId and the returned thread id is ignored by
        /// every caller. A zero handle yields a process id of 0.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);
        /// <summary>
        /// Every instance started here is titled with this prefix followed by hwpSerial.
        /// kill_autoHwpProcess uses the same prefix to recognise those instances.
        /// </summary>
        private static readonly String hwpTitle = "▣ VELVETIX-";
        /// <summary>
        /// The values are compared against the start of the automation Version string with
        /// StartsWith. v2014 and vNEO share one value, so a check against either gives the same
        /// result.
        /// </summary>
        public struct hwpVersion
        {
            public static readonly String v2014 = "9";
            public static readonly String vNEO = "9";
            public static readonly String v2018 = "10";
            public static readonly String v2020 = "11";
            public static readonly String v2022 = "12";
            public static readonly String v2024 = "13";
        }
        public static Boolean hwpAutomation = true;

        /// <summary>
        /// Groups one automation object with the process that owns its window and that window's
        /// handle. intPtr stays IntPtr.Zero and process stays null until a lookup fills them in.
        /// </summary>
        public class hwpAuto
        {
            public HwpObjectLib.IHwpObject axHwpCtrl1;
            public Process process = null;
            public IntPtr intPtr = IntPtr.Zero;
        }

        /// <summary>
        /// This is the only instance member; the static methods take and return their own hwpAuto
        /// holders instead of using it.
        /// </summary>
        public hwpAuto _hwpA = new hwpAuto();
        public static Boolean FrameFullScreen = false;

        /// <summary>
        /// Stays empty until getHwpVersion runs. Until then every StartsWith check on it is false,
        /// for example "".StartsWith("13") is false.
        /// </summary>
        internal static String hwpCurVersion4auto = string.Empty;
        internal static String hwpPath = String.Empty;
        /// <summary>
        /// Set to true only when the version starts with the v2014 value. Nothing in this class
        /// resets it to false, and a version starting with "8" leaves it unchanged.
        /// </summary>
        internal static Boolean before2014 = false;

        /// <summary>
        /// Passed as the option-string argument of every Open call below.
        /// </summary>
        internal static readonly String versionwarning = "versionwarning:false";
        /// <summary>
        /// Incremented once each time an instance is created, before its title is built. After two
        /// creations the second window is titled with the prefix followed by "2".
        /// </summary>
        public static int hwpSerial = 0;

        /// <summary>
        /// Returns the first process named exactly "Hwp" whose main window title starts with
        /// windowTitle, ignoring case. It returns null when none matches. ProcessName carries no
        /// ".exe" suffix and is compared case-sensitively.
        /// </summary>
        static Process getProcess(String windowTitle)
        {
            Process proc = null;
            Process[] procs = Process.GetProcesses();
            String msg = string.Empty;
            foreach (Process p in procs)
            {
                msg += "\r" + p.MainWindowTitle;
                if (p.ProcessName.Equals("Hwp"))
                {
                    if (p.MainWindowTitle.ToLower().StartsWith(windowTitle.ToLower()))
                    {
                        proc = p;
                        break;
                    }
                }
            }
            return proc;
        }
        /// <summary>
        /// Creates an instance, bumps the serial and sets the window visibility from nvisible (0 by
        /// default). It then registers the module. No title is set, so the title lookups cannot
        /// find this instance. Any exception yields null.
        /// </summary>
        public static IHwpObject initHwp(int nvisible = 0)
        {
            try
            {
                IHwpObject vHwp = new HwpObject(); //family 2014 이상
                if (hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2024)) vHwp = new HwpObject();
                hwpSerial += 1;
                vHwp.XHwpWindows.Active_XHwpWindow.Visible = nvisible;
                registerModule(vHwp);
                return vHwp;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Starts a hidden, throwaway instance only to read its Version, copies that string into
        /// both this class and clsMDef, and quits the instance. before2014 is decided from the same
        /// string.
        /// </summary>
        public static String getHwpVersion()
        {
            try
            {
                IHwpObject vHwp = new HwpObject(); //family 2014 이상
                vHwp.XHwpWindows.Active_XHwpWindow.Visible = 0;
                hwpCurVersion4auto = vHwp.Version;
                velvetixClass.clsMDef.hwpCurVersion4auto = hwpCurVersion4auto;
                // Version strings beginning with "8" quit the instance and return early without
                // setting before2014.
                if (hwpCurVersion4auto.StartsWith("8")) // 8.0... prev versions
                {
                    vHwp.Quit();
                    return hwpCurVersion4auto;
                }
                vHwp.Quit();
                // The instance is already quit here; only the saved version string is used from
                // this point on.
                if (hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2014)) before2014 = true;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg("본 시스템은 \r한컴NEO 이상의 버전에서 동작합니다.\r관리자에게 연락하세요!" + "\r" + exp.ToString(), exp.TargetSite.ToString());
                // Environment.Exit ends the whole process at once. The return below is therefore
                // reached only when the version was read without error.
                Environment.Exit(0);
            }
            return hwpCurVersion4auto;
        }
        /// <summary>
        /// Kills every "Hwp" process whose main window title is empty or starts with hwpTitle. A
        /// process without a main window reports an empty MainWindowTitle, so hidden instances are
        /// killed as well as titled ones.
        /// </summary>
        public static void kill_autoHwpProcess()
        {
            Process[] procs = Process.GetProcesses();
            String msg = string.Empty;
            foreach (Process p in procs)
            {
                msg += "\r" + p.ProcessName;
                if (p.ProcessName.Equals("Hwp"))
                {
                    if (p.MainWindowTitle == string.Empty || p.MainWindowTitle.StartsWith(clsWin.hwpTitle))
                    {
                        try
                        {
                            // Kill throws when the process has already exited or cannot be opened.
                            // Each failure is swallowed so the loop goes on to the remaining
                            // processes.
                            p.Kill();
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Reports true when the process is null, has id 0, or no running process has its id.
        /// Otherwise it reports false, meaning the instance can be reused.
        /// </summary>
        public static Boolean hwpAuto_isNull(Process axHwpCtrl1_auto_process)
        {
            if (axHwpCtrl1_auto_process == null || axHwpCtrl1_auto_process.Id == 0)
                return true;
            else
            {
                try
                {
                    // GetProcessById throws ArgumentException when no process has that id, so the
                    // catch below is the branch that reports an exited process.
                    Process proc = Process.GetProcessById(axHwpCtrl1_auto_process.Id);
                    if (proc == null)
                        return true;
                    else
                        return false;
                }
                catch
                {
                    return true;
                }
            }
        }


        /// <summary>
        /// Shows the progress form, then creates an instance by the path that before2014 selects.
        /// The finally block hides the form on success, on a null result and on an exception alike.
        /// Both creation methods catch their own errors and return null.
        /// </summary>
        public static hwpAuto hwpAuto_make()
        {
            try
            {
                Program.progress.showForm("한글편집기 로드 중···");
                hwpAuto hwpA;
                if (before2014)
                {
                    hwpA = initHwpByProcessid();
                }
                else
                {
                    hwpA = initHwpByIntPtr();
                }
                return hwpA;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString());
                return null;
            }
            finally { Program.progress.hideForm(); }
        }
        /// <summary>
        /// For before2014 the instance is created and then embedded by moveHwpToPanel, which waits
        /// a second first. Otherwise the panel overload of initHwpByIntPtr embeds the window
        /// itself, without that wait.
        /// </summary>
        public static hwpAuto hwpAuto_make(Panel panel)
        {
            try
            {
                Program.progress.showForm("한글편집기 로드 중···");
                hwpAuto hwpA;
                if (before2014)
                {
                    hwpA = initHwpByProcessid();
                    moveHwpToPanel(hwpA, panel);
                }
                else
                {
                    hwpA = initHwpByIntPtr(panel);
                }
                return hwpA;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString());
                return null;
            }
            finally { Program.progress.hideForm(); }
        }
        /// <summary>
        /// Creates a hidden instance and titles it with the prefix and serial. It waits, finds the
        /// window by its full title, then resolves the owning process. Only then does it make the
        /// window visible and clear the document. If no process is found, the user is told and the
        /// application is asked to exit.
        /// </summary>
        internal static hwpAuto initHwpByIntPtr()
        {
            hwpAuto hwpA = new hwpAuto();
            try
            {
                Program.progress.setBarVal(15, 0);
                Program.progress.perform();
                hwpSerial += 1;
                hwpA.axHwpCtrl1 = new HwpObject(); //family 2014 이상
                Program.progress.perform();
                if (hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2024)) hwpA.axHwpCtrl1 = new HwpObject();
                Program.progress.perform();
                registerModule(hwpA.axHwpCtrl1);
                Program.progress.perform();
                hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = 0;
                Program.progress.perform();
                String sTitle = hwpTitle + hwpSerial;
                Program.progress.perform();
                hwpA.axHwpCtrl1.SetTitleName(sTitle);
                Program.progress.perform();
                // Gives the window time to take the new title before FindWindow searches for it;
                // searching at once can miss it.
                System.Threading.Thread.Sleep(1000);
                Program.progress.perform();
                // FindWindow needs the exact caption: the title just set followed by the fixed
                // suffix literal shown here. With serial 3, that is the prefix, then "3", then the
                // suffix.
                hwpA.intPtr = FindWindow(null, sTitle + " - 한글");
                Program.progress.perform();
                uint nProcId = 0;
                // A zero handle from FindWindow leaves nProcId at 0, which counts as no process
                // found.
                GetWindowThreadProcessId(hwpA.intPtr, out nProcId);
                Program.progress.perform();
                // GetProcessById throws if the process exited in the meantime; the catch below
                // reports it and returns null.
                Process proc = nProcId == 0 ? null : Process.GetProcessById(Convert.ToInt32(nProcId));
                Program.progress.perform();
                if (proc == null)
                {
                    clsMCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.");
                    // Application.Exit only asks the message loops to close and then returns, so
                    // null is still handed back to the caller.
                    Application.Exit();
                    return null;
                }
                Program.progress.perform();
                hwpA.process = proc;
                hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = 1;
                Program.progress.perform();
                hwpA.axHwpCtrl1.Clear("1");
                Program.progress.perform();
                return hwpA;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString(), "initHwpByIntPtr catch");
                return null;
            }
        }
        /// <summary>
        /// Same lookup as the parameterless overload, but the window stays hidden until
        /// moveHwpToPanel makes it visible and embeds it. The window was just found, so the extra
        /// one-second wait is skipped.
        /// </summary>
        internal static hwpAuto initHwpByIntPtr(Panel panel)
        {
            hwpAuto hwpA = new hwpAuto();
            try
            {
                Program.progress.setBarVal(15, 0);
                Program.progress.perform();
                hwpSerial += 1;
                hwpA.axHwpCtrl1 = new HwpObject(); //family 2014 이상
                Program.progress.perform();
                if (hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2024)) hwpA.axHwpCtrl1 = new HwpObject();
                Program.progress.perform();
                registerModule(hwpA.axHwpCtrl1);
                Program.progress.perform();
                hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = 0;
                Program.progress.perform();
                String sTitle = hwpTitle + hwpSerial;
                Program.progress.perform();
                hwpA.axHwpCtrl1.SetTitleName(sTitle);
                Program.progress.perform();
                System.Threading.Thread.Sleep(1000);
                Program.progress.perform();
                hwpA.intPtr = FindWindow(null, sTitle + " - 한글");
                Program.progress.perform();
                uint nProcId = 0;
                GetWindowThreadProcessId(hwpA.intPtr, out nProcId);
                Program.progress.perform();
                Process proc = nProcId == 0 ? null : Process.GetProcessById(Convert.ToInt32(nProcId));
                Program.progress.perform();
                if (proc == null)
                {
                    clsMCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.");
                    Application.Exit();
                    return null;
                }
                Program.progress.perform();
                hwpA.process = proc;
                Program.progress.perform();
                // The handle is already in hwpA.intPtr. moveHwpToPanel uses it directly because
                // before2014 is false on this path.
                moveHwpToPanel(hwpA, panel, false);
                hwpA.axHwpCtrl1.Clear("1");
                Program.progress.perform();
                return hwpA;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString(), "initHwpByIntPtr catch");
                return null;
            }
        }
        /// <summary>
        /// The before2014 creation path opens hwpAuto.hwp from the startup folder in a visible 800
        /// by 800 window. It renames the window, waits, and finds the process by scanning titles.
        /// The window handle is then taken from that process's MainWindowHandle.
        /// </summary>
        private static hwpAuto initHwpByProcessid()
        {
            try
            {
                hwpSerial += 1;
                IHwpObject vHwp = new HwpObject(); //family 2014 이상
                if (hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2024)) vHwp = new HwpObject();
                registerModule(vHwp);
                vHwp.XHwpWindows.Active_XHwpWindow.Visible = 1;
                vHwp.XHwpWindows.Active_XHwpWindow.Width = 800;
                vHwp.XHwpWindows.Active_XHwpWindow.Height = 800;

                String sTitle = hwpTitle + hwpSerial;
                vHwp.Open(Path.Combine(Application.StartupPath, "hwpAuto.hwp"), "HWP", versionwarning);
                // 아래 처럼, Open 후 SetTitleName을 하는 이유는
                // Open을 먼저 하지 않을 경우, 기존 문서를 가져오는 경우, 원래 타이틀 이름을
                // 사용 하기 때문, 즉 원래 타이틀 이름은 사전에 알아낼 수가 없기 때문입니다.
                vHwp.SetTitleName(sTitle);
                System.Threading.Thread.Sleep(1000);
                // getProcess matches on a title prefix, so a title with a suffix appended still
                // matches sTitle.
                Process proc = getProcess(sTitle);
                if (proc == null)
                {
                    clsMCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.", "initHwpByProcessid");
                    Application.Exit();
                    return null;
                }
                vHwp.Clear("1");
                hwpAuto hwpA = new hwpAuto();
                hwpA.axHwpCtrl1 = vHwp;
                hwpA.process = proc;
                hwpA.intPtr = hwpA.process.MainWindowHandle;
                return hwpA;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString(), "initHwpByProcessid");
                return null;
            }
        }

        /// <summary>
        /// Makes the instance visible, optionally waits a second, and then re-parents and sizes its
        /// window to fill the panel. Null arguments or a zero handle make it return silently. Any
        /// exception is swallowed.
        /// </summary>
        public static void moveHwpToPanel(hwpAuto hwpA, Panel panel1, Boolean sleep = true)
        {
            try
            {
                if (hwpA == null || hwpA.axHwpCtrl1 == null || panel1 == null) return;
                hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = 1; //hwp.Open 에서 visible을 0으로 주어서, 여기서 가시성을 1로 바꾸어 줌.
                if (sleep) System.Threading.Thread.Sleep(1000);
                if (before2014)
                {
                    if (hwpA.process == null)
                    {
                        return;
                    }
                    // For before2014 the stored handle is replaced by the process's current main
                    // window handle before use.
                    hwpA.intPtr = hwpA.process.MainWindowHandle;
                }
                if (hwpA.intPtr == IntPtr.Zero)
                {
                    return;
                }

                IntPtr tmpMainWindowHandle = IntPtr.Zero;
                // The zero handle has already returned above, so this condition is false on its
                // first test.
                while ((tmpMainWindowHandle = hwpA.intPtr) == IntPtr.Zero)
                {
                }

                if (hwpA == null || hwpA.axHwpCtrl1 == null || panel1 == null) return;
                SetParent(hwpA.intPtr, panel1.Handle);
                if (hwpA == null || hwpA.axHwpCtrl1 == null || panel1 == null) return;
                // Width and Height are the panel's outer size; the window is placed at the panel's
                // top-left corner.
                MoveWindow(hwpA.intPtr, 0, 0, panel1.Width, panel1.Height, true);
                try
                {
                    if (!before2014) hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xfffffffe; //hwpframe offff
                }
                catch { }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reuses a live instance by re-embedding it in panel1; otherwise it builds a new one. hwpA
        /// must not be null, because its process is read here without a check.
        /// </summary>
        public static void axHwpCtrl1_auto_make(ref hwpAuto hwpA, Panel panel1)
        {
            if (before2014)
            {
                axHwpCtrl1_auto_make_sub(ref hwpA, panel1);
            }
            else if (axHwpCtrl1_auto_isNull(hwpA.process))
            {
                // The ref overloads build a new object only when axHwpCtrl1 is null, so clearing
                // it here forces a fresh instance.
                hwpA.axHwpCtrl1 = null;
                // A failed creation stores null, so axHwpCtrl1_auto_isNull reports true on the
                // next call and creation is tried again.
                hwpA.process = initHwpByIntPtr(ref hwpA, panel1);
            }
            else
            {
                moveWin0(hwpA.intPtr, hwpA.process, panel1);
            }
        }


        /// <summary>
        /// Does the title-based creation and embedding in one step and returns the owning process.
        /// If axHwpCtrl1 is already set, nothing is created and null is returned; the caller clears
        /// the field first.
        /// </summary>
        private static Process initHwpByIntPtr(ref hwpAuto hwpA, Panel panel1)
        {
            Process proc = null;
            try
            {
                if (hwpA.axHwpCtrl1 == null)
                {
                    hwpSerial += 1;
                    hwpA.axHwpCtrl1 = new HwpObject(); //family 2014 이상
                    if (hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2024)) hwpA.axHwpCtrl1 = new HwpObject();
                    registerModule(hwpA.axHwpCtrl1);
                    hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = 0;
                    String sTitle = hwpTitle + hwpSerial;
                    hwpA.axHwpCtrl1.SetTitleName(sTitle);
                    System.Threading.Thread.Sleep(1000); //sleep을 줘야 intPtr을 가져오는 것이 실패하지 않는다
                    hwpA.intPtr = FindWindow(null, sTitle + " - 한글");
                    uint nProcId = 0;
                    GetWindowThreadProcessId(hwpA.intPtr, out nProcId);
                    proc = Process.GetProcessById(Convert.ToInt32(nProcId));
                    if (proc == null)
                    {
                        clsMCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.");
                        Application.Exit();
                        return null;
                    }
                    hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = 1;
                    // hwpA.process has not been assigned yet here; this overload uses the
                    // process only for the before2014 branch, so later versions rely on the handle
                    // alone.
                    moveWin0(hwpA.intPtr, hwpA.process, panel1);
                    try
                    {
                        if (!before2014) hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xfffffffe; //hwpframe offff
                    }
                    catch (Exception exp)
                    {
                        clsMCommon.WMsg(exp.ToString(), "initHwpByIntPtr");
                    }
                    long wsize = hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle;
                }
                hwpA.axHwpCtrl1.Clear("1");
                return proc;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString(), "initHwpByIntPtr catch");
                return null;
            }
        }
        /// <summary>
        /// Re-parents the window into the panel and sizes it to fill it, then pumps messages so the
        /// move is processed right away. For before2014 the handle argument is replaced by the
        /// process's main window handle. A null process or a zero handle returns without change.
        /// </summary>
        public static void moveWin0(IntPtr MainWindowHandle, Process axHwpCtrl1_auto_process, Panel panel1)
        {
            try
            {
                if (before2014)
                {
                    if (axHwpCtrl1_auto_process == null)
                    {
                        return;
                    }
                    MainWindowHandle = axHwpCtrl1_auto_process.MainWindowHandle;
                }
                if (MainWindowHandle == IntPtr.Zero)
                {
                    return;
                }

                IntPtr tmpMainWindowHandle = IntPtr.Zero;
                // The zero case has already returned above, so this condition is false on its
                // first test.
                while ((tmpMainWindowHandle = MainWindowHandle) == IntPtr.Zero)
                {
                }
                SetParent(MainWindowHandle, panel1.Handle);
                MoveWindow(MainWindowHandle, 0, 0, panel1.Width, panel1.Height, true);
                // DoEvents lets the pending move and repaint messages run before control returns
                // to the caller.
                Application.DoEvents();
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString(), "moveWin0");
            }
        }
        /// <summary>
        /// The before2014 counterpart of axHwpCtrl1_auto_make: it re-embeds a live instance or
        /// builds a new one through the process-scan path.
        /// </summary>
        private static void axHwpCtrl1_auto_make_sub(ref hwpAuto hwpA, Panel panel1)
        {
            if (clsWin.axHwpCtrl1_auto_isNull(hwpA.process))
            {
                hwpA.axHwpCtrl1 = null;
                hwpA.process = initHwpByProcessid(ref hwpA, panel1);
            }
            else
            {
                moveWin0(hwpA.intPtr, hwpA.process, panel1);
            }
        }
        /// <summary>
        /// Builds an instance from the hwpAuto.hwp template, renames it, and finds its process by
        /// title. It then embeds the window through the Process overload of moveWin0. As with the
        /// other ref overload, nothing is built when axHwpCtrl1 is already set, and the result is
        /// then null.
        /// </summary>
        private static Process initHwpByProcessid(ref hwpAuto hwpA, Panel panel1)
        {
            Process proc = null;
            try
            {
                if (hwpA.axHwpCtrl1 == null)
                {
                    hwpSerial += 1;
                    hwpA.axHwpCtrl1 = new HwpObject(); //family 2014 이상
                    if (hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2024)) hwpA.axHwpCtrl1 = new HwpObject();
                    registerModule(hwpA.axHwpCtrl1);
                    hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = 1;
                    hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Width = 800;
                    hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Height = 800;
                    String sTitle = hwpTitle + hwpSerial;
                    hwpA.axHwpCtrl1.Open(Path.Combine(Application.StartupPath, "hwpAuto.hwp"), "HWP", versionwarning);
                    // 아래 처럼, Open 후 SetTitleName을 하는 이유는
                    // Open을 먼저 하지 않을 경우, 기존 문서를 가져오는 경우, 원래 타이틀 이름을
                    // 사용 하기 때문, 즉 원래 타이틀 이름은 사전에 알아낼 수가 없기 때문입니다.
                    hwpA.axHwpCtrl1.SetTitleName(sTitle);
                    try
                    {
                        if (!before2014) hwpA.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xfffffffe; //hwpframe offff
                    }
                    catch (Exception)
                    {
                    }
                    // Pending messages are processed and a second passes before the process list
                    // is scanned for the new title.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                    proc = getProcess(sTitle);
                    if (proc == null)
                    {
                        clsMCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.", "initHwpByProcessid");
                        Application.Exit();
                        return null;
                    }
                    IntPtr MainWindowHandle = proc.MainWindowHandle;
                    moveWin0(proc, panel1);
                }
                hwpA.axHwpCtrl1.Clear("1");
                return proc;
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString(), "initHwpByProcessid");
                return null;
            }

        }
        /// <summary>
        /// Embeds by the process's MainWindowHandle without consulting before2014. A null process
        /// returns at once; a null panel throws inside the try and is reported.
        /// </summary>
        private static void moveWin0(Process process1, Panel panel1)
        {
            try
            {
                if (process1 == null) return;
                IntPtr tmpMainWindowHandle = IntPtr.Zero;
                while ((tmpMainWindowHandle = process1.MainWindowHandle) == IntPtr.Zero)
                {
                }
                SetParent(process1.MainWindowHandle, panel1.Handle);
                MoveWindow(process1.MainWindowHandle, 0, 0, panel1.Width, panel1.Height, true);
            }
            catch (Exception exp)
            {
                clsMCommon.WMsg(exp.ToString(), "moveWin0");
            }
        }
        /// <summary>
        /// Same test as hwpAuto_isNull: null, id 0, or no running process with the id all count as
        /// absent.
        /// </summary>
        public static Boolean axHwpCtrl1_auto_isNull(Process axHwpCtrl1_auto_process)
        {
            if (axHwpCtrl1_auto_process == null || axHwpCtrl1_auto_process.Id == 0)
                return true;
            else
            {
                try
                {
                    Process proc = Process.GetProcessById(axHwpCtrl1_auto_process.Id);
                    if (proc == null)
                        return true;
                    else
                        return false;
                }
                catch
                {
                    return true;
                }
            }

        }
        /// <summary>
        /// Deletes the files inside each directory directly under the expanded %TEMP% whose name
        /// starts with "Hwp". Subdirectories are not searched, because GetDirectories lists the top
        /// level only.
        /// </summary>
        public static void deleteAsvFiles()
        {
            try
            {
                string sTempPath = "%TEMP%";
                string sTempPath2 = Environment.ExpandEnvironmentVariables(sTempPath);

                string[] folders = Directory.GetDirectories(sTempPath2, "Hwp*");

                foreach (string folder in folders)
                {
                    try
                    {
                        string[] files = Directory.GetFiles(folder, ".");
                        foreach (string file in files)
                        {
                            try
                            {
                                // Each file is deleted in its own try, so a locked file does not
                                // stop the remaining deletions.
                                File.Delete(file);
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// Tries three HKCR DefaultIcon keys in order and reads the default value of the first one
        /// found, removing double quotes from it. If no key exists, regKey stays null and the
        /// resulting exception returns an empty string. The local hwpPath hides the static field,
        /// which this method does not set.
        /// </summary>
        internal static string getHwpPath()
        {
            try
            {
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(@"hwp\DefaultIcon");
                if (regKey == null)
                {
                    regKey = Registry.ClassesRoot.OpenSubKey(@"Hwp.Document.9\DefaultIcon");
                }
                if (regKey == null)
                {
                    regKey = Registry.ClassesRoot.OpenSubKey(@"Hwp.Document.130\DefaultIcon");
                }
                String hwpPath = regKey.GetValue("").ToString();
                regKey.Close();
                hwpPath = hwpPath.Replace("\"", "");
                return hwpPath;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }


        /// <summary>
        /// Writes the module path under the HKCU key shown, which needs no administrator rights.
        /// CreateSubKey opens the key if it exists and creates it otherwise. Errors from the write
        /// are shown to the user.
        /// </summary>
        public static void regHwp(String FilePathCheckerModule_Path)
        {
            //단순히 레지스트리 넣기
            //FilePathCheckerModule_Path 모듈 위치 제공. fullpath
            try
            {
                String subKey = @"Software\HNC\HwpAutomation\Modules";
                String name = "FilePathCheckerModule";
                // The @ marks a verbatim identifier, so this is the parameter value unchanged.
                String value = @FilePathCheckerModule_Path;

                try
                {
                    //레지스트리에 값 설정.. default는 HKCU.
                    RegistryKey regSetKey = Registry.CurrentUser.CreateSubKey(subKey);
                    regSetKey.SetValue(name, value, RegistryValueKind.String);
                    regSetKey.Close();
                }
                catch (Exception exp) { clsMCommon.WMsg(exp.ToString(), exp.TargetSite.ToString()); }
            }
            catch { }
        }
        private static void proc_Exited(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Registers the module by the name regHwp and regHwpAutomation use as their registry value
        /// name. It returns false instead of throwing; the callers in this class ignore the result.
        /// </summary>
        public static Boolean registerModule(HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            //보안모듈 등록은 필수
            try
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", "FilePathCheckerModule");
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sets the window style to the frame-on value and re-embeds to the panel's current size,
        /// then sets the frame-off value again. The style steps run only when before2014 is false.
        /// The move is skipped when no process is recorded.
        /// </summary>
        public static void reSize(hwpAuto hwp, Panel panel1)
        {
            if (hwp == null) return;
            try
            {
                if (hwp.axHwpCtrl1 != null && !before2014) hwp.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xffffffff; //hwpframe onnnn
            }
            catch { }
            Application.DoEvents();
            if (hwp.process != null)
            {
                moveWin0(hwp.intPtr, hwp.process, panel1);
                Application.DoEvents();
            }
            try
            {
                if (hwp.axHwpCtrl1 != null && !before2014) hwp.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xfffffffe; //hwpframe offff
            }
            catch { }
        }
        
        /// <summary>
        /// Like reSize, but re-embeds through moveHwpToPanel, which also forces Visible to 1 and
        /// blocks the UI thread for its default one-second wait.
        /// </summary>
        public static void reSize2(hwpAuto hwp, Panel panel1)
        {
            if (hwp == null) return;
            try
            {
                if (hwp.axHwpCtrl1 != null && !before2014) hwp.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xffffffff; //hwpframe onnnn
            }
            catch { }
            Application.DoEvents();
            if (hwp.process != null)
            {
                moveHwpToPanel(hwp, panel1);
                Application.DoEvents();
            }
            try
            {
                if (hwp.axHwpCtrl1 != null && !before2014) hwp.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xfffffffe; //hwpframe offff
            }
            catch { }
        }
        /// <summary>
        /// Same registry write as regHwp, with the path fixed to FilePathCheckerModule.dll in the
        /// startup folder. Errors go straight to a MessageBox.
        /// </summary>
        public static void regHwpAutomation()
        {
            //단순히 레지스트리 넣기
            //FilePathCheckerModule.dll은 실행 파일과 같은 위치에 있어야 함
            try
            {
                String FilePathCheckerModule_Path = System.IO.Path.Combine(Application.StartupPath, @"FilePathCheckerModule.dll");

                String subKey = @"Software\HNC\HwpAutomation\Modules";
                String name = "FilePathCheckerModule";
                String value = @FilePathCheckerModule_Path;

                try
                {
                    //레지스트리에 값 설정.. default는 HKCU.
                    RegistryKey regSetKey = Registry.CurrentUser.CreateSubKey(subKey);
                    regSetKey.SetValue(name, value, RegistryValueKind.String);
                    regSetKey.Close();
                }
                catch (Exception exp) { System.Windows.Forms.MessageBox.Show(exp.ToString(), exp.TargetSite.ToString()); }
            }
            catch { }
        }
    }
}
