/*
 * Runs the tests with this exe as the entry assembly, so that both programs read their settings
 * files beside it (StringUtil.GetApplicationPath), and the event log is written to files.
 */
using System;
using System.IO;
using System.Reflection;

namespace sf220px.Tests
{
    static class TestMain
    {
        [STAThread]
        static int Main(string[] args)
        {
            string exe = Assembly.GetEntryAssembly().Location;
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + TestSupport.EventLogFolder);
            string[] options = { exe, "-domain:None", "-nologo", "-nothread", "-noresult" };
            string[] all = new string[options.Length + args.Length];
            options.CopyTo(all, 0);
            args.CopyTo(all, options.Length);
            return NUnit.ConsoleRunner.Runner.Main(all);
        }
    }
}
