/*
 * Does InstallUtil's part for the service under Mono, whose installutil can't: it hands
 * ProjectInstaller a Context with the "dir" parameter (the install folder, ending with a
 * separator) and calls Install, which writes <dir>Work into <dir>/sfts.xml.
 * Usage: mono InstallExample.exe /opt/sf220px/
 */
using System;
using System.Collections;
using System.Configuration.Install;

namespace sf220pxs
{
    static class InstallExample
    {
        static void Main(string[] args)
        {
            ProjectInstaller installer = new ProjectInstaller();
            installer.Context = new InstallContext();
            installer.Context.Parameters["dir"] = args[0];
            installer.Install(new Hashtable());
            Console.WriteLine(args[0] + "sfts.xml: Target.Folder.Settings = " + args[0] + "Work");
        }
    }
}
