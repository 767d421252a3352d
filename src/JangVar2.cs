/*
 * Builds the process-wide state that the rest of the program reads, then prepares it at startup.
 * clsDef holds static fields shared across classes. clsFirst.InitProgram fills them in a fixed
 * order: drive-based folder paths, flag files, the local meta XML, the config XML downloaded from
 * a URL named in the meta XML (decrypted when needed), and then values copied out of that config.
 * It ends by refreshing two helper executables, comparing each server file's Last-Modified time
 * with the local write time. clsDef.velvetixDrive must be set before InitProgram runs, and most
 * failures there end the process.
 */
using velvetixClass;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.Http;
using System.Diagnostics;

namespace AutoReport
{
    /// <summary>
    /// Static fields here are shared by every class in the program; InitProgram assigns most
    /// configuration values, and clsCommon reads configXml and SITE.
    /// </summary>
    class clsDef : velvetixClass.clsMDef
    {
        /// <summary>
        /// Metadata for one file sent to the server. Fields default to empty strings because
        /// fileUploadByMultipart wraps most of them in StringContent, which rejects null, so a
        /// field left null makes the upload fail.
        /// </summary>
        public class userFile
        {
            /// <summary>
            /// saveFileToServer puts the same server ID here and in contid.
            /// </summary>
            public string fileid = "";
            public string filecd = "";	//myconfig.properties 참조
            public string fullname = "";	//업로드 하는 쪽 전체 경로
            public string pcfilename = "";
            /// <summary>
            /// Server ID plus the local extension, e.g. ID "123" and "a.hwp" give "123.hwp".
            /// </summary>
            public string serverfile = "";
            /// <summary>
            /// Extension without its dot, e.g. "hwp".
            /// </summary>
            public string filetype = "";	//확장명
            public string bookid = "";
            public string contid = ""; //파일 등록 시 마다
            public string bcontid = ""; //부각 파일의 경우만
            public string statecd = "";
            /// <summary>
            /// saveFileToServer sets "INSERT"; "DELETE" makes fileUploadByMultipart send no file
            /// part and a size of 0.
            /// </summary>
            public string work = "";
            public string statehistoryid = "";
            public string sayu = "";
            public string juyo = "";
            public string userid = "";
            public userFile()
            {
            }
        }
        /// <summary>
        /// InitProgram calls make_dtJun on it, which rebuilds its columns and adds a header row.
        /// </summary>
        internal static DataTable dtJun = new DataTable();
        public static bool SHOWXML = false; //xml 보이게 하기
        public static bool allabex = false;
        /// <summary>
        /// Index 0 is empty so marker n sits at index n; entries 1 to 42 equal character n-1 of
        /// _sMok plus a period, e.g. _sArrMok[3] is "다." and _sMok[2] is '다'.
        /// </summary>
        internal static string[] _sArrMok = { "", "가.", "나.", "다.", "라.", "마.", "바.", "사.", "아.", "자.", "차.", "카.", "타.", "파.", "하.",
                     "거.", "너.", "더.", "러.", "머.", "버.", "서.", "어.", "저.", "처.", "커.", "터.", "퍼.", "허.",
                     "고.", "노.", "도.", "로.", "모.", "보.", "소.", "오.", "조.", "초.", "코.", "토.", "포.", "호." };
        /// <summary>
        /// Fifty circled numbers; character n-1 is the number n, so ① is index 0 and ㊿ is index 49.
        /// </summary>
        internal static string _sHang = "①②③④⑤⑥⑦⑧⑨⑩⑪⑫⑬⑭⑮⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿";
        internal static string _sMok = "가나다라마바사아자차카타파하거너더러머버서어저처커터퍼허고노도로모보소오조초코토포호";


        
        /// <summary>
        /// Filled from the meta XML "pgname" element in InitProgram.
        /// </summary>
        public static string pgname = ""; //car_product DLL
        public static bool BYUL = false; //부리 소스
        internal static string ByulUrl = ""; //부리 url
        internal static string ByulName = ""; //부리 이름

