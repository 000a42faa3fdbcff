/*
 * Builds the main window of a license request tool and keeps two grids of licence objects in step:
 * one of all licences read from TMC files, and one of those the user has ticked. Startup checks
 * for the ADS DLL, then loads system data and licence data into the text boxes and the grids.
 * Later actions save a request XML, import request or response files, or pass a response file from
 * a dialog to the license manager. While a long action runs, the main controls are disabled, and
 * the callback or dialog that finishes the action enables them again. Calls that may come from the
 * license manager or the dialog reach the UI through Invoke, and the isOpen flag guards each of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

using Tc3LicReqGenLite.Model;
using Tc3LicReqGenLite.Helper;
using Tc3LicReqGenLite.Enums;
using Tc3LicReqGenLite.Event;
using Tc3LicReqGenLite.Forms;

namespace Tc3LicReqGen
{
    public partial class MainForm : Form
    {
        // get/set mainForm reference
        public static MainForm MainFormRef { get; set; }

        // form closed flag
        private bool isOpen;

        // license manager
        Tc3LicenseManager licMgr = new Tc3LicenseManager();

        // [-----[DELEGATES]-----]
        #region DELEGATES

        private delegate void HandleLicenseFileDelegate(object sender, Tc3LicenseEventArgs e);
        /// <summary>
        /// Delegate types for Control.Invoke, which runs the target on the thread that owns the
        /// form's handle; when the caller is already on that thread, Invoke runs the target at
        /// once, synchronously.
        /// </summary>
        private delegate void InvokeDisableMainControlDelegate();
        private delegate void InvokeEnableMainControlDelegate();
        private delegate void InvokeLoadSystemData();
        /// <summary>
        /// Used both with InvokeLogMessage and directly with WriteLogMessage, since both have the
        /// same (message, icon) signature.
        /// </summary>
        private delegate void InvokeLogMessageDelegate(string message, LogMessageIcon icon);
        /// <summary>
        /// Used by the save-request handler to run InvokeSaveRequestFile through Invoke, with the
        /// file data carried in the event args.
        /// </summary>
        private delegate void InvokeSaveFileDelegate(Tc3LicenseEventArgs e);

        #endregion

        public MainForm()
        {
            // Set before anything else so HasSelectedLicenses, which reads licences through this
            // static reference, can reach the most recently constructed form.
            MainFormRef = this;

            // Load and FormClosing are wired before InitializeComponent; the order does not matter
            // here, because neither event fires until the form is shown or closed.
            Load += new EventHandler(MainForm_Load);
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

            InitializeComponent();
        }


        // [-----[EVENTS]-----]
        #region EVENTS

            #region MAINFORM

            private void MainForm_Load(Object sender, EventArgs e)
            {
                // Set before anything else so that callbacks raised during startup already pass
                // their isOpen checks and reach the UI.
                isOpen = true;

                // Check TC3 installation
                try
                {
                    // Without the ADS DLL the form closes itself; a throw from the check itself
                    // also leads to closing, handled by the catch below.
                    if (!SystemInfo.TwinCAT3_TcAdsDll_Exists())
                    {
                        MessageBox.Show("Missing TcAdsDll.dll!\nApplication will be closed!", "TwinCAT3 License Generator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        BeginInvoke(new MethodInvoker(Close)); // after Load: Mono can't show a form closed in Load
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("Unexpected error!\nApplication will be closed!", "TwinCAT3 License Generator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                // event handler stuff, then try load system and license data at startup
                try
                {
                    licMgr.Message += new Tc3LicenseManager.MessageDelegate(licMgr_Message);
                    licMgr.ValidationFinished += new Tc3LicenseManager.ValidationFinishedDelegate(licMgr_ValidationFinished);

                    // LvLog
                    LvLog.FullRowSelect = true;
                    LvLog.Sorting = SortOrder.Descending;
                    // Replaces the designer's Ascending sort; the comparer gets the SortId that
                    // WriteLogMessage stamps on each entry.
                    LvLog.ListViewItemSorter = new ListViewItemComparer();

                    // LvLog image list
                    // Get a reference to this running application assembly.
                    Assembly asm = Assembly.GetExecutingAssembly();

                    // Get a list of the embedded file resource names.
                    Image error = Image.FromStream(asm.GetManifestResourceStream("Tc3LicReqGenLite.Images.109_AllAnnotations_Error_16x16_72.png"));
                    Image warn = Image.FromStream(asm.GetManifestResourceStream("Tc3LicReqGenLite.Images.109_AllAnnotations_Warning_16x16_72.png"));
                    Image info = Image.FromStream(asm.GetManifestResourceStream("Tc3LicReqGenLite.Images.109_AllAnnotations_Info_16x16_72.png"));
                    Image blank = Image.FromStream(asm.GetManifestResourceStream("Tc3LicReqGenLite.Images.109_AllAnnotations_Default_16x16_72.png"));

                    // The images take indices 0 to 3 in the order they are added (error, warning,
                    // info, blank), so any icon index used for a log entry depends on this order.
                    ImageList imgList = new ImageList();
                    imgList.Images.Add(error);
                    imgList.Images.Add(warn);
                    imgList.Images.Add(info);
                    imgList.Images.Add(blank);

                    LvLog.SmallImageList = imgList;

                    // System data fills the ID text boxes and licence data fills
                    // licensesBindingSource; each method catches and logs its own errors, so a
                    // failure in one does not stop the other.
                    LoadSystemData();
                    LoadLicenseData();

                    // at first, color datagridview red.
                    foreach (DataGridViewRow row in dgwLicenses.Rows)
                    {                            
                        // Every row starts salmon, the colour this form uses for unselected
                        // licences; this runs after the colouring that LoadLicenseData applies and
                        // overrides it.
                        row.DefaultCellStyle.BackColor = Color.Salmon;
                    }

                    // set focus on purchase order
                    tbPurchaseOrder.Focus();
                }
                catch (Exception ex)
                {
                    // Catches failures from wiring the handlers, loading the log images or setting
                    // up the grids; the form stays open and only logs the message.
                    WriteLogMessage(ex.Message, LogMessageIcon.Error);
                }

                // try to load twincat 3 directory
                try
                {
                    // Runs in its own try block, so a missing TwinCAT3 directory only logs a
                    // warning and does not stop startup.
                    SystemInfo.LoadTwincat3Directory();
                    WriteLogMessage(string.Format("TwinCAT3 location: \"{0}\".", SystemInfo.Twincat3Directory), LogMessageIcon.Info);
                }
                catch (Exception)
                {
                    WriteLogMessage("Failed to load TwinCAT3 location!", LogMessageIcon.Warning);
                }
            }

            private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
            {
                // Cleared before Abort so that any manager callback raised while aborting sees
                // isOpen false and skips Invoke on a closing form.
                isOpen = false;
                licMgr.Abort();
            }

            #endregion

            #region checkBoxVolumeSystemId

            private void checkBoxVolumeSystemId_CheckedChanged(object sender, EventArgs e)
            {
                // The four volume controls start hidden in the designer; this checkbox also
                // decides which validation path and which system ID the save handler uses.
                if (checkBoxVolumeSystemId.Checked) ShowVolumeSystemIdControls();
                else HideVolumeSystemIdControls();
            }

            #endregion

            #region dgwLicenses

            private void dgwLicenses_CurrentCellDirtyStateChanged(object sender, EventArgs e)
            {
                // Column 0 is the IsChecked checkbox. A checkbox edit is normally committed only
                // when the cell loses focus; committing here makes CellValueChanged fire on each
                // click, so the row colour and the selected list update at once.
                if (dgwLicenses.CurrentCell.ColumnIndex == 0)
                    dgwLicenses.EndEdit(DataGridViewDataErrorContexts.Commit);
            }

            /// <summary>
            /// Decides which cells of the licence grid the user may edit. Grid row indices match
            /// binding source indices, because the grid is bound to that source.
            /// </summary>
            private void dgwLicenses_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
            {
                Tc3License tc3license = (Tc3License)licensesBindingSource[e.RowIndex];

                // Column indices follow the designer order: 0 is IsChecked, 1 is Instances, and
                // all later columns are read-only here. Reordering the columns in the designer
                // changes what becomes editable.
                switch (e.ColumnIndex)
                {
                    case 0: // checkbox cell
                        e.Cancel = false;
                        break;
                    // Instances can be edited only for licences that allow several instances;
                    // single-instance licences show "-" after a reset.
                    case 1: // instance cell
                        if (tc3license.CanHaveMultipleInstances)
                            e.Cancel = false;
                        else
                            e.Cancel = true;
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }

            private void dgwLicenses_CellValueChanged(object sender, DataGridViewCellEventArgs e)
            {
                // RowIndex -1 is the header row, which has no licence behind it in the binding
                // source.
                if (e.RowIndex == -1) return;

                Tc3License tc3license = (Tc3License)licensesBindingSource[e.RowIndex];

                switch (e.ColumnIndex)
                {
                    case 0: // checkbox cell

                        // The check state is read from the bound licence after the commit in
                        // CurrentCellDirtyStateChanged, so it already holds the new value.
                        if (tc3license.IsChecked)
                        {
                            dgwLicenses.Rows[dgwLicenses.CurrentCell.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                            // The same licence object is added to the selected list, so both grids
                            // show one shared instance rather than two copies.
                            selectedLicensesBindingSource.Add(tc3license);
                        }
                        else
                        {
                            dgwLicenses.Rows[dgwLicenses.CurrentCell.RowIndex].DefaultCellStyle.BackColor = Color.Salmon;
                            selectedLicensesBindingSource.Remove(tc3license);
                        }

                        break;

                    case 1: // instance cell

                        // Because the selected grid holds the same licence objects, redrawing it
                        // is enough to show the new Instances value there.
                        dgwSelectedLicenses.Refresh();                        

                        break;
                }
            }

            #endregion

            #region btnSaveLicenseRequest

            private void btnSaveLicenseRequest_Click(Object sender, EventArgs e)
            {
                // Controls stay disabled until InvokeSaveRequestFile enables them on success, or
                // until one of the failure branches below does.
                DisableMainControls();

                if (!checkBoxVolumeSystemId.Checked) // legacy
                {
                    // ValidateInput logs a warning for every empty required field before
                    // returning, not just the first one it finds.
                    if (ValidateInput(ValidateInputReason.SaveRequestFile))
                    {
                        try
                        {
                            XmlDocument xmlReqFile = null;

                            // The legacy path passes the normal System ID; the volume branch below
                            // is identical apart from its validation and passing tbVolumeSystemId
                            // instead.
                            LicenseRequestHelper.BuildLicenseReqXml(GetCheckedTc3LicenseObjects(),
                                                                    tbPurchaseOrder.Text,
                                                                    tbPlatformId.Text,
                                                                    tbSystemId.Text, 
                                                                    tbCustomerId.Text,
                                                                    tbCustomerComment.Text,
                                                                    out xmlReqFile);
                            RequestFileSaveInfo info = null;

                            // File name example: purchase order "4711" and customer "C1" give
                            // "TLR_BI_4711_CI_C1.tclrq"; with an empty customer ID it is
                            // "TLR_BI_4711.tclrq".
                            if (tbCustomerId.Text != null && tbCustomerId.Text != string.Empty)
                                info = new RequestFileSaveInfo(string.Format("{0}_{1}_CI_{2}.tclrq", "TLR_BI", tbPurchaseOrder.Text, tbCustomerId.Text), xmlReqFile);
                            else
                                info = new RequestFileSaveInfo(string.Format("{0}_{1}.tclrq", "TLR_BI", tbPurchaseOrder.Text), xmlReqFile);

                            InvokeSaveFileDelegate isfd = new InvokeSaveFileDelegate(InvokeSaveRequestFile);
                            // Called on the UI thread, so Invoke runs InvokeSaveRequestFile
                            // synchronously; that method shows the folder dialog, writes the file
                            // and enables the controls.
                            Invoke(isfd, new Tc3LicenseEventArgs(this, ResponseAction.RequestFileSave, info));
                        }
                        catch
                        {
                            // Any exception from building the XML or saving ends up here; the
                            // controls are enabled because InvokeSaveRequestFile did not finish.
                            WriteLogMessage("Save License Request File failed!", LogMessageIcon.Error);
                            EnableMainControls();
                        }
                    }
                    else // inputvalidation failed
                    {
                        EnableMainControls();
                        return;
                    }
                }
                else // volume
                {
                    if (ValidateInput(ValidateInputReason.SaveVolumeRequestFile))
                    {
                        try
                        {
                            XmlDocument xmlReqFile = null;

                            LicenseRequestHelper.BuildLicenseReqXml(GetCheckedTc3LicenseObjects(),
                                                                    tbPurchaseOrder.Text,
                                                                    tbPlatformId.Text,
                                                                    tbVolumeSystemId.Text,
                                                                    tbCustomerId.Text,
                                                                    tbCustomerComment.Text,
                                                                    out xmlReqFile);
                            RequestFileSaveInfo info = null;

                            if (tbCustomerId.Text != null && tbCustomerId.Text != string.Empty)
                                info = new RequestFileSaveInfo(string.Format("{0}_{1}_CI_{2}.tclrq", "TLR_BI", tbPurchaseOrder.Text, tbCustomerId.Text), xmlReqFile);
                            else
                                info = new RequestFileSaveInfo(string.Format("{0}_{1}.tclrq", "TLR_BI", tbPurchaseOrder.Text), xmlReqFile);

                            InvokeSaveFileDelegate isfd = new InvokeSaveFileDelegate(InvokeSaveRequestFile);
                            Invoke(isfd, new Tc3LicenseEventArgs(this, ResponseAction.RequestFileSave, info));                            
                        }
                        catch
                        {
                            WriteLogMessage("Save License Request File failed!", LogMessageIcon.Error);
                            EnableMainControls();
                        }
                    }
                    else // input validation failed
                    {
                        EnableMainControls();
                    }
                }
            }

            #endregion

            #region btnActivateLicenseResponse

            private void btnActivateLicenseResponse_Click(object sender, EventArgs e)
            {
                // For this reason ValidateInput always returns true, so the dialog always opens.
                if (ValidateInput(ValidateInputReason.OpenDlg_ActivateResponse))
                {
                    try
                    {
                        if (isOpen) Invoke(new InvokeDisableMainControlDelegate(DisableMainControls)); // visual system

                        // [v]1.0.0.0 allow response file on local system, 
                        // [v]1.0.0.0 activate it and restore original state
                        ActivateResponseFileDlg form = new ActivateResponseFileDlg();
                        form.Message += new ActivateResponseFileDlg.MessageDelegate(DlgMessage);
                        // The dialog raises ActivateResponseFile; that leads to HandleLicenseFile,
                        // which either restarts validation, where ValidationFinished enables the
                        // controls, or enables them itself.
                        form.ActivateResponseFile += new ActivateResponseFileDlg.ActivateResponseFileDelegate(arfForm_ActivateResponseFile);

                        // On OK without an error the controls stay disabled here, because enabling
                        // them is left to the callbacks wired just above.
                        if (form.ShowDialog(this) != DialogResult.OK || form.HasError)
                        {
                            // enable main controls 
                            if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
                        }
                    }
                    catch
                    {
                        // enable main controls
                        if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
                    }
                }                
            }

            #endregion

            #region importLicenseRequestFileToolStripMenuItem

            private void importLicenseRequestFileToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "TwinCAT3 License Request|*.tclrq";
                    dialog.CheckPathExists = true;
                    dialog.CheckFileExists = true;
                    dialog.Title = "License request file import";

                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        string filename = dialog.FileName;

                        // reset view
                        ResetDataGridViews();

                        Tc3License[] checkedTc3Licenses = null;
                        String purchaseOrder = null;
                        String platformId = null;
                        String systemId = null;
                        String customerId = null;
                        String customerComment = null;

                        // import license request file                        
                        Tc3LicenseInfo.ImportLicenseRequestFile(filename,
                                                                out checkedTc3Licenses,
                                                                out purchaseOrder,
                                                                out systemId,
                                                                out platformId,
                                                                out customerId,
                                                                out customerComment);

                        // update gui with request data
                        tbPurchaseOrder.Text = purchaseOrder;
                        tbPlatformId.Text = platformId;
                        // A null system ID in the file throws here, and the catch below resets the
                        // view and logs the failure.
                        tbSystemId.Text = systemId.ToUpper();
                        tbCustomerId.Text = customerId;
                        tbCustomerComment.Text = customerComment;

                        #region [-----updtate IsChecked-status in binding source-----]

                        // Matches by order number. Licences not named in the file stay unchecked
                        // after the reset, and file entries with no matching order number are
                        // ignored.
                        foreach (Tc3License bindingsourceTc3License in licensesBindingSource) // outer loop: for each tc3license in bindingsource do...   
                        {
                            foreach (Tc3License tc3license in checkedTc3Licenses) // inner loop: for each checked tc3license in license file do...
                            {
                                if (bindingsourceTc3License.OrderNo.Equals(tc3license.OrderNo)) // if order numbers of tc3licenses are equal change state
                                {
                                    if (bindingsourceTc3License.CanHaveMultipleInstances)
                                    {
                                        bindingsourceTc3License.IsChecked = true;
                                        // For a request file the instance count is copied as
                                        // written, unlike the response import, which divides it.
                                        bindingsourceTc3License.Instances = tc3license.Instances;
                                    }
                                    else
                                        bindingsourceTc3License.IsChecked = true;
                                }
                            }
                        }

                        #endregion

                        WriteLogMessage("Importing license request file finished.", LogMessageIcon.Info);
                    }

                    // refresh view
                    RefreshDataGridViews();
                }
                catch (Exception)
                {
                    // reset view
                    ResetDataGridViews();

                    WriteLogMessage("Importing license request file failed!", LogMessageIcon.Error);
                }
                
            }

            #endregion

            #region importLicenseResponseFileToolStripMenuItem

            private void importLicenseResponseFileToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "TwinCAT3 License Response|*.tclrs";
                    dialog.CheckPathExists = true;
                    dialog.CheckFileExists = true;
                    dialog.Title = "License response file import";

                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        string filename = dialog.FileName;

                        // reset view
                        ResetDataGridViews();

                        Tc3License[] checkedTc3Licenses = null;
                        String purchaseOrder = null;
                        String platformId = null;
                        String systemId = null;
                        String customerId = null;
                        String customerComment = null;

                        // import license response file                        
                        Tc3LicenseInfo.ImportLicenseResponseFile(filename,
                                                                 out checkedTc3Licenses,
                                                                 out purchaseOrder,
                                                                 out systemId,
                                                                 out platformId,
                                                                 out customerId,
                                                                 out customerComment);

                        // update gui with response data
                        tbPurchaseOrder.Text = purchaseOrder;
                        tbPlatformId.Text = platformId;
                        tbSystemId.Text = systemId.ToUpper();
                        tbCustomerId.Text = customerId;
                        tbCustomerComment.Text = customerComment;

                        #region [-----update licensesBindingSource from response file-----]
                        
                        foreach (Tc3License bindingsourceTc3License in licensesBindingSource) // outer loop: for each tc3license in bindingsource do...   
                        {
                            foreach (Tc3License tc3license in checkedTc3Licenses) // inner loop: for each checked tc3license in license file do...
                            {
                                if (bindingsourceTc3License.OrderNo.Equals(tc3license.OrderNo)) // if order numbers of tc3licenses are equal change state
                                {
                                    if (bindingsourceTc3License.CanHaveMultipleInstances)
                                    {
                                        bindingsourceTc3License.IsChecked = true;                                        
                                        // The response holds the total count, and dividing by
                                        // InstanceBase turns it back into the count entered: 20 in
                                        // the file with InstanceBase 10 gives "2". A non-numeric
                                        // value makes int.Parse throw, which leads to the catch
                                        // below.
                                        bindingsourceTc3License.Instances = (int.Parse(tc3license.Instances) / bindingsourceTc3License.InstanceBase).ToString();
                                    }
                                    else
                                        bindingsourceTc3License.IsChecked = true;
                                }
                            }
                        }

                        #endregion

                        WriteLogMessage("Importing license response file finished!", LogMessageIcon.Info);
                    }

                    // refresh view
                    RefreshDataGridViews();
                }
                catch (Exception)
                {
                    // reset view
                    ResetDataGridViews();

                    WriteLogMessage("Importing license response file failed!", LogMessageIcon.Error);
                }
            }

            #endregion

            #region loadSystemDataToolStripMenuItem

            private void loadSystemDataToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // Clears the ID fields first, so a failed read leaves them empty and does not keep
                // stale values.
                ResetSystemData();
                LoadSystemData();
            }

            #endregion

            #region loadLicenseDataToolStripMenuItem

            private void loadLicenseDataToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // LoadLicenseData clears both binding sources, so any check marks and instance
                // counts are lost.
                LoadLicenseData();
            }

            #endregion

            #region aboutToolStripMenuItem

            private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    // Controls are disabled for as long as the modal About dialog is open and
                    // enabled again once it closes, or once it throws.
                    if (isOpen) Invoke(new InvokeDisableMainControlDelegate(DisableMainControls)); // visual system

                    About aboutForm = new About();
                    aboutForm.ShowDialog(this);

                    // enable main controls
                    if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
                }
                catch
                {
                    // enable main controls
                    if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
                }
            }

            #endregion


            #region LICENSE MANAGER

            private void licMgr_Message(object sender, Tc3LicenseManagerMessageEventArgs e)
            {
                // Log messages from the license manager go through Invoke so the ListView is
                // updated only on the UI thread.
                if (isOpen) Invoke(new InvokeLogMessageDelegate(InvokeLogMessage), e.Message, e.Icon);
            }

            private void licMgr_ValidationFinished(object sender, ValidationFinishedEventArgs e)
            {
                // Ends the disabled state that started when a response was activated and
                // HandleLicenseFile called RestartValidation.
                if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
            }

            #endregion


            #region ACTIVATE LICENSE RESPONSE FROM DIALOG

            private void arfForm_ActivateResponseFile(object sender, Tc3LicenseEventArgs e)
            {
                // Passes the dialog's sender and arguments on to HandleLicenseFile, which runs on
                // the UI thread.
                if (isOpen) Invoke(new HandleLicenseFileDelegate(HandleLicenseFile), sender, e);
            }            

            #endregion


            #region ACTIVATE RESPONSE FILE DIALOG

            private void DlgMessage(object sender, MessageEventArgs e)
            {
                if (isOpen) Invoke(new InvokeLogMessageDelegate(WriteLogMessage), e.Message, e.Icon);            
            }

            #endregion
            
        #endregion



        // [-----[METHODS]-----]
        #region METHODS

            // [INVOKE LOG MESSAGE]
            #region INVOKE LOG MESSAGE

            private void InvokeLogMessage(string message, LogMessageIcon icon)
            {
                WriteLogMessage(message, icon);
            }

            #endregion

            // [INVOKE SAVE FILE]
            #region SAVE REQUEST FILE

            // save request file
            private void InvokeSaveRequestFile(Tc3LicenseEventArgs e)
            {
                // The caller must put a RequestFileSaveInfo in e.Info; any other type makes this
                // cast throw.
                RequestFileSaveInfo info = (RequestFileSaveInfo)e.Info;

                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.SelectedPath = string.Empty;
                // The dialog result is not checked; on cancel SelectedPath stays empty, so the
                // check below skips the save.
                dialog.ShowDialog(this);
                string selectedPath = dialog.SelectedPath;

                if (selectedPath != null && selectedPath != string.Empty)
                {
                    info.RequestFile.Save(Path.Combine(selectedPath, info.FileName));
                    WriteLogMessage(string.Format("Saved license request file at \"{0}\"", Path.Combine(selectedPath, info.FileName)), LogMessageIcon.Info);
                }

                // Runs whether or not a file was saved, which ends the disabled state set by the
                // save button.
                EnableMainControls();
            }

            #endregion

            #region SAVE RESPONSE FILE

            // save response file
            private void InvokeSaveResponseFile(Tc3LicenseEventArgs e)
            {
                ResponseFileSaveInfo info = (ResponseFileSaveInfo)e.Info;

                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.SelectedPath = string.Empty;
                dialog.ShowDialog(this);
                string selectedPath = dialog.SelectedPath;

                if (selectedPath != null && selectedPath != string.Empty)
                {
                    if (info.ResponseFile != null && info.ResponseFileName != null)
                    {
                        // The response file is written first, then each restored file, all into
                        // the same chosen folder.
                        string location = string.Format("{0}\\{1}", selectedPath, info.ResponseFileName);

                        FileStream fs0 = new FileStream(location, FileMode.Create, FileAccess.Write);
                        fs0.Write(info.ResponseFile, 0, info.ResponseFile.Length);
                        fs0.Close();

                        WriteLogMessage(string.Format("Saved response file at \"{0}\"", location), LogMessageIcon.Info);
                    }

                    if (info.RestoredResponseFiles != null && info.RestoredResponseFileNames != null)
                    {
                        // Each restored file is paired with the name at the same index in
                        // RestoredResponseFileNames.
                        for (int i = 0; i < info.RestoredResponseFiles.Length; ++i)
                        {
                            string name = info.RestoredResponseFileNames[i];
                            byte[] file = info.RestoredResponseFiles[i];

                            string location = string.Format("{0}\\{1}", selectedPath, name);

                            FileStream fs = new FileStream(location, FileMode.Create, FileAccess.Write);
                            fs.Write(file, 0, file.Length);
                            fs.Close();

                            WriteLogMessage(string.Format("Saved restored response file at \"{0}\"", location), LogMessageIcon.Info);
                        }
                    }
                }

                // Runs even when no folder was chosen, so the form always leaves the disabled
                // state.
                EnableMainControls();
            }

            #endregion

            #region HandleLicenseFile

            // delegate method for handling license request or response file
            private void HandleLicenseFile(object sender, Tc3LicenseEventArgs e)
            {
                try
                {
                    if (e.ResponseAction == ResponseAction.ActivateLicenses)
                    {
                        LicenseActivationInfo info = (LicenseActivationInfo)e.Info;

                        // The controls stay disabled while this question is shown.
                        DialogResult res = MessageBox.Show("Restart TwinCAT3 system to activate and validate licenses?", "TwinCAT3 License Request Generator", MessageBoxButtons.OKCancel);

                        if (res == DialogResult.OK)
                        {
                            // On OK the controls stay disabled; they come back only when the
                            // manager raises ValidationFinished.
                            licMgr.RestartValidation(info.ResponseFiles);
                        }
                        else
                        {
                            // This already runs on the UI thread, so these Invoke calls run at
                            // once; the controls are enabled right away because no validation
                            // runs.
                            if (isOpen) Invoke(new InvokeLogMessageDelegate(WriteLogMessage), "A TwinCAT system restart has to be performed to activate and validate the licenses.", LogMessageIcon.Warning);
                            if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
                        }
                    }
                    else if (e.ResponseAction == ResponseAction.Message)
                    {
                        // ResponseAction values other than ActivateLicenses and Message change
                        // nothing here, and the controls keep their current state.
                        if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
                    }
                }
                catch (Exception ex)
                {
                    if (isOpen) Invoke(new InvokeLogMessageDelegate(WriteLogMessage), "Unexpected Exception: " + ex.Message, LogMessageIcon.Error);
                    if (isOpen) Invoke(new InvokeEnableMainControlDelegate(EnableMainControls));
                }
            }

            #endregion

            #region RESET & REFRESH DATA GRID VIEWS

        private void ResetSystemData()
            {
                // Only the ID fields are cleared; tbVolumeSystemId and the checkbox keep their
                // values.
                tbSystemId.Text = string.Empty;
                tbVolumeNo.Text = string.Empty;
                tbPlatformId.Text = string.Empty;           
            }

        /* 
        * reset all views
        */
        private void ResetDataGridViews()
        {
            #region STANDARD VIEW

            // Unchecks every licence and sets Instances to "0" for multi-instance licences or "-"
            // for single-instance ones. Row n is coloured on the assumption that grid rows follow
            // the binding source order.
            try
            {
                int n = 0;
                foreach (Tc3License item in licensesBindingSource) // Tc3License object in table
                {
                    item.IsChecked = false;
                    if (item.CanHaveMultipleInstances)
                        item.Instances = "0";
                    else
                        item.Instances = "-";

                    dgwLicenses.Rows[n].DefaultCellStyle.BackColor = Color.Salmon;
                    n++;
                }
                // The selected list is emptied, because no licence is checked after the loop
                // above.
                selectedLicensesBindingSource.Clear();
            }
            catch (Exception ex)
            {
                // Any exception stops the loop early, so only the rows before the failing row are
                // reset.
                WriteLogMessage(ex.Message, LogMessageIcon.Error);
            }

            #endregion
        }

        /*
         * refresh dgw after checks of import
         */
        private void RefreshDataGridViews()
        {
            // standard color
            dgwLicenses.Refresh();

            // selected licenses are listed anew from the checked ones
            selectedLicensesBindingSource.Clear();

            // Rebuilds the selected list from scratch in binding source order, and colours each
            // row of the licence grid green or salmon by its IsChecked value.
            int n = 0;
            foreach (Tc3License tc3license in licensesBindingSource)
            {
                if (tc3license.IsChecked)
                {
                    dgwLicenses.Rows[n].DefaultCellStyle.BackColor = Color.LightGreen;
                    selectedLicensesBindingSource.Add(tc3license);
                }
                else
                {
                    dgwLicenses.Rows[n].DefaultCellStyle.BackColor = Color.Salmon;
                }
                n++;
            }
        }

        #endregion

            #region LOAD SYSTEM DATA

            private void LoadSystemData()
            {
                try
                {
                    Guid systemId;
                    ushort platformId;

                    bool volume = false;
                    Guid volumeSystemId;
                    int volumeNumber;

                    // Reads the system ID, the platform level and, for a volume system, a volume
                    // ID and number all in one call.
                    SystemInfo.Read(out systemId, out platformId, out volume, out volumeSystemId, out volumeNumber);

                    WriteLogMessage("Reading sytem information from license server finished.", LogMessageIcon.Info);

                    // write to gui
                    tbSystemId.Text = systemId.ToString().ToUpper();
                    tbPlatformId.Text = platformId.ToString();

                    if (volume)
                    {
                        tbVolumeSystemId.Text = volumeSystemId.ToString().ToUpper();
                        tbVolumeNo.Text = volumeNumber.ToString();
                    }
                    else
                    {
                        // The volume boxes are cleared when the system is not a volume system, but
                        // the checkbox and visibility are left as they are.
                        tbVolumeSystemId.Text = string.Empty;
                        tbVolumeNo.Text = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    WriteLogMessage("Reading sytem information from license server failed! Exception: \"" + ex.Message + "\"", LogMessageIcon.Error);
                }
            }

            #endregion

            #region LOAD LICENSES FROM XML FILE

            private void LoadLicenseData()
            {
                try
                {
                    // clear present Tc3Licenses
                    licensesBindingSource.Clear();

                    // clear selected Tc3Licenses
                    selectedLicensesBindingSource.Clear();


                    Tc3License[] tc3Licenses = null;

                    String[] parsedTmcFiles,
                             invalidTmcFiles;

                    // Fills the licence array along with the names of the TMC files that parsed
                    // and those that did not; each name is logged below.
                    Tc3LicenseInfo.ReadTmc(out tc3Licenses, out parsedTmcFiles, out invalidTmcFiles);

                    WriteLogMessage(message: "Reading license information from TMC files finished.", icon: LogMessageIcon.Info);

                    // list of successfully parsed tmc files
                    foreach (string file in parsedTmcFiles)
                    {
                        WriteLogMessage(message: "TMC file \"" + file + "\" was parsed successfully.", icon: LogMessageIcon.Info);
                    }

                    // list of not successfully parsed tmc files
                    foreach (string file in invalidTmcFiles)
                    {
                        WriteLogMessage(message: "TMC file \"" + file + "\" was not parsed successfully.", icon: LogMessageIcon.Warning);
                    }

                    // add tmc licenses in bindingsource
                    foreach (Tc3License tc3license in tc3Licenses)
                    {
                        // Licences with an empty order number are skipped, because the imports
                        // match licences by order number.
                        if (tc3license.OrderNo != string.Empty)
                            licensesBindingSource.Add(tc3license);
                    }

                    RefreshDataGridViews();       
                }
                catch (Exception ex)
                {
                    WriteLogMessage(message: "Error while loading license information from TMC files: \"" + ex.Message + "\".", icon: LogMessageIcon.Error);
                }
            }

            #endregion
        
            #region GET

            // get bindingsource in order to save because of validation-system state
            public BindingSource LicensesBindingSource
            {
                get { return this.licensesBindingSource; }
            }

            // selected licenses state
            public bool HasSelectedLicenses
            {
                get
                {
                    // Goes through the static MainFormRef rather than this instance, so the answer
                    // comes from the most recently constructed form.
                    foreach (Tc3License license in MainFormRef.LicensesBindingSource)
                    {
                        if (license.IsChecked) return true;
                    }

                    return false;
                }
            }

            #endregion


        #region GUI STUFF
            
            #region INPUT VALIDATION

            // input validation for save license request and activate license response
            private bool ValidateInput(ValidateInputReason reason)
            {
                // Starts true and only ever turns false, so every failed check adds its own
                // warning to the log.
                bool res = true;

                switch (reason)
                {
                    case ValidateInputReason.SaveRequestFile:
                    {
                        if (tbSystemId.Text == string.Empty)
                        {
                            WriteLogMessage("TextBox \"System ID\" must not be empty.", LogMessageIcon.Warning);
                            res = false;
                        }

                        if (tbPlatformId.Text == string.Empty)
                        {
                            WriteLogMessage("TextBox \"Platform Id\" must not be empty.", LogMessageIcon.Warning);
                            res = false;
                        }

                        if (tbPurchaseOrder.Text == string.Empty)
                        {
                            WriteLogMessage("TextBox \"Purchase Order\" must not be empty.", LogMessageIcon.Warning);
                            res = false;
                        }
                        break;
                    }

                    case ValidateInputReason.SaveVolumeRequestFile:
                        {
                            // The volume path checks the Volume System ID box in place of System
                            // ID; the platform and purchase order checks are the same as on the
                            // legacy path.
                            if (tbVolumeSystemId.Text == string.Empty)
                            {
                                WriteLogMessage("TextBox \"Volume System ID\" must not be empty.", LogMessageIcon.Warning);
                                res = false;
                            }

                            if (tbPlatformId.Text == string.Empty)
                            {
                                WriteLogMessage("TextBox \"Platform Id\" must not be empty.", LogMessageIcon.Warning);
                                res = false;
                            }

                            if (tbPurchaseOrder.Text == string.Empty)
                            {
                                WriteLogMessage("TextBox \"Purchase Order\" must not be empty.", LogMessageIcon.Warning);
                                res = false;
                            }
                        break;
                    }

                    case ValidateInputReason.OpenDlg_ActivateResponse:
                    {
                        // do whatever. actually volume support works on this dlg
                        res = true;
                        break;
                    }
                }

                return res;
            }

            #endregion

            // show volume system id controls
            private void ShowVolumeSystemIdControls()
            {
                // These four controls are hidden by the designer until the volume checkbox is
                // ticked.
                this.lblVolumeNo.Visible = true;
                this.tbVolumeNo.Visible = true;
                this.lblVolid.Visible = true;
                this.tbVolumeSystemId.Visible = true;
            }

            // hide volume system id controls
            private void HideVolumeSystemIdControls()
            {
                this.lblVolumeNo.Visible = false;
                this.tbVolumeNo.Visible = false;
                this.lblVolid.Visible = false;
                this.tbVolumeSystemId.Visible = false;
            }           

            /// <summary>
            /// Undoes DisableMainControls for the tab control, the menu and the licence grid.
            /// </summary>
            private void EnableMainControls()
            {
                // panels
                this.tabControl1.Enabled = true;

                // menustrip
                this.menuStrip1.Enabled = true;                                

                // datagridviews
                this.dgwLicenses.Enabled = true;
                this.dgwSelectedLicenses.Enabled = false;
            }

            /// <summary>
            /// Blocks user input while a save, a dialog or a license manager validation is in
            /// progress.
            /// </summary>
            private void DisableMainControls()
            {
                // panels
                this.tabControl1.Enabled = false;

                // menustrip
                this.menuStrip1.Enabled = false;

                // datagridviews
                this.dgwLicenses.Enabled = false;
                this.dgwSelectedLicenses.Enabled = false;
            }

            #region GET CHECKED TC3LICENSES

                /*
                 * get all tc3license objects checked for license request information
                 * */
                private Tc3License[] GetCheckedTc3LicenseObjects()
                {
                    /// count checked tc3license objects in bindingsource
                    int n = 0;

                    // A first pass counts the checked licences so that the result array can be
                    // sized exactly; a second pass fills it in binding source order.
                    for (int i = 0; i < licensesBindingSource.Count; ++i)
                    {
                        Tc3License license = (Tc3License)licensesBindingSource[i];

                        if (license.IsChecked) n++;
                    }

                    /// iterate bindingsource and take checked tc3license objects
                    int j = 0;
                    // Example: with five licences where those at indices 1 and 3 are checked, n is
                    // 2 and items holds those two, in that order.
                    Tc3License[] items = new Tc3License[n];

                    for (int i = 0; i <licensesBindingSource.Count; ++i)
                    {
                        Tc3License license = (Tc3License)licensesBindingSource[i];

                        if (license.IsChecked)
                        {
                            items[j] = license;
                            j++;
                        }
                    }

                    return items;
                }

                #endregion

                #region WRITE LOG MESSAGE

                /*
                 * write log message with icon
                 * */
                private void WriteLogMessage(string message, LogMessageIcon icon)
                {
                    // Touches LvLog directly, so callers on other threads must go through Invoke,
                    // as licMgr_Message does.
                    LogMessage logMessage = new LogMessage(message, icon);
                    // SortId is the item count before the add, so it grows by one with each
                    // message: 0, 1, 2 and so on.
                    logMessage.SortId = LvLog.Items.Count;
                    LvLog.Items.Add(logMessage);

                    // Column 2 is the Message column, which is widened to fit the longest text so
                    // far.
                    LvLog.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent); // resize message column width
                }

            #endregion

        #endregion

        #endregion
    }
}
