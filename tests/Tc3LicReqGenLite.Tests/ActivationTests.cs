/*
 * Drives MainForm's License Response activation end to end through its dialogs, using the helpers
 * of ProgramTest. Activate sets up answers for the activation dialog and, if requested, for the
 * restart question, then clicks the form's button. The tests check the file copied into the
 * TwinCAT3 License folder, the log entries, and whether the menu and tab control are enabled
 * again. The last test starts a validation on the license manager directly and closes the form to
 * check that the validation stops.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Tc3LicReqGen;
using Tc3LicReqGenLite.Helper;
using Xunit;

namespace Tc3LicReqGenLite.Tests
{
    public class ActivationTests : ProgramTest
    {
        /// <summary>
        /// Has platform level 50 and two licenses, one with 2 instances and one without an
        /// Instances element; the first test compares it character for character with the copied
        /// file.
        /// </summary>
        private const string Response = "<TcLicenseInfo><LicenseInfo><SystemId Level=\"50\">{" + SystemId + "}</SystemId><PurchaseOrder>PO-10</PurchaseOrder>" +
            "<License><LicenseId>" + MultiId + "</LicenseId><Name>TC3 OPC UA</Name><OrderNo>TF6100</OrderNo><Instances>2</Instances></License>" +
            "<License><LicenseId>" + SingleId + "</LicenseId><Name>TC3 Modbus TCP</Name><OrderNo>TF6250</OrderNo></License>" +
            "</LicenseInfo></TcLicenseInfo>";

        // Activate License Response with this file; the question to restart TwinCAT3 gets this answer
        private static void Activate(MainForm form, string path, string restart)
        {
            OnDialog("Activate License Response", dialog =>
            {
                SetText(dialog, "tbResponseFile", path);
                // The restart-question handler is set up inside the dialog handler, before
                // Activate is clicked, because the question comes up during activation; null sets
                // up none, for activations that must fail before asking.
                if (restart != null) OnDialog("TwinCAT3 License Request Generator", question => Click(question, restart));
                Click(dialog, "Activate");
            });
            Field<Button>(form, "btnActivateLicenseResponse").PerformClick();
        }

        private static bool Enabled(MainForm form)
        {
            // Both controls are disabled while a validation runs, so this counts as idle only when
            // both are enabled.
            return Field<Control>(form, "menuStrip1").Enabled && Field<Control>(form, "tabControl1").Enabled;
        }

        [Fact]
        public void ActivateCopiesResponseRestartsTwinCatAndReportsLicenses()
        {
            MainForm form = Start();
            string copy = Path.Combine(TwinCat3Dir, "Target", "License", "Response.tclrs");

            Activate(form, NewFile("Response.tclrs", Response), "OK");
            // The controls are disabled right after activation; WaitFor then blocks until the
            // validation has enabled them again.
            Assert.False(Enabled(form));
            WaitFor(() => Enabled(form));

            Assert.Equal(Response, File.ReadAllText(copy));
            // Index 0 is the newest entry, so read from the bottom up: the file is copied, a
            // restart is requested, run mode is reported, and then each license is checked.
            Assert.Equal(new[]
            {
                "License \"TC3 Modbus TCP\" (TF6250) is not valid!",
                "License \"TC3 OPC UA\" (TF6100) is not valid!",
                "TwinCAT3 system is in run mode.",
                "TwinCAT3 system restart requested.",
                string.Format("Copied license response file to \"{0}\".", copy)
            }, Log(form).Take(5));
        }

        [Fact]
        public void CancelOnRestartLogsThatRestartIsNeeded()
        {
            MainForm form = Start();

            Activate(form, NewFile("Response.tclrs", Response), "Cancel");

            // After Cancel no restart takes place, and the controls are enabled at once instead of
            // waiting for a validation.
            Assert.Equal("A TwinCAT system restart has to be performed to activate and validate the licenses.", Log(form)[0]);
            Assert.True(Enabled(form));
        }

        [Fact]
        public void EmptyPathOrNoXmlLogsAndEnablesControls()
        {
            MainForm form = Start();
            bool stayedOpen = false;

            OnDialog("Activate License Response", dialog =>
            {
                Click(dialog, "Activate");
                // With an empty path, Activate logs a warning and leaves the dialog open; this is
                // recorded before Cancel closes it.
                stayedOpen = dialog.Visible;
                Click(dialog, "Cancel");
            });
            Field<Button>(form, "btnActivateLicenseResponse").PerformClick();

            Assert.True(stayedOpen);
            Assert.Equal("TextBox \"License Response File\" must not be empty.", Log(form)[0]);
            Assert.True(Enabled(form));

            string noXml = NewFile("Response.tclrs", "no xml");
            Activate(form, noXml, null);

            Assert.Equal(string.Format("Reading license response file \"{0}\" failed!", noXml), Log(form)[0]);
            // A file that is not XML is not copied, so the License folder stays empty.
            Assert.Empty(Directory.GetFiles(Path.Combine(TwinCat3Dir, "Target", "License")));
            Assert.True(Enabled(form));
        }

        [Fact]
        public void ClosingWindowEndsRunningValidation()
        {
            MainForm form = Start();
            Tc3LicenseManager manager = Field<Tc3LicenseManager>(form, "licMgr");
            List<string> messages = new List<string>();
            bool finished = false;
            manager.Message += (sender, e) => messages.Add(e.Message);
            manager.ValidationFinished += (sender, e) => finished = true;
            XmlDocument response = new XmlDocument();
            response.LoadXml(Response);

            manager.RestartValidation(new[] { response });
            form.Close();
            // Gives a validation that kept running time to raise its messages or
            // ValidationFinished; the asserts expect neither.
            Thread.Sleep(1500);

            Assert.False(finished);
            Assert.DoesNotContain("TwinCAT3 system is in run mode.", messages);
        }
    }
}
