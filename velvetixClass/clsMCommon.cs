// The maker's shared helpers: messages, local files, HTTP downloads and multipart uploads, HWP clean-up.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using HwpObjectLib;

namespace velvetixClass
{
    public class clsMCommon
    {
        public clsMCommon() { }
        public static void WMsg(Exception e) { WMsg(e.ToString(), e.GetType().Name); }
        public static void WMsg(string msg, string caption = "")
        {
            // Any failure to show the box is swallowed, so a warning never throws into the caller.
            try { MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            catch { }
        }
        /// <summary>
        /// A missing file gives "", the same as an empty one.
        /// </summary>
        public static string ReadFile(string path) { return File.Exists(path) ? File.ReadAllText(path).Trim() : ""; }
        /// <summary>
        /// "" is skipped because Directory.CreateDirectory rejects an empty path.
        /// </summary>
        public static void CreateFolder(string path) { if (path != "") Directory.CreateDirectory(path); }
        public static void LogWrite(string msg, string logFile)
        {
            try
            {
                // The folder is the text before the last slash. With no slash, LastIndexOfAny
                // gives -1, Math.Max makes it 0, and no folder is created. Any failure loses the
                // line but never throws.
                CreateFolder(logFile.Substring(0, Math.Max(0, logFile.LastIndexOfAny(new[] { '\\', '/' }))));
                File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg + Environment.NewLine);
            }
            catch { }
        }
        public static void DoEvents() { Application.DoEvents(); }
        public static string FileDownLoadToString(string url)
        {
            // Reads as UTF-8, and any failure, such as a 404, gives "".
            try { using (WebClient wc = new WebClient()) { wc.Encoding = System.Text.Encoding.UTF8; return wc.DownloadString(url); } }
            catch { return ""; }
        }
        // The last segment of a URL or local path, without its query.
        static string UrlName(string url)
        {
            string s = url.Split('?')[0].Replace('\\', '/');
            return Uri.UnescapeDataString(s.Substring(s.LastIndexOf('/') + 1));
        }
        static string DownToTmp(string url, string name, bool msg)
        {
            string path = Path.Combine(clsMDef.TmpPath, name);
            return FileDownLoadToPc(url, path, msg) ? path : "";
        }
        // keepName keeps the server's file name; otherwise the local name is new and keeps the extension.
        public static string FileDownLoadToPc(string url, bool keepName = false)
        {
            // A new name is 32 hex digits from the Guid plus the source extension, so repeated
            // downloads do not overwrite each other.
            return DownToTmp(url, keepName ? UrlName(url) : Guid.NewGuid().ToString("N") + Path.GetExtension(UrlName(url)), false);
        }
        public static string FileDownLoadToPc(string url, string extension) { return DownToTmp(url, Guid.NewGuid().ToString("N") + extension, false); }
        public static string FileDownLoadToPcMsg(string url, bool msg) { return DownToTmp(url, Guid.NewGuid().ToString("N") + Path.GetExtension(UrlName(url)), msg); }
        // A local source path is copied; a URL is downloaded whole before the file is written.
        public static bool FileDownLoadToPc(string url, string localPath, bool msg)
        {
            try
            {
                // File.Exists is checked first, so a local path is copied rather than requested.
                if (File.Exists(url)) File.Copy(url, localPath, true);
                else using (WebClient wc = new WebClient()) File.WriteAllBytes(localPath, wc.DownloadData(url));
                return true;
            }
            catch (Exception e)
            {
                // Only when msg is set does the exception reach the user; otherwise false is the
                // only sign of the failure.
                if (msg) WMsg(e);
                return false;
            }
        }
        public static bool FileExist(string url)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                // Waits at most 5 seconds, and any exception, a 404 included, gives false.
                req.Timeout = 5000;
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse()) return res.StatusCode == HttpStatusCode.OK;
            }
            catch { return false; }
        }
        public static void FileUpload(string url, string file) { using (WebClient wc = new WebClient()) wc.UploadFile(url, "POST", file); }
        // Posts every file as a file part plus the text field name=value; the response text comes back in response.
        public static bool SaveFilesByMultiPart(string url, string[] files, string name, string value, ref string response)
        {
            using (HttpClient client = new HttpClient())
            using (MultipartFormDataContent content = new MultipartFormDataContent())
            {
                // Null entries are skipped. Each part is named "file" and carries the file's own
                // name.
                foreach (string f in files)
                    if (f != null) content.Add(new ByteArrayContent(File.ReadAllBytes(f)), "file", Path.GetFileName(f));
                content.Add(new StringContent(value), name);
                // .Result blocks the calling thread until the reply arrives. response is set for
                // any status, but only 200 gives true.
                HttpResponseMessage res = client.PostAsync(url, content).Result;
                response = res.Content.ReadAsStringAsync().Result;
                return res.StatusCode == HttpStatusCode.OK;
            }
        }
        public static bool SaveFilesByMultiPart4Onefile(string url, string[] files, string name, string value, ref string response)
        {
            bool ok = true;
            // Each file is sent in its own request. ok stays false after any failure, later files
            // are still sent, and response keeps only the last reply.
            foreach (string f in files) ok &= SaveFilesByMultiPart(url, new[] { f }, name, value, ref response);
            return ok;
        }
        public static void ProcessEnd(string exe, string title, string vshost)
        {
            // Both arguments are quoted so values with spaces stay single arguments, and a missing
            // exe does nothing.
            try { if (File.Exists(exe)) Process.Start(exe, string.Format("\"{0}\" \"{1}\"", title, vshost)); }
            catch { }
        }
        // Quits the HWP instance of each IHwpObject field of the form and of each field holding an axHwpCtrl1.
        public static void DisposeHwpCtrl(Form form)
        {
            // Reads every instance field, public or not. Each read has its own try, so one failing
            // field does not stop the rest.
            foreach (FieldInfo f in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                try
                {
                    object v = f.GetValue(form);
                    FieldInfo ctrl = v == null ? null : v.GetType().GetField("axHwpCtrl1");
                    // Uses the field itself when it is an IHwpObject, otherwise the value of its
                    // axHwpCtrl1 field; anything else is skipped.
                    IHwpObject hwp = (ctrl == null ? v : ctrl.GetValue(v)) as IHwpObject;
                    if (hwp != null) hwp.Quit();
                }
                catch { }
            }
        }
    }
}
