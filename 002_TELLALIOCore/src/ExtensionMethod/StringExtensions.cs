using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace TELLALIO.Core.ExtensionMethod
{
    /// <summary>
    /// String을 위한 Extension Method
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 문자열을 왼쪽부터 자릅니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <param name="length">자를 길이</param>
        /// <returns>잘라진 문자열</returns>
        public static string Left(this string s, int length)
        {
            // A null string, a negative length or a length beyond the text returns the input
            // unchanged rather than throwing.
            if (s == null || s.Length < length || length < 0)
                return s;

            return s.Substring(0, length);
        }

        /// <summary>
        /// 문자열을 왼쪽부터 자릅니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <param name="length">자를 길이</param>
        /// <returns>잘라진 문자열</returns>
        /// <param name="isAscii">바이트 기준으로 substring 할지 여부</param>
        public static string Left(this string s, int length, bool isAscii)
        {
            if (s == null || length < 0)
                return s;

            if (isAscii == false)
            {
                if (s.Length < length)
                    return s;

                return s.Substring(0, length);
            }

            // Length counts bytes in the system default ANSI code page, not characters. In a code
            // page that stores a character in two bytes, "AB가" is 4 bytes, so length 3 returns
            // "AB" plus half of the last character, which decodes as a replacement character.
            // Characters the code page lacks become '?'.
            byte[] unicodes = Encoding.Unicode.GetBytes(s);
            byte[] ascs = Encoding.Convert(Encoding.Unicode, Encoding.Default, unicodes);

            if (ascs.Length < length)
                length = ascs.Length;

            return Encoding.Default.GetString(ascs, 0, length);
        }

        /// <summary>
        /// 문자열을 오른쪽부터 자릅니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <param name="length">자를 길이</param>
        /// <returns>잘라진 문자열</returns>
        public static string Right(this string s, int length)
        {
            // Length 0 gives an empty string. For example, "ABCDE" with length 2 gives "DE".
            if (string.IsNullOrEmpty(s) || s.Length < length || length < 0)
                return s;

            return s.Substring(s.Length - length);
        }

        /// <summary>
        /// 정규식에 부합되는지를 검증합니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <param name="pattern">정규식</param>
        /// <returns>정규식 검증 결과</returns>
        public static bool IsMatch(this string s, string pattern)
        {
            // A new Regex is built on every call. A null input or pattern throws.
            return (new Regex(pattern)).IsMatch(s);
        }

        /// <summary>
        /// 문자열이 비었는지를 체크합니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>문자열 비연부 검사결과</returns>
        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        /// <summary>
        /// 특정 문자를 분리기호로 하여 문자열을 배열에 넣어줍니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>결과 배열</returns>
        public static string[] Split(this string s, string separator)
        {
            // Each character of separator is its own delimiter, not the whole string. With ",;"
            // the text "a,;b" splits into "a", "", "b".
            return s.Split(separator.ToCharArray());
        }


        /// <summary>
        /// 정규식을 기주으로 문자열을 분리시킵니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <param name="regexPattern">정규식</param>
        /// <param name="options">정규식 옵션</param>
        /// <returns>Split된 결과 배열</returns>
        public static string[] Split(this string s, string regexPattern, RegexOptions options)
        {
            return Regex.Split(s, regexPattern, options);
        }

        /// <summary>
        /// 특정 문자를 분리기호로 하여 문자열을 List에 넣어줍니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <param name="separator">분리자 문자열</param>
        /// <returns>List 결과물</returns>
        public static List<string> ToList(this string s, string separator)
        {
            List<string> res = new List<string>();
            // Empty entries are kept. With "," the text "a, b,,c" gives "a", "b", "", "c" after
            // trimming.
            string[] strArr = s.Split(separator.ToCharArray());
            foreach (var str in strArr)
            {
                res.Add(str.Trim());
            }

            return res;
        }

        /// <summary>
        /// 특정 문자를 앞뒤로 없앱니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <param name="trimString">Trim 할 문자열</param>
        /// <returns>Trim 결과 문자열</returns>
        public static string TrimAll(this string s, string trimString)
        {
            // Removes any of these characters from both ends, not the substring as a whole.
            char[] chrList = trimString.ToCharArray();
            return s.Trim(chrList);
        }

        /// <summary>
        /// Unicode 기반으로 문자열을 인코딩 합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>인코딩 결과 문자열</returns>
        public static string EncodeUnicode(this string s)
        {
            // The result is Base64 of the UTF-8 bytes, identical to EncodeBase64, so DecodeUnicode
            // and DecodeBase64 each reverse either encoder.
            return Convert.ToBase64String(s.ToByteArray(Encoding.UTF8));
        }

        /// <summary>
        /// Unicode 기반으로 인코딩 된 문자열을 복호화 합니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>복호화 결과 문자열</returns>
        public static string DecodeUnicode(this string s)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(s));
        }

        /// <summary>
        /// Base64를 기반으로 인코딩 합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>인코딩 결과 문자열</returns>
        public static string EncodeBase64(this string s)
        {
            return Convert.ToBase64String(s.ToByteArray(Encoding.UTF8));
        }


        /// <summary>
        /// Base64를 기반으로 인코딩 된 문자열을 복호화 합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>복호화 결과 문자열</returns>
        public static string DecodeBase64(this string s)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(s));
        }


        /// <summary>
        /// 문자열을 Byte 배열로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Byte 배열</returns>
        public static byte[] ToByteArray(this string s)
        {
            // Characters outside ASCII are encoded as '?', so non-ASCII text cannot be recovered
            // from the result.
            return s.ToByteArray(Encoding.ASCII);
        }


        /// <summary>
        /// 문자열을 Byte 배열로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Byte 배열</returns>
        public static byte[] ToByteArray(this string s, System.Text.Encoding encoding)
        {
            // A null encoding is reported as ArgumentException, not ArgumentNullException.
            if (encoding == null)
            {
                throw new ArgumentException("지원되지 않는 Encoding 스키마 입니다");
            }

            return encoding.GetBytes(s);
        }

        /// <summary>
        /// 첫문자를 대문자로 변경합니다
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>변경된 문자열</returns>
        public static string ToTitleCase(this string s)
        {
            return s.ToTitleCase(System.Globalization.CultureInfo.CurrentCulture);
        }


        /// <summary>
        /// 첫문자를 대문자로 변경합니다
        /// </summary>
        public static string ToTitleCase(this string s, string culture)
        {
            // An unknown culture name throws CultureNotFoundException.
            return s.ToTitleCase(new System.Globalization.CultureInfo(culture));
        }


        /// <summary>
        /// 첫문자를 대문자로 변경합니다
        /// </summary>
        public static string ToTitleCase(this String s, System.Globalization.CultureInfo culture)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            System.Globalization.TextInfo textInfo = culture.TextInfo;
            // Words that are entirely uppercase stay unchanged, and other words are lowercased
            // after the first letter. For example, "hELLO WORLD" becomes "Hello WORLD".
            return textInfo.ToTitleCase(s);
        }

        /// <summary>
        /// 숫자만 남기고 리턴합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>숫자만 남겨진 문자열</returns>
        public static string ToNumeric(this string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                // The output can never be longer than the input, so a buffer of s.Length is
                // enough.
                char[] arrChar = new char[s.Length];
                int idx = 0;

                foreach (char ch in s)
                {
                    // char.IsNumber also accepts non-ASCII numeric characters, which later parsing
                    // may reject.
                    if (char.IsNumber(ch))
                    {
                        arrChar[idx++] = ch;
                    }
                }

                if (0 == idx)
                    s = string.Empty;
                else if (arrChar.Length != idx)
                {
                    s = new string(arrChar, 0, idx);
                }

            }

            return s;
        }

        /// <summary>
        /// 문자열을 Boolean으로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Boolean 값</returns>
        public static bool ToBoolean(this string s)
        {
            // Accepts only "True" or "False", in any case and with surrounding whitespace. Text
            // such as "1" or "Y" throws.
            return bool.Parse(s);
        }

        /// <summary>
        /// 문자열을 Short으로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Short 값</returns>
        public static short ToShort(this string s)
        {
            // A null string throws here, outside the try. Any text the parser rejects, including
            // empty text, signs or separators it does not accept, and values that overflow short,
            // returns 0.
            if (s.IsMatch("\\d*"))
            {
                try
                {
                    return short.Parse(s);
                }
                catch
                {
                    return 0;
                }
            }
            else return 0;
        }

        /// <summary>
        /// 문자열을 Int32으로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Int32 값</returns>
        public static int ToInt(this string s)
        {
            // Unlike the other converters, this one parses the digits ToNumeric keeps, with a
            // leading minus and without the digits after a decimal point. For example, "12,345원"
            // becomes 12345, "-1,234" becomes -1234, "3.7" becomes 3, and "abc" becomes "", which
            // fails to parse and returns 0.
            if (s.IsMatch("\\d*"))
            {
                try
                {
                    return int.Parse((s.TrimStart().StartsWith("-") ? "-" : "") + s.Split('.')[0].ToNumeric());
                }
                catch
                {
                    return 0;
                }
            }
            else return 0;
        }

        /// <summary>
        /// 문자열을 Long으로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>long 값</returns>
        public static Int64 ToLong(this string s)
        {
            if (s.IsMatch("\\d*"))
            {
                try
                {
                    return long.Parse(s);
                }
                catch
                {
                    return 0;
                }
            }
            else return 0;
        }

        /// <summary>
        /// 문자열을 Decimal으로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Decimal 값</returns>
        public static decimal ToDecimal(this string s)
        {
            if (s.IsMatch("\\d*"))
            {
                try
                {
                    return decimal.Parse(s);
                }
                catch
                {
                    return 0;
                }
            }
            else return 0;
        }

        /// <summary>
        /// 문자열을 Double으로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Double 값</returns>
        public static double ToDouble(this string s)
        {
            if (s.IsMatch("\\d*"))
            {
                try
                {
                    return double.Parse(s);
                }
                catch
                {
                    return 0;
                }
            }
            else return 0;
        }

        /// <summary>
        /// 문자열을 Float으로 변경합니다.
        /// </summary>
        /// <param name="s">원본 문자열</param>
        /// <returns>Float 값</returns>
        public static float ToFloat(this string s)
        {
            if (s.IsMatch("\\d*"))
            {
                try
                {
                    return float.Parse(s);
                }
                catch
                {
                    return 0;
                }
            }
            else return 0;
        }

        /// <summary>
        /// 문자열을 DateTime으로 변경합니다.
        /// </summary>
        public static DateTime ToDateTime(this string s, string format)
        {
            // The text must match the given format exactly, or a FormatException is thrown.
            return XmlConvert.ToDateTime(s, format);
        }

        /// <summary>
        /// 문자열을 XmlDocument로 변경합니다.
        /// </summary>
        public static XmlDocument ToXmlDocument(this string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws XmlException rather than returning an empty document.
            doc.LoadXml(xml);
            return doc;
        }
    }
}
