/*
 * Extension methods over the Hwp document control (IHwpObject) that move documents between the
 * control, local temp files, other controls and a server. Each server save saves the control to a
 * uniquely named temp file under TmpPath, copies that file to the requested name in the same
 * folder, and uploads the list of copied paths in one multipart request with a metaXml field.
 * Control-to-control transfers use either a temp file (reopened, or inserted with InsertFile) or
 * an in-memory block from GetTextFile/SetTextFile. Several wrappers take the format string for
 * Open/SaveAs from saveExtension. Exceptions are caught and turned into false or empty results,
 * sometimes reported through WMsg and sometimes silently.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HwpObjectLib;
using System.IO;
namespace AutoReport
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// GetExtension keeps the leading dot, which Substring(1) drops: "report.hwpx" gives
        /// ".hwpx", then ".HWPX", then "HWPX". A name with no extension yields an empty string, and
        /// Substring(1) then throws ArgumentOutOfRangeException, so callers depend on their own
        /// catch blocks.
        /// </summary>
        internal static string saveExtension(this string fileName)
        {
            return Path.GetExtension(fileName).ToUpper().Substring(1);
        }
        /// <summary>
        /// Downloads the server file, copies it to a fresh name under TmpPath ending in HwpExt, and
        /// opens that copy. The format passed to Open comes from the copy's path, so it follows
        /// HwpExt rather than the server file's extension.
        /// </summary>
        public static bool OpenServerHwp(this IHwpObject axHwpCtrl1, string serverFileName)
        {
            try
            {
                string downloadedFile = velvetixClass.clsMCommon.FileDownLoadToPc(serverFileName);
                // An empty download result returns false before the control is cleared, so the
                // current document survives a failed download.
                if (downloadedFile.Equals("")) return false;
                axHwpCtrl1.Clear(1);
                System.IO.FileInfo inf = new System.IO.FileInfo(downloadedFile);
                string id = clsCommon.GetID();
                string path = System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath, string.Format("{0}{1}", id, velvetixClass.clsMDef.HwpExt));
                // Overwrite is on, so a leftover file with the same id is replaced instead of
                // making CopyTo throw.
                inf.CopyTo(path, true);
                axHwpCtrl1.Open(path, saveExtension(path), clsWin.versionwarning);
                return true;
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
            }
            return false;
        }
        /// <summary>
        /// The temp name reuses the extension of fileName. For example, "plan.hwp" saves to
        /// TmpPath\&lt;id&gt;.hwp, which is copied to TmpPath\plan.hwp and uploaded. The result is
        /// the upload's result, and the returned reurl is discarded.
        /// </summary>
        public static bool SaveToServer(this IHwpObject axHwpCtrl1, string SUrl, string fileName)
        {
            bool bret = false;
            try
            {
                System.IO.FileInfo inf = new System.IO.FileInfo(fileName);
                string path =
                    System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath,
                                        string.Format("{0}{1}", clsCommon.GetID(), inf.Extension));
                // Path.Combine returns fileName unchanged when it is rooted, so an absolute
                // fileName makes the copy overwrite that file itself rather than a file in
                // TmpPath.
                string path1 = System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath, fileName);
                axHwpCtrl1.SaveAs(path);
                inf = new System.IO.FileInfo(path);
                inf.CopyTo(path1, true);
                string[] files = new string[] { path1 };
                string reurl = string.Empty;
                bret = velvetixClass.clsMCommon.SaveFilesByMultiPart(SUrl, files, "metaXml", clsDef.metaXml, ref reurl);
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
            }
            return bret;
        }
        //pdf도 저장하는 함수
        public static bool SaveToServerWithPdf(this IHwpObject axHwpCtrl1, string SUrl, string fileName)
        {
            // Same flow as SaveToServer, but also exports a PDF named after fileName and uploads
            // both files together. For "plan.hwp" it uploads TmpPath\plan.hwp and
            // TmpPath\plan.pdf. Temp names come from GetRandomId here, not GetID.
            bool bret = false;
            try
            {
                System.IO.FileInfo inf = new System.IO.FileInfo(fileName);
                string path =
                    System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath,
                                        string.Format("{0}{1}", clsCommon.GetRandomId(), inf.Extension));
                string path1 = System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath, fileName);
                axHwpCtrl1.SaveAs(path);
                inf = new System.IO.FileInfo(path);
                inf.CopyTo(path1, true);
                inf = new System.IO.FileInfo(fileName);
                // Only the trailing extension is removed: "a.hwp.hwp" becomes "a.hwp".
                string removefileExt = Path.GetFileNameWithoutExtension(inf.Name);
                string path2 = System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath, string.Format("{0}.pdf", clsCommon.GetRandomId()));
                string path3 = System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath, removefileExt+".pdf");
                // The PDF is exported from the control's current content, after the HWP save, to
                // its own random temp name before being copied to the final name.
                axHwpCtrl1.SaveAs(path2, "PDF");
                inf = new System.IO.FileInfo(path2);
                inf.CopyTo(path3, true);
                string[] files = new string[] { path1 , path3 };
                string reurl = string.Empty;
                bret = velvetixClass.clsMCommon.SaveFilesByMultiPart(SUrl, files, "metaXml", clsDef.metaXml, ref reurl); 
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
            }
            return bret;
        }
        /// <summary>
        /// Pairs each control with the name at the same index in Savefiles. files is sized by the
        /// control count, so Savefiles needs at least that many entries. If it has fewer, the
        /// indexer throws inside the loop, nothing is uploaded and false is returned.
        /// </summary>
        public static bool SaveToServer(this IHwpObject[] axHwpCtrl1, string SUrl, string[] Savefiles)
        {
            bool bret = false;
            try
            {
                int i = 0;
                string[] files = new string[axHwpCtrl1.Length];
                foreach (IHwpObject axHwpCTRL in axHwpCtrl1)
                {
                    string SfileName = Savefiles[i];
                    string path1 = System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath, SfileName);
                    string path =
                   System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath,
                                       string.Format("{0}{1}", clsCommon.GetRandomId(), velvetixClass.clsMDef.HwpExt));
                    axHwpCTRL.SaveAs(path);
                    System.IO.FileInfo inf = new System.IO.FileInfo(path);
                    inf.CopyTo(path1, true);
                    files[i] = path1;
                    i++;
                }
                string reurl = string.Empty;
                // All saved files go up in a single multipart request, so one failure reports
                // false for the whole set.
                bret = velvetixClass.clsMCommon.SaveFilesByMultiPart(SUrl, files, "metaXml", clsDef.metaXml, ref reurl);
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
            }
            return bret;
        }
        /// <summary>
        /// Single-control form of the array overload: one save to a random HwpExt temp name, one
        /// copy to SfileName, one upload.
        /// </summary>
        public static bool SaveToServer1file(this IHwpObject axHwpCTRL, string SUrl, string SfileName)
        {
            bool bret = false;
            try
            {
                string path1 = System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath, SfileName);
                string path =
               System.IO.Path.Combine(velvetixClass.clsMDef.TmpPath,
                                   string.Format("{0}{1}", clsCommon.GetRandomId(), velvetixClass.clsMDef.HwpExt));
                axHwpCTRL.SaveAs(path);
                System.IO.FileInfo inf = new System.IO.FileInfo(path);
                inf.CopyTo(path1, true);
                string[] files = new string[] { path1 };
                string reurl = string.Empty;
                bret = velvetixClass.clsMCommon.SaveFilesByMultiPart(SUrl, files, "metaXml", clsDef.metaXml, ref reurl);
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
            }
            return bret;
        }

        /// <summary>
        /// Builds a CharShape action whose set starts from the selection's current character shape
        /// (ApplyTo 1, then GetDefault), overrides only Bold with the given value and executes it,
        /// so other character attributes keep their current values.
        /// </summary>
        public static void CharShapeBold(this IHwpObject axHwpCtrl1, bool bold)
        {
            #region action start
            IDHwpAction act = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            #endregion

            #region createset start(== GetDefautt)
            /** Create a ParameterSet for this Action.
             *  And fill in the ParameterSet with the current setting values.
             */
            IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
            set.SetItem("ApplyTo", 1);   // Apply change to selection
            act.GetDefault(set);
            // if ApplyTo option is 0, it doesn't need to call GetDefault().
            // GetDefault() will clear all value of set and act will recreate
            // it refers to current cahr-shape setting values
            #endregion

            #region fill into parameters
            if (bold)
            {
                set.SetItem("Bold", bold);
            }
            else
            {
                set.SetItem("Bold", bold);
            }
            #endregion

            #region do action
            act.Execute(set);  // Applied to current selection
            act.Execute(set);  // Applied to current selection
            #endregion
        }

        public static bool copyHwp(this IHwpObject axHwpCtrl_Source, IHwpObject axHwpCtrl_Target, bool bclear=true)
        {
            bool bret = false;
            try
            {
                // The target is emptied before the source is saved. If the save then fails, the
                // method returns false with the target already cleared.
                axHwpCtrl_Target.Clear("1");
                string SFileName = Path.Combine(velvetixClass.clsMDef.TmpPath, clsCommon.GetID() + ".hwp");
                // HWPX is used only when the HWPX flag is set and the current version is at least
                // V2010. Otherwise the temp file stays .hwp.
                if (velvetixClass.clsMDef.HWPX && velvetixClass.clsMDef.hwpCurVersion >= velvetixClass.clsMDef.HwpVersionNo.V2010)
                {
                    SFileName = Path.Combine(velvetixClass.clsMDef.TmpPath, clsCommon.GetID() + ".hwpx");
                }
                // The source is saved to a temp file and the target reopens it. This transfers the
                // whole document, not a selection. The source is cleared only after a successful
                // save, when bclear is true, and the result is that of the target's open.
                if (!axHwpCtrl_Source.SaveAs(SFileName, saveExtension(SFileName))) return bret;
                if (bclear) axHwpCtrl_Source.Clear("1");
                bret = axHwpCtrl_Target.Open(SFileName, saveExtension(SFileName), clsWin.versionwarning);
            }
            catch (Exception ex)
            {
                // Reported through the message-and-caption overload with "copyHwp" as context,
                // unlike the other methods that pass the exception object.
                velvetixClass.clsMCommon.WMsg(ex.ToString(), "copyHwp");
            }
            return bret;
        }
        /// <summary>
        /// Two-argument convenience form: the format is derived from the name. Exceptions,
        /// including those from an extensionless name, are swallowed silently and give false.
        /// </summary>
        public static bool SaveAs(this IHwpObject axHwpCtrl_Source, string SFileName)
        {
            bool bret = false;
            try
            {
                bret = axHwpCtrl_Source.SaveAs(SFileName, saveExtension(SFileName));
            }
            catch (Exception ex)
            {
            }
            return bret;
        }
        /// <summary>
        /// Same pattern for opening: the format comes from the extension, versionwarning is passed
        /// through, and any exception silently yields false.
        /// </summary>
        public static bool Open(this IHwpObject axHwpCtrl_Target, string SFileName)
        {
            bool bret = false;
            try
            {
                bret = axHwpCtrl_Target.Open(SFileName, saveExtension(SFileName), clsWin.versionwarning);
            }
            catch (Exception ex)
            {
            }
            return bret;
        }
        /// <summary>
        /// Shows a save dialog starting in TmpPath and returns the chosen path on success, or an
        /// empty string on cancel or on a failed save.
        /// </summary>
        public static string hwpSave(this IHwpObject HWPCTRL, string fileName)
        {
            SaveFileDialog savedlg = new SaveFileDialog();
            savedlg.DefaultExt = "";
            savedlg.Filter = "hwp file|*.hwp|hwp file|*.hwpx|pdf files (*.pdf)|*.pdf";
            savedlg.InitialDirectory = velvetixClass.clsMDef.TmpPath;
            savedlg.FilterIndex = 1;
            savedlg.FileName = fileName;
            bool bret = false;
            if (savedlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The format follows the chosen filter, not the typed extension. Choosing filter 1
                // and typing "a.pdf" writes HWP content into a.pdf.
                if (savedlg.FilterIndex == 1)
                    bret = HWPCTRL.SaveAs(savedlg.FileName, "HWP");
                else if (savedlg.FilterIndex == 2)
                    bret = HWPCTRL.SaveAs(savedlg.FileName, "HWPX");
                else if (savedlg.FilterIndex == 3)
                {
                    HWPCTRL.SetMessageBoxMode(0x10);
                    bret = HWPCTRL.SaveAs(savedlg.FileName, "PDF");
                }
                if (!bret)
                {
                    // The filter index is shown with the error, so the message identifies which of
                    // HWP, HWPX or PDF failed.
                    velvetixClass.clsMCommon.WMsg("파일저장 오류", savedlg.FilterIndex.ToString());
                    return string.Empty;
                }
                else
                    return savedlg.FileName;
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Moves the target's caret to the last page, saves the source to a temp .hwp and inserts
        /// that file there with InsertFile, keeping section, character, paragraph and style
        /// information. The result is Execute's return value. The format is always HWP, unlike
        /// copyHwp, which can switch to HWPX.
        /// </summary>
        public static bool insertHwpCtrlTo(this IHwpObject axHwpCtrl_Source, IHwpObject axHwpCtrl_Target, bool bAppend = true)
        {
            bool bRet = false;
            int nPos = 0;

            try
            {
                velvetixClass.clsExtMHwp.MoveLastPage(axHwpCtrl_Target);
                string sTmp = Path.Combine(velvetixClass.clsMDef.TmpPath, clsCommon.GetID() + ".hwp");
                // A failed save returns false before the source is cleared, so its content is
                // kept.
                if (!axHwpCtrl_Source.SaveAs(sTmp, "HWP")) return bRet;
                // The source is cleared right after a successful save, so its content survives
                // only in the temp file being inserted.
                axHwpCtrl_Source.Clear("1");

                IDHwpAction act = (IDHwpAction)axHwpCtrl_Target.CreateAction("InsertFile");
                /** Create a ParameterSet for this Action. */
                IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
                set.SetItem("FileName", sTmp);
                set.SetItem("FileFormat", "HWP");
                set.SetItem("KeepSection", 1);      /** Keep Section info */
                set.SetItem("KeepCharshape", 1);    /** Keep Character Shape Info */
                set.SetItem("KeepParashape", 1);    /** Keep Paragraph Shape Info */
                set.SetItem("KeepStyle", 1);        /** Keep Style Info */
                bRet = act.Execute(set);
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
            }
            return bRet;
        }
        /// <summary>
        /// Copies the whole source document as an in-memory "saveblock" object and inserts it into
        /// the target at its end (bLast) or start, with no temp file. The source is not cleared and
        /// is left fully selected.
        /// </summary>
        public static bool saveblockAndInsertTo(this IHwpObject axHwpCtrl_Source, IHwpObject axHwpCtrl_Target, bool bLast)
        {
            bool bRet = false;
            try
            {
                axHwpCtrl_Source.Run("SelectAll");
                object objBlock = axHwpCtrl_Source.GetTextFile("HWP", "saveblock");

                if (bLast)
                {
                    velvetixClass.clsExtMHwp.MoveLastPage(axHwpCtrl_Target);
                    // A line break is added at the chosen end, and the caret is moved again so the
                    // block goes to the position the move helper selects after that break.
                    axHwpCtrl_Target.Run("BreakLine");
                    velvetixClass.clsExtMHwp.MoveLastPage(axHwpCtrl_Target);
                }
                else
                {
                    velvetixClass.clsExtMHwp.MoveFirstPage(axHwpCtrl_Target);
                    axHwpCtrl_Target.Run("BreakLine");
                    velvetixClass.clsExtMHwp.MoveFirstPage(axHwpCtrl_Target);
                }

                axHwpCtrl_Target.SetTextFile(objBlock, "HWP", "insertfile");
                // Success means only that no exception occurred, because SetTextFile's return
                // value is not checked.
                bRet = true;
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
            }

            return bRet;
        }
        /// <summary>
        /// An empty name returns false without touching the control. A null name passes the check,
        /// makes saveExtension throw, and is caught as false.
        /// </summary>
        public static bool saveAs(this IHwpObject axHwpCtrl1, string fileName)
        {
            try
            {
                if (fileName != string.Empty)
                {
                    return axHwpCtrl1.SaveAs(fileName, saveExtension(fileName));
                }
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Same checks as saveAs. After a successful open, the caret is moved to the first page.
        /// </summary>
        public static bool open(this IHwpObject axHwpCtrl1, string fileName)
        {
            try
            {
                if (fileName != string.Empty)
                {
                    if (axHwpCtrl1.Open(fileName, saveExtension(fileName), clsWin.versionwarning))
                    {
                        velvetixClass.clsExtMHwp.MoveFirstPage(axHwpCtrl1);
                        return true;
                    }
                    else return false;
                }
                else return false;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// The given name (possibly empty) goes through getSavefileName, and only a non-empty
        /// result is saved. saveAs already catches its own errors, so the WMsg report here covers
        /// exceptions from the name lookup.
        /// </summary>
        public static bool saveFile(this IHwpObject axHwpCtrl1, string fileName = "")
        {
            try
            {
                fileName = clsCommon.getSavefileName(fileName);
                if (fileName != string.Empty)
                {
                    return axHwpCtrl1.saveAs(fileName);
                }
                else return false;
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
                return false;
            }
        }
        /// <summary>
        /// Only an empty name triggers getOpenfileName. A given name is opened directly, and open
        /// moves to the first page on success.
        /// </summary>
        public static bool openFile(this IHwpObject axHwpCtrl1, string fileName = "")
        {
            try
            {
                if (fileName == string.Empty) fileName = clsCommon.getOpenfileName();
                if (fileName != string.Empty)
                {
                    return axHwpCtrl1.open(fileName);
                }
                else return false;
            }
            catch (Exception ex)
            {
                velvetixClass.clsMCommon.WMsg(ex);
                return false;
            }
        }
        /// <summary>
        /// Maps characters that are not allowed in Windows file names to substitutes: angle
        /// brackets to parentheses, the double quote to a single quote and the rest to underscores.
        /// For example, "x&lt;y&gt;:z" becomes "x(y)_z". Separators and the drive colon are
        /// replaced too, so this suits a bare name, not a full path.
        /// </summary>
        public static string removeImproperFileName(this string inStr)
        {
            return inStr.Replace("<", "(").Replace(">", ")").Replace("/", "_")
                .Replace("|", "_").Replace("\\", "_").Replace(":", "_")
                .Replace("*", "_").Replace("?", "_").Replace("\"", "'").Replace("?", "_");
        }
        // 입력됭 문자열을 찾아 이동한다.
        // FindType : 정규식 설정 시 1
        //			정규 표현식 방식을 사용하여 블럭 이외의 문서 전체에서 문자열을 검색할 때에는 1로 설정한다.
        // Direction : 찾기 방향 설정
        //          Direction 바일 형식이 INT32로 바뀜
        public static velvetixClass.clsExtMHwp.pos repeatFind(this IHwpObject axHwpCtrl_0, string FindString, int Direction, int FindType)
        {
            // Runs a RepeatFind action with the given text, direction and find type, starting from
            // the action's default settings. It returns the selection position read right after
            // the search. If an exception occurs, the default-constructed pos is returned.
            velvetixClass.clsExtMHwp.pos pos = new velvetixClass.clsExtMHwp.pos();
            try
            {
                axHwpCtrl_0.SetMessageBoxMode(0x10);
                IDHwpAction act = (IDHwpAction)axHwpCtrl_0.CreateAction("RepeatFind");
                /** Create a ParameterSet for this Action. */
                IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
                /** Fill in the ParameterSet with the current setting values. */
                act.GetDefault(set);
                /** Set values into ParameterSet */
                set.SetItem("FindString", FindString);
                set.SetItem("IgnoreFindString", 0);
                set.SetItem("IgnoreMessage", 1);
                set.SetItem("Direction", Direction);
                set.SetItem("FindType", FindType);
                bool bret = act.Execute(set);
                // The position is read before MovePos, so the returned value describes the
                // selection the search produced, not the caret after the later move.
                pos=velvetixClass.clsExtMHwp.GetSelectedPos(axHwpCtrl_0);
                // Pending window messages are processed between reading the selection and moving
                // the caret.
                velvetixClass.clsMCommon.DoEvents();
                axHwpCtrl_0.MovePos("27");
            }
            catch (Exception)
            {
            }
            return pos;
        }
    }
}
