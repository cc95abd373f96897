/*
 * Appends lines to one log file chosen through SetFileName, optionally stamped with the local
 * time; until a non-empty name is set, Log and Clear do nothing. Every call opens, writes and
 * closes the file on its own, and any I/O exception is swallowed, so logging never interrupts the
 * caller.
 */
using System;
using System.Text;
using System.IO;

namespace NorlaRia
{
    public class QLogFile
    {
        static private String m_strLogFileName = null   ;
        static private bool m_bLogTime = true ;
        static public Encoding encoding = Encoding.UTF8 ;
        
        static public void Clear()
        {
            if ( null == m_strLogFileName  || m_strLogFileName.Length<=0)
                return;

            try
            {
                // Opening with append set to false truncates the file to zero length, which is all
                // Clear needs.
                StreamWriter writer = new StreamWriter( m_strLogFileName, false, encoding );
                writer.Close();
            }
            catch (Exception ) { }
        }
        static public void SetFileName(String strFile)
        {
            m_strLogFileName = strFile ;
        }
    
        static public void SetLogTime(bool b){
            m_bLogTime = b ;
        }

        static public void Log(String str)
        {
            if (m_strLogFileName == null || m_strLogFileName.Length<=0)
                return;

            StreamWriter writer = null ;

            try
            {
                writer = new StreamWriter( m_strLogFileName, true, encoding );
                if(m_bLogTime){
                    str = DateTime.Now.ToString() + " "+str;
                }
                writer.WriteLine( str );
                writer.Close();
            }
            catch (Exception )
            {
            }
           
        }
    }
}
