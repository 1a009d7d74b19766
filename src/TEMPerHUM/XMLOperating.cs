/*
 * Keeps a remark for each MAC address in an XML file whose root element holds User elements with
 * mac and remark attributes. CreateXML writes an empty file with its declaration and root element.
 * LoadXMLByUser and SetUserRemark both read the file named by the static xmlpath, so that field
 * must be set first. LoadXMLByUser copies a stored remark onto a User, and SetUserRemark writes
 * one back by updating the matching entry or appending a new one, then saves and reports the
 * outcome in a message box.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using TestCommon;

namespace TEMPerHUM
{
    public class XMLOperating
    {
        /// <summary>
        /// Shared path used by the load and update methods; CreateXML takes its own path argument,
        /// which hides this field inside that method.
        /// </summary>
        public static string xmlpath;


        /// <summary>
        /// 创建xml文件
        /// </summary>
        /// <param name="xmlpath"></param>
        public static void CreateXML(string xmlpath)
        {
            //实例化一个XmlDocument类的对象
            XmlDocument doc = new XmlDocument();
            //创建一个声明节点，这个节点是xml文档中的第一个节点
            XmlProcessingInstruction xmlDeclaration = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
            //把声明节点加入到doc中，成为doc的子节点
            doc.AppendChild(xmlDeclaration);
            //增加一个element节点
            XmlElement writeNode = doc.CreateElement("serverMac");
            // Root element serverMac; SetUserRemark appends new User elements under whatever
            // element is the document root.
            doc.AppendChild(writeNode);
            //存文档中XML格式的数据
            doc.Save(xmlpath);
        }

        /// <summary>
        /// 通过mac地址判断记录中是否有备注
        /// </summary>
        /// <param name="user"></param>
        public static void LoadXMLByUser(User user)
        {
            //实例化xml操作类
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the parser from fetching external resources such as DTDs while
            // loading.
            doc.XmlResolver = null;
            //加载xml文件
            doc.Load(xmlpath);
            //获取用户节点
            XmlNodeList xnList = doc.GetElementsByTagName("User");
            //判断文档中的Mac是否存在
            if (xnList.Count > 0)
            {
                bool isExist = false;
                foreach (XmlNode xn in xnList)
                {
                    // Each User element is expected to carry both mac and remark; the comparison
                    // is exact and case-sensitive, and only the first match is used.
                    string node_mac = xn.Attributes["mac"].Value;
                    if (node_mac.Equals(user.Mac))
                    {
                        //设置备注
                        string remark = xn.Attributes["remark"].Value;
                        user.RemarksName = remark;
                        isExist = true;
                        break;
                    }
                }
                // With no match, or with no User elements at all, the remark is reset to null so a
                // value left from an earlier lookup does not remain.
                if (!isExist)
                {
                    user.RemarksName = null;
                }
            }
            else
            {
                user.RemarksName = null;
            }
        }

        /// <summary>
        /// 添加用户备注信息到节点值
        /// </summary>
        /// <param name="user"></param>
        public static void SetUserRemark(User user)
        {
            //实例化xml文档的操作类
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                //加载XML文档
                doc.Load(xmlpath);
                //获取用户节点
                XmlNodeList xnList = doc.GetElementsByTagName("User");
                XmlElement root = doc.DocumentElement;
                //判断文档中的Mac是否存在
                bool isExist = false;
                foreach (XmlNode xn in xnList)
                {
                    string node_mac = xn.Attributes["mac"].Value;
                    // The comparison runs the other way round from LoadXMLByUser, so a null
                    // user.Mac throws here and ends in the failure message.
                    if (user.Mac.Equals(node_mac))
                    {
                        xn.Attributes["remark"].Value = user.RemarksName;
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    //创建一个element节点
                    XmlElement userNode = doc.CreateElement("User");
                    userNode.SetAttribute("mac", user.Mac);
                    // A new entry without a remark falls back to the user's FullName, and that
                    // value is also written back onto the User object.
                    if (user.RemarksName == null)
                    {
                        user.RemarksName = user.FullName;
                    }
                    //设置该节点的值
                    userNode.SetAttribute("remark", user.RemarksName);
                    root.AppendChild(userNode);
                }
                doc.Save(xmlpath);

                // The utils setting picks the message language: 0 shows Chinese text, any other
                // value English.
                if (TEMPerV21.Properties.Settings.Default.utils == 0)
                {
                    MessageBox.Show("设置备注成功");
                }
                else
                {
                    MessageBox.Show("Set Remark Success");
                }
            }
            catch (Exception)
            {
                if (TEMPerV21.Properties.Settings.Default.utils == 0)
                {
                    MessageBox.Show("设置备注失败");
                }
                else
                {
                    MessageBox.Show("Remark Setting Failed");
                }

            }
        }
    }
}
