/*
 * Drives the administrator window end to end. Each test writes a targets file or settings in a
 * fresh run folder, opens FormMain, clicks one button and lets a DialogScript fill, confirm or
 * answer the dialogs that open; it then checks the list view and the XML that was written.
 * Controls are reached through their form field names, so renaming a field breaks these tests.
 * SetUp creates the run folder, and TearDown closes the window and deletes that folder, so no test
 * sees another's files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;
using sf220pxa;

namespace sf220px.Tests
{
    [TestFixture]
    public class AdminToolTests
    {
        string root;
        string work;
        /// <summary>
        /// Set by OpenMain; TearDown closes and disposes it only when a test has opened a window.
        /// </summary>
        FormMain main;

        [SetUp]
        public void SetUp()
        {
            root = TestSupport.NewRun(out work);
        }

        [TearDown]
        public void TearDown()
        {
            if (main != null)
            {
                main.Close();
                main.Dispose();
                main = null;
            }
            // Deletes the run folder made in SetUp and everything in it.
            Directory.Delete(root, true);
        }

        void OpenMain()
        {
            main = new FormMain();
            main.Show();
            // DoEvents lets the new window handle its pending show and load messages before the
            // test reads its controls.
            Application.DoEvents();
        }

        /// <summary>
        /// Looked up on every use, because each OpenMain creates a new FormMain with its own list
        /// view.
        /// </summary>
        ListView List { get { return TestSupport.Field<ListView>(main, "lvTarget"); } }

        static T Control<T>(Form form, string name)
        {
            return TestSupport.Field<T>(form, name);
        }

        static void Click(Form form, string name)
        {
            Control<Button>(form, name).PerformClick();
        }

        /// <summary>Clicks a button of the main window and runs the script in the dialogs it opens.</summary>
        TestSupport.DialogScript Run(string button, TestSupport.DialogScript script)
        {
            // Done is asserted while the script is still live, so a scripted step that was never
            // reached fails the test here. The script is disposed on leaving, but its Messages
            // stay readable for later asserts.
            using (script)
            {
                Click(main, button);
                Assert.IsTrue(script.Done, "dialog script not finished");
            }
            return script;
        }

        static string TargetValue(string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(TestSupport.TargetsPath);
            // SelectSingleNode returns the first match, so with several targets this reads the
            // first TargetInfo's child; null means the child is absent.
            XmlNode node = doc.DocumentElement.SelectSingleNode("TargetInfo/" + key);
            return node == null ? null : node.InnerText;
        }

        [Test]
        public void Start_ListsRegisteredFoldersAndCreatesAMissingTargetsFile()
        {
            // Starting without a targets file checks that opening the window creates one with an
            // empty sf220pxInfo root.
            File.Delete(TestSupport.TargetsPath);
            OpenMain();
            Assert.AreEqual(0, List.Items.Count);
            XmlDocument doc = new XmlDocument();
            doc.Load(TestSupport.TargetsPath);
            Assert.AreEqual("sf220pxInfo", doc.DocumentElement.Name);
            // Closed before the file is rewritten, so the second OpenMain reads the three targets
            // at startup.
            main.Close();

            TestSupport.WriteTargets(TestSupport.Target("/scan/a", "/share/a", "pw", 3, 5),
                                     TestSupport.Target("/scan/b", "/share/b", "pw", 3, 5),
                                     TestSupport.Target("/scan/c", "", "pw", 3, 5));
            OpenMain();
            Assert.AreEqual(3, List.Items.Count);
            // Rows follow file order: SubItems[0] is the watched folder and SubItems[1] the
            // destination, which shows "" for the target saved without one.
            Assert.AreEqual("/scan/b", List.Items[1].SubItems[0].Text);
            Assert.AreEqual("/share/b", List.Items[1].SubItems[1].Text);
            Assert.AreEqual("", List.Items[2].SubItems[1].Text);
        }

        [Test]
        public void Register_WritesEncryptedSettingThatTheServiceDecryptsAndUses()
        {
            string watch = Path.Combine(root, "in"), dest = Path.Combine(root, "out");
            Directory.CreateDirectory(watch);
            Directory.CreateDirectory(dest);
            TestSupport.WriteTargets();
            OpenMain();

            // The On handler fills and submits the edit dialog; Answer(Yes) then confirms the
            // prompt that the OK click raises.
            Run("btnNew", new TestSupport.DialogScript().On<FormEditData>(f =>
            {
                Control<TextBox>(f, "txtTargetFolder").Text = watch;
                Control<TextBox>(f, "txtPath").Text = dest;
                Control<TextBox>(f, "txtUser").Text = "user1";
                Control<MaskedTextBox>(f, "mtxtPassword").Text = "secret";
                Control<TextBox>(f, "txtRetry").Text = "3";
                Control<TextBox>(f, "txtInterval").Text = "5";
                Click(f, "btnOK");
            }).Answer(DialogResult.Yes));

            Assert.AreEqual(watch, List.Items[0].Text);
            Assert.AreEqual(dest, TargetValue("path"));
            Assert.AreEqual("3", TargetValue("retry"));
            Assert.AreEqual("5", TargetValue("interval"));
            // The stored password must not be the typed text, yet the service run below must still
            // be able to use the setting.
            Assert.AreNotEqual("secret", TargetValue("password"));

            sf220pxs.sf220pxs service = new sf220pxs.sf220pxs();
            TestSupport.StartService(service);
            try
            {
                File.WriteAllText(Path.Combine(watch, "new.txt"), "new");
                // A file created in the watched folder reaching dest shows that the service reads
                // and uses the setting the window wrote.
                Assert.IsTrue(TestSupport.WaitFor(() => File.Exists(Path.Combine(dest, "new.txt")), 30));
            }
            finally
            {
                // Stopped in finally, so a failed wait does not leave the service's monitors
                // running into TearDown.
                TestSupport.StopService(service);
            }
        }

        [Test]
        public void Register_IsRefusedWhenHundredFoldersAreRegistered()
        {
            // One hundred targets, "/scan/0" to "/scan/99", fill the list. Clicking New then only
            // shows a failure message, answered with OK; no edit dialog is scripted, so opening
            // one would leave the script unfinished.
            string[] targets = new string[100];
            for (int i = 0; i < targets.Length; i++)
            {
                targets[i] = TestSupport.Target("/scan/" + i, "/share", "pw", 3, 5);
            }
            TestSupport.WriteTargets(targets);
            OpenMain();

            TestSupport.DialogScript script = Run("btnNew", new TestSupport.DialogScript().Answer(DialogResult.OK));

            StringAssert.Contains("監視設定情報の登録に失敗しました。", script.Messages[0]);
        }

        [Test]
        public void Edit_ShowsSavedValuesAndWritesChangesAfterConfirmation()
        {
            TestSupport.WriteTargets(TestSupport.Target("/scan/a", "/share/a", "secret", 3, 5));
            OpenMain();
            List.Items[0].Selected = true;
            bool enabledBeforeChange = true;

            Run("btnEdit", new TestSupport.DialogScript().On<FormEditData>(f =>
            {
                Assert.AreEqual("/scan/a", Control<TextBox>(f, "txtTargetFolder").Text);
                Assert.AreEqual("/share/a", Control<TextBox>(f, "txtPath").Text);
                Assert.AreEqual("secret", Control<MaskedTextBox>(f, "mtxtPassword").Text);
                // Read before any field changes, so it records the OK button's initial state. The
                // retry edit to 4 must enable the button, since the saved "4" below requires the
                // click to go through.
                enabledBeforeChange = Control<Button>(f, "btnOK").Enabled;
                Control<TextBox>(f, "txtRetry").Text = "4";
                Click(f, "btnOK");
            }).Answer(DialogResult.Yes));

            Assert.IsFalse(enabledBeforeChange);
            Assert.AreEqual("4", TargetValue("retry"));
        }

        [Test]
        public void Edit_RejectsInvalidInputWith2001001AndKeepsDialogOpen()
        {
            TestSupport.WriteTargets(TestSupport.Target("/scan/a", "/share/a", "secret", 3, 5));
            // Snapshot of the targets file; the last assert compares against it to show that no
            // rejected case wrote anything.
            string before = File.ReadAllText(TestSupport.TargetsPath);
            OpenMain();
            List.Items[0].Selected = true;
            // path, user, password, retry, interval
            string[][] cases = {
                new string[] { "", "user1", "secret", "3", "5" },
                new string[] { @"\\server\share", "user1", "", "3", "5" },
                new string[] { "/share/a", "user1", "secret", "10", "5" },
                new string[] { "/share/a", "user1", "secret", "3", "1000" },
                new string[] { "/share/a", "user1", "secret", "x", "5" },
                new string[] { @"\\server\share", "ユーザー", "secret", "3", "5" },
                new string[] { @"\\server\share", "user1", "ｓｅｃｒｅｔ", "3", "5" },
            };
            // Seven invalid rows: an empty path, an empty password for a UNC path, retry 10,
            // interval 1000, a non-numeric retry, a non-ASCII user and a full-width password. Each
            // row queues the dialog handler, a Yes for the confirmation and an OK for the error
            // message, so messages alternate between confirmation and error.
            TestSupport.DialogScript script = new TestSupport.DialogScript();
            bool stayedOpen = true;
            foreach (string[] values in cases)
            {
                // foreach gives each pass its own values variable, so each queued handler fills in
                // its own row rather than the last one.
                script.On<FormEditData>(f =>
                {
                    Control<TextBox>(f, "txtPath").Text = values[0];
                    Control<TextBox>(f, "txtUser").Text = values[1];
                    Control<MaskedTextBox>(f, "mtxtPassword").Text = values[2];
                    Control<TextBox>(f, "txtRetry").Text = values[3];
                    Control<TextBox>(f, "txtInterval").Text = values[4];
                    Click(f, "btnOK");
                }).Answer(DialogResult.Yes).Answer(DialogResult.OK);
            }
            // After the seventh error the dialog must still be visible; this last handler records
            // that and cancels, so Run can finish.
            script.On<FormEditData>(f =>
            {
                stayedOpen = f.Visible;
                Click(f, "btnCancel");
            });

            Run("btnEdit", script);

            Assert.IsTrue(stayedOpen);
            // Two messages per case gives 7 × 2 = 14. The errors sit at odd indexes 1, 3 … 13, and
            // i / 2 maps index 13 to case 6 in the failure text.
            Assert.AreEqual(cases.Length * 2, script.Messages.Count);
            for (int i = 1; i < script.Messages.Count; i += 2)
            {
                Assert.AreEqual("入力情報が不正です。入力情報の確認を行ってください。(2001001)", script.Messages[i], "case " + i / 2);
            }
            Assert.AreEqual(before, File.ReadAllText(TestSupport.TargetsPath));
        }

        [Test]
        public void Delete_RemovesSelectedSettingAfterConfirmation()
        {
            TestSupport.WriteTargets(TestSupport.Target("/scan/a", "/share/a", "pw", 3, 5),
                                     TestSupport.Target("/scan/b", "/share/b", "pw", 3, 5));
            OpenMain();
            List.Items[0].Selected = true;

            Run("btnDelete", new TestSupport.DialogScript().Answer(DialogResult.Yes));

            Assert.AreEqual(1, List.Items.Count);
            Assert.AreEqual("/scan/b", List.Items[0].Text);
            // Checking the raw file text shows the whole /scan/a entry left the file, not just its
            // list row.
            StringAssert.DoesNotContain("/scan/a", File.ReadAllText(TestSupport.TargetsPath));
        }

        [Test]
        public void Option_RejectsEmptyFolderThenWritesNewWorkFolder()
        {
            TestSupport.WriteTargets();
            OpenMain();
            string shown = null;
            string newWork = Path.Combine(root, "work2");

            // Script order: the first dialog pass clears the folder and submits, Yes confirms and
            // OK dismisses the error. The second pass enters newWork and submits, and Yes confirms
            // the save.
            TestSupport.DialogScript script = Run("btnOption", new TestSupport.DialogScript().On<FormEditOption>(f =>
            {
                shown = Control<TextBox>(f, "txtTargetFolder").Text;
                Control<TextBox>(f, "txtTargetFolder").Text = "";
                Click(f, "btnOK");
            }).Answer(DialogResult.Yes).Answer(DialogResult.OK).On<FormEditOption>(f =>
            {
                Control<TextBox>(f, "txtTargetFolder").Text = newWork;
                Click(f, "btnOK");
            }).Answer(DialogResult.Yes));

            // shown is the folder read when the dialog first opened, which is the work folder that
            // NewRun set up; Messages[1] is the error that follows the first confirmation.
            Assert.AreEqual(work, shown);
            StringAssert.Contains("(2001001)", script.Messages[1]);
            XmlDocument sfts = new XmlDocument();
            sfts.Load(TestSupport.SftsPath);
            // The element indexer returns the first child element with that name under the sfts
            // root.
            Assert.AreEqual(newWork, sfts.DocumentElement["Target.Folder.Settings"].InnerText);
        }

        [Test]
        public void Option_WithEmptyWorkFolderSetting_ShowsItEmptyAndWritesNewFolder()
        {
            // An empty work-folder setting must show as an empty box and still accept a new
            // folder. The single message is the save confirmation, which means no error was
            // raised.
            TestSupport.WriteSettings("", "5,86");
            TestSupport.WriteTargets();
            OpenMain();
            string shown = null;
            string newWork = Path.Combine(root, "work2");

            TestSupport.DialogScript script = Run("btnOption", new TestSupport.DialogScript().On<FormEditOption>(f =>
            {
                shown = Control<TextBox>(f, "txtTargetFolder").Text;
                Control<TextBox>(f, "txtTargetFolder").Text = newWork;
                Click(f, "btnOK");
            }).Answer(DialogResult.Yes));

            Assert.AreEqual("", shown);
            Assert.AreEqual(1, script.Messages.Count);
            XmlDocument sfts = new XmlDocument();
            sfts.Load(TestSupport.SftsPath);
            Assert.AreEqual(newWork, sfts.DocumentElement["Target.Folder.Settings"].InnerText);
        }

        [Test]
        public void Version_ShowsProductVersionAndCopyrightAndClosesOnOK()
        {
            TestSupport.WriteTargets();
            OpenMain();
            string text = null;

            Run("btnVersion", new TestSupport.DialogScript().On<FormVersionInfo>(f =>
            {
                text = Control<Label>(f, "lblProductNameValue").Text + "|" +
                       Control<Label>(f, "lblProductVersionValue").Text + "|" +
                       Control<Label>(f, "lblCopyrightValue").Text;
                Click(f, "btnOK");
            }));

            StringAssert.StartsWith("ScanFront Transfer Service Administrator|1.0.0.0|Copyright", text);
        }
    }
}
