/*
 * Wraps the HTML Help API, called through ordinal 14 of HHCtrl.ocx, to open a help file at its
 * contents, index, search, a topic or a context id. Each help window handle that comes back is
 * recorded with its caller's handle as a "caller_help" string, so CloseHelpWindows can close the
 * windows of one caller or of all callers. The constructor initialises HTML Help and keeps its
 * cookie, and the finaliser closes all recorded windows and uninitialises it. The
 * CFormHtmlHelpHandler objects it creates are also kept here, keyed by form handle, until their
 * form closes.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using CydaNix.Helpers;

namespace CydaNix.Helpers.HelpFileHandler
{
    public class CHtmlHelp
    {
        private const string mcstrModuleName = "CHtmlHelp";
        /// <summary>
        /// These are the command ids passed as uCommand, and HH_DISPLAY_TOPIC and HH_HELP_FINDER
        /// share the value 0.
        /// </summary>
        private const short HH_DISPLAY_TOPIC = 0x0;
        private const short HH_HELP_FINDER = 0x0;
        private const short HH_DISPLAY_TOC = 0x1;
        private const short HH_DISPLAY_INDEX = 0x2;
        private const short HH_DISPLAY_SEARCH = 0x3;
        private const short HH_SET_WIN_TYPE = 0x4;
        private const short HH_GET_WIN_TYPE = 0x5;
        private const short HH_GET_WIN_HANDLE = 0x6;
        private const short HH_ENUM_INFO_TYPE = 0x7;
        private const short HH_SET_INFO_TYPE = 0x8;
        private const short HH_SYNC = 0x9;
        private const short HH_RESERVED1 = 0xA;
        private const short HH_RESERVED2 = 0xB;
        private const short HH_RESERVED3 = 0xC;
        private const short HH_KEYWORD_LOOKUP = 0xD;
        private const short HH_DISPLAY_TEXT_POPUP = 0xE;
        private const short HH_HELP_CONTEXT = 0xF;
        private const short HH_TP_HELP_CONTEXTMENU = 0x10;
        private const short HH_TP_HELP_WM_HELP = 0x11;
        private const short HH_CLOSE_ALL = 0x12;
        private const short HH_ALINK_LOOKUP = 0x13;
        private const short HH_GET_LAST_ERROR = 0x14;
        private const short HH_ENUM_CATEGORY = 0x15;
        private const short HH_ENUM_CATEGORY_IT = 0x16;
        private const short HH_RESET_IT_FILTER = 0x17;
        private const short HH_SET_INCLUSIVE_FILTER = 0x18;
        private const short HH_SET_EXCLUSIVE_FILTER = 0x19;
        private const short HH_INITIALIZE = 0x1C;
        private const short HH_UNINITIALIZE = 0x1D;
        private const short HH_PRETRANSLATEMESSAGE = 0xFD;
        private const short HH_SET_GLOBAL_PROPERTY = 0xFC;
        /// <summary>
        /// This is the window message sent to a help window to close it. It has the same value as
        /// HH_TP_HELP_CONTEXTMENU, but the two go to different calls.
        /// </summary>
        private const short WM_CLOSE = 0x10;

        /// <summary>
        /// The same entry point is declared four times, so dwData can be passed as an int, an int
        /// by reference, a string or a query struct.
        /// </summary>
        [DllImport("HHCtrl.ocx", EntryPoint = "#14")]
        private static extern int HTMLHelp(int hWndCaller, string pszFile, int uCommand, int dwData);

        // HH_INITIALIZE writes the cookie through its data pointer.
        [DllImport("HHCtrl.ocx", EntryPoint = "#14")]
        private static extern int HTMLHelp(int hWndCaller, string pszFile, int uCommand, ref int dwData);

        /// <summary>
        /// Passes a topic name or an index keyword as dwData.
        /// </summary>
        [DllImport("HHCtrl.ocx", EntryPoint = "#14")]
        private static extern int HTMLHelpS(int hWndCaller, string pszFile, int uCommand, string dwData);

        [DllImport("HHCtrl.ocx", EntryPoint = "#14")]
        private static extern int HTMLHelpSearch(int hWndCaller, string pszFile, int uCommand, ref HH_FTS_QUERY dwData);

        [DllImport("user32", EntryPoint = "IsWindow")]
        private static extern int IsWindow(int hwnd);

        /// <summary>
        /// This is the ANSI SendMessage, and here it is only used with WM_CLOSE and zero
        /// parameters.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// This full-text search query is passed by reference with HH_DISPLAY_SEARCH. It is
        /// marshalled sequentially, so its field order must stay as it is.
        /// </summary>
        private struct HH_FTS_QUERY
        {
            public int cbStruct;
            public int fUniCodeStrings;
            public string pszSearchQuery;
            public int iProximity;
            public int fStemmedSearch;
            public int fTitleOnly;
            public int fExecute;
            public string pszWindow;
        }

        // Information about forms opened for help

        private Collection mcolHWNDs;
        /// <summary>
        /// The cookie is written by HH_INITIALIZE, and it is passed back to HH_UNINITIALIZE only
        /// when it is nonzero.
        /// </summary>
        private int mlngCookie;

        // Collection of form Help Handlers to maintain their lifecycle

        private Collection mcolFormsHelpHandlers;

        /// <summary>
        /// This is set once termination has run, so it cannot run twice.
        /// </summary>
        private bool mfTerminated;

        public void OpenTOC(string vstrHelpFileNameOrFullPath, int vlngCallerHWND)
        {
            try
            {
                OpenTis(vstrHelpFileNameOrFullPath, vlngCallerHWND, HH_DISPLAY_TOC);
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "OpenTOC");
            }
        }

        public void OpenIndex(string vstrHelpFileNameOrFullPath, int vlngCallerHWND)
        {
            OpenIndex(vstrHelpFileNameOrFullPath, vlngCallerHWND, "");
        }

        public void OpenIndex(string vstrHelpFileNameOrFullPath, int vlngCallerHWND, string vstrIndexKeyWord)
        {
            try
            {
                OpenTis(vstrHelpFileNameOrFullPath, vlngCallerHWND, HH_DISPLAY_INDEX, vstrIndexKeyWord);
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "OpenIndex");
            }
        }

        public void OpenSearch(string vstrHelpFileNameOrFullPath, int vlngCallerHwnd)
        {
            try
            {
                OpenTis(vstrHelpFileNameOrFullPath, vlngCallerHwnd, HH_DISPLAY_SEARCH);
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "OpenSearch");
            }
        }

        /// <summary>
        /// Resolves the file name first. The index passes the keyword as a string, the search
        /// passes a query with no text and fExecute set, and any other option passes 0. A nonzero
        /// return is the help window handle and is recorded for the caller.
        /// </summary>
        private void OpenTis(string vstrHelpFileNameOrFullPath, int vlngCallerHWND, int vlngDisplayOption,
                                    string vstrKeyWord = "")
        {
            try
            {
                vstrHelpFileNameOrFullPath = BasHtmlHelp.HelpFileFullPath(vstrHelpFileNameOrFullPath);
                int lngHWND;
                var HH_FTS_QUERY = new HH_FTS_QUERY();

                if (vlngDisplayOption == HH_DISPLAY_INDEX)
                {
                    lngHWND = HTMLHelpS(vlngCallerHWND, vstrHelpFileNameOrFullPath, vlngDisplayOption, vstrKeyWord);
                }
                else if (vlngDisplayOption == HH_DISPLAY_SEARCH)
                {
                    // cbStruct holds the marshalled size of the struct.
                    HH_FTS_QUERY.cbStruct = Marshal.SizeOf(HH_FTS_QUERY.GetType());
                    // The strings go to HtmlHelpA (#14) as ANSI, as they are marshalled.
                    HH_FTS_QUERY.fUniCodeStrings = 0;
                    HH_FTS_QUERY.pszSearchQuery = "";
                    HH_FTS_QUERY.iProximity = 0;
                    HH_FTS_QUERY.fStemmedSearch = 0;
                    HH_FTS_QUERY.fTitleOnly = 0;
                    HH_FTS_QUERY.fExecute = 1;
                    HH_FTS_QUERY.pszWindow = "";

                    lngHWND = HTMLHelpSearch(vlngCallerHWND, vstrHelpFileNameOrFullPath, vlngDisplayOption,
                                             ref HH_FTS_QUERY);
                }
                else
                {
                    lngHWND = HTMLHelp(vlngCallerHWND, vstrHelpFileNameOrFullPath, vlngDisplayOption, 0);
                }

                if (lngHWND != 0)
                {
                    AddHwnd(vlngCallerHWND, lngHWND);
                }
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "OpenTis");
            }
        }

        /// <summary>
        /// With no caller, the window is recorded under caller 0, so only CloseHelpWindows(0) or
        /// CloseAll closes it.
        /// </summary>
        public void OpenTopic(string vstrTopicFileName, string vstrHelpFileNameOrFullPath)
        {
            OpenTopic(vstrTopicFileName, vstrHelpFileNameOrFullPath, 0);
        }

        public void OpenTopic(string vstrTopicFileName, string vstrHelpFileNameOrFullPath, int vlngCallerHWND)
        {
            try
            {
                vstrHelpFileNameOrFullPath = BasHtmlHelp.HelpFileFullPath(vstrHelpFileNameOrFullPath);

                int lngHWND = HTMLHelpS(vlngCallerHWND, vstrHelpFileNameOrFullPath, HH_DISPLAY_TOPIC,
                                        vstrTopicFileName);

                if (lngHWND != 0)
                {
                    AddHwnd(vlngCallerHWND, lngHWND);
                }
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "OpenTopic");
            }
        }

        /// <summary>
        /// Like the two-argument OpenTopic, this records the window under caller 0.
        /// </summary>
        public void OpenContext(int vlngHelpContextId, string vstrHelpFileNameOrFullPath)
        {
            OpenContext(vlngHelpContextId, vstrHelpFileNameOrFullPath, 0);
        }

        public void OpenContext(int vlngHelpContextId, string vstrHelpFileNameOrFullPath, int vlngCallerHwnd)
        {
            try
            {
                vstrHelpFileNameOrFullPath = BasHtmlHelp.HelpFileFullPath(vstrHelpFileNameOrFullPath);

                int lngHWND = HTMLHelp(vlngCallerHwnd, vstrHelpFileNameOrFullPath, HH_HELP_CONTEXT, vlngHelpContextId);
                if (lngHWND != 0)
                {
                    AddHwnd(vlngCallerHwnd, lngHWND);
                }
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "OpenContext");
            }
        }

        /// <summary>
        /// Closes the windows recorded for one caller, or for every caller when the argument is 0.
        /// Each matching entry is dropped whether or not its window still exists, and a live window
        /// is sent WM_CLOSE while messages are pumped with DoEvents. The entries that remain go
        /// into a new collection that replaces the old one after the loop, so nothing is removed
        /// while the collection is being enumerated.
        /// </summary>
        public void CloseHelpWindows(int vlngCallerHwnd)
        {
            try
            {
                if (mcolHWNDs.Count > 0)
                {
                    // Other callers' windows stay on record, so they can still be closed later.
                    var kept = new Collection();
                    var wEnum = mcolHWNDs.GetEnumerator();
                    wEnum.Reset();

                    while (wEnum.MoveNext())
                    {
                        string tstr = wEnum.Current.ToString();

                        // InStr is 1-based. For "1234_5678" it gives 5, so Left takes 4 characters
                        // for caller 1234, and Mid from position 6 gives help window 5678.
                        int iCallerHwnd = Convert.ToInt32(Strings.Left(tstr, Strings.InStr(tstr, "_") - 1));
                        int iHelpHwnd = Convert.ToInt32(Strings.Mid(tstr, Strings.InStr(tstr, "_") + 1));

                        if (iCallerHwnd == vlngCallerHwnd | vlngCallerHwnd == 0)
                        {
                            if (IsWindow(iHelpHwnd) != 0)
                            {
                                SendMessage(iHelpHwnd, WM_CLOSE, 0, 0);
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            kept.Add(tstr, tstr, null, null);
                        }
                    }

                    mcolHWNDs = kept;
                }
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "CloseHelpWindows");
            }
        }

        public void CloseAll()
        {
            try
            {
                CloseHelpWindows(0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only positive handles are kept, stored as "caller_help" as both the item and the key, so
        /// caller 1234 with help window 5678 gives "1234_5678". A pair already on record makes Add
        /// throw, which is ignored, so each pair is held only once.
        /// </summary>
        private void AddHwnd(int vlngCallerHwnd, int vlngHelpHwnd)
        {
            if (vlngHelpHwnd > 0)
            {
                string tStr = vlngCallerHwnd + "_" + vlngHelpHwnd;
                try
                {
                    mcolHWNDs.Add(tStr, tStr, null, null);
                } 
                catch
                {}
            }
        }

        #region initialization

        public CHtmlHelp()
        {
            Class_Initialize_Renamed();
        }

        /// <summary>
        /// The window list is created before HH_INITIALIZE, which writes the cookie into
        /// mlngCookie, and the file argument is the string "0".
        /// </summary>
        private void Class_Initialize_Renamed()
        {
            mcolHWNDs = new Collection();
            HTMLHelp(0, System.Convert.ToString(0), HH_INITIALIZE, ref mlngCookie);
            mcolFormsHelpHandlers = new Collection();
        }

        #endregion initialization

        #region termination

        /// <summary>
        /// Termination runs only from this finaliser, when the object is collected.
        /// </summary>
        ~CHtmlHelp()
        {
            Class_Terminate_Renamed();
        }

        private void Class_Terminate_Renamed()
        {
            if (!mfTerminated)
            {
                CloseAll();

                if (mlngCookie != 0)
                {
                    HTMLHelp(0, System.Convert.ToString(0), HH_UNINITIALIZE, mlngCookie);
                }

                mfTerminated = true;
                mcolHWNDs = null;
            }
        }

        #endregion termination

        #region Form Help Buttons Handlers

        // these functions create Form HtmlHelpHandlers
        // to open/close do not use CFormHtmlHelpHandler explicitly

        public void InitFormHelpHandler(ref Form rfrm, ref Button rcmdHelp, bool vfKeyPreview)
        {
            try
            {
                // The handler hooks the form with the default help file and this object as its
                // parent. It is kept under the form's handle, so it lives as long as the form. A
                // second handler for the same handle makes Add throw, which is reported, but only
                // after the new handler has already hooked the form.
                var o = new CFormHtmlHelpHandler();
                o.Init(ref rfrm, ref rcmdHelp, "", this, vfKeyPreview);
                mcolFormsHelpHandlers.Add(o, System.Convert.ToString(rfrm.Handle.ToInt32()), null, null);
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "InitFormHelpHandler");
            }
        }

         public void FormClosing(ref Form rfrm)
        {
            try
            {
                // Removes the entry by the same handle key, and a handle that is not on record is
                // ignored.
                mcolFormsHelpHandlers.Remove(System.Convert.ToString(rfrm.Handle.ToInt32()));
            }
            catch
            {
            }
        }

        #endregion
    }
}
