/*
 * Wraps the Win32 private-profile calls to read and write typed values in one INI file given by
 * full path. Each typed method converts to or from text and goes through WriteString or
 * ReadString. The Read methods return the caller's default when a key is missing or empty.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace WebApiCtrl
{
    public class clsIniFile
    {
        private string FileName;
        private string m_strFileName;

        #region Win32

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        #endregion

        //construction
        public clsIniFile(string strFileName)
        {
            // The full path is what the Win32 calls receive.
            m_strFileName = strFileName;
            FileName = Path.GetFileName(strFileName);
        }

        public void WriteString(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, m_strFileName);
        }

        public void WriteBool(string Section, string Key, bool bValue)
        {
            if (bValue)
            {
                WriteString(Section, Key, "true");
            }
            else
            {
                WriteString(Section, Key, "false");
            }
        }

        public void WriteInt(string Section, string Key, Int32 nValue)
        {
            WriteString(Section, Key, nValue.ToString());
        }

        public void WriteLong(string Section, string Key, Int64 nValue)
        {
            WriteString(Section, Key, nValue.ToString());
        }

        public void WriteDbl(string Section, string Key, double fValue)
        {
            WriteString(Section, Key, fValue.ToString());
        }

        public string ReadString(string Section, string Key, string strDefaultValue)
        {
            int MAX_BUF = 8192;
            StringBuilder sb = new StringBuilder(MAX_BUF);
            // Passes an empty default to the API and then substitutes the caller's default. This
            // way a key that is present but empty is treated like a missing one. Values longer
            // than the 8192-character buffer are cut off by the API.
            GetPrivateProfileString(Section, Key, "", sb, MAX_BUF, m_strFileName);

            string value = sb.ToString();
            if ("" == value) return strDefaultValue;

            return value;
        }

        public bool ReadBool(string Section, string Key, bool bDefaultValue)
        {
            string value = ReadString(Section, Key, "");

            if ("" == value) return bDefaultValue;

            // Matching ignores case, so "True" and "TRUE" both count. Any other non-empty text
            // yields false rather than the default.
            if ("TRUE" == value.ToUpper()) return true;

            return false;
        }

        public int ReadInt(string Section, string Key, int nDefaultValue)
        {
            string value = ReadString(Section, Key, "");

            if ("" == value) return nDefaultValue;

            // Non-numeric or out-of-range text throws instead of falling back to the default.
            return Int32.Parse(value);
        }

        public Int64 ReadLong(string Section, string Key, Int64 nDefaultValue)
        {
            string value = ReadString(Section, Key, "");

            if ("" == value) return nDefaultValue;

            return Int64.Parse(value);
        }

        public double ReadDbl(string Section, string Key, double fDefaultValue)
        {
            string value = ReadString(Section, Key, "");

            if ("" == value) return fDefaultValue;

            // Parsing uses the current culture, matching the ToString used by WriteDbl.
            return double.Parse(value);
        }
    }
}
