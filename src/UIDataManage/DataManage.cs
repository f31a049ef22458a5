using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using DotNetUtility;

namespace UIDataManage
{
    /// <summary>
    /// Reads the records of one type from UIData/&lt;TypeName&gt;.xml beside the program, a list
    /// as XmlSerializer writes it (root element ArrayOf&lt;TypeName&gt;).
    /// </summary>
    public class DataManage<T>
    {
        /// <summary>
        /// False, with the list left as it was, when the file is missing or cannot be read.
        /// </summary>
        public static bool GetAllEntityList(ref List<T> list)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UIData", typeof(T).Name + ".xml");
            if (!File.Exists(path)) return false;
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    list = (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
                }
                return true;
            }
            catch (Exception e)
            {
                LogHelper.Instance.Error("读取界面配置失败: " + path, e);
                return false;
            }
        }
    }
}
