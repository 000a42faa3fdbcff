/*
 * Lets tests drive the real main window. The constructor sets the TC_* environment variables and a
 * fresh TWINCAT3DIR, then starts a watchdog. Helpers read and click private controls through
 * reflection and answer modal dialogs with polling WinForms timers. Register a dialog answer with
 * OnDialog before the action that opens the dialog, because a modal dialog blocks the caller until
 * it closes. Dispose closes the forms, deletes the tmc files written beside the executable, and
 * then fails the test if the watchdog had to close any dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Tc3LicReqGen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tc3LicReqGenLite.Tests
{
    // drives the program as a person does: main window, controls, dialogs; TwinCAT is the stand-in of stubs/
    public abstract class ProgramTest : IDisposable
    {
        public const string SystemId = "0d7a3f5c-1b2e-4c6d-9f8a-7b6c5d4e3f21";
        public const string VolumeSystemId = "7e1c2d3b-4a5f-4b6c-8d7e-9f0a1b2c3d4e";
        public const string MultiId = "{3EBB9639-5FF3-42B6-8847-5C16A9E3F5F0}";
        public const string SingleId = "{1A5C2B3E-0A6F-4E7E-9C43-2C1D4F5E6A7B}";

        // TF6100 can have several instances, 2 per instance in a response; TF6250 can't
        public const string Tmc = "<TcModuleClass><Licenses>" +
            "<License Instances=\"2\"><LicenseId>" + MultiId + "</LicenseId><OrderNo>TF6100</OrderNo><DisplayName>TC3 OPC UA</DisplayName></License>" +
            "<License><LicenseId>" + SingleId + "</LicenseId><OrderNo>TF6250</OrderNo><DisplayName>TC3 Modbus TCP</DisplayName></License>" +
            "</Licenses></TcModuleClass>";

        protected readonly string TwinCat3Dir;
        private readonly List<string> tmcFiles = new List<string>();
        private readonly List<Form> forms = new List<Form>();
        private readonly List<string> unanswered = new List<string>();
        /// <summary>
        /// static because the static OnDialog registers its timers here; Dispose disposes every
        /// timer in it.
        /// </summary>
        private static readonly List<System.Windows.Forms.Timer> answers = new List<System.Windows.Forms.Timer>();
        private readonly System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer();

        protected ProgramTest()
        {
            // these variables are process-wide, so tests must run one at a time, as the assembly
            // attribute above the namespace makes them.
            Environment.SetEnvironmentVariable("TC_SYSTEMID", SystemId);
            Environment.SetEnvironmentVariable("TC_PLATFORMID", "50");
            Environment.SetEnvironmentVariable("TC_VOLUMESYSTEMID", VolumeSystemId);
            Environment.SetEnvironmentVariable("TC_VOLUMENO", "7");
            // each test gets its own random temp folder with Target/License inside it, exported as
            // TWINCAT3DIR.
            TwinCat3Dir = NewFolder();
            Directory.CreateDirectory(Path.Combine(TwinCat3Dir, "Target", "License"));
            Environment.SetEnvironmentVariable("TWINCAT3DIR", TwinCat3Dir);

            // a dialog that no test answers is closed and fails the test, instead of waiting forever
            watchdog.Interval = 20000;
            watchdog.Tick += (sender, e) =>
            {
                // the modal forms are copied with ToList first, since closing a form removes it
                // from OpenForms while it is being enumerated.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // the titles are kept so that Dispose can fail the test with them after
                    // cleanup.
                    unanswered.Add(dialog.Text);
                    dialog.Close();
                }
            };
            watchdog.Start();
        }

        public void Dispose()
        {
            // the watchdog stops first, so it cannot close dialogs during teardown.
            watchdog.Dispose();
            answers.ForEach(timer => timer.Dispose());
            foreach (Form form in forms) form.Close();
            foreach (string file in tmcFiles) File.Delete(file);
            // the assertion comes last so that the forms and files are cleaned up even when it
            // fails.
            Assert.Empty(unanswered);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string NewFile(string name, string content)
        {
            string path = Path.Combine(NewFolder(), name);
            File.WriteAllText(path, content);
            return path;
        }

        // the program reads the *.tmc files beside its executable
        protected void PutTmc(string name, string content)
        {
            // each path is recorded so that Dispose deletes the file again.
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), name);
            File.WriteAllText(path, content);
            tmcFiles.Add(path);
        }

        protected MainForm Start()
        {
            MainForm form = new MainForm();
            forms.Add(form);
            form.Show();
            // pumps pending messages so the form finishes showing before the test reads its
            // controls.
            Application.DoEvents();
            return form;
        }

        // answers the dialog with this title once the program shows it
        public static void OnDialog(string title, Action<Form> answer)
        {
            // a WinForms timer ticks on the UI thread, also inside a modal dialog's message loop,
            // so it can answer a dialog that blocks the code that opened it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            answers.Add(timer);
            timer.Tick += (sender, e) =>
            {
                // the title must match exactly, and a form that is not yet visible is skipped
                // until a later tick.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
                if (dialog == null) return;
                // disposing before the answer makes the answer run once, even if it opens another
                // dialog.
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        // picks a file in a file dialog or a folder in a folder browser
        public static void Choose(Form dialog, string path)
        {
            // the dialog's private owner field tells which picker it is. A file dialog takes the
            // typed path and a click on its open/save button. A folder browser takes SelectedPath
            // and closes on DialogResult OK.
            object owner = Field<object>(dialog, "owner");
            if (owner is FileDialog)
            {
                Field<ComboBox>(owner, "fileNameComboBox").Text = path;
                Field<Button>(owner, "openSaveButton").PerformClick();
            }
            else
            {
                ((FolderBrowserDialog)owner).SelectedPath = path;
                dialog.DialogResult = DialogResult.OK;
            }
        }

        public static void Click(Control parent, string text)
        {
            // searches only direct children; First throws if no button there has this text.
            parent.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        public static T Field<T>(object owner, string name)
        {
            // walks up the base types because GetField with NonPublic does not return private
            // fields declared in a base class.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static string Text(Control owner, string name)
        {
            return Field<Control>(owner, name).Text;
        }

        public static void SetText(Control owner, string name, string text)
        {
            Field<Control>(owner, name).Text = text;
        }

        public static void Menu(MainForm form, string name)
        {
            Field<ToolStripMenuItem>(form, name).PerformClick();
        }

        // log messages, as the log view lists them
        public static string[] Log(MainForm form)
        {
            // the message is the third column, SubItems index 2.
            return Field<ListView>(form, "LvLog").Items.Cast<ListViewItem>().Select(item => item.SubItems[2].Text).ToArray();
        }

        public static bool Logged(MainForm form, string text)
        {
            // a substring match, so part of a message is enough.
            return Log(form).Any(message => message.Contains(text));
        }

        public static void WaitFor(Func<bool> condition)
        {
            // polls up to 10 seconds, pumping messages every 20 ms so the program keeps working;
            // on timeout it returns silently, so the caller must assert the condition itself.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
