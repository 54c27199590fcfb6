/*
 * Reads and writes string values in one INI file through the Win32 profile functions, using the
 * path given to the constructor for every call. Reads go through a 255-character buffer, so longer
 * values come back cut short, and a missing key reads as an empty string.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TELLALIO.ApplicationFrameWork
{
    public class Ini : IDisposable
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        private string _iniFilePath = string.Empty;


        /// <summary>
		/// 생성자 
		/// </summary>
		/// <param name="INIPath"></param>
		public Ini(string INIPath) 
		{
			_iniFilePath = INIPath;
		}

        /// <summary>
		/// SetValue
		/// </summary>
		/// <param name="section">섹션명</param>
		/// <param name="key">키</param>
		/// <param name="value">입력값</param>
		public void SetValue(string section,string key,string value)
		{
			// Creates the section or key if it is absent. As with WritePrivateProfileString, a
			// null key removes the whole section and a null value removes the key.
			WritePrivateProfileString(section,key,value,_iniFilePath);
		}

        /// <summary>
		/// GetValue
		/// </summary>
		/// <param name="section">섹션명</param>
		/// <param name="key">키</param>
		/// <returns></returns>
		public string GetValue(string section,string key)
		{
			// Returns String
			System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
			GetPrivateProfileString(section,key,"",sb,255,_iniFilePath);
			return sb.ToString();
		}

        /// <summary>
		/// GetValue 
		/// </summary>
		/// <param name="section"></param>
		/// <param name="key"></param>
		/// <param name="defaultValue">default value</param>
		/// <returns></returns>
		public string GetValue(string section,string key,string defaultValue)
		{
			// Returns String
			System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
			GetPrivateProfileString(section,key,"",sb,255,_iniFilePath);
			
			// Returns defaultValue both when the key is missing and when it is present with an
			// empty value.
			if ( sb.ToString().Length < 1 ) return defaultValue;
			else return sb.ToString();
		}

        #region IDisposable 멤버

        public void Dispose()
        {
            // Only clears the path, so later calls pass an empty file name to the Win32 functions.
            _iniFilePath = "";

        }

        #endregion
    }
}
