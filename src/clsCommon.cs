/*
 * Helpers on top of clsMCommon for talking to the server and parsing text. Data queries follow one
 * path: a SQL string is written to a temp file and posted as multipart to the config "getQueryReq"
 * URL. The returned XML is cleaned, and getDataFromDB picks the item whose ID matches and returns
 * one child's text. saveFileToServer reuses a server file name found by such a query or asks GetID
 * for a new one, then posts the file and its metadata through fileUploadByMultipart. These helpers
 * read clsDef.configXml and clsMDef paths, so InitProgram must have run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using velvetixClass;

namespace AutoReport
{
    class clsCommon : clsMCommon
    {
        static int _nId = 0;
        /// <summary>
        /// GetLogFile 파일로그 기록파일  파일이 존재하지 않으면 오류가 발생한다.
        /// </summary>
        /// <returns></returns>
        internal static string GetLogFile()
        {
            string sFile = string.Empty;
            try
            {
                // The date text follows the current culture's short date format, so the file name
                // changes with regional settings.
                string sD = DateTime.Now.ToShortDateString();
                string sPath = clsMDef.logPath;
                if (!Directory.Exists(sPath))
                    Directory.CreateDirectory(sPath);
                sFile = string.Format(@"{0}\{1}.log", sPath, sD);
                FileInfo fi = new FileInfo(sFile);
                // An empty file is created so callers can append to it; on any failure the method
                // shows the error and returns "".
                if (!fi.Exists)
                {
                    FileStream fs = fi.Create();
                    fs.Close();
                }
            }
            catch(Exception err)
            {
                sFile = string.Empty;
                MessageBox.Show(err.ToString(), "GetLogFile");
            }
            return sFile;
        }

        internal static string Get_TB_LM_ALLDOWN_Data(string Id)
        {
            return Get_TB_LM_ALLDOWN_Value(Id);
        }
        internal static string Get_TB_LM_ALLDOWN_Value(string Id)
        {
            string sRetValue = string.Empty;
            try
            {
                // Columns are aliased so the reply has items whose ID attribute is DID and whose
                // PARAM child holds the value, which is what getDataFromDB looks up.
                string sValue = string.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", SqlText(Id));

                sRetValue = getDataFromDB(sValue, Id, "PARAM");
            }
            catch (Exception err)
            {
                return string.Empty;
            }
            return sRetValue;
        }
        //SQL 문자열 값 안의 따옴표를 이스케이프한다.
        private static string SqlText(string s)
        {
            // Doubles each single quote, e.g. a'b becomes a''b; null is returned as is.
            return s == null ? s : s.Replace("'", "''");
        }
        //부리보고서의 경우는 쿼리를 받아서 만든다.
        internal static string getXmlDataFromDB(string sql)
        {
            // The whole query text, quoted values included, is upper-cased before sending.
            string sTemp = sql.ToUpper();
            string sXML = string.Empty;
            string sUrl = clsMXml.GetConfig(clsDef.configXml, "getQueryReq");
            try
            {
                WebClient wc = new WebClient();
                if (!Directory.Exists(clsMDef.TmpPath))
                    Directory.CreateDirectory(clsMDef.TmpPath);
                // The query is written in EUC-KR to query.txt in TmpPath, overwriting the previous
                // one, then sent as a file part.
                string sFile = Path.Combine(clsMDef.TmpPath, "query.txt");
                FileStream fs = new FileStream(sFile, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("euc-kr"));
                sw.Write(sTemp);
                sw.Close();
                fs.Close();
                string[] sfiles = { sFile };
                // One SITE value selects SaveFilesByMultiPart4Onefile, and all others use
                // SaveFilesByMultiPart; both fill sXML through ref.
                if (clsDef.SITE == "PELTENEX")
                {
                    SaveFilesByMultiPart4Onefile(sUrl, sfiles, "metaXml", "meta", ref sXML);
                }
                else
                {
                    SaveFilesByMultiPart(sUrl, sfiles, "metaXml", "meta", ref sXML);
                }
                sXML = sXML.Trim();
                clsMCommon.LogWrite("getXmlDataFromDB(string sql) sXML\r" + sXML, clsMDef.logFile);
                if (clsMDef.MSG_SHOW)
                {
                    MessageBox.Show(sXML, "읽어온 XML");
                }
                // Drops anything before the XML declaration; when the declaration is at position 0
                // or absent, the text is kept as is.
                int n = sXML.IndexOf("<?xml version=");
                if (n > 0)
                {
                    sXML = sXML.Substring(n);
                }
                // Strips a "{PARAM=" wrapper and cuts everything after the last '>', e.g.
                // "{PARAM=<a/>}" becomes "<a/>}" and then "<a/>".
                if (sXML.Contains("{PARAM="))
                {
                    sXML = sXML.Replace("{PARAM=", "");
                    int n1 = sXML.LastIndexOf(">");
                    if (n1 + 1 < sXML.Length)
                    {
                        sXML = sXML.Remove(n1 + 1);
                    }
                }
                clsMCommon.LogWrite("getXmlDataFromDB(string sql) return sXML\r" + sXML, clsMDef.logFile);
            }
            catch (Exception err)
            {
                // Errors are shown, and whatever sXML holds so far is returned trimmed, often "".
                WMsg(err);
            }
            return sXML.Trim();
        }

        public static string getDataFromDB(string sql, string id, string elem)
        {
            string ret = string.Empty;
            try
            {
                // Returns "" at each step that finds nothing: an empty reply, unparsable XML, no
                // item elements, or no item with this ID.
                ret = getXmlDataFromDB(sql);
                clsMCommon.LogWrite("getDataFromDB(string sql, string id, string elem) sXML\r" + ret, clsMDef.logFile);
                if(ret == "") 
                    return string.Empty;
                clsMXml.doc_root drX = clsMXml.GetDocRoot(ret);
                if (drX == null)
                    return "";
                if (drX.root.SelectNodes("descendant::item").Count < 1)
                {
                    return string.Empty;
                }
                // Only the first item whose ID attribute equals id is used.
                string findData = "descendant::item[@ID='" + id + "']";
                XmlNode x = drX.root.SelectSingleNode(findData);
                string sData = string.Empty;
                if (x != null)
                {
                    // Takes the text of the element's first child, so <PARAM>x</PARAM> yields "x"
                    // and a CDATA child yields its contents.
                    XmlNode xFirstChild = x.SelectSingleNode(elem);
                    if (xFirstChild != null && xFirstChild.FirstChild != null)
                    {
                        sData = xFirstChild.FirstChild.InnerText;
                    }
                }
                clsMCommon.LogWrite("getDataFromDB(string sql, string id, string elem) 치환전 sData\r" + sData, clsMDef.logFile);
                // Undoes escaping left in the value, e.g. "&lt;a&gt;" becomes "<a>"; other
                // entities stay as they are.
                sData = sData.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"");
                clsMCommon.LogWrite("getDataFromDB(string sql, string id, string elem)  치환후 sData\r" + sData, clsMDef.logFile);
                if (clsMDef.MSG_SHOW)
                {
                    MessageBox.Show(sData, "치환한 XML");
                }
                return sData.Trim();
            }
            catch(Exception err)
            {
                WMsg(err);
                return string.Empty;
            }
        }

        public static string GetRandomId() //파일 등록시 파일명 생성
        {
            // Calls GetID and, if that throws, calls it once more.
            try
            {
                return GetID();
            }
            catch
            {
                return GetID();
            }
        }
        //중앙서버에 가서 ID를 받아온다.
        public static string GetID()
        {
            string ret = string.Empty;
            // The same ContID URL that InitProgram stores in clsMDef.getIDUrl.
            string url = clsMXml.GetConfig(clsDef.configXml, "ContID");
            try
            {
                using WebClient wc = new WebClient();
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                wc.Encoding = System.Text.Encoding.UTF8;
                // The body is read whole with Encoding.Default and trimmed; callers treat "" as
                // failure, as saveFileToServer does.
                Stream st = wc.OpenRead(url);
                StreamReader sr = new StreamReader(st, Encoding.Default);
                ret = sr.ReadToEnd(); //res은 int형이 아니라 string으로 받음
                sr.Close();
            }
            catch (Exception err)
            {
                string sMsg = "GetID 오류\n" + url + "\n" + err.ToString();
                WMsg(sMsg, "GetID 오류");
                return string.Empty;
            }
            return ret.Trim();
        }
        //조문제목 가져오기
        public static string JoTitle(string sLine)
        {
            string ret = string.Empty;
            // Returns the text between the first '(' and the first ')', trimmed, so "Art
            // 1(Purpose)" gives "Purpose". When ')' is missing or comes before '(', the length is
            // negative and Substring throws ArgumentOutOfRangeException.
            int n = sLine.IndexOf(")") - 1 - sLine.IndexOf("(");
            ret = sLine.Substring(sLine.IndexOf("(") + 1, n).Trim();
            return ret;
        }
        public static string selectInt(string strTemp)
        {
            String strNum = "";
            /* \\D는 0~9가 아닌 문자를 의미 */
            String numPat = "\\D";
            // Removes every non-digit: "a1b23" gives "123", and text with no digits gives "".
            strNum = System.Text.RegularExpressions.Regex.Replace(strTemp, numPat, "");
            return strNum;
        }
        /// <summary>
        ///  Josubno (합병2024.01.04법률20331호) 합병2024.01.04법률20331호)
        /// </summary>
        /// <param name="sSub"></param>
        /// <returns></returns>
        public static string Josubno(string sSub)
        {
            string ret = string.Empty;
            // Keeps the digits after the first "의", e.g. "제3조의2" gives "2". Without "의", IndexOf
            // returns -1, so the whole string is used and "제12조" gives "12".
            ret = selectInt(sSub.Substring(sSub.IndexOf("의") + 1));
            try
            {
                // No digits, or more digits than an int holds, make ToInt32 throw and set the
                // result to "0".
                if (Convert.ToInt32(ret) < 0)
                {
                    ret = "0";
                }
            }
            catch
            {
                ret = "0";
            }
            return ret;
        }

        //db에 등록된 파일을 삭제한다. 결재에서 파일첨부하는 경우에 사용한다.
        public static bool deleteFile(string URL, string deletefiles)
        {
            // An empty URL counts as success without any request.
            if (URL == string.Empty)
                return true;
            bool bRet = false;
            try
            {
                WebClient wc = new WebClient();
                wc.QueryString["delfile"] = deletefiles;
                // Sends an empty POST body; the files to delete travel in the delfile query value.
                wc.UploadString(URL, "POST", "");
                bRet = true;
            }
            catch (Exception err)
            {
                string sMsg = "파일삭제 오류\n" + URL + "\n" + err.ToString();
                WMsg(sMsg, "파일삭제");
                bRet = false;
            }
            return bRet;
        }
        internal static void fileWrite(string msg, string LogFileFullName)
        {
            // An empty file name means nothing is logged.
            if (LogFileFullName == string.Empty)
                return;

            // Appends one entry: an unpadded [hour:minute] stamp, the message and a separator
            // line. Errors opening the file are not caught here.
            FileStream fos = new FileStream(LogFileFullName, FileMode.Append, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fos, Encoding.UTF8);
            sw.WriteLine("[" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + "]");
            sw.WriteLine(msg);
            sw.WriteLine("===========================================================");
            sw.Close();
            fos.Close();
        }
        public static string selectDanNum(string sLine)
        {
            string sRet = string.Empty;
            // Matches leading digits followed by ')' at the very start: "12) text" gives "12",
            // while "(12)" or " 12)" gives "".
            string sNum = @"^[0-9]+\)";
            Match m = Regex.Match(sLine, sNum, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            if (m.Success)
            {
                sRet = m.Value.Replace(")", "").Trim();
            }
            return sRet;
        }
        /// <summary>
        /// FindArrayIndex string 배열을 받아서 string을 찾아 해당 index를 반환한다.
        /// </summary>
        /// <param name="sa"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int FindArrayIndex(string[] sa, string s)
        {
            int nRet = -1;
            // Returns the first matching index, or -1; a null element throws
            // NullReferenceException.
            for (int i = 0; i < sa.Length; i++)
            {
                if (sa[i].Equals(s))
                {
                    nRet = i;
                    break;
                }
            }
            return nRet;
        }
        public static bool FileUpload(string URL, string fileFullName, string Filecd, string Foldid)
        {
            bool bRet = false;
            string sURL = URL;
            try
            {
                WebClient wc = new WebClient();
                ServicePoint sp = ServicePointManager.FindServicePoint(new Uri(sURL));
                // A lease timeout of 100000000 ms is about 27.8 hours; keep-alive probes start
                // after 100 s idle and repeat every 1 s.
                sp.ConnectionLeaseTimeout = 100000000;
                sp.SetTcpKeepAlive(true, 100000, 1000);
                wc.QueryString["Filecd"] = Filecd;
                wc.QueryString["Foldid"] = Foldid;
                // Filecd and Foldid go in the query string; the result is true once UploadFile
                // returns, since WebClient throws on error statuses.
                byte[] responseArray = wc.UploadFile(sURL, "POST", fileFullName);
                string res = System.Text.Encoding.ASCII.GetString(responseArray);
                bRet = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString(), "fileUpload");
                bRet = false;
            }
            return bRet;
        }
        internal static void make_dtJun(DataTable dtJun)
        {
            // Clears the columns, adds four text columns with id as the primary key, and adds a
            // header row holding the column names. That row takes the key "id", so a later row
            // with id "id" violates the key.
            DataColumn[] aKey = new DataColumn[1];
            DataColumn cKey = new DataColumn();
            dtJun.Columns.Clear();
            cKey.ColumnName = "id";
            dtJun.Columns.Add(cKey);
            dtJun.Columns.Add("gbn");
            dtJun.Columns.Add("idx");
            dtJun.Columns.Add("cont");
            aKey[0] = cKey;
            dtJun.PrimaryKey = aKey;
            dtJun.Rows.Add(new object[] { "id", "gbn", "idx", "cont" });
        }

        //서버에 파일을 저장한다.
        //파일등록시 해당파일의 bookid를 전달하면 기존에 저장된 파일이 있는지 확인하고 있으면 기존의 파일을, 없으면 새로운 파일을 상전한다.

        internal static string getServerFileNameByBookId(string bookId, string filecd)
        {
            string sRet = string.Empty;
            try
            {
                //조회
                string sql = string.Format("select bookid as ID,  fileid,serverfile from TB_LM_RULEFILE where bookid='{0}' and filecd='{1}'", SqlText(bookId), SqlText(filecd));
                sRet = getDataFromDB(sql, bookId, "SERVERFILE");
            }
            catch (Exception err)
            {
            }
            return sRet;
        }
        internal static bool saveFileToServer(string bookid, string statehistoryid, string filecd, string fileName, ref string sfileName, bool bMsg = true)
        {
            bool bRet = false;
            try
            {
                string sServerFile = string.Empty;
                string sOldFile = getServerFileNameByBookId(bookid, filecd);
                // An existing name is cut at its first '.', so "123.hwp" reuses "123". A name with
                // no '.' makes Remove(-1) throw, the exception is caught below, and the method
                // returns false.
                if (sOldFile != string.Empty)
                {
                    sServerFile = sOldFile.Remove(sOldFile.IndexOf("."));
                }
                else
                {
                    sServerFile = clsCommon.GetID();
                    // Without an ID, nothing is uploaded.
                    if (sServerFile == string.Empty) return false;
                }
                //파일 업로드
                clsDef.userFile tmpFile = new clsDef.userFile();
                tmpFile.fileid = sServerFile;
                tmpFile.filecd = filecd;
                tmpFile.pcfilename = Path.GetFileName(fileName);
                tmpFile.serverfile = sServerFile + Path.GetExtension(fileName);
                // sfileName is set before the upload, so the caller receives the name even when
                // the upload fails.
                sfileName = tmpFile.serverfile;
                tmpFile.fullname = fileName;
                tmpFile.filetype = Path.GetExtension(fileName).Replace(".", ""); //확장명
                tmpFile.bookid = bookid;
                tmpFile.statehistoryid = statehistoryid;
                tmpFile.contid = sServerFile;
                tmpFile.work = "INSERT";
                bRet = fileUpload(tmpFile);
            }
            catch (Exception err)
            {
                WMsg(err);
            }
            return bRet;
        }
        public static bool fileUpload(clsDef.userFile file)
        {
            string sRetData = string.Empty;
            bool bRet = false;
            // Posts to the UploadFile URL read from the config at startup.
            string weblinkUrl = clsMDef.UploadFile;
            try {
                bRet = fileUploadByMultipart(file, weblinkUrl);
            }
            catch(Exception err)
            {
                WMsg(err);
                bRet = false;
            }
            return bRet;
        }
        internal static bool fileUploadByMultipart(clsDef.userFile file, string weblinkUrl)
        {
            string result = string.Empty;

            try
            {
                long lBytes = 0;
                using System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                using System.Net.Http.MultipartFormDataContent content = new System.Net.Http.MultipartFormDataContent();
                // DELETE sends no file part and reports a size of 0; other work values attach the
                // file as "fileb", with its full local path as the filename.
                if (file.work != "DELETE")
                {
                    FileInfo fi = new FileInfo(file.fullname);
                    lBytes = fi.Length;
                    // The file stream is released when content is disposed at the end of its using
                    // scope.
                    System.Net.Http.StreamContent sc = new System.Net.Http.StreamContent(File.Open(file.fullname, FileMode.Open));
                    sc.Headers.Add("Content-Type", "multipart/form-data");
                    sc.Headers.Add("Content-Disposition", "form-data; name=\"fileb\"; filename=\"" + file.fullname + "\"");
                    content.Add(sc, "fileb", file.fullname);
                }
                
                // Twelve text fields plus filebsize follow; userid, fullname and bcontid are not
                // sent, and a null field throws, which makes the method return false.
                content.Add(new System.Net.Http.StringContent(file.fileid), "fileid");
                content.Add(new System.Net.Http.StringContent(file.serverfile), "serverfile");
                content.Add(new System.Net.Http.StringContent(file.filetype), "filetype");
                content.Add(new System.Net.Http.StringContent(file.filecd), "filecd");
                content.Add(new System.Net.Http.StringContent(file.bookid), "bookid");
                content.Add(new System.Net.Http.StringContent(file.contid), "contid");
                content.Add(new System.Net.Http.StringContent(file.statecd), "statecd");
                content.Add(new System.Net.Http.StringContent(file.work), "work");
                content.Add(new System.Net.Http.StringContent(file.statehistoryid), "statehistoryid");
                content.Add(new System.Net.Http.StringContent(file.pcfilename), "pcfilename");
                content.Add(new System.Net.Http.StringContent(file.sayu), "sayu");
                content.Add(new System.Net.Http.StringContent(file.juyo), "juyo");
                content.Add(new System.Net.Http.StringContent(lBytes.ToString()), "filebsize");



                // Allows the POST up to 15 minutes.
                client.Timeout = new TimeSpan(0, 15, 0);

                // Blocks on the async call until the response arrives.
                System.Net.Http.HttpResponseMessage response = client.PostAsync(weblinkUrl, content).Result;
                var v = response.Content.ReadAsStringAsync().Result.Trim();
                

                // Only 200 counts as success; any other status, even another 2xx, returns false.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return false;
                }
                return true;
            }
            catch(Exception err)
            {
                WMsg(err);
                return false;
            }
        }
        public static string getSavefileName(string fileName = "")
        {
            string ret = string.Empty;
            SaveFileDialog sf = new SaveFileDialog();
            try
            {
                // The filter lists hwp and then hwpx; the dialog opens in a fixed desktop folder,
                // and cancel returns "".
                sf.Filter = "hwp file|*.hwp|" + "hwpx file|*.hwpx";
                sf.InitialDirectory = @"C:\Users\user\Desktop";
                sf.FileName = fileName;
                if(sf.ShowDialog() == DialogResult.OK)
                {
                    string fn = sf.FileName;
                    ret = fn;
                }
                else
                    ret = "";
            }
            catch(Exception err)
            {
                MessageBox.Show(err.ToString(), "getSavefileName");
            }
            return ret;
        }

        public static string getOpenfileName()
        {
            string ret = string.Empty;
            OpenFileDialog of = new OpenFileDialog();
            try
            {

                // Cancel returns ""; errors are shown and also give "".
                of.Filter = "hwp file|*.hwp|" + "hwpx file|*.hwpx";
                if (of.ShowDialog() == DialogResult.OK)
                {
                    string fn = of.FileName;
                    ret = fn;
                }
                else
                    ret = "";
            }
            catch (Exception err)
            {
                WMsg(err.ToString(), "");
            }
            return ret;
        }

    }
}
