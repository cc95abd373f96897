/*
 * Loads a sectioned settings file into memory, lets callers read and change values there, and
 * writes the whole file back. ReadFile parses "[section]" lines and "name=value" lines into a list
 * of KeyParam objects, one per section, each holding a name-to-value dictionary. Set and Get, and
 * the typed wrappers built on them, work only on this in-memory list, so WriteFile must be called
 * to save changes. The typed getters return false or 0 when a value is missing or does not parse.
 * Read and write errors are shown in a MessageBox, and the method then returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NorlaRia
{
    /// <summary>
    /// 用于读写ini文件
    /// 采用字典的方式组织字段和值
    /// 这样通过一个key名可以找到若干对字段和值
    /// </summary>
    public class QIniFile
    {
        /// <summary>
        /// Holds one section: its name and its name-to-value pairs.
        /// </summary>
        class KeyParam
        {
            private string name;
            /// <summary>
            /// Created on the first SetValue. Each section made through Set gets a value right
            /// away, so WriteFile always finds this dictionary set.
            /// </summary>
            public Dictionary<string, string> dictKeys;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// A repeated name replaces the earlier value, so the last one read or set wins.
            /// </summary>
            public void SetValue(string strValueName, string strValue)
            {
                if (dictKeys == null)
                {
                    dictKeys = new Dictionary<string, string>();
                }

                if (dictKeys.ContainsKey(strValueName))
                {
                    dictKeys[strValueName] = strValue;
                }
                else
                {
                    dictKeys.Add(strValueName, strValue);
                }
            }

            /// <summary>
            /// Returns "" both for a missing name and for a value that is really empty, so callers
            /// cannot tell the two apart.
            /// </summary>
            public string GetValue(string strValueName)
            {
                if (dictKeys == null)
                {
                    return "";
                }
                if (dictKeys.ContainsKey(strValueName))
                {
                    return dictKeys[strValueName];
                }
                return "";
            }
        }

        //the path of ini file
        private string m_strFileName;
        //返回文件中所有内容
        private ArrayList m_arrayAll = new ArrayList();


        //construction
        public QIniFile(string strFile)
        {
            // Only stores the path; nothing is loaded until ReadFile is called.
            m_strFileName = strFile;
        }

        /// <summary>
        /// 读取文件数据
        /// </summary>
        /// <returns></returns>
        public bool ReadFile()
        {
            return ReadFile(m_strFileName);
        }

        /// <summary>
        /// 读取文件的数据
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public bool ReadFile(string strFile)
        {
            // The contents are cleared before the existence check, so reading a missing file
            // leaves the object empty and returns false.
            m_strFileName = strFile;
            m_arrayAll.Clear();

            if (!File.Exists(strFile))
            {
                return false;
            }

            try
            {
                // Encoding.Default is the system ANSI code page; WriteFile uses the same encoding,
                // so a file round-trips unchanged.
                using (StreamReader sr = new StreamReader(strFile, System.Text.Encoding.Default))
                {
                    string strLine;
                    string strKeyName = null;

                    while ((strLine = sr.ReadLine()) != null)
                    {
                        strLine = strLine.Trim();
                        if (strLine.Length > 0)
                        {
                            // A section name is the text between the brackets, untrimmed, e.g. "[
                            // Net ]" gives " Net ". A second header with the same name adds its
                            // values to the existing section, because Set finds it.
                            if (strLine[0] == '[' && strLine[strLine.Length - 1] == ']')
                            {
                                strKeyName = strLine.Substring(1, strLine.Length - 2);
                            }
                            else
                            {
                                //给工程中的各键赋值
                                int nPos = strLine.IndexOf("=");
                                // The line is split at the first '=', so "a=b=c" gives name "a"
                                // and value "b=c". Lines with no '=' or starting with '=' are
                                // skipped, which also drops comments and other text.
                                if (nPos > 0)
                                {
                                    string strValueName = strLine.Substring(0, nPos);
                                    string strValue = strLine.Substring(nPos + 1);
                                    strValueName = strValueName.Trim();
                                    strValue = strValue.Trim();

                                    // Pairs that come before any section header are dropped.
                                    if (strKeyName != null)
                                    {
                                        this.Set(strKeyName, strValueName, strValue);
                                    }
                                }
                            }
                        }
                    }

                    sr.Close();
                    return true;
                }
            }
            catch (Exception e)
            {
                // Values read before the error stay in memory.
                MessageBox.Show(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获得一个Key
        /// </summary>
        /// <param name="strKeyName"></param>
        /// <returns></returns>
        private KeyParam GetKey(string strKeyName)
        {
            // Linear search with case-sensitive string equality, so "Net" and "net" are different
            // sections.
            foreach (KeyParam k in m_arrayAll)
            {
                if (k.Name == strKeyName)
                {
                    return k;
                }
            }
            return null;
        }

        /// <summary>
        /// 设置项目的值(布尔型)
        /// </summary>
        /// <param name="strKeyName">项目名称</param>
        /// <param name="strValueName">变量名称</param>
        /// <param name="bool_value">布尔值</param>
        public void SetValueB(string strKeyName, string strValueName, bool bool_value)
        {
            // bool.ToString writes "True" or "False", which GetValueB reads back with bool.Parse.
            Set(strKeyName, strValueName, bool_value.ToString());
        }
        /// <summary>
        /// 设置项目的值(整型)
        /// </summary>
        /// <param name="strKeyName">项目名称</param>
        /// <param name="strValueName">变量名称</param>
        /// <param name="int_value">整型数</param>
        public void SetValueI(string strKeyName, string strValueName, int int_value)
        {
            Set(strKeyName, strValueName, int_value.ToString());
        }
        /// <summary>
        /// 设置项目的值(浮点型)
        /// </summary>
        /// <param name="strKeyName">项目名称</param>
        /// <param name="strValueName">变量名称</param>
        /// <param name="double_value">浮点值</param>
        public void SetValueF(string strKeyName, string strValueName, double double_value)
        {
            // ToString and GetValueF's double.Parse both use the current culture, so the decimal
            // separator written depends on the machine's settings.
            Set(strKeyName, strValueName, double_value.ToString());
        }

        /// <summary>
        /// 获取项目的值(布尔型)
        /// </summary>
        /// <param name="strKeyName">项目名称</param>
        /// <param name="strValueName">变量名称</param>
        /// <returns></returns>
        public bool GetValueB(string strKeyName, string strValueName)
        {
            try
            {
                // Get returns "" for a missing section or name, bool.Parse throws on it, and the
                // catch turns that into false; a value that is missing, empty or malformed all
                // give false.
                return bool.Parse(Get(strKeyName, strValueName));
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 获取项目的值(整型)
        /// </summary>
        /// <param name="strKeyName">项目名称</param>
        /// <param name="strValueName">变量名称</param>
        /// <returns></returns>
        public int GetValueI(string strKeyName, string strValueName)
        {
            try
            {
                return int.Parse(Get(strKeyName, strValueName));
            }
            catch
            {
                // Returns 0 for a missing or malformed value, and for a number outside the int
                // range.
                return 0;
            }
        }
        /// <summary>
        /// 获取项目的值(浮点型)
        /// </summary>
        /// <param name="strKeyName">项目名称</param>
        /// <param name="strValueName">变量名称</param>
        /// <returns></returns>
        public double GetValueF(string strKeyName, string strValueName)
        {
            try
            {
                return double.Parse(Get(strKeyName, strValueName));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 设置项目的值(字符串)
        /// </summary>
        /// <param name="strKeyName"></param>
        /// <param name="strValueName"></param>
        /// <param name="strValue"></param>
        public void SetValue(string strKeyName, string strValueName, string strValue)
        {
            Set(strKeyName, strValueName, strValue);
        }

        /// <summary>
        /// 设置项目的值(字符串)
        /// </summary>
        /// <param name="strKeyName"></param>
        /// <param name="strValueName"></param>
        /// <param name="strValue"></param>
        public void Set(string strKeyName, string strValueName, string strValue)
        {
            // A new section is added at the end of the list, so WriteFile puts sections in the
            // order they were first read or set.
            KeyParam key = GetKey(strKeyName);
            if (key == null)
            {
                key = new KeyParam();
                key.Name = strKeyName;
                key.SetValue(strValueName, strValue);
                m_arrayAll.Add(key);
            }
            else
            {
                key.SetValue(strValueName, strValue);
            }
        }

        /// <summary>
        /// 获得键值
        /// </summary>
        /// <param name="strKeyName">Key Name</param>
        /// <param name="strValueName">Value Name</param>
        /// <returns></returns>
        public string GetValue(string strKeyName, string strValueName)
        {
            return this.Get(strKeyName, strValueName);
        }

        public string Get(string strKeyName, string strValueName)
        {
            KeyParam key = GetKey(strKeyName);
            // A missing section gives "", the same as a missing name.
            if (key == null) return "";

            return key.GetValue(strValueName);
        }

        public bool WriteFile()
        {
            try
            {
                // The file is overwritten, not appended to; blank lines and any lines ReadFile
                // skipped are not kept, so they are gone after a write.
                using (System.IO.StreamWriter w = new StreamWriter(m_strFileName, false, Encoding.Default))
                {
                    string str;
                    foreach (KeyParam k in m_arrayAll)
                    {
                        // Each section is written as a header line followed by one "name=value"
                        // line per pair.
                        str = "[" + k.Name + "]";

                        w.Write(str);
                        w.WriteLine();

                        foreach (KeyValuePair<string, string> p in k.dictKeys)
                        {
                            str = p.Key + "=" + p.Value;

                            w.Write(str);
                            w.WriteLine();
                        }

                    }

                    w.Close();

                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }
        }
    }
}
