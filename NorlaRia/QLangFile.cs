/*
 * The language file: captions are read by key from the [LANG] section of Lang.ini through
 * QIniFile. When the file or a key is missing, Str gives the caller's default text.
 */
namespace NorlaRia
{
    public class QLangFile
    {
        private static QIniFile m_langIni = new QIniFile("");

        public static bool OpenFile(string strPath)
        {
            m_langIni = new QIniFile(strPath);
            return m_langIni.ReadFile();
        }

        public static string Str(string strKey, string strDefault)
        {
            string strText = m_langIni.GetValue("LANG", strKey);
            return string.IsNullOrEmpty(strText) ? strDefault : strText;
        }
    }
}
