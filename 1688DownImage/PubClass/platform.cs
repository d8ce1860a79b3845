/*
 * Holds one platform's settings as nine values read from a named INI section, each exposed as a
 * plain get/set property.
 */
using IniFile;

namespace _1688DownImage.PubClass
{
    //所有平台组成都来自ini文件
    class platform
    {
        /// <summary>
        /// Loads every value at once from the given section of filename. The keys are read under
        /// these exact names, such as "CodeType", "SataCode" and "MainRapaceCode", so entries in
        /// the INI file must match them.
        /// </summary>
        public platform(string section, string filename)
        {
            IniFile.Inifile ini = new Inifile(filename);
            // CodeType is the only numeric setting; int.Parse throws a FormatException if its text
            // is not a whole number, and then no object is produced.
            codetype = int.Parse(ini.IniReadValue(section, "CodeType"));
            satacode = ini.IniReadValue(section, "SataCode");
            endcode = ini.IniReadValue(section, "EndCode");
            expression = ini.IniReadValue(section, "Expression");
            filter = ini.IniReadValue(section, "Filter");

            mainsatacode = ini.IniReadValue(section, "MainSataCode");
            mainendcode = ini.IniReadValue(section, "MainEndCode");

            mainregular = ini.IniReadValue(section, "MainRegular");
            mainrapacecode = ini.IniReadValue(section, "MainRapaceCode");
        }
        /// <summary>
        /// Leaves CodeType at 0 and every string property null until they are set through the
        /// properties.
        /// </summary>
        public platform()
        { }
        /// <summary>
        /// 编码类型
        /// </summary>
        private int codetype;
        public int CodeType
        {
            get { return codetype; }
            set { codetype = value; }
        }
        /// <summary>
        /// 非主图片开始编码
        /// </summary>
        private string satacode;
        public string SataCode
        {
            get { return satacode; }
            set { satacode = value; }
        }
        /// <summary>
        /// 非主图片结束编代码
        /// </summary>
        private string endcode;
        public string EndCode
        {
            get { return endcode; }
            set { endcode = value; }
        }
        /// <summary>
        /// 撷取最終图片网址表示锐
        /// </summary>
        private string expression;
        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }
        /// <summary>
        /// 過滤关键字
        /// </summary>
        private string filter;
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }
        /// <summary>
        /// 主图开始编码
        /// </summary>
        private string mainsatacode;
        public string MainSataCode
        {
            get { return mainsatacode; }
            set { mainsatacode = value; }
        }
        /// <summary>
        /// 主图结束编码
        /// </summary>
        private string mainendcode;
        public string MainEndCode
        {
            get { return mainendcode; }
            set { mainendcode = value; }
        }

        /// <summary>
        /// 自定义网址截取通用表达示
        /// </summary>
        private string mainregular;
        public string MainRegular
        {
            get { return mainregular; }
            set { mainregular = value; }
        }

        /// <summary>
        /// 默认书写规则
        /// </summary>
        private string mainrapacecode;
        public string MainRapaceCode
        {
            get { return mainrapacecode; }
            set { mainrapacecode = value; }
        }
    }
}
