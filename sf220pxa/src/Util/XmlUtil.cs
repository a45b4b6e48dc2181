/*
 * Reads and rewrites three XML files. The first is sfts.xml in the application directory, which
 * holds flat key elements under its root. The second is TargetsInfomation.xml beside it, with one
 * element per watched folder keyed by a TargetPath attribute and setting children such as path.
 * The third is target.xml inside a folder the caller gives. Each method loads its file afresh,
 * walks the root's children by index until Item returns null, and saves right after each change,
 * so nothing is cached between calls. XmlException and FileNotFoundException are rethrown by some
 * methods and turned into false by others; other exceptions pass through.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace sf220pxa.Util
{
    class XmlUtil
    {
        /// <summary>
        /// xmlファイルのAPPセクションの値を読み込む
        /// </summary>
        /// <param name="Key">読み込む項目名</param>
        /// <returns>検索結果</returns>
        public static string ReadXML(string key)
        {
            // Returns the text of the first root child named key, compared case-sensitively. An
            // empty element and a missing key both yield "", so callers cannot tell the two apart.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "sfts.xml";
                string ret = "";

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;

                for (int i = 0; (node = rootNodes.Item(i)) != null; i++)
                {
                    if (node.Name.Equals(key))
                    {
                        // For <Retry>3</Retry>, FirstChild is the text node and this gives "3";
                        // for <Retry/>, FirstChild is null and this gives "".
                        ret = node.FirstChild == null ? "" : node.FirstChild.Value;
                        break;
                    }
                }

                return ret;
            }
            catch (XmlException xe)
            {
                // The catch clauses only rethrow, so a missing or malformed sfts.xml reaches the
                // caller as the original exception type.
                String stack = xe.StackTrace;
                throw xe;
            }
            catch (FileNotFoundException fe)
            {
                String stack = fe.StackTrace;
                throw fe;
            }
        }
        /// <summary>
        ///　Targetsの読み込み
        /// </summary>      
        /// <param name="att">属性の値</param>
        /// <param name="key">ノード名</param>
        /// <returns>検索結果</returns>
        public static string ReadXML(string att, string key)
        {
            // Finds the entry whose TargetPath equals att and returns the text of its first child
            // named key, or "" if there is none.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "TargetsInfomation.xml";
                string ret = "";

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;

               
                // The outer loop has no break, so when several entries share a TargetPath, the
                // last one's value is returned.
                for(int i =0; (node = rootNodes.Item(i)) != null; i++){

                    // Each root child is read as an element that carries TargetPath. A child
                    // without that attribute, or a comment node, leaves GetNamedItem or Attributes
                    // null and throws a NullReferenceException, which the catches below do not
                    // handle.
                    XmlNodeList childNodes = node.ChildNodes;
                    //属性の値を取る

                    if (node.Attributes.GetNamedItem("TargetPath").Value.Equals(att))
                    {


                        //指定されたノード名を検索
                        XmlNode childNode;

                        for (int j = 0; (childNode = childNodes.Item(j)) != null; j++)
                        {
                            if (childNode.Name.Equals(key))
                            {
                                // An empty element such as <path/> has no first child and maps to
                                // "".
                                if (childNode.FirstChild == null)
                                {
                                    ret = "";
                                    break;
                                }

                                ret = childNode.FirstChild.Value;
                                break;
                            }

                        }
                    }
                    
                }

                return ret;
            }
            catch (XmlException xe)
            {
                throw xe;
            }
            catch (FileNotFoundException fe)
            {
                throw fe;
            }
        }


        /// <summary>
        /// TargetsInfomation.xml読み込み
        /// </summary>
        public static bool ReadTargetXML(ref List<string> targetList, ref List<string> storageList)
        {
            // The method appends rather than replaces, so the caller must pass fresh lists;
            // ReadTargetList builds new ones on each refresh.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "TargetsInfomation.xml";


                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;


                for (int i = 0; (node = rootNodes.Item(i)) != null; i++)
                {
                    XmlNodeList childNodes = node.ChildNodes;
                    XmlNode childNode;
                    // An entry whose TargetPath is empty is skipped entirely and adds nothing to
                    // either list.
                    string textAtt = node.Attributes.GetNamedItem("TargetPath").Value;
                    if (!string.IsNullOrEmpty(textAtt))
                    {
                        // The target is added before its path is looked up, so the two lists line
                        // up by index only when every kept entry has a path child.
                        targetList.Add(textAtt);
                        //指定されたノード名を検索
                        for (int j = 0; (childNode = childNodes.Item(j)) != null; j++)
                        {
                            if (childNode.Name.Equals("path"))
                            {

                                // Only the first path child counts; the break ignores any later
                                // ones.
                                storageList.Add(childNode.FirstChild == null ? "" : childNode.FirstChild.Value);
                                break;

                            }

                        }
                    }
                }
                
                return true;
            }
            catch (XmlException xe)
            {
               String stack = xe.StackTrace;
                // Load and parse failures become false, so ReadTargetList can show its own
                // message; other I/O errors are not caught here and propagate.
                return false;
            }
            catch (FileNotFoundException fe)
            {
                String stack = fe.StackTrace;
                return false;
            }

        }

        /// <summary>
        ///TargetsInfomation.xmlの編集（Tag等を変更）
        /// </summary>
        /// <param name="att">属性値</param>
        /// <param name="key">編集するノード名</param>
        /// <param name="value">編集した後の内容</param>
        /// <returns></returns>
        public static bool EditWriteTargetXML(string att, string key, string value)
        {

            // Sets the child key of the entry whose TargetPath equals att to value, adds the child
            // or the whole entry when absent, and saves after each change. For att "C:\in", key
            // "path" and value "D:\out" with no such entry, the root gains <TargetInfo
            // TargetPath="C:\in"><path>D:\out</path></TargetInfo>.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "TargetsInfomation.xml";

                bool writeFlag = false;

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;
               

                for (int i = 0; (node = rootNodes.Item(i)) != null; i++)
                {

                    XmlNodeList childNodes = node.ChildNodes;
                    XmlNode childNode;
                    string textAtt = node.Attributes.GetNamedItem("TargetPath").Value;
                    //指定変数から属性値を編集
                    if (!string.IsNullOrEmpty(textAtt) && textAtt.Equals(att) )
                    {

                        //nodeを判断
                        for (int j = 0; (childNode = childNodes.Item(j)) != null; j++)
                        {

                            
                            // InnerText replaces the child's whole content and the file is saved
                            // at once; writeFlag then skips both appending branches.
                            if (childNode.Name.Equals(key))
                            {

                                //指定したノードを更新
                                childNode.InnerText = value;
                                xmlDoc.Save(fileName);
                                writeFlag = true;
                                break;
                            }
                        }
                        // This is reached only when the matching entry has no child named key. The
                        // new child goes to the end of that entry, and the outer loop stops.
                        if (!writeFlag)
                        {

                            XmlElement rootNewNode = xmlDoc.CreateElement(key);
                            rootNewNode.InnerText = value;
                            node.AppendChild(rootNewNode);
                            xmlDoc.Save(fileName);
                            writeFlag = true;
                            break;
                        }
                      }
                }


                // No entry matched att, so a new one is built. att is written unchanged even when
                // empty, though ReadTargetXML later skips empty TargetPath values.
                if (writeFlag == false)
                {

                    //<TargetInfo TargetPath="C:/SFTS"> Newノード Tag1 に値 </TargetInfo>

                    XmlElement rootNewNode = xmlDoc.CreateElement("TargetInfo");
                    rootNewNode.SetAttribute("TargetPath", att);
                    // Setting InnerText to "" before appending leaves the element holding only the
                    // new child.
                    rootNewNode.InnerText = "";

                    XmlElement newNode = xmlDoc.CreateElement(key);
                    newNode.InnerText = value;
                    rootNewNode.AppendChild(newNode);

                    rootNode.AppendChild(rootNewNode);

                    xmlDoc.Save(fileName);



                }



                // true is the only return value; failures leave as rethrown exceptions, so callers
                // must catch them rather than test the result.
                return true;
            }
            catch (XmlException xe)
            {
                throw xe;
            }
            catch (FileNotFoundException fe)
            {
                throw fe;
            }

        }

        /// <summary>
        /// attの値を探す（Target.xmlに対して）
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static bool IsExistTag(string att)
        {
            // Returns true as soon as any entry's TargetPath equals att under ordinal,
            // case-sensitive comparison, so "c:\in" and "C:\in" count as different folders.
            try
            {
                bool flg = false;
                XmlDocument xmlDoc = new XmlDocument();

                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "TargetsInfomation.xml";

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;




                for (int i = 0; (node = rootNodes.Item(i)) != null; i++)
                {
                    
                   if (node.Attributes.GetNamedItem("TargetPath").Value.Equals(att))
                    
                    {

                        flg = true;
                        break;

                    }
               }

                return flg;
            }
            catch (XmlException xe)
            {
                throw xe;
            }
            catch (FileNotFoundException fe)
            {
                throw fe;
            }
        }

        /// <summary>
        /// Count数（Target.xmlに対して），maxcountはまだいけるかどうかかを判断
        /// </summary>
        /// <param name="maxcount"></param>
        /// <returns></returns>
        public static bool IsDataCount(int maxcount)
        {
            // Counts every child node of the root, not only entry elements.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "TargetsInfomation.xml";

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;



                // The result is true while the count is below maxcount: with maxcount 100, 99
                // entries give true and allow one more, and 100 give false.
                if (maxcount > rootNodes.Count)
                {
                    return true;
                }

                return false;
            }
            catch (XmlException xe)
            {
                throw xe;
            }
            catch (FileNotFoundException fe)
            {
                throw fe;
            }
        }


        /// <summary>
        ///TargetsInfomation.xmlの削除
        /// </summary>
        /// <param name="att"></param>
        /// <returns></returns>
        public static bool DeleteTargetXML(string att)
        {

            // Removes the first entry whose TargetPath equals att and saves. When nothing matches,
            // the file is left untouched and true is still returned.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "TargetsInfomation.xml";

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;


                for (int i = 0; (node = rootNodes.Item(i)) != null; i++)
                {

                    XmlNodeList childNodes = node.ChildNodes;

                    string textAtt = node.Attributes.GetNamedItem("TargetPath").Value;
                    //指定された属性値のノードを削除
                    if (!string.IsNullOrEmpty(textAtt) && textAtt.Equals(att))
                    {
                        // ChildNodes is a live list, so removing a node shifts later items down by
                        // one; the break right after keeps the loop from going on over shifted
                        // indices.
                        rootNode.RemoveChild(node);
                        xmlDoc.Save(fileName);
                        break;

                    }
                }



                return true;
            }
            catch (XmlException xe)
            {
               String stack = xe.StackTrace;
                // The exception is rethrown to the caller; btnDelete_Click catches any exception
                // and shows its failure message.
                throw xe;
            }
            catch (FileNotFoundException fe)
            {
                String stack = fe.StackTrace;
                throw fe;
            }

        }

        /// <summary>
        /// xmlファイルのAPPセクションの値を書き込む(sfts.xml)
        /// </summary>
        /// <param name="key">書き込む項目名</param>
        /// <param name="value">書き込む内容</param>
        /// <returns>結果が成功ならtrueを失敗ならfalse</returns>
        public static bool EditWriteXML(string key, string value)
        {
            // Updates the first root child of sfts.xml named key, or appends <key>value</key> to
            // the root when there is none, and saves in either case.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                String fileName = StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "sfts.xml";

                bool writeFlag = false;

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;

                for (int i = 0; (node = rootNodes.Item(i)) != null; i++)
                {

                    if (node.Name.Equals(key))
                    {

                        // Assigning InnerText drops any nested elements the node had and leaves a
                        // single text node.
                        node.InnerText = value;
                        xmlDoc.Save(fileName);
                        writeFlag = true;
                        break;
                    }
                }

                if (writeFlag == false)
                {
                    XmlElement newNode = xmlDoc.CreateElement(key);
                    newNode.InnerText = value;
                    rootNode.AppendChild(newNode);
                    xmlDoc.Save(fileName);

                }

                return true;
            }
            catch (XmlException xe)
            {
                String stack = xe.StackTrace;
                throw xe;
            }
            catch (FileNotFoundException fe)
            {
                String stack = fe.StackTrace;
                throw fe;
            }
        }

        /// <summary>
        /// xmlファイルのAPPセクションの値を書き込む（target.xmlの時に使用）
        /// </summary>
        /// <param name="key">書き込む項目名</param>
        /// <param name="value">書き込む内容</param>
        /// <returns>結果が成功ならtrueを失敗ならfalse</returns>
        public static bool EditWriteXML(string path,string key, string value)
        {
            // Follows the same update-or-append rule as the two-argument overload, applied to
            // target.xml inside the given folder. path is joined with a separator, so "D:\out"
            // gives "D:\out\target.xml".
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                String fileName = path + Path.DirectorySeparatorChar +
                    "target.xml";

                bool writeFlag = false;

                xmlDoc.Load(fileName);

                XmlElement rootNode = xmlDoc.DocumentElement;

                XmlNodeList rootNodes = rootNode.ChildNodes;
                XmlNode node;

                for (int i = 0; (node = rootNodes.Item(i)) != null; i++)
                {

                    if (node.Name.Equals(key))
                    {

                        node.InnerText = value;
                        xmlDoc.Save(fileName);
                        writeFlag = true;
                        break;
                    }
                }

                if (writeFlag == false)
                {
                    XmlElement newNode = xmlDoc.CreateElement(key);
                    newNode.InnerText = value;
                    rootNode.AppendChild(newNode);
                    xmlDoc.Save(fileName);

                }

                return true;
            }
            catch (XmlException xe)
            {
                String stack = xe.StackTrace;
                // Unlike the sfts.xml overload, load and parse failures here return false instead
                // of being rethrown.
                return false;
            }
            catch (FileNotFoundException fe)
            {
                String stack = fe.StackTrace;
                return false;
            }
            
        }
        /// <summary>
        /// TargetsInfomationの書き込み
        /// </summary>
        /// <param name="rootTag"></param>
        /// <returns></returns>
        public static bool CreateNewXML(string rootTag)
        {

            // Builds a document holding only an XML declaration and an empty root named rootTag,
            // then saves it over any existing TargetsInfomation.xml. FormMain passes
            // "sf220pxInfo", which gives <sf220pxInfo /> with no entries.
            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration xmldecl;

            // The declaration names UTF-8; the null standalone argument means no standalone
            // attribute is written.
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(xmldecl);

            // An invalid rootTag makes CreateElement throw an XmlException before the try block,
            // so that case escapes rather than returning false.
            XmlElement rootNode = xmlDoc.CreateElement(rootTag);
            xmlDoc.AppendChild(rootNode);
            
            try
            {

                // Save overwrites the file. The catches cover XML, null-argument and
                // invalid-operation errors, so I/O or access failures reach the caller.
                xmlDoc.Save(StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar +
                    "TargetsInfomation.xml");
                return true;
            }
            catch (XmlException xe)
            {
                string stack = xe.StackTrace;
                return false;

            }
            catch (ArgumentNullException ane)
            {
                string stack = ane.StackTrace;
                return false;
            }
            catch (InvalidOperationException ioe)
            {
                string stack = ioe.StackTrace;
                return false;
            }

        }
    }
}
