/*
 * Dialog that lets the user pick a TwinCAT3 license response file (*.tclrs) and checks that
 * license info can be read from it. It then copies the file into the Target/License folder of
 * TwinCAT3 and raises ActivateResponseFile with the loaded XML, so a subscriber can activate the
 * licenses. Progress and errors leave only through the Message event, as log lines with an icon.
 * Once a path is entered, the dialog closes with DialogResult.OK whether activation worked or not,
 * and HasError tells the two outcomes apart.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Tc3LicReqGenLite.Model;
using Tc3LicReqGenLite.Helper;
using Tc3LicReqGenLite.Enums;
using Tc3LicReqGenLite.Event;

namespace Tc3LicReqGenLite.Forms
{
    public partial class ActivateResponseFileDlg : Form
    {
        // error while activating the response file
        private bool hasError;

        // [-----[DELEGATES]-----]
        #region DELEGATES

        public delegate void MessageDelegate(object sender, MessageEventArgs e);
        /// <summary>
        /// Carries the loaded response, wrapped in a LicenseActivationInfo inside
        /// Tc3LicenseEventArgs, with ResponseAction.ActivateLicenses.
        /// </summary>
        public delegate void ActivateResponseFileDelegate(object sender, Tc3LicenseEventArgs e);

        #endregion

        public event MessageDelegate Message;
        public event ActivateResponseFileDelegate ActivateResponseFile;

        public ActivateResponseFileDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set to true by btnActivate_Click on any failure, including exceptions thrown by
        /// ActivateResponseFile handlers, because they run inside its try block.
        /// </summary>
        public bool HasError
        {
            get
            {
                return hasError;
            }
            set
            {
                hasError = value;
            }
        }

        // [-----[EVENTS]-----]
        #region EVENTS

            private void btnBrowse_Click(object sender, EventArgs e)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "TwinCAT3 License Response|*.tclrs";
                dialog.CheckPathExists = true;
                // The picker refuses names of missing files, but the file can still vanish before
                // it is read; that case ends in the catch below.
                dialog.CheckFileExists = true;
                dialog.Title = "License response file activation";

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    tbResponseFile.Text = dialog.FileName;
                }
            }

            private void btnActivate_Click(object sender, EventArgs e)
            {
                // An empty path leaves the dialog open, because only this early return skips
                // setting DialogResult.
                if (tbResponseFile.Text == string.Empty)
                {
                    OnMessage("TextBox \"License Response File\" must not be empty.", LogMessageIcon.Warning);
                    return;
                }

                try
                {
                    // The bytes are read once and reused for parsing, copying and loading the XML,
                    // so all three steps see the same content.
                    byte[] responseFile = File.ReadAllBytes(tbResponseFile.Text);
                    Tc3License[] licenses = null;

                    // Parsing comes before copying, so a response that fails to parse is never
                    // written to the license folder.
                    if (!LicenseFileHelper.TryGetLicenseInfoFromResponse(responseFile, out licenses))
                    {
                        OnMessage(string.Format("Reading license response file \"{0}\" failed!", tbResponseFile.Text), LogMessageIcon.Error);
                        hasError = true;
                    }
                    else
                    {
                        // copy response file into the license folder of TwinCAT3
                        string location = Path.Combine(SystemInfo.Twincat3Directory, "Target", "License", Path.GetFileName(tbResponseFile.Text));
                        // The file keeps its own name: a.tclrs picked from any folder becomes
                        // Target\License\a.tclrs under SystemInfo.Twincat3Directory, and
                        // File.WriteAllBytes overwrites an existing file of that name.
                        File.WriteAllBytes(location, responseFile);

                        OnMessage(string.Format("Copied license response file to \"{0}\".", location), LogMessageIcon.Info);

                        XmlDocument document = new XmlDocument();
                        // A null XmlResolver stops the load from fetching external DTDs or
                        // entities that the response refers to.
                        document.XmlResolver = null;
                        // If the load fails here, the catch below handles it after the file has
                        // already been copied.
                        document.Load(new MemoryStream(responseFile));

                        // With no subscriber, the copy and its log line still happen and only the
                        // event is skipped.
                        if (ActivateResponseFile != null)
                        {
                            ActivateResponseFile(this, new Tc3LicenseEventArgs(this, ResponseAction.ActivateLicenses, new LicenseActivationInfo(new XmlDocument[] { document })));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, from reading the file to a subscriber's handler, ends up here
                    // as a single error line.
                    OnMessage("Activating license response file failed! Exception: \"" + ex.Message + "\"", LogMessageIcon.Error);
                    hasError = true;
                }

                // Reached after both success and failure, so the dialog closes once a path has
                // been entered.
                DialogResult = DialogResult.OK;
            }

        #endregion

        /// <summary>
        /// Log lines are dropped when nothing subscribes to Message.
        /// </summary>
        private void OnMessage(string message, LogMessageIcon icon)
        {
            if (Message != null)
            {
                Message(this, new MessageEventArgs(message, icon));
            }
        }
    }
}
