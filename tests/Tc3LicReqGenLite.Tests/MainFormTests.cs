/*
 * Tests MainForm through its private controls, found by name with Field, so renaming a control
 * breaks these tests. They cover system data and .tmc licenses shown at start, reloading both,
 * ticking licenses into the selection, saving a request into a chosen folder, importing request
 * and response files, the About box, the log view, and a start without TcAdsDll. Dialogs are
 * answered by handlers set up before the click or menu command that opens them. Rows are Salmon
 * while unticked and LightGreen once ticked, which AssertImported checks after an import together
 * with the fields and the selection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Tc3LicReqGen;
using Tc3LicReqGenLite.Enums;
using Tc3LicReqGenLite.Helper;
using Tc3LicReqGenLite.Model;
using Xunit;

namespace Tc3LicReqGenLite.Tests
{
    public class MainFormTests : ProgramTest
    {
        // a request or response file of the two licenses of the .tmc
        private static string LicenseFile(string instances)
        {
            // Platform level 60 and the Volume System ID; only TF6100 carries an Instances value,
            // and TF6250 has none.
            return "<TcLicenseInfo><LicenseInfo><SystemId Level=\"60\">{" + VolumeSystemId + "}</SystemId>" +
                   "<PurchaseOrder>PO-8</PurchaseOrder><CustomOrder>C8</CustomOrder><CustomComment>note</CustomComment>" +
                   "<License><LicenseId>" + MultiId + "</LicenseId><Name>TC3 OPC UA</Name><OrderNo>TF6100</OrderNo><Instances>" + instances + "</Instances></License>" +
                   "<License><LicenseId>" + SingleId + "</LicenseId><Name>TC3 Modbus TCP</Name><OrderNo>TF6250</OrderNo></License>" +
                   "</LicenseInfo></TcLicenseInfo>";
        }

        private static DataGridView Licenses(MainForm form)
        {
            return Field<DataGridView>(form, "dgwLicenses");
        }

        private static BindingSource Selected(MainForm form)
        {
            return Field<BindingSource>(form, "selectedLicensesBindingSource");
        }

        // ticks or unticks the check box of a row as a click does
        private static void Tick(MainForm form, int row, bool check)
        {
            DataGridView grid = Licenses(form);
            // Column 0 is the check box; making it the current cell first lets the value change
            // pass through the grid as a click's would.
            grid.CurrentCell = grid.Rows[row].Cells[0];
            grid.CurrentCell.Value = check;
        }

        // Save License Request into a new folder chosen in the folder browser
        private static string Save(MainForm form)
        {
            // A fresh folder, so the saved request is the only file in it.
            string folder = NewFolder();
            // The folder answer is set up before the click because the browser comes up during
            // saving.
            OnDialog("Browse For Folder", dialog => Choose(dialog, folder));
            Field<Button>(form, "btnSaveLicenseRequest").PerformClick();
            return folder;
        }

        private static void Import(MainForm form, string menu, string title, string path)
        {
            OnDialog(title, dialog => Choose(dialog, path));
            Menu(form, menu);
        }

        private static string Read(XmlDocument document, string path)
        {
            return document.SelectSingleNode("TcLicenseInfo/LicenseInfo/" + path).InnerText;
        }

        private static void AssertImported(MainForm form, string instances)
        {
            // The file's System ID ends up in tbSystemId in upper case, next to purchase order,
            // level and customer data.
            Assert.Equal(new[] { "PO-8", "60", VolumeSystemId.ToUpper(), "C8", "note" },
                         new[] { "tbPurchaseOrder", "tbPlatformId", "tbSystemId", "tbCustomerId", "tbCustomerComment" }.Select(name => Text(form, name)));
            // A license without instances shows "-", so the selection reads "TF6250 -".
            Assert.Equal(new[] { "TF6100 " + instances, "TF6250 -" }, Selected(form).Cast<Tc3License>().Select(l => l.OrderNo + " " + l.Instances));
            Assert.All(Licenses(form).Rows.Cast<DataGridViewRow>(), row => Assert.Equal(Color.LightGreen, row.DefaultCellStyle.BackColor));
        }

        [Fact]
        public void StartShowsSystemDataAndTmcLicenses()
        {
            PutTmc("Licenses.tmc", Tmc);

            MainForm form = Start();

            // The System ID and Volume System ID are shown in upper case, and the volume number is
            // 7.
            Assert.Equal(SystemId.ToUpper(), Text(form, "tbSystemId"));
            Assert.Equal("50", Text(form, "tbPlatformId"));
            Assert.Equal(VolumeSystemId.ToUpper(), Text(form, "tbVolumeSystemId"));
            Assert.Equal("7", Text(form, "tbVolumeNo"));

            DataGridView grid = Licenses(form);
            Assert.Equal(2, grid.Rows.Count);
            // Before any edit, the multi-instance TF6100 shows "0" in the Inst. column, and the
            // single-instance TF6250 in row 1 shows "-".
            Assert.Equal(new object[] { "0", "TF6100", "TC3 OPC UA" }, new[] { 1, 2, 3 }.Select(i => grid.Rows[0].Cells[i].Value));
            Assert.Equal("-", grid.Rows[1].Cells[1].Value);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), row => Assert.Equal(Color.Salmon, row.DefaultCellStyle.BackColor));
            Assert.Contains(string.Format("TwinCAT3 location: \"{0}\".", TwinCat3Dir), Log(form));
        }

        [Fact]
        public void LoadSystemDataRereadsAndLogsFailure()
        {
            MainForm form = Start();

            // The reread shows 90, so in these tests the platform level follows TC_PLATFORMID.
            Environment.SetEnvironmentVariable("TC_PLATFORMID", "90");
            Menu(form, "loadSystemDataToolStripMenuItem");
            Assert.Equal("90", Text(form, "tbPlatformId"));

            // Without TC_SYSTEMID the reread fails, and the form clears both the System ID and the
            // platform level rather than keeping old values.
            Environment.SetEnvironmentVariable("TC_SYSTEMID", null);
            Menu(form, "loadSystemDataToolStripMenuItem");
            Assert.Equal("", Text(form, "tbSystemId"));
            Assert.Equal("", Text(form, "tbPlatformId"));
            Assert.StartsWith("Reading sytem information from license server failed!", Log(form)[0]);
        }

        [Fact]
        public void LoadLicenseDataRereadsTmcFilesAndLogsBrokenOne()
        {
            MainForm form = Start();
            // No .tmc exists yet, so the grid is empty; files put afterwards appear only after the
            // reload below.
            Assert.Equal(0, Licenses(form).Rows.Count);

            PutTmc("Licenses.tmc", Tmc);
            PutTmc("Broken.tmc", Tmc.Replace("<License>", "<License Instances=\"x\">")); // fails at its second license
            Menu(form, "loadLicenseDataToolStripMenuItem");

            // Two rows result even with the broken file present, which is only reported in the
            // log.
            Assert.Equal(2, Licenses(form).Rows.Count);
            Assert.Contains(Log(form), message => message.EndsWith("Broken.tmc\" was not parsed successfully."));
        }

        [Fact]
        public void TickingLicenseMovesItToSelectedLicenses()
        {
            PutTmc("Licenses.tmc", Tmc);
            MainForm form = Start();
            DataGridView grid = Licenses(form);

            Tick(form, 0, true);
            Assert.Equal(Color.LightGreen, grid.Rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(new[] { "TF6100" }, Selected(form).Cast<Tc3License>().Select(l => l.OrderNo));

            Tick(form, 0, false);
            Assert.Equal(Color.Salmon, grid.Rows[0].DefaultCellStyle.BackColor);
            Assert.Empty(Selected(form));

            // Inst. is edited on entering it, only where a license can have several instances
            grid.CurrentCell = grid.Rows[0].Cells[1];
            Assert.True(grid.IsCurrentCellInEditMode);
            grid.CurrentCell = grid.Rows[1].Cells[1];
            Assert.False(grid.IsCurrentCellInEditMode);
        }

        [Fact]
        public void VolumeSystemIdShowsFieldsAndGoesIntoRequest()
        {
            MainForm form = Start();
            CheckBox volume = Field<CheckBox>(form, "checkBoxVolumeSystemId");

            // Checking the box makes the volume fields visible; unchecking at the end hides them
            // again.
            volume.Checked = true;
            Assert.True(Field<Control>(form, "tbVolumeNo").Visible);

            SetText(form, "tbPurchaseOrder", "4711");
            XmlDocument request = new XmlDocument();
            // With purchase order 4711 and no customer ID, the file is named TLR_BI_4711.tclrq.
            request.Load(Path.Combine(Save(form), "TLR_BI_4711.tclrq"));
            // With the box checked, the request's SystemId is the Volume System ID, not the System
            // ID.
            Assert.Equal("{" + VolumeSystemId.ToUpper() + "}", Read(request, "SystemId"));

            // an empty Volume System ID logs a warning and writes nothing
            SetText(form, "tbVolumeSystemId", "");
            Field<Button>(form, "btnSaveLicenseRequest").PerformClick();
            Assert.Equal("TextBox \"Volume System ID\" must not be empty.", Log(form)[0]);

            volume.Checked = false;
            Assert.False(Field<Control>(form, "tbVolumeNo").Visible);
        }

        [Fact]
        public void SaveLicenseRequestWritesFileIntoChosenFolder()
        {
            PutTmc("Licenses.tmc", Tmc);
            MainForm form = Start();
            Tick(form, 0, true);
            // Instances typed for the ticked TF6100 row.
            Licenses(form).Rows[0].Cells[1].Value = "3";
            SetText(form, "tbPurchaseOrder", "4711");
            SetText(form, "tbCustomerId", "C1");

            XmlDocument request = new XmlDocument();
            // Purchase order 4711 and customer ID C1 give the name TLR_BI_4711_CI_C1.tclrq.
            request.Load(Path.Combine(Save(form), "TLR_BI_4711_CI_C1.tclrq"));

            Assert.Equal("{" + SystemId.ToUpper() + "}", Read(request, "SystemId"));
            Assert.Equal("50", request.SelectSingleNode("TcLicenseInfo/LicenseInfo/SystemId/@Level").Value);
            Assert.Equal(new[] { "4711", "C1" }, new[] { Read(request, "PurchaseOrder"), Read(request, "CustomOrder") });
            // Only the ticked TF6100 is written, with ID and 3 instances; the unticked TF6250 is
            // left out.
            Assert.Equal(new[] { MultiId + "3" }, request.SelectNodes("TcLicenseInfo/LicenseInfo/License").Cast<XmlNode>().Select(n => n["LicenseId"].InnerText + n["Instances"].InnerText));
            // Saving leaves the menu enabled again.
            Assert.True(Field<Control>(form, "menuStrip1").Enabled);
        }

        [Fact]
        public void EmptyPurchaseOrderLogsWarningAndWritesNothing()
        {
            MainForm form = Start();

            // no folder browser is answered: one that opened would fail the test
            Field<Button>(form, "btnSaveLicenseRequest").PerformClick();

            // The warning is logged before any dialog, and the menu stays enabled.
            Assert.Equal("TextBox \"Purchase Order\" must not be empty.", Log(form)[0]);
            Assert.True(Field<Control>(form, "menuStrip1").Enabled);
        }

        [Fact]
        public void ImportRequestFileFillsFieldsAndTicksLicenses()
        {
            PutTmc("Licenses.tmc", Tmc);
            MainForm form = Start();

            Import(form, "importLicenseRequestFileToolStripMenuItem", "License request file import", NewFile("Request.tclrq", LicenseFile("3")));

            AssertImported(form, "3");
            Assert.Equal("Importing license request file finished.", Log(form)[0]);

            // Closing the file dialog without choosing a file leaves the earlier import untouched.
            OnDialog("License request file import", dialog => dialog.Close());
            Menu(form, "importLicenseRequestFileToolStripMenuItem");
            AssertImported(form, "3");
        }

        [Fact]
        public void ImportsTakeEmptyCustomerIdAndComment()
        {
            PutTmc("Licenses.tmc", Tmc);
            MainForm form = Start();
            // Removing "C8" and "note" leaves empty CustomOrder and CustomComment elements, which
            // both imports accept.
            string file = LicenseFile("6").Replace("C8", "").Replace("note", "");

            Import(form, "importLicenseRequestFileToolStripMenuItem", "License request file import", NewFile("Request.tclrq", file));
            Assert.Equal("Importing license request file finished.", Log(form)[0]);
            Import(form, "importLicenseResponseFileToolStripMenuItem", "License response file import", NewFile("Response.tclrs", file));
            Assert.Equal("Importing license response file finished!", Log(form)[0]);
        }

        [Fact]
        public void BrokenRequestFileLogsFailureAndUnticksAll()
        {
            PutTmc("Licenses.tmc", Tmc);
            MainForm form = Start();
            Tick(form, 0, true);

            // A document without LicenseInfo makes the import fail.
            Import(form, "importLicenseRequestFileToolStripMenuItem", "License request file import", NewFile("Request.tclrq", "<TcLicenseInfo />"));

            Assert.Equal("Importing license request file failed!", Log(form)[0]);
            // The failed import unticks the row that was ticked before.
            Assert.Empty(Selected(form));
            Assert.Equal(Color.Salmon, Licenses(form).Rows[0].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void ImportResponseFileDividesInstancesByInstanceBase()
        {
            PutTmc("Licenses.tmc", Tmc);
            MainForm form = Start();

            // The response holds 6 instances and the selection shows 3, so the TF6100 instances in
            // the response are divided by 2.
            Import(form, "importLicenseResponseFileToolStripMenuItem", "License response file import", NewFile("Response.tclrs", LicenseFile("6")));

            AssertImported(form, "3");
            Assert.Equal("Importing license response file finished!", Log(form)[0]);
        }

        [Fact]
        public void HelpAboutShowsProductAndVersion()
        {
            MainForm form = Start();
            string[] shown = null;

            OnDialog("About", dialog =>
            {
                shown = new[] { Text(dialog, "lblProductName"), Text(dialog, "lblVersion") };
                Click(dialog, "OK");
            });
            Menu(form, "aboutToolStripMenuItem");

            Assert.Equal(new[] { "TwinCAT 3 License Request Generator (Lite)", "Version 1.0.0.0" }, shown);
            Assert.True(Field<Control>(form, "menuStrip1").Enabled);
        }

        [Fact]
        public void LogListsIconTimeAndTextNewestFirst()
        {
            // Without TWINCAT3DIR the TwinCAT3 location cannot be loaded, and the start logs a
            // warning.
            Environment.SetEnvironmentVariable("TWINCAT3DIR", null);
            MainForm form = Start();
            ListView log = Field<ListView>(form, "LvLog");

            ListViewItem newest = log.Items[0];
            Assert.Equal("Failed to load TwinCAT3 location!", newest.SubItems[2].Text);
            Assert.Equal((int)LogMessageIcon.Warning, newest.ImageIndex);
            // The time column is written with the "G" format and parsed back in the same culture;
            // it must lie within the last minute.
            Assert.InRange(DateTime.Parse(newest.SubItems[1].Text), DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal("Reading sytem information from license server finished.", log.Items[log.Items.Count - 1].SubItems[2].Text);
            // The items are ordered by descending SortId, which is why index 0 is the newest
            // message throughout these tests.
            Assert.Equal(log.Items.Cast<LogMessage>().Select(m => m.SortId).OrderByDescending(id => id), log.Items.Cast<LogMessage>().Select(m => m.SortId));
        }

        [Fact]
        public void StartWithoutTcAdsDllShowsMissingBoxAndCloses()
        {
            // the program's folder without libTcAdsDll.so, in an application domain of its own
            string folder = NewFolder();
            // Every file next to the assembly is copied except .so files, so the copy lacks the
            // native library.
            string bin = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            foreach (string file in Directory.GetFiles(bin).Where(f => !f.EndsWith(".so")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            // A separate application domain based in the copied folder makes the program look up
            // TcAdsDll there.
            AppDomain domain = AppDomain.CreateDomain("NoTcAdsDll", null, new AppDomainSetup { ApplicationBase = folder });

            try
            {
                // Returns a proxy, so Run executes inside the other domain and only strings cross
                // back.
                StartInDomain start = (StartInDomain)domain.CreateInstanceAndUnwrap(typeof(StartInDomain).Assembly.FullName, typeof(StartInDomain).FullName);
                Assert.Equal(new[] { "False", "Missing TcAdsDll.dll!\nApplication will be closed!", "True" }, start.Run());
            }
            finally
            {
                // Unloading in finally releases the domain and its assemblies even when the assert
                // fails.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Derives from MarshalByRefObject so that it is used through a proxy across the
        /// application domain boundary.
        /// </summary>
        public class StartInDomain : MarshalByRefObject
        {
            // TcAdsDll found, the box shown, the window closed
            public string[] Run()
            {
                string box = null;
                // Set up before the form is created, because the message box comes up during
                // start.
                OnDialog("TwinCAT3 License Generator", dialog =>
                {
                    // Reads the message box's private text field by name.
                    box = Field<string>(dialog, "msgbox_text");
                    Click(dialog, "OK");
                });
                MainForm form = new MainForm();
                form.Show();
                // Processes pending window messages so the box and the closing of the form can
                // take place before the checks.
                Application.DoEvents();
                // Expects "False" from the DLL check and "True" from IsDisposed, meaning the form
                // closed itself.
                return new[] { SystemInfo.TwinCAT3_TcAdsDll_Exists().ToString(), box, form.IsDisposed.ToString() };
            }
        }
    }
}
