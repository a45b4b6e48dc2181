/*
 * Reads and edits two XML files in the application folder. One is sfts.xml, a flat settings file
 * with one root child per key. The other is TargetsInfomation.xml, with one root child per watched
 * folder; each child is named by its TargetPath attribute and holds one child element per setting.
 * Every reading or editing call loads the file anew, walks the root's children by index until Item
 * returns null, and saves the whole document right after a change, so no state carries over
 * between calls. One EditWriteXML overload works on target.xml in a caller-given folder instead.
 * Error handling differs by method: some return "" or false, others rethrow.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace sf220pxs.Util
{
    class XmlUtil
    {
        /// <summary>
        /// XMLファイル読込（属性なし）
        /// </summary>
        /// <param name="key">値取得キー</param>
        /// <returns>XMLファイルから取得した値</returns>
        public static string ReadXML(string key)
        {
            // Returns the text of the first root child of sfts.xml whose element name equals key
            // exactly, case included; for example, <retry>3</retry> with key "retry" gives "3". An
            // empty element or an absent key gives "". XmlException (a malformed file) and
            // FileNotFoundException also give "", so a caller cannot tell a missing file from a
            // missing key. Other exceptions propagate.
            try
            {
                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, Load fetches no external DTD or entity that the file refers
                // to.
                xmldoc.XmlResolver = null;

                //ファイル読込
                string path = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "sfts.xml";
                string value = "";
                // Load parses the whole file at once; malformed markup throws XmlException here,
                // which is caught below.
                xmldoc.Load(path);
                XmlElement xmlelm = xmldoc.DocumentElement;
                // ChildNodes holds only the root's direct children, so an element nested deeper
                // never matches key.
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
                // Item returns null once i passes the last child, which ends the scan without a
                // Count check.
                while ((xParam = nodelst.Item(i)) != null)
                {
                    string name = xParam.Name;
                    if (name.Equals(key))
                    {
                        // Only the first child node's Value is used; for <key>abc</key> that is
                        // the text node "abc".
                        value = xParam.FirstChild == null ? "" : xParam.FirstChild.Value;
                        break;
                    }
                    i++;
                }
                return value;
            }
            catch (XmlException e)
            {
                string id = e.StackTrace;
                return "";
            }
            catch (FileNotFoundException e)
            {
                string id = e.StackTrace;
                return "";
            }

        }

        /// <summary>
        /// XMLファイル読込（属性付き）
        /// </summary>
        /// <param name="att">属性からノードを特定</param>
        /// <param name="key">値取得キー</param>
        /// <returns></returns>
        public static string ReadXML(string att, string key)
        {

            // Looks up one watched folder's setting in TargetsInfomation.xml. Among root children
            // whose TargetPath equals att, it finds the child element named key and returns its
            // first child's value. The outer loop has no break, so if several elements share a
            // TargetPath, a later one that holds key overrides an earlier one. No match gives "".
            // XmlException and FileNotFoundException are rethrown to the caller rather than mapped
            // to "".
            try
            {
                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                //ファイル読込
                string path = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "TargetsInfomation.xml";
                string value = "";
                xmldoc.Load(path);
                XmlElement xmlelm = xmldoc.DocumentElement;
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
                while ((xParam = nodelst.Item(i)) != null)
                {
                    XmlNodeList cNodelist = xParam.ChildNodes;
                    // Exact, case-sensitive comparison of the attribute text with att; "/scan/a"
                    // does not match "/scan/a/".
                    if (xParam.Attributes.GetNamedItem("TargetPath").Value.Equals(att))
                    {
                        XmlNode childNode;
                        int j = 0;
                        while ((childNode = cNodelist.Item(j)) != null)
                        {
                            string name = childNode.Name;
                            if (name.Equals(key))
                            {
                                // An empty element such as <retry/> has no FirstChild, so it
                                // yields "" rather than a value.
                                if (childNode.FirstChild == null)
                                {
                                    value = "";
                                    break;
                                }
                                else
                                {
                                    value = childNode.FirstChild.Value;
                                    break;
                                }
                            }
                            j++;
                        }

                    }
                    i++;
                }
                return value;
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

        /// <summary>
        /// 転送先情報を読み込む
        /// </summary>
        /// <param name="targetList">転送元</param>
        /// <param name="storageList">転送先</param>
        /// <returns></returns>
        public static bool ReadTargetXML(ref List<string> targetList, ref List<string> storageList)
        {

            // Appends to the caller's lists and never clears them, so they should be empty on
            // entry if they are to hold only this file's contents. For each root child with a
            // non-empty TargetPath, it adds the attribute to targetList and the text of its first
            // path child to storageList. For example, <TargetInfo
            // TargetPath="/scan/a"><path>/share/a</path></TargetInfo> adds "/scan/a" and
            // "/share/a". The two lists stay index-aligned only while each such element has a path
            // child. Returns true whenever it returns normally; parse and missing-file errors are
            // rethrown.
            try
            {
                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                //ファイル読込
                string path = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "TargetsInfomation.xml";

                xmldoc.Load(path);
                XmlElement xmlelm = xmldoc.DocumentElement;
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
                while ((xParam = nodelst.Item(i)) != null)
                {

                    XmlNodeList cNodelist = xParam.ChildNodes;
                    XmlNode childNode;
                    string target = xParam.Attributes.GetNamedItem("TargetPath").Value;
                    // Elements with an empty TargetPath are skipped in both lists, which keeps the
                    // pairing intact.
                    if (!string.IsNullOrEmpty(target))
                    {
                        targetList.Add(target);
                        int j = 0;
                        while ((childNode = cNodelist.Item(j)) != null)
                        {
                            string name = childNode.Name;
                            if (name.Equals("path"))
                            {
                                // An empty <path/> still adds "", so the destination list keeps
                                // one entry per target; the break takes only the first path child.
                                storageList.Add(childNode.FirstChild == null ? "" : childNode.FirstChild.Value);
                                break;
                            }
                            j++;
                        }
                    }
                    i++;
                }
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

        /// <summary>
        /// 転送先管理ファイル書込
        /// </summary>
        /// <param name="att">転送元</param>
        /// <param name="key">タグ名</param>
        /// <param name="value">設定値</param>
        /// <returns></returns>
        public static bool EditWriteTargetXML(string att, string key, string value)
        {
            // Sets child key of the target whose TargetPath equals att to value, saving the file
            // right after the change. There are three outcomes. If the child exists, its text is
            // replaced. If the element exists without that child, a new child is appended. If no
            // element matches, a new TargetInfo carrying the attribute and that single child is
            // appended to the root. Returns false on XmlException or FileNotFoundException and
            // true otherwise.
            try
            {
                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                //ファイル読込
                string path = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "TargetsInfomation.xml";
                // bret records that a change has already been saved; it chooses both the
                // append-child branch and the new-element branch below.
                bool bret = false;


                xmldoc.Load(path);
                XmlElement xmlelm = xmldoc.DocumentElement;
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
                while ((xParam = nodelst.Item(i)) != null)
                {
                    XmlNodeList cNodelist = xParam.ChildNodes;
                    XmlNode childNode;

                    string target = xParam.Attributes.GetNamedItem("TargetPath").Value;
                    if (!string.IsNullOrEmpty(target))
                    {
                        if (target.Equals(att))
                        {
                            int j = 0;
                            while ((childNode = cNodelist.Item(j)) != null)
                            {
                                string name = childNode.Name;
                                if (name.Equals(key))
                                {
                                    // InnerText replaces all of the child's content with a single
                                    // text node, and characters such as < are escaped when saved.
                                    childNode.InnerText = value;
                                    xmldoc.Save(path);
                                    bret = true;
                                    // This break ends only the inner scan; the outer loop goes on
                                    // to later root children.
                                    break;
                                }
                                j++;
                            }
                            //タグ追加の場合
                            if (!bret)
                            {
                                // Reached when the element for att has no child named key, for
                                // example adding <interval> to a TargetInfo that holds only
                                // <path>; the break after saving ends the outer scan.
                                XmlElement xChilds = xmldoc.CreateElement(key);
                                xChilds.InnerText = value;
                                xParam.AppendChild(xChilds);
                                xmldoc.Save(path);
                                bret = true;
                                break;
                            }

                        }

                    }
                    i++;
                }

                //指定した転送元が存在しない場合は要素を新規作成
                if (bret == false)
                {
                    // Appended last under the root, so ReadTargetXML reports this target after all
                    // existing ones.
                    XmlElement xEle = xmldoc.CreateElement("TargetInfo");
                    xEle.SetAttribute("TargetPath", att);
                    xEle.InnerText = "";

                    XmlElement xChilds = xmldoc.CreateElement(key);
                    xChilds.InnerText = value;
                    xEle.AppendChild(xChilds);
                    xmlelm.AppendChild(xEle);
                    xmldoc.Save(path);
                }

                return true;
            }
            catch (XmlException e)
            {
                string id = e.StackTrace;
                return false;
            }
            catch (FileNotFoundException e)
            {
                string id = e.StackTrace;
                return false;
            }

        }

        /// <summary>
        /// TargetXMLにタグが存在するかを確認
        /// </summary>
        /// <param name="att"></param>
        /// <returns></returns>
        public static bool IsExistTag(string att)
        {
            // Reports whether any root child of TargetsInfomation.xml has a TargetPath exactly
            // equal to att, stopping at the first hit. A malformed or missing file gives false,
            // the same answer as no match.
            try
            {
                bool b = false;
                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                //ファイル読込
                string path = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "TargetsInfomation.xml";

                xmldoc.Load(path);
                XmlElement xmlelm = xmldoc.DocumentElement;
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
                while ((xParam = nodelst.Item(i)) != null)
                {

                    string target = xParam.Attributes.GetNamedItem("TargetPath").Value;
                    if (target.Equals(att))
                    {
                        b = true;
                        break;
                    }
                    i++;
                }

                return b;
            }
            catch (XmlException e)
            {
                string id = e.StackTrace;
                return false;
            }
            catch (FileNotFoundException e)
            {
                string id = e.StackTrace;
                return false;
            }
        }
        /// <summary>
        /// 転送先管理XMLの削除
        /// </summary>
        /// <param name="att"></param>
        /// <returns></returns>
        public static bool DeleteTargetXML(string att)
        {
            // Removes the first root child whose TargetPath equals att and saves the file. Returns
            // true even when nothing matched, and false only on XmlException or
            // FileNotFoundException.
            try
            {
                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                //ファイル読込
                string path = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "TargetsInfomation.xml";
                xmldoc.Load(path);
                XmlElement xmlelm = xmldoc.DocumentElement;
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
                while ((xParam = nodelst.Item(i)) != null)
                {
                    XmlNodeList cNodelist = xParam.ChildNodes;
                    string target = xParam.Attributes.GetNamedItem("TargetPath").Value;
                    if (!string.IsNullOrEmpty(target))
                    {
                        if (target.Equals(att))
                        {
                            // The break right after RemoveChild is needed because ChildNodes is a
                            // live list: removal shifts later nodes down one index, so continuing
                            // with i + 1 would step over the node that moved into place i. It also
                            // limits deletion to the first match.
                            xmlelm.RemoveChild(xParam);
                            xmldoc.Save(path);
                            break;
                        }

                    }
                    i++;

                }
                return true;
            }
            catch (XmlException e)
            {
                string id = e.StackTrace;
                return false;
            }
            catch (FileNotFoundException e)
            {
                string id = e.StackTrace;
                return false;
            }
        }

        /// <summary>
        /// XMLファイル書込
        /// </summary>
        /// <param name="key">タグ名</param>
        /// <param name="value">設定値</param>
        /// <returns></returns>
        public static bool EditWriteXML(string key, string value)
        {
            // Sets the first root child of sfts.xml named key to value, or appends a new
            // <key>value</key> under the root when none exists, saving in either case. Unlike the
            // target-list writers, parse and missing-file errors are rethrown, so true is the only
            // normal result.
            try
            {

                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                //ファイル読込
                string path = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "sfts.xml";
                bool bret = false;

                xmldoc.Load(path);
                XmlElement xmlelm = xmldoc.DocumentElement;
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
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
                    XmlElement xChilds = xmldoc.CreateElement(key);
                    xChilds.InnerText = value;
                    // A new key goes last under the root; a later ReadXML(key) finds it, because a
                    // search stops at the first match by name.
                    xmlelm.AppendChild(xChilds);
                    xmldoc.Save(path);
                }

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
        /// <summary>
        /// XMLファイル書込（個別ファイル用）
        /// </summary>
        /// <param name="path"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool EditWriteXML(string path, string key, string value)
        {
            // Same update-or-append logic as the two-argument overload, applied to target.xml
            // inside the folder path; on a "/" separator, path "/scan/a" edits
            // "/scan/a/target.xml". Errors return false here instead of being rethrown. No file is
            // created, so the folder must already hold a loadable target.xml.
            try
            {

                //XMLファイル設定
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                //ファイル読込
                string confPath = path + Path.DirectorySeparatorChar + "target.xml";
                bool bret = false;

                xmldoc.Load(confPath);
                XmlElement xmlelm = xmldoc.DocumentElement;
                XmlNodeList nodelst = xmlelm.ChildNodes;
                XmlNode xParam;

                int i = 0;
                while ((xParam = nodelst.Item(i)) != null)
                {

                    string name = xParam.Name;
                    if (name.Equals(key))
                    {
                        xParam.InnerText = value;
                        xmldoc.Save(confPath);
                        bret = true;
                        break;
                    }
                    i++;
                }

                //指定したタグが存在しない場合は要素を追加
                if (bret == false)
                {
                    XmlElement xChilds = xmldoc.CreateElement(key);
                    xChilds.InnerText = value;
                    xmlelm.AppendChild(xChilds);
                    xmldoc.Save(confPath);
                }

                return true;
            }
            catch (XmlException e)
            {
                string id = e.StackTrace;
                return false;
            }
            catch (FileNotFoundException e)
            {
                string id = e.StackTrace;
                return false;
            }

        }

        /// <summary>
        /// 新規XMLファイル書込
        /// </summary>
        /// <param name="rootTag">ルートタグ名</param>
        /// <returns></returns>
        public static bool CreateNewXML(string rootTag)
        {
            // Builds a document holding only an XML declaration and an empty root named rootTag,
            // then saves it as TargetsInfomation.xml in the application folder. This replaces any
            // existing file, and with it every registered target. The document is built before the
            // try, so only exceptions from the save are mapped to false.
            XmlDocument xmldoc = new XmlDocument();
            
            //XML宣言の追加
            XmlDeclaration xmldecl;
            // A UTF-8 declaration makes Save write the file in that encoding, with the declaration
            // as its first line.
            xmldecl = xmldoc.CreateXmlDeclaration("1.0","UTF-8", null);
            xmldoc.AppendChild(xmldecl);

            //ルートの追加
            XmlElement root = xmldoc.CreateElement(rootTag);
            xmldoc.AppendChild(root);

            try
            {
                //XMLファイルの保存
                xmldoc.Save(StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "TargetsInfomation.xml");
                return true;
            }
            catch (XmlException e)
            {
                string id = e.StackTrace;
                return false;
            }
            catch (ArgumentNullException e)
            {
                string id = e.StackTrace;
                return false;
            }
            catch (InvalidOperationException e)
            {
                string id = e.StackTrace;
                return false;
            }
        }

    }
}
