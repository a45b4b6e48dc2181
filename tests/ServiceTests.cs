/*
 * Runs the transfer service itself against folders in a fresh run folder. Each test writes its
 * targets through Start, lets the service's monitors watch the folders, drops files in, and waits
 * for them to reach a destination or for event-log text. For each watched folder the service keeps
 * var and Error folders under WorkFolder(watch), and a file that cannot be delivered is parked
 * under Error until its destination appears. TearDown stops any service a test left running before
 * deleting the run folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Xml;
using NUnit.Framework;

namespace sf220px.Tests
{
    [TestFixture]
    public class ServiceTests
    {
        string root;
        string work;
        /// <summary>
        /// Holds the started service so TearDown can stop it; a test that stops the service itself
        /// sets this to null.
        /// </summary>
        sf220pxs.sf220pxs service;

        [SetUp]
        public void SetUp()
        {
            root = TestSupport.NewRun(out work);
        }

        [TearDown]
        public void TearDown()
        {
            if (service != null)
            {
                TestSupport.StopService(service);
                service = null;
            }
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Returns root/name; create is false for destinations that must be missing when the
        /// service starts.
        /// </summary>
        string Folder(string name, bool create)
        {
            string path = Path.Combine(root, name);
            if (create)
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>The folder that OnStart makes for a watched folder under the work folder.</summary>
        string WorkFolder(string watch)
        {
            // Plain concatenation, not Path.Combine: the watched folder's full path is appended to
            // the work folder, so work "/tmp/r/work" and watch "/tmp/r/in" give
            // "/tmp/r/work/tmp/r/in". With work "" it is the watched folder itself.
            return work + watch;
        }

        void Start(params string[] targetInfos)
        {
            // The targets file is written before the service is created, so OnStart reads these
            // targets.
            TestSupport.WriteTargets(targetInfos);
            service = new sf220pxs.sf220pxs();
            TestSupport.StartService(service);
        }

        [TestCase(false)]
        [TestCase(true)]
        public void Start_MakesVarAndErrorFoldersAndStartsOneMonitorPerFolder(bool emptyWorkFolder)
        {
            if (emptyWorkFolder)
            {
                // The folders of each watched folder then lie under its own path from the root.
                work = "";
                TestSupport.WriteSettings(work, "5,86");
            }
            string in1 = Folder("in1", true), in2 = Folder("in2", true), in3 = Folder("in3", true);
            // The third target has no destination, yet it still gets its folders and a monitor.
            Start(TestSupport.Target(in1, Folder("out1", true), "pw", 3, 5),
                  TestSupport.Target(in2, Folder("out2", true), "pw", 3, 5),
                  TestSupport.Target(in3, "", "pw", 3, 5));

            foreach (string watch in new string[] { in1, in2, in3 })
            {
                Assert.IsTrue(Directory.Exists(Path.Combine(WorkFolder(watch), "var")), watch);
                Assert.IsTrue(Directory.Exists(Path.Combine(WorkFolder(watch), "Error")), watch);
            }
            // threads is read by field name. Three live entries and a null fourth show one monitor
            // per target and no extra.
            Thread[] threads = TestSupport.Field<Thread[]>(service, "threads");
            Assert.IsTrue(threads[0].IsAlive && threads[1].IsAlive && threads[2].IsAlive);
            Assert.IsNull(threads[3]);
            StringAssert.Contains("サービスが正しく開始されました。", TestSupport.EventLogText());
        }

        [Test]
        public void Start_WithTargetsFileThatIsNotXml_LogsErrorAndFails()
        {
            File.WriteAllText(TestSupport.TargetsPath, "not xml");
            sf220pxs.sf220pxs failing = new sf220pxs.sf220pxs();

            // Starting fails with the parse error, and the start-failure message with code 1001001
            // is logged as well.
            Assert.Throws<XmlException>(delegate { TestSupport.StartService(failing); });
            StringAssert.Contains("サービスを開始することができません。（エラーコード：1001001）", TestSupport.EventLogText());
        }

        [Test]
        public void Transfer_MovesNewFileToDestinationAndLogsSuccess()
        {
            string watch = Folder("in", true), dest = Folder("out", true);
            Start(TestSupport.Target(watch, dest, "pw", 3, 5));

            // Five bytes, which the success log must report as its file size.
            File.WriteAllText(Path.Combine(watch, "scan01.pdf"), "12345");

            Assert.IsTrue(TestSupport.WaitFor(() => File.Exists(Path.Combine(dest, "scan01.pdf")), 30));
            Assert.IsFalse(File.Exists(Path.Combine(watch, "scan01.pdf")));
            // The log entry may come after the move, so the test waits for the file name to appear
            // before reading the whole log.
            Assert.IsTrue(TestSupport.WaitFor(() => TestSupport.EventLogText().Contains("scan01.pdf"), 5));
            string log = TestSupport.EventLogText();
            StringAssert.Contains("ファイル転送処理が行われました。", log);
            StringAssert.Contains("ファイルサイズ：5 Byte", log);
            StringAssert.Contains("監視先フォルダ　：" + watch, log);
            StringAssert.Contains("ファイル格納フォルダ　：" + dest, log);
        }

        [TestCase("5,86", true)]
        [TestCase("5,67,86", false)]
        public void Transfer_ToMissingDestination_WritesCode67UntilItIsListed(string errorList, bool keepsConnecting)
        {
            // With "5,86" the debug file is expected to gain more lines over time; with "5,67,86"
            // it must keep only its first line.
            TestSupport.WriteSettings(work, errorList);
            string watch = Folder("in", true);
            // The parked file shortens each pass to the one-second retry interval.
            Start(TestSupport.Target(watch, Folder("missing", false), "secret", 9, 1));
            File.WriteAllText(Path.Combine(watch, "a.txt"), "a");
            string debugFile = Path.Combine(WorkFolder(watch), "NetworkError.log");

            Assert.IsTrue(TestSupport.WaitFor(() => File.Exists(debugFile), 30));
            // Four seconds at the one-second interval leave room for several more passes, so a
            // single line means no further connection was logged.
            Thread.Sleep(4000);
            string[] lines = File.ReadAllLines(debugFile);
            // The first line must show the password masked with asterisks and error code 67.
            StringAssert.EndsWith("UserName = user1, Password = ********, ErrorCode = 67", lines[0]);
            Assert.AreEqual(keepsConnecting, lines.Length > 1);
        }

        [TestCase(false)]
        [TestCase(true)]
        public void Retry_ParksFileAndLogsSuccessWhenDestinationAppears(bool varFolderGone)
        {
            string watch = Folder("in", true), dest = Folder("out", false);
            Start(TestSupport.Target(watch, dest, "pw", 9, 1));
            if (varFolderGone)
            {
                // The move into the var folder fails, so the file is parked from the watched folder.
                Directory.Delete(Path.Combine(WorkFolder(watch), "var"));
            }
            File.WriteAllText(Path.Combine(watch, "late.txt"), "late");
            string errorFolder = Path.Combine(WorkFolder(watch), "Error");

            // The parked file sits in one new subfolder of Error whose name is exactly 17 digits.
            Assert.IsTrue(TestSupport.WaitFor(() => Directory.GetDirectories(errorFolder).Length == 1, 30));
            string parked = Directory.GetDirectories(errorFolder)[0];
            StringAssert.IsMatch("^[0-9]{17}$", Path.GetFileName(parked));
            Assert.IsTrue(File.Exists(Path.Combine(parked, "late.txt")));

            // Creating the destination after parking lets the next retry deliver the file and
            // remove its parked folder.
            Directory.CreateDirectory(dest);

            Assert.IsTrue(TestSupport.WaitFor(() => File.Exists(Path.Combine(dest, "late.txt")), 10));
            Assert.IsTrue(TestSupport.WaitFor(() => TestSupport.EventLogText().Contains("late.txt"), 5));
            StringAssert.Contains("ファイル転送処理が行われました。", TestSupport.EventLogText());
            Assert.IsFalse(Directory.Exists(parked));
        }

        [Test]
        public void Retry_OfFileThatCouldNotBeParked_KeepsTheVarFolder()
        {
            string watch = Folder("in", true), dest = Folder("out", false);
            string varFolder = Path.Combine(WorkFolder(watch), "var");
            string errorFolder = Path.Combine(WorkFolder(watch), "Error");
            Start(TestSupport.Target(watch, dest, "pw", 9, 1));
            // With a file in place of the Error folder, the failed file stays in the var folder.
            Directory.Delete(errorFolder);
            File.WriteAllText(errorFolder, "");
            File.WriteAllText(Path.Combine(watch, "late.txt"), "late");

            Assert.IsTrue(TestSupport.WaitFor(() => File.Exists(Path.Combine(varFolder, "late.txt")), 30));
            Directory.CreateDirectory(dest);

            Assert.IsTrue(TestSupport.WaitFor(() => TestSupport.EventLogText().Contains("late.txt"), 15));
            Assert.IsTrue(File.Exists(Path.Combine(dest, "late.txt")));
            // The var folder must survive the retry that delivers the file out of it.
            Assert.IsTrue(Directory.Exists(varFolder));
        }

        [Test]
        public void Transfer_OfFileHeldOpenPastThePollingTime_GoesOnAndRetriesIt()
        {
            string watch = Folder("in", true), dest = Folder("out", true);
            using (new FileStream(Path.Combine(watch, "held.txt"), FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Start(TestSupport.Target(watch, dest, "pw", 9, 1));

                // It can be neither opened nor parked, so it is queued in the watched folder; Mono's
                // File.Move does not wait for the holder, so the first retry moves it.
                Assert.IsTrue(TestSupport.WaitFor(() => File.Exists(Path.Combine(dest, "held.txt")), 45));
            }
            Assert.IsTrue(TestSupport.WaitFor(() => TestSupport.EventLogText().Contains("held.txt"), 5));
            // The watched folder itself remains after the held file has left it.
            Assert.IsTrue(Directory.Exists(watch));
        }

        /// <summary>
        /// minimumSeconds equals retry × interval in both cases (2 × 1 = 2 and 0 × 5 = 0). Code
        /// 1001007 must not be logged sooner than that after parking, with 0.5 s of slack for the
        /// delay between parking and the check.
        /// </summary>
        [TestCase(2, 1, 2)]
        [TestCase(0, 5, 0)]
        public void Failure_LogsErrorOnceRetriesAreUsedUp(int retry, int interval, int minimumSeconds)
        {
            string watch = Folder("in", true);
            Start(TestSupport.Target(watch, Folder("missing", false), "pw", retry, interval));
            File.WriteAllText(Path.Combine(watch, "lost.txt"), "lost");
            string errorFolder = Path.Combine(WorkFolder(watch), "Error");

            Assert.IsTrue(TestSupport.WaitFor(() => Directory.GetDirectories(errorFolder).Length == 1, 30));
            DateTime parkedAt = DateTime.Now;
            Assert.IsTrue(TestSupport.WaitFor(() => TestSupport.EventLogText().Contains("1001007"), 15));
            Assert.GreaterOrEqual((DateTime.Now - parkedAt).TotalSeconds, minimumSeconds - 0.5);
            StringAssert.Contains("ファイル転送処理に失敗しました。", TestSupport.EventLogText());
            StringAssert.Contains("ファイル名 : lost.txt", TestSupport.EventLogText());
            // Once the retries are used up, the file is left in its parked folder.
            Assert.IsTrue(File.Exists(Path.Combine(Directory.GetDirectories(errorFolder)[0], "lost.txt")));
        }

        [Test]
        public void Stop_EndsEveryMonitorAndLogsStopped()
        {
            string in1 = Folder("in1", true), in2 = Folder("in2", true);
            Start(TestSupport.Target(in1, Folder("out1", true), "pw", 3, 5),
                  TestSupport.Target(in2, Folder("out2", true), "pw", 3, 5));
            Thread[] threads = TestSupport.Field<Thread[]>(service, "threads");

            TestSupport.StopService(service);
            // Cleared so TearDown does not stop the service a second time.
            service = null;

            Assert.IsFalse(threads[0].IsAlive || threads[1].IsAlive);
            StringAssert.Contains("サービスが正しく終了しました。", TestSupport.EventLogText());
        }

        [TestCase(false)]
        [TestCase(true)]
        public void Install_WritesWorkFolderOfInstallFolderIntoItsSfts(bool emptySetting)
        {
            if (emptySetting)
            {
                TestSupport.WriteSettings("", "5,86");
            }
            string dir = root + Path.DirectorySeparatorChar;
            // The installer writes the sfts.xml in the install folder, so a copy is placed in
            // root, which stands in as that folder.
            File.Copy(TestSupport.SftsPath, Path.Combine(root, "sfts.xml"));
            sf220pxs.ProjectInstaller installer = new sf220pxs.ProjectInstaller();
            installer.Context = new System.Configuration.Install.InstallContext();
            // dir ends with a separator, so the expected setting is dir + "Work"; for example,
            // "/tmp/r/" gives "/tmp/r/Work", whether the copied setting was empty or not.
            installer.Context.Parameters["dir"] = dir;

            installer.Install(new Hashtable());

            XmlDocument sfts = new XmlDocument();
            sfts.Load(Path.Combine(root, "sfts.xml"));
            Assert.AreEqual(dir + "Work", sfts.DocumentElement["Target.Folder.Settings"].InnerText);
        }
    }
}