        //프로그램 로드시 표시되는 문구
        internal static string ProgStopText = "이창이 보이는 동안은\r\n컴퓨터 사용을\r\n멈춰 주세요.";
        internal static string ProgLoadingText = "프로그램 \r\n로드 중입니다.\r\n잠시만 기다리세요.";
        internal static string ProgFormLoad = "편집기 폼\r\n로드 중입니다.\r\n잠시만 기다리세요.";
        internal static string ProgEnd = "프로그램 종료 \r\n중입니다.\r\n잠시만 기다리세요.";
        internal static string ProgDocu = "문서생성 중입니다.\r\n이창이 보이는 동안은\r\n컴퓨터 사용을\r\n멈춰 주세요.";
        internal static string ProgDocuG = "결재문서생성 중입니다.\r\n이창이 보이는 동안은\r\n컴퓨터 사용을\r\n멈춰 주세요.";
        internal static string ProgCompare = "변경내역 비교중입니다.\r\n잠시만 기다려 주세요.";
        public static bool BProgress = false;
        public static bool SetProcessDpiAwareness = false;

        /// <summary>
        /// Read from the meta XML "SubJob" element during InitProgram.
        /// </summary>
        internal static string SubJob = string.Empty; //AdocuDown 일때에만 사용
        internal static int axCtrlCount = 100; //compareHwpDoc함수에서 hwp 컨트롤 삭제 횟수

        /// <summary>
        /// True when the meta XML "jspConfig" element is "1"; the config URL and both executable
        /// URLs then get the fixed "jsp/bylaw/dllapp/..." suffix.
        /// </summary>
        internal static bool jspConfig_metaXml = false;
        internal static string WinTitle = String.Empty;
        
        /// <summary>
        /// Config text downloaded at startup and decrypted when it does not look like plain XML;
        /// the GetConfig lookups in InitProgram and clsCommon read from it.
        /// </summary>
        internal static string configXml = String.Empty;
        /// <summary>
        /// Raw text of the local meta XML file; InitProgram and both update routines take the
        /// config base URL from it.
        /// </summary>
        internal static string metaXml = String.Empty;

        //lkrms5 오픈 시 필요한 값
        internal static string ProcessEndExeName = String.Empty;
        //lkrsm5.exe 에서 첨부파일(ServerFilePath 변수) 참조한다.
        internal static string ServerFilePath = String.Empty;

        /// <summary>
        /// Leading part of each "{drive}\mten\..." path built in InitProgram and StartLkrms5; when
        /// it is left empty, those paths begin at "\mten" on the current drive.
        /// </summary>
        internal static string velvetixDrive = string.Empty;
        internal static bool cDrive = false;  //c:\velvetix 폴더의 파일이 있는 폴더인지
        /// <summary>
        /// Config "SITE" value; getXmlDataFromDB picks its multipart sender by comparing it with
        /// one fixed site name.
        /// </summary>
        internal static string SITE = string.Empty;

    }

    /// <summary>
    /// Startup routine plus the self-update of two helper executables.
    /// </summary>
    class clsFirst
    {
        private clsCommon cComm = new clsCommon();
        /// <summary>
        /// Passed as the command-line arguments when StartLkrms5 launches lkrms5.exe.
        /// </summary>
        static string _args = String.Empty;
        internal static string _VelvetixFolder = String.Empty;
        internal static string _VelvetixExeFolder = String.Empty;
        /// <summary>
        /// Drive-based meta XML path; InitProgram swaps in a fixed path when clsMDef.debug is set.
        /// </summary>
        internal static string _MetaXmlFile = String.Empty;

