/*
 * Adds help to one form, where F1 in the form's key events or a click on the optional help button
 * opens the help file through the shared CHtmlHelp. Help is recorded under the form's window
 * handle, which is taken at Init, and Init must run before any event. When a close goes ahead, the
 * parent CHtmlHelp is told so that it drops this handler, and then Terminate closes every help
 * window recorded for that handle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CydaNix.Helpers;

namespace CydaNix.Helpers.HelpFileHandler
{
    public class CFormHtmlHelpHandler
    {
        private const string mcstrModuleName = "CFormHtmlHelpHandler";
        private Form mfrm;
        private Button mcmdHelp;
        private string mstrHelpFullPath;
        private int mHwnd;
        private CHtmlHelp mobjParent = null;
        private bool mfTerminated;

        public void Init(ref Form rfrm, ref Button rcmdHelp, string vstrHelpFileNameOrFullPath, CHtmlHelp robjParent,
                         bool vfKeyPreview)
        {
            try
            {
                mfrm = rfrm;
                mfrm.KeyPreview = vfKeyPreview;
                mfrm.KeyDown += mfrm_KeyDown;
                mfrm.Closing += mfrm_Closing;
                // Reading Handle creates the window if it does not exist yet, and its int value is
                // the caller key that CHtmlHelp records help windows under.
                mHwnd = mfrm.Handle.ToInt32();
                mfTerminated = false;

                if (rcmdHelp != null)
                {
                    mcmdHelp = rcmdHelp;
                    mcmdHelp.Click += mcmdHelp_Click;
                }

                // An empty name gives the default help file, and any other name goes through
                // HelpFileFullPath.
                mstrHelpFullPath = vstrHelpFileNameOrFullPath.Length == 0
                                       ? BasHtmlHelp.HelpFile()
                                       : BasHtmlHelp.HelpFileFullPath(vstrHelpFileNameOrFullPath);

                this.mobjParent = robjParent;
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "Init");
            }
        }

        /// <summary>
        /// The body runs only once, and later calls and any exception do nothing. The event
        /// handlers stay attached.
        /// </summary>
        public void Terminate()
        {
            try
            {
                if (!mfTerminated)
                {
                    BasHtmlHelp.HtmlHelp.CloseHelpWindows(mHwnd);
                    mcmdHelp = null;
                    mfrm = null;
                    mfTerminated = true;
                }
            }
            catch
            {
            }
        }

        private void mcmdHelp_Click(Object eventSender, EventArgs eventArgs)
        {
            try
            {
                // The button opens the table of contents and then context 10, both for this form's
                // handle.
                BasHtmlHelp.HtmlHelp.OpenTOC(mstrHelpFullPath, mHwnd);
                OpenHelp();
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "mcmdHelp_Click");
            }
        }

        /// <summary>
        /// With KeyPreview off, F1 reaches this handler only when the form itself has focus and not
        /// a child control.
        /// </summary>
        private void mfrm_KeyDown(Object eventSender, KeyEventArgs eventArgs)
        {
            try
            {
                var KeyCode = eventArgs.KeyCode;

                if (KeyCode == Keys.F1)
                {
                    OpenHelp();
                }
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "mfrm_KeyDown");
            }
        }

        private void mfrm_Closing(Object eventSender, CancelEventArgs eventArgs)
        {
            // The parent is notified and dropped only when the close goes ahead, so a cancelled
            // close leaves it to be told of the real one.
            bool Cancel = eventArgs.Cancel;

            try
            {
                if (mobjParent!= null && !Cancel)
                {
                    // The parent removes its entry using mfrm's handle, so this call must come
                    // before Terminate sets mfrm to null.
                    mobjParent.FormClosing(ref mfrm);
                    mobjParent = null;
                }

                if (!Cancel)
                {
                    Terminate();
                }
            }
            catch (Exception ex)
            {
                BasErrorInfo.SehErrorHandle(ex, "", mcstrModuleName, "mfrm_Closing");
            }
            // The handler never changes the close decision, because Cancel is written back as it
            // was read.
            eventArgs.Cancel = Cancel;
        }

        private void OpenHelp()
        {
            try
            {
                // Errors from opening the context are swallowed.
                BasHtmlHelp.HtmlHelp.OpenContext(10, mstrHelpFullPath, mHwnd);
            }
            catch
            {
            }
        }
    }
}
