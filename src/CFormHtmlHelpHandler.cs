/*
 * Ties compiled HTML help to one Windows Forms form. Init hooks the form's KeyDown and Closing
 * events and an optional button's Click, caches the form's window handle and resolves the help
 * file path once. F1 opens context topic 10, and the button opens the table of contents and then
 * that same topic. When a close is not cancelled, the parent CHtmlHelp is told through
 * FormClosing, and then Terminate closes help windows tied to the cached handle and drops the form
 * and button references.
 */
using System;
using System.Windows.Forms;
using BasHtmlHelp = CydaNix.Helpers.HelpFileHandler.BasHtmlHelp;

namespace CydaNix
{
    public class CFormHtmlHelpHandler
    {

        private const string mcstrModuleName = "CFormHtmlHelpHandler";

        private Form mfrm;
        private Button mcmdHelp;
        private string mstrHelpFullPath;
        /// <summary>
        /// Captured in Init so that Terminate can still close the help windows after mfrm has been
        /// set to null.
        /// </summary>
        private Int32 mHwnd;
        private CHtmlHelp mobjParent;
        /// <summary>
        /// Lets Terminate do its work at most once, whether it is called directly or from the
        /// Closing handler.
        /// </summary>
        private Boolean mfTerminated;



        public void Init(ref Form rfrm, ref Button rcmdHelp, String vstrHelpFileNameOrFullPath, CHtmlHelp robjParent, Boolean vfKeyPreview)
        {
            try
            {
                this.mfrm = rfrm;
                // With true, F1 reaches the form's KeyDown even while a child control has focus;
                // with false, the form only sees keys when it has focus itself.
                this.mfrm.KeyPreview = vfKeyPreview;
                this.mfrm.KeyDown += new KeyEventHandler(mfrm_KeyDown);
                this.mfrm.Closing += new System.ComponentModel.CancelEventHandler(mfrm_Closing);
                // Reading Handle creates the window if it does not exist yet, so the handle is
                // valid from here on.
                this.mHwnd = this.mfrm.Handle.ToInt32();
                this.mfTerminated = false;

                if (rcmdHelp != null)
                {
                    this.mcmdHelp = rcmdHelp;
                    this.mcmdHelp.Click += new EventHandler(mcmdHelp_Click);
                }

                // An empty name selects the default help file from BasHtmlHelp.
                if (vstrHelpFileNameOrFullPath.Length == 0)
                {
                    this.mstrHelpFullPath = BasHtmlHelp.HelpFile();
                }
                else
                {

                    // use the file or path given
                    this.mstrHelpFullPath = BasHtmlHelp.HelpFileFullPath(vstrHelpFileNameOrFullPath);
                }
                this.mobjParent = robjParent;


            }
            catch (Exception exc)
            {
                // The error is reported and not rethrown, so a failed Init leaves only the fields
                // set before the failing step.
                basErrorInfo.SEHErrorHandle(exc, "", CFormHtmlHelpHandler.mcstrModuleName, "Init");

            }


        }


        public void Terminate()
        {
            try
            {
                if (!this.mfTerminated)
                {
                    // Uses the cached handle rather than mfrm, which the next lines clear.
                    BasHtmlHelp.HtmlHelp.CloseHelpWindows(this.mHwnd);

                    this.mcmdHelp = null;
                    this.mfrm = null;

                    this.mfTerminated = true;
                }
            }
            catch
            {
                //ignore errors
            }
        }

        private void mcmdHelp_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // Shows the contents pane first, then the same topic that F1 opens.
                BasHtmlHelp.HtmlHelp.OpenTOC(this.mstrHelpFullPath, this.mHwnd);
                this.OpenHelp();
            }
            catch (Exception exc)
            {
                basErrorInfo.SEHErrorHandle(exc, "", CFormHtmlHelpHandler.mcstrModuleName, "mcmdHelp_Click");

            }

        }
        private void mfrm_KeyDown(System.Object eventSender, KeyEventArgs eventArgs)
        {
            try
            {
                Keys KeyCode = eventArgs.KeyCode;
                if (KeyCode == Keys.F1)
                {
                    this.OpenHelp();
                }
            }
            catch (Exception exc)
            {
                basErrorInfo.SEHErrorHandle(exc, "", CFormHtmlHelpHandler.mcstrModuleName, "mfrm_KeyDown");

            }
        }

        private void mfrm_Closing(System.Object eventSender, System.ComponentModel.CancelEventArgs eventArgs)
        {
            // Copied so that earlier Closing handlers' cancel decision is kept and written back
            // unchanged at the end.
            Boolean Cancel_Renamed = eventArgs.Cancel;
            try
            {
                // need to process the form closing event; a cancelled close is no close
                if (this.mobjParent != null && !Cancel_Renamed)
                {
                    this.mobjParent.FormClosing(ref this.mfrm);
                    // Cleared so the parent is notified only once, even if the form raises Closing
                    // again.
                    this.mobjParent = null;

                }

                if (!Cancel_Renamed)
                {
                    // if it finishes ok, close the help, etc.
                    this.Terminate();
                }
            }
            catch (Exception exc)
            {
                basErrorInfo.SEHErrorHandle(exc, "", CFormHtmlHelpHandler.mcstrModuleName, "mfrm_Closing");

            }

            eventArgs.Cancel = Cancel_Renamed;
        }

        private void OpenHelp()
        {
            try
            {
                // Errors are swallowed, so a missing help file gives no message on F1 or the
                // button.
                BasHtmlHelp.HtmlHelp.OpenContext(10, this.mstrHelpFullPath, this.mHwnd);
            }
            catch
            {
                //ignore errors
            }

        }
    }
}
