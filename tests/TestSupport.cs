/*
 * Provides the shared setup and checks for the tests. Settings and target files are written at
 * fixed paths beside the test exe. Event log files are read and cleared under EventLogFolder's
 * Application subfolder. The service's non-public OnStart and OnStop are run through reflection.
 * DialogScript uses a Windows Forms timer that fires while the test thread waits in a modal
 * dialog, and it acts on whichever open form is on top.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace sf220px.Tests
{
    /// <summary>
    /// Settings files beside the test exe, the event log written to files, the service's start and
    /// stop, and a script that answers the modal dialogs of the admin tool.
    /// </summary>
    static class TestSupport
    {
        public static readonly string AppPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        public static readonly string EventLogFolder = Path.Combine(AppPath, "eventlog");
        public static string SftsPath { get { return Path.Combine(AppPath, "sfts.xml"); } }
        public static string TargetsPath { get { return Path.Combine(AppPath, "TargetsInfomation.xml"); } }

        /// <summary>
        /// Makes a new temporary folder, writes sfts.xml with its "work" subfolder as the work
        /// folder, clears the event log and returns the folder.
        /// </summary>
        public static string NewRun(out string work)
        {
            // The "N" format gives 32 hex digits with no hyphens, so each run gets a fresh folder;
            // only the root is created here, not the work subfolder.
            string root = Path.Combine(Path.GetTempPath(), "sf220px-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            work = Path.Combine(root, "work");
            // NewRun always writes this fixed error list; a test that needs another list calls
            // WriteSettings again afterwards.
            WriteSettings(work, "5,86");
            ClearEventLog();
            return root;
        }

        public static void WriteSettings(string work, string errorList)
        {
            // The values are concatenated into the XML unescaped, so work and errorList must not
            // contain characters such as < or &.
            File.WriteAllText(SftsPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<sfts>\n" +
                "  <Target.Folder.Settings>" + work + "</Target.Folder.Settings>\n" +
                "  <Network.ErrorCode.List>" + errorList + "</Network.ErrorCode.List>\n" +
                "  <Debug.Filename>NetworkError.log</Debug.Filename>\n</sfts>\n");
        }

        public static void WriteTargets(params string[] targetInfos)
        {
            // Each argument must be a complete TargetInfo element, such as Target returns; with no
            // arguments the root element is written empty.
            File.WriteAllText(TargetsPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<sf220pxInfo>\n" +
                string.Join("\n", targetInfos) + "\n</sf220pxInfo>\n");
        }

        /// <summary>One TargetInfo, its password encrypted as the admin tool writes it.</summary>
        public static string Target(string watch, string dest, string password, int retry, int interval)
        {
            // The encrypted password goes into the element as is, and the user is always user1.
            string encrypted = new sf220pxa.Util.EncryptionUtil().EncryptionString(password);
            return string.Format("  <TargetInfo TargetPath=\"{0}\"><path>{1}</path><user>user1</user>" +
                "<password>{2}</password><retry>{3}</retry><interval>{4}</interval></TargetInfo>",
                watch, dest, encrypted, retry, interval);
        }

        public static void ClearEventLog()
        {
            // Only *.log files in the Application subfolder are deleted; a missing folder is left
            // alone.
            string folder = Path.Combine(EventLogFolder, "Application");
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.log"))
                {
                    File.Delete(file);
                }
            }
        }

        public static string EventLogText()
        {
            StringBuilder text = new StringBuilder();
            string folder = Path.Combine(EventLogFolder, "Application");
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.log"))
                {
                    // Each file's text is followed by a newline, in the order Directory.GetFiles
                    // returns.
                    text.AppendLine(File.ReadAllText(file));
                }
            }
            return text.ToString();
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked before the first sleep, so a condition already met returns
            // true at once; otherwise it is polled every 100 ms until the deadline.
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        public static void StartService(sf220pxs.sf220pxs service)
        {
            // OnStart takes a string array, and an empty array means no start arguments.
            CallService(service, "OnStart", new object[] { new string[0] });
        }

        public static void StopService(sf220pxs.sf220pxs service)
        {
            CallService(service, "OnStop", new object[0]);
        }

        static void CallService(sf220pxs.sf220pxs service, string name, object[] args)
        {
            try
            {
                // Invoke wraps anything the service throws in a TargetInvocationException, so the
                // inner exception is rethrown to give tests the service's own exception type.
                typeof(sf220pxs.sf220pxs).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField on the runtime type finds private fields declared on that type, but not
            // private fields of its base classes.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs each step on the next modal form of its type that comes to the top, while the test
        /// thread waits in ShowDialog or MessageBox.Show. A message box step gets the box's text
        /// and returns the answer to click.
        /// </summary>
        public class DialogScript : IDisposable
        {
            readonly Queue<KeyValuePair<string, Func<Form, DialogResult>>> steps = new Queue<KeyValuePair<string, Func<Form, DialogResult>>>();
            /// <summary>
            /// A Windows Forms timer ticks on its creating thread through the message loop, so the
            /// script must be built on the test thread before the dialog opens.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            /// <summary>
            /// After 60 seconds every tick cancels the top form, so a stuck dialog is closed
            /// instead of hanging the test.
            /// </summary>
            readonly DateTime end = DateTime.Now.AddSeconds(60);
            /// <summary>
            /// Holds the form handled last, so one form that stays open across ticks does not use
            /// up two steps.
            /// </summary>
            Form last;
            public readonly List<string> Messages = new List<string>();

            public DialogScript()
            {
                timer.Interval = 100;
                timer.Tick += OnTick;
                timer.Start();
            }

            public DialogScript On<T>(Action<T> step) where T : Form
            {
                steps.Enqueue(new KeyValuePair<string, Func<Form, DialogResult>>(typeof(T).Name, f => { step((T)f); return DialogResult.None; }));
                return this;
            }

            public DialogScript Answer(DialogResult answer)
            {
                steps.Enqueue(new KeyValuePair<string, Func<Form, DialogResult>>("MessageBoxForm", f => answer));
                return this;
            }

            public bool Done { get { return steps.Count == 0; } }

            void OnTick(object sender, EventArgs e)
            {
                if (Application.OpenForms.Count == 0)
                {
                    return;
                }
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (DateTime.Now > end)
                {
                    top.DialogResult = DialogResult.Cancel;
                    return;
                }
                // Steps are used strictly in order; a form of another type is ignored and does not
                // skip the pending step.
                if (steps.Count == 0 || top == last || !top.Visible || top.GetType().Name != steps.Peek().Key)
                {
                    return;
                }
                last = top;
                Func<Form, DialogResult> step = steps.Dequeue().Value;
                // BeginInvoke runs the step after this tick returns, on the form's message loop.
                top.BeginInvoke((MethodInvoker)delegate
                {
                    if (top.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add(Field<string>(top, "msgbox_text"));
                        // Setting DialogResult on a modal form closes it with that result.
                        top.DialogResult = step(top);
                    }
                    else
                    {
                        step(top);
                    }
                });
            }

            public void Dispose()
            {
                // Stopping the timer ends the script; Done shows whether every step was used.
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