        public static void InitProgram() //프로그램이 처음 실행될 때 필요한 작업을 수행한다.
        {
            // The order matters: the meta XML must be loaded before the config URL can be read,
            // configXml must be filled before any GetConfig call, and the update steps run last
            // because they need _VelvetixExeFolder and metaXml. Any exception shows a message and
            // ends the process.
            try
            {
                clsWin.regHwp(Path.Combine(@"c:\velvetix\exe", "FilePathCheckerModule.dll"));
                clsWin.getHwpVersion();
                clsCommon.make_dtJun(clsDef.dtJun);
                // Daily log name AutoReport_yyyyMMdd.log under the drive's mten\log folder; month
                // and day are padded to two digits, so month 3 gives "03".
                clsMDef.logFile = String.Format(@"{0}\mten\log\", clsDef.velvetixDrive) + "AutoReport_" + DateTime.Now.Year.ToString().PadLeft(4, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + ".log";
                // The progress form stays up until the finally block hides it.
                Program._fProc.showForm(clsDef.ProgLoadingText);
                clsDef.ProcessEndExeName = String.Format(@"{0}\mten\exe\ProcessEnd.exe", clsDef.velvetixDrive); //c:\velvetix\exe
                _VelvetixFolder = String.Format(@"{0}\mten\",clsDef.velvetixDrive);
                _VelvetixExeFolder = String.Format(@"{0}\mten\exe", clsDef.velvetixDrive);
                _MetaXmlFile = String.Format(@"{0}\mten\metaXml.xml", clsDef.velvetixDrive);
                // Content exactly "1" turns on MSG_SHOW, which enables the diagnostic message
                // boxes during startup and in clsCommon.
                string ret = clsMCommon.ReadFile(String.Format(@"{0}\mten\msg.txt", clsDef.velvetixDrive));

                if (ret.Equals("1"))
                    clsMDef.MSG_SHOW = true;
                if (clsMDef.MSG_SHOW)
                {
                    MessageBox.Show("2023-01-31"); //버전정보 필요한 부분
                }
                // The same check on SHOWXML.txt sets clsDef.SHOWXML.
                ret = clsMCommon.ReadFile(String.Format(@"{0}\mten\SHOWXML.txt", clsDef.velvetixDrive));
                if (ret.Equals("1"))
                    clsDef.SHOWXML = true;

                if (clsMDef.debug)
                {
                    _MetaXmlFile = @"c:\velvetix\metaXml.xml";
                }
                // Every later step reads the meta XML, so startup stops when the file is absent.
                if (!System.IO.File.Exists(_MetaXmlFile))
                {
                    velvetixClass.clsMCommon.WMsg(_MetaXmlFile + "\r파일을 찾지 못했습니다!", "GetExeForm");
                    Environment.Exit(0);
                }
                clsDef.metaXml = velvetixClass.clsMCommon.ReadFile(_MetaXmlFile);
                clsDef.SubJob = clsMXml.GetValueFromXml(clsDef.metaXml, "SubJob", false);
                string sURL = clsMXml.GetValueFromXml(clsDef.metaXml, "LawXmlconfigurl", true);
                
                if(clsMXml.GetValueFromXml(clsDef.metaXml, "jspConfig", false) == "1")
                {
                    clsDef.jspConfig_metaXml = true;
                }
                // The suffix is added to the base URL; UpdateLKRMS and updateLKRMS6 build their
                // own URLs from the same base.
                if (clsDef.jspConfig_metaXml) sURL += "jsp/bylaw/dllapp/lawedit.jsp";
                if (clsMDef.MSG_SHOW)
                {
                    MessageBox.Show(clsDef.metaXml, "clsDef.metaXml");
                    MessageBox.Show(sURL, "ConfigUrl");
                }
                // Trimmed so the first and last characters tested below belong to the content
                // itself.
                clsDef.configXml = velvetixClass.clsMCommon.FileDownLoadToString(sURL).Trim();

                // An empty download ends the program, since nothing after this point can be
                // configured.
                if(clsDef.configXml.Equals(""))
                {
                    Program._fProc.hideForm();
                    clsMCommon.WMsg("config 파일을 읽지 못했습니다.!", "InitProgram");
                    System.Environment.Exit(0);
                }

                clsDef.pgname = clsMXml.GetValueFromXml(clsDef.metaXml, "pgname", false);
                if (clsMXml.GetValueFromXml(clsDef.metaXml, "PBEWithMD5AndDES", false) == "1")
                {
                    clsMDef._PBEWithMD5AndDES = true;
                }
                else
                {
                    clsMDef._PBEWithMD5AndDES = false;
                }
                // Decrypts when the meta XML asks for it, or when the text neither starts with '<'
                // nor ends with '>'. "<config/>" is left alone, while text like "Qx9=" is
                // decrypted. Text that starts with '<' but lacks a closing '>' is not decrypted.
                if (clsMDef._PBEWithMD5AndDES ||
                    (!clsDef.configXml.StartsWith("<") && !clsDef.configXml.EndsWith(">")))
                {
                    clsDef.configXml = velvetixClass.PBEWithMD5AndDES.Decrypt(clsDef.configXml, clsMDef._PBEWithMD5AndDES_PassWord);
                }
                if (clsMDef.MSG_SHOW)
                {
                    // Debug output also copies the decrypted config to a fixed file.
                    clsCommon.fileWrite(clsDef.configXml, @"c:\velvetix\config.log");
                    MessageBox.Show(clsDef.configXml, "clsDef.configXml");
                }
                clsMDef.getIDUrl = clsMXml.GetConfig(clsDef.configXml, "ContID");
                clsDef.SITE = clsMXml.GetConfig(clsDef.configXml, "SITE");

                // Hour, minute and millisecond are joined without padding, e.g. 14, 5 and 7 give
                // "1457"; the largest case, 23, 59 and 999, gives 2359999, which fits an int.
                string value = string.Format("{0}{1}{2}", DateTime.Now.Hour.ToString(), DateTime.Now.Minute.ToString(), DateTime.Now.Millisecond.ToString());
                clsMDef.RandomCount = Convert.ToInt32(value);
                clsMDef.logPath = clsMXml.GetConfig(clsDef.configXml, "LogPath");
                clsMDef.TmpPath = clsMXml.GetConfig(clsDef.configXml, "TmpPath");
                clsMDef.UploadFile = clsMXml.GetConfig(clsDef.configXml, "UploadFile");
                clsDef.ServerFilePath = clsMXml.GetConfig(clsDef.configXml, "FilePath");
                // Creates the log and temp folders that GetLogFile and getXmlDataFromDB write
                // into.
                velvetixClass.clsMCommon.CreateFolder(clsMDef.logPath);
                velvetixClass.clsMCommon.CreateFolder(clsMDef.TmpPath);
                // HWPX is on only for the exact value "1".
                if (velvetixClass.clsMXml.GetConfig(clsDef.configXml, "HWPX") == "1")
                    clsMDef.HWPX = true;
                else
                    clsMDef.HWPX = false;

                // Outside debug mode, UpdateLKRMS relaunches lkrms5.exe and exits after a
                // download, so updateLKRMS6 then does not run.
                UpdateLKRMS();
                updateLKRMS6();  //lkrms6

            }
            catch (Exception err)
            {
                clsMCommon.WMsg(err);
                Environment.Exit(0);
            }
            finally
            {
                
                Program._fProc.hideForm();
            }
        }
        //서버에서 lkrms 파일을 다운로드 처리 작업을 수행한다.
        private static void UpdateLKRMS()
        {
            try
            {
                // Swaps the last path segment for lkrms5.exe: "a/b/cfg.jsp" reverses to segments
                // starting with "cfg.jsp", whose length is cut off, giving "a/b/lkrms5.exe". A
                // base ending in "/" has an empty last segment, so the name is simply appended.
                string lawXmlconfigurl = clsMXml.GetValueFromXml(clsDef.metaXml, "LawXmlconfigurl", true).Trim();
                string[] tmpA = lawXmlconfigurl.Split('/');
                Array.Reverse(tmpA);
                string exeName = tmpA[0];
                lawXmlconfigurl = lawXmlconfigurl.Substring(0, lawXmlconfigurl.Length - exeName.Length) + "lkrms5.exe";
                if (clsDef.jspConfig_metaXml)
                {
                    //jsp를 사용하려면...
                    lawXmlconfigurl = clsMXml.GetValueFromXml(clsDef.metaXml, "LawXmlconfigurl", true).Trim() + "jsp/bylaw/dllapp/lkrms5.exe";
                }
                string lkrms5Path = Path.Combine(_VelvetixExeFolder, "lkrms5.exe"); //c:\\velvetix\\exe\lkrms5.exe
                // For a missing local file, LastWriteTime gives a fixed early time that differs
                // from any server time, which forces a download.
                FileInfo pcLkrms5 = new FileInfo(lkrms5Path);
                DateTime localLastModified = pcLkrms5.LastWriteTime;
                // When the server cannot be reached, this returns the local time, so the
                // comparison is equal and nothing is downloaded.
                DateTime serverLastModified = GetServerLastModified(lawXmlconfigurl, localLastModified);
                // Any difference, older or newer, triggers the download, not only a newer server
                // file.
                if (DateTime.Compare(serverLastModified, localLastModified)  != 0)
                {
                    
                    using WebClient wc = new WebClient();
                    wc.DownloadFile(lawXmlconfigurl, lkrms5Path);
                    // Stamping the server time on the local file makes the next startup compare
                    // equal and skip the download.
                    pcLkrms5.LastWriteTime = serverLastModified;
                    if (clsMDef.debug)
                        MessageBox.Show("lkrms5.exe 변경 사항을 반영하기 위해 프로그램을 다시 시작 합니다.");
                    // After a fresh download outside debug mode, control passes to the new
                    // lkrms5.exe and this process ends.
                    if (!clsMDef.debug)
                    {
                        StartLkrms5();
                        Environment.Exit(0);
                    }
                }
            }
            catch (Exception err)
            {

            }
        }
        /// <summary>
        /// Uses the same URL derivation and time comparison as UpdateLKRMS, but for lkrms6.exe; a
        /// download does not relaunch anything, and errors are ignored so startup carries on.
        /// </summary>
        private static void updateLKRMS6()
        {
            try
            {
                //----------------------------------lkrms6 다운로드
                string lawXmlconfigurl = clsMXml.GetValueFromXml(clsDef.metaXml, "LawXmlconfigurl", true).Trim();
                string[] tmpA = lawXmlconfigurl.Split('/');
                Array.Reverse(tmpA);
                string exeName = tmpA[0];
                lawXmlconfigurl = lawXmlconfigurl.Substring(0, lawXmlconfigurl.Length - exeName.Length) + "lkrms6.exe";
                if (clsDef.jspConfig_metaXml)
                {
                    //jsp를 사용하려면...
                    lawXmlconfigurl = clsMXml.GetValueFromXml(clsDef.metaXml, "LawXmlconfigurl", true).Trim() + "jsp/bylaw/dllapp/lkrms6.exe";
                }
                string lkrms6Path = Path.Combine(_VelvetixExeFolder, "lkrms6.exe"); //c:\\velvetix\\exe\lkrms6.exe
                FileInfo pcLkrms6 = new FileInfo(lkrms6Path);
                DateTime localLastModified = pcLkrms6.LastWriteTime;
                DateTime serverLastModified = GetServerLastModified(lawXmlconfigurl, localLastModified);
                if (DateTime.Compare(serverLastModified, localLastModified) != 0)
                {
                    using WebClient wc = new WebClient();
                    wc.DownloadFile(lawXmlconfigurl, lkrms6Path);
                    pcLkrms6.LastWriteTime = serverLastModified;
                }
            }
            catch (Exception err)
            {

            }
        }
        ///서버수정일자
        private static DateTime GetServerLastModified(string serverFile, DateTime pcFile)
        {
            try
            {
                // Issues a GET and reads only the Last-Modified value. Any failure, including a
                // bad URI, a network error or an error status (GetResponse throws for those),
                // returns pcFile so the caller sees no change. When the server sends no
                // Last-Modified header, this property reports the current time, so the caller
                // downloads again.
                var req = WebRequest.Create(new Uri(serverFile)) as HttpWebRequest;
                HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                DateTime serverLastModified = response.LastModified;
                response.Close();
                return serverLastModified;
            }
            catch
            {
                return pcFile;
            }
        }
        /// <summary>
        /// Launches lkrms5.exe from the drive-based exe folder with _args, or shows a message when
        /// it cannot, and in every case ends this process.
        /// </summary>
        private static void StartLkrms5()
        {
            //LKRMS API
            Process process = new Process();
            string path = String.Format(@"{0}\mten\exe\lkrms5.exe", clsDef.velvetixDrive);
            process.StartInfo.FileName = path;
            process.StartInfo.Arguments = _args;
            process.EnableRaisingEvents = true;
            FileInfo pcapp = new FileInfo(process.StartInfo.FileName);
            // A zero-byte file is treated the same as a missing one.
            if (pcapp.Exists && pcapp.Length > 0)
            {
                try
                {
                    process.Start();
                }
                catch (Exception err)
                {
                    MessageBox.Show("LKRMS 프로그램을 실행 할 수 없습니다!\r" + err.ToString(), "startProcess");
                }
            }
            else
            {
                MessageBox.Show("LKRMS 프로그램을 실행 할 수 없습니다!\r\r파일사이즈가 0 이거나 파일이 없습니다.", "startLkrms5");
            }
            Environment.Exit(0);
            do
            {
                if (!process.HasExited)
                {
                    process.Refresh();
                }
            }
            while (!process.WaitForExit(1000));
        }
    }


}
