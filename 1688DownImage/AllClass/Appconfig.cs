/*
 * Saves key/value pairs into the appSettings section of the running program's own config file,
 * whose path is the executable path plus ".config". SetValue is the only public entry: it drops
 * null or blank values, then asks ConfigurationManager whether the key is in the loaded settings
 * to choose between UpdateConfig and InsertValue. Both helpers load the file from disk, change one
 * add element found through FindAddNode, and save the whole file back, so every call costs a full
 * read and write.
 */
using System.Xml;
using System.Configuration;
using System.Windows.Forms;

namespace _1688DownImage.AllClass
{
    class Appconfig
    {
        /// <summary>
        /// 按key查找add节点
        /// </summary>
        static XmlNode FindAddNode(XmlNode root, string key)
        {
            // The XPath "//add" searches from the document root whatever node is passed in, so the
            // first add element with a matching key anywhere in the file wins, in document order.
            foreach (XmlNode node in root.SelectNodes("//add"))
            {
                XmlElement elem = node as XmlElement;
                if (elem != null && elem.GetAttribute("key") == key)
                    return node;
            }
            // Null means no add element carries this key.
            return null;
        }
        /// <summary>
        /// 修改value值
        /// </summary>
        static void UpdateConfig(string name, string Xvalue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Application.ExecutablePath + ".config");
            // Relies on the key already being in the file, which SetValue checked through
            // ConfigurationManager before choosing this path.
            XmlElement xE = (XmlElement)FindAddNode(xmlDoc, name);
            xE.SetAttribute("value", Xvalue);
            xmlDoc.Save(Application.ExecutablePath + ".config");
        }
        /// <summary>
        /// 添加key，value
        /// </summary>
        static void InsertValue(string AppKey, string AppValue)
        {
            XmlDocument xDoc = new XmlDocument();
            //加载程序执行目录下面的config配置文件
            xDoc.Load(Application.ExecutablePath + ".config");
            //获取appSettings节点
            XmlNode xNode = xDoc.SelectSingleNode("//appSettings");

            XmlElement xElem1;

            //检查key是否存在
            xElem1 = (XmlElement)FindAddNode(xNode, AppKey);
            // An existing key is overwritten in place, so a key missing from the loaded settings
            // but already present in the file is not written twice.
            if (xElem1 != null) xElem1.SetAttribute("value", AppValue);
            else
            {
                //新建一个节点
                xElem1 = xDoc.CreateElement("add");
                //给节点的key value属性赋值
                xElem1.SetAttribute("key", AppKey);
                xElem1.SetAttribute("value", AppValue);
                //将新节点添加到Xml文档下面
                xNode.AppendChild(xElem1);
            }

            //保存配置文件
            xDoc.Save(Application.ExecutablePath + ".config");
        }

        public static void SetValue(string appkey, string appvalue)
        {
            // Null, empty or whitespace-only values leave the file untouched.
            if (!string.IsNullOrWhiteSpace(appvalue))
            {
                if (ConfigurationManager.AppSettings[appkey] != null)
                    UpdateConfig(appkey, appvalue);
                else
                    InsertValue(appkey, appvalue);
            }
        }
    }
}
