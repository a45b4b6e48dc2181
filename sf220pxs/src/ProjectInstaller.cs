/*
 * Registers the program as an automatically starting Windows service and, during installation,
 * records a work folder in a settings XML file. Install first runs the base installers. It then
 * takes the install directory from the context parameter dir and hands it to EditWriteXML, which
 * updates or adds one child element of the XML root and saves the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.IO;
using System.Xml;

namespace sf220pxs
{
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : Installer
        {
            private System.ComponentModel.IContainer components = null;
            private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
            private System.ServiceProcess.ServiceInstaller serviceInstaller1;

            public ProjectInstaller()
            {
                InitializeComponent();
            }

            public override void Install(IDictionary stateSaver)
            {
                base.Install(stateSaver);
                // Runs only after base.Install returns without throwing.
                EditXML(Context.Parameters["dir"]);
            }

            private void EditXML(string xmlpath)
            {
                // The value is dir with Work appended directly, so a dir of C:\App\ gives
                // C:\App\Work but C:\App gives C:\AppWork.
                EditWriteXML(xmlpath, "Target.Folder.Settings", xmlpath + "Work");
            }

            #region メソッド：XMLファイル書込
            /// <summary>
            /// XMLファイル書込
            /// </summary>
            /// <param name="xmlpath">格納場所</param>
            /// <param name="key">タグ名</param>
            /// <param name="value">設定値</param>
            /// <returns></returns>
            public static bool EditWriteXML(string xmlpath, string key, string value)
            {

                try
                {
                    //XMLファイル設定
                    XmlDocument xmldoc = new XmlDocument();
                    // With no resolver, Load fetches none of the external resources the file
                    // refers to.
                    xmldoc.XmlResolver = null;

                    //ファイル読込
                    string path = xmlpath + Path.DirectorySeparatorChar + "sfts.xml";
                    bool bret = false;

                    xmldoc.Load(path);
                    XmlElement xmlelm = xmldoc.DocumentElement;
                    XmlNodeList nodelst = xmlelm.ChildNodes;
                    XmlNode xParam;

                    int i = 0;
                    // Only direct children of the root are searched; Item returns null past the
                    // end, and the first element named key is updated and saved.
                    while ((xParam = nodelst.Item(i)) != null)
                    {

                        string name = xParam.Name;
                        if (name.Equals(key))
                        {
                            xParam.InnerText = value;
                            xmldoc.Save(path);
                            bret = true;
                            break;
                        }
                        i++;
                    }

                    //指定したタグが存在しない場合は要素を追加
                    if (bret == false)
                    {
                        // Reached only when no child matched, so the key is appended once at the
                        // end of the root.
                        XmlElement xChilds = xmldoc.CreateElement(key);
                        xChilds.InnerText = value;
                        xmlelm.AppendChild(xChilds);
                        xmldoc.Save(path);
                    }

                    // Success always returns true, so failure reaches callers only as an
                    // exception.
                    return true;
                }
                catch (XmlException e)
                {
                    string id = e.StackTrace;
                    throw e;
                }
                catch (FileNotFoundException e)
                {
                    string id = e.StackTrace;
                    throw e;
                }

            }

            #endregion

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// The service name must equal the one the service class sets for the installed entry
            /// to match the running service.
            /// </summary>
            private void InitializeComponent()
            {
                this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
                this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
                this.serviceProcessInstaller1.Password = null;
                this.serviceProcessInstaller1.Username = null;
                this.serviceInstaller1.ServiceName = "ScanFront Transfer Service";
                this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
                this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                    this.serviceProcessInstaller1,
                    this.serviceInstaller1});
            }

        }
    }
