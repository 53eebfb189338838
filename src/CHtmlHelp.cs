using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BasHtmlHelp = CydaNix.Helpers.HelpFileHandler.BasHtmlHelp;

namespace CydaNix
{
    /// <summary>
    /// Wraps the HHCtrl HTML Help entry point and tracks every help window it opens, so windows can
    /// be closed per caller or all at once when the instance is finalised.
    /// </summary>
    public class CHtmlHelp
    {

        #region "    Privates"

        private const string mcstrModuleName = "CHtmlHelp";

        // Windows API: "HTML Help Command list"
        private const short HH_DISPLAY_TOPIC = 0x0;
        /// <summary>
        /// Shares the value 0 with HH_DISPLAY_TOPIC, so both commands open the same view.
        /// </summary>
        private const short HH_HELP_FINDER = 0x0;
        // Display table of contents
        private const short HH_DISPLAY_TOC = 0x1;
        // Display index
        private const short HH_DISPLAY_INDEX = 0x2;
        // Display search tab
        private const short HH_DISPLAY_SEARCH = 0x3;
        // Set the window type
        private const short HH_SET_WIN_TYPE = 0x4;
        // Get the window type
        private const short HH_GET_WIN_TYPE = 0x5;
        // Get the window handle
        private const short HH_GET_WIN_HANDLE = 0x6;
        private const short HH_ENUM_INFO_TYPE = 0x7;
        private const short HH_SET_INFO_TYPE = 0x8;
        private const short HH_SYNC = 0x9;
        private const short HH_RESERVED1 = 0xa;
        private const short HH_RESERVED2 = 0xb;
        private const short HH_RESERVED3 = 0xc;
        private const short HH_KEYWORD_LOOKUP = 0xd;
        private const short HH_DISPLAY_TEXT_POPUP = 0xe;
        private const short HH_HELP_CONTEXT = 0xf;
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
        private const short HH_INITIALIZE = 0x1c;
        private const short HH_UNINITIALIZE = 0x1d;
        private const short HH_PRETRANSLATEMESSAGE = 0xfd;
        private const short HH_SET_GLOBAL_PROPERTY = 0xfc;

        // Windows API constants
        private const short WM_CLOSE = 0x10;

        // Used to store of returned HWND of OpenTIS methods.
        // The "key" is a combination of the calling control's HWND and the returned HWND in the form: [CallerHWND]_[HelpHWND]
        private Microsoft.VisualBasic.Collection mcolHWNDs;

        // Cookie assigned to the instance of HHCtrl version of these functions, used to initialise HHCtrl library
        private int mlngCookie;

        // Collection of the CFormHTMLHelpHandler objects, allowing management of the each form's help system 
        private Microsoft.VisualBasic.Collection mcolFormsHelpHandlers;

        // Internal flag to allow only one Uninitialize call per instance
        private bool mfTerminated;

        // Windows API: struct required to call OpenSearch method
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


        /// <summary>
        /// The three imports bind the same ordinal export "#14" and differ only in the type of the
        /// last argument: an int, a string, or a search struct passed by reference.
        /// </summary>
        [DllImport("HHCtrl.ocx", EntryPoint = "#14", SetLastError = false)]
        static extern private int HTMLHelp(int hWndCaller, string pszFile, int uCommand, int dwData);

        // HH_INITIALIZE writes the cookie through its data pointer.
        [DllImport("HHCtrl.ocx", EntryPoint = "#14", SetLastError = false)]
        static extern private int HTMLHelp(int hWndCaller, string pszFile, int uCommand, ref int dwData);

        [DllImport("HHCtrl.ocx", EntryPoint = "#14", SetLastError = false)]
        static extern private int HTMLHelpS(int hWndCaller, string pszFile, int uCommand, string dwData);

        [DllImport("HHCtrl.ocx", EntryPoint = "#14", SetLastError = false)]
        static extern private int HTMLHelpSearch(int hWndCaller, string pszFile, int uCommand, ref HH_FTS_QUERY dwData);

        // Used to determine whether returned HWND of HTMLHelp window is still valid
        [DllImport("user32", EntryPoint = "IsWindow", SetLastError = false)]
        static extern private int IsWindow(int hwnd);

        // Used to send the WM_CLOSE API message to a window
        [DllImport("user32", EntryPoint = "SendMessageA", SetLastError = false)]
        static extern private int SendMessage(int hwnd, int wMsg, int wParam, int lParam);

        #endregion "    Privates"

        #region "    Methods"

        public void OpenTOC(string vstrHelpFileNameOrFullPath, int vlngCallerHWND)
        {
            try
            {
                OpenTIS(vstrHelpFileNameOrFullPath, vlngCallerHWND, HH_DISPLAY_TOC);
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "OpenTOC");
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
                OpenTIS(vstrHelpFileNameOrFullPath, vlngCallerHWND, HH_DISPLAY_INDEX, vstrIndexKeyWord);
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "OpenIndex");
            }
        }

        public void OpenSearch(string vstrHelpFileNameOrFullPath, int vlngCallerHWND)
        {
            try
            {
                OpenTIS(vstrHelpFileNameOrFullPath, vlngCallerHWND, HH_DISPLAY_SEARCH);
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "OpenSearch");
            }
        }

        /// <summary>
        /// Opens the table of contents, index or search tab with no keyword.
        /// </summary>
        private void OpenTIS(string vstrHelpFileNameOrFullPath, int vlngCallerHWND, int vlngDisplayOption)
        {
            OpenTIS(vstrHelpFileNameOrFullPath, vlngCallerHWND, vlngDisplayOption, "");
        }

        private void OpenTIS(string vstrHelpFileNameOrFullPath, int vlngCallerHWND, int vlngDisplayOption, string vstrKeyWord)
        {
            try
            {
                // Resolves a bare file name to a full path before every HTMLHelp call, so callers
                // may pass either form.
                vstrHelpFileNameOrFullPath = BasHtmlHelp.HelpFileFullPath(vstrHelpFileNameOrFullPath);

                int lngHWND;
                HH_FTS_QUERY udtQuery = new HH_FTS_QUERY();

                // The index takes a string keyword, the search tab needs an HH_FTS_QUERY struct,
                // and every other command passes 0 as its data.
                if (vlngDisplayOption == HH_DISPLAY_INDEX)
                {
                    lngHWND = HTMLHelpS(vlngCallerHWND, vstrHelpFileNameOrFullPath, vlngDisplayOption, vstrKeyWord);
                }
                else if (vlngDisplayOption == HH_DISPLAY_SEARCH)
                {
                    // cbStruct must hold the marshalled size of the struct, not its managed size,
                    // because the native side uses it to check the layout.
                    udtQuery.cbStruct = Marshal.SizeOf(udtQuery.GetType());
                    // The strings go to HtmlHelpA (#14) as ANSI, as they are marshalled.
                    udtQuery.fUniCodeStrings = 0;
                    udtQuery.pszSearchQuery = "";
                    udtQuery.iProximity = 0;
                    udtQuery.fStemmedSearch = 0;
                    udtQuery.fTitleOnly = 0;
                    udtQuery.fExecute = 1;
                    udtQuery.pszWindow = "";
                    lngHWND = HTMLHelpSearch(vlngCallerHWND, vstrHelpFileNameOrFullPath, vlngDisplayOption, ref udtQuery);
                }
                else
                {
                    lngHWND = HTMLHelp(vlngCallerHWND, vstrHelpFileNameOrFullPath, vlngDisplayOption, 0);
                }

                // A zero return means no window was opened, so nothing is recorded.
                if (lngHWND != 0)
                {
                    AddHWND(vlngCallerHWND, lngHWND);
                }
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "OpenTIS");
            }
        }

        /// <summary>
        /// Passing 0 as the caller opens the topic with no owner window; CloseHelpWindows(0) still
        /// closes it.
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

                int lngHWND;

                lngHWND = HTMLHelpS(vlngCallerHWND, vstrHelpFileNameOrFullPath, HH_DISPLAY_TOPIC, vstrTopicFileName);

                if (lngHWND != 0)
                {
                    AddHWND(vlngCallerHWND, lngHWND);
                }
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "OpenTopic");
            }
        }

        public void OpenContext(int vlngHelpContextId, string vstrHelpFileNameOrFullPath)
        {
            OpenContext(vlngHelpContextId, vstrHelpFileNameOrFullPath, 0);
        }

        public void OpenContext(int vlngHelpContextId, string vstrHelpFileNameOrFullPath, int vlngCallerHWND)
        {
            try
            {
                vstrHelpFileNameOrFullPath = BasHtmlHelp.HelpFileFullPath(vstrHelpFileNameOrFullPath);

                int lngHWND;

                lngHWND = HTMLHelp(vlngCallerHWND, vstrHelpFileNameOrFullPath, HH_HELP_CONTEXT, vlngHelpContextId);

                if (lngHWND != 0)
                {
                    AddHWND(vlngCallerHWND, lngHWND);
                }
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "OpenContext");
            }
        }

        // Use this method to close the help windows opened for the specified caller (all of them when the caller is 0).
        public void CloseHelpWindows(int vlngCallerHWND)
        {
            try
            {
                if (mcolHWNDs.Count > 0)
                {
                    int lngCallerHWNDFromKey;
                    int lngHelpHWNDFromKey;
                    string strKey;

                    // Other callers' windows stay on record, so they can still be closed later.
                    var kept = new Microsoft.VisualBasic.Collection();
                    var enumHWNDs = mcolHWNDs.GetEnumerator();
                    enumHWNDs.Reset();

                    while (enumHWNDs.MoveNext())
                    {
                        strKey = enumHWNDs.Current.ToString();
                        // Get HWND from "key"
                        lngCallerHWNDFromKey = Convert.ToInt32(Strings.Left(strKey, Strings.InStr(strKey, "_", CompareMethod.Text) - 1));
                        lngHelpHWNDFromKey = Convert.ToInt32(Strings.Mid(strKey, Strings.InStr(strKey, "_", CompareMethod.Text) + 1));

                        // A caller of 0 matches every key. IsWindow skips windows the user has
                        // already closed, so WM_CLOSE is never sent to a stale handle.
                        if ((lngCallerHWNDFromKey == vlngCallerHWND | vlngCallerHWND == 0) && IsWindow(lngHelpHWNDFromKey) != 0)
                        {
                            // Close help window
                            SendMessage(lngHelpHWNDFromKey, WM_CLOSE, 0, 0);
                            // Pumps pending messages so each help window can handle WM_CLOSE
                            // before the next one is sent.
                            Application.DoEvents();
                        }
                        else if (!(lngCallerHWNDFromKey == vlngCallerHWND | vlngCallerHWND == 0))
                        {
                            kept.Add(strKey, strKey);
                        }
                    }
                    // Start again with the windows of the other callers.
                    mcolHWNDs = kept;
                }
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "CloseHelpWindows");
            }
        }

        /// <summary>
        /// Swallows every error, so it is harmless to call from the finaliser.
        /// </summary>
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

        private void AddHWND(int vlngCallerHWND, int vlngHelpHWND)
        {
            // Create string comprising the caller's HWND and the Help window's HWND in the form: [CallerHWND]_[HelpHWND]
            // Add the string to a collection as both the key and the value
            // This is used as a container for all open help windows so that they can all be closed if this instance is destroyed

            if (vlngHelpHWND > 0)
            {
                string strKey = vlngCallerHWND.ToString() + "_" + vlngHelpHWND.ToString();

                // We can ignore duplicates key (E.g. if the same window is opened with the same caller)
                try
                {
                    // The key and the value are the same string; adding a duplicate throws, and
                    // the catch below ignores that case.
                    mcolHWNDs.Add(strKey, strKey);
                }
                catch
                {
                }
            }
        }

        #endregion "    Methods"

        #region "    Class Events"

        private void Class_Initialize_Renamed()
        {
            // Create Windows API cookie
            // This is used to dynamically load the HHCtrl libary
            mcolHWNDs = new Microsoft.VisualBasic.Collection();

            // The library writes the cookie into the field; the uninitialise call below runs only
            // when it is non-zero.
            HTMLHelp(0, Convert.ToString(0), HH_INITIALIZE, ref mlngCookie);

            mcolFormsHelpHandlers = new Microsoft.VisualBasic.Collection();
        }

        public CHtmlHelp()
        {
            Class_Initialize_Renamed();
        }

        /// <summary>
        /// mfTerminated guards against a second teardown: CloseAll would otherwise run on a null
        /// mcolHWNDs.
        /// </summary>
        private void Class_Terminate_Renamed()
        {
            // Destroy any help windows that are still visible
            if (!mfTerminated)
            {
                CloseAll();
                if (mlngCookie != 0)
                {
                    // Release use of HHCtrl library, which will unload from memory
                    HTMLHelp(0, Convert.ToString(0), HH_UNINITIALIZE, mlngCookie);
                }
                mfTerminated = true;

                mcolHWNDs = null;
            }
        }
        /// <summary>
        /// Runs on the finaliser thread, so help windows are closed and messages are pumped from
        /// that thread.
        /// </summary>
        ~CHtmlHelp()
        {
            Class_Terminate_Renamed();
        }

        #endregion "    Class Events"

        #region "    Method(s) for Form's help management"

        // Use this method to initialise the class on a "shared" basis.
        // Use a single instance of this class to manage the help system for all other forms in an application.
        // Normally a constructor event that is called when a form is created.
        // Intialises the  "CFormHtmlHelpHandler" object for the specified form and handles the Form's help related events through the CFormHtmlHelpHandler object. 
        // "Shared" in this context refers to the act of one instance of the CHtmlHelp class being used to initialise and, therefore,
        // manage the help related events for all other forms.
        // The CFormHtmlHelpHandler object includes "key' events such as listening for the HelpRequest event
        // for the form and the optional command button - as well as the form "Closing" event - to allow the help system to be managed automatically.

        public void InitFormHelpHandler(ref Form rfrm, ref Button rcmdHelp, bool vfKeyPreview)
        {
            try
            {
                var objFormHelpHandler = new CFormHtmlHelpHandler();
                objFormHelpHandler.Init(ref rfrm, ref rcmdHelp, "", this, vfKeyPreview);
                // Each handler is keyed by the form's handle as a decimal string. Initialising the
                // same form twice throws and is reported, not replaced.
                mcolFormsHelpHandlers.Add(objFormHelpHandler, Convert.ToString(rfrm.Handle.ToInt32()));
            }
            catch (Exception ex)
            {
                basErrorInfo.SEHErrorHandle(ex, "", mcstrModuleName, "InitFormHelpHandler");
            }
        }

        // Use this method to notify the this class that the specified form is being closed.

        public void FormClosing(ref Form rfrm)
        {
            try
            {
                // The key must match the one built in InitFormHelpHandler; the catch ignores forms
                // that were never registered.
                mcolFormsHelpHandlers.Remove(Convert.ToString(rfrm.Handle.ToInt32()));
            }
            catch
            {
            }
        }

        #endregion "    Method(s) for Form's help management"
    }
}
