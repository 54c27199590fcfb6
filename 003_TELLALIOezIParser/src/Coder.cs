using System;

namespace TELLALIO.Coder
{
    /// <summary>
    /// Base64 인코더 (CodeHelper.GetEncoding에서 사용)
    /// </summary>
    public class Encoder
    {
        private byte[] _bytes;

        public Encoder(byte[] value)
        {
            _bytes = value;
        }

        public char[] GetEncoded()
        {
            return Convert.ToBase64String(_bytes).ToCharArray();
        }
    }

    /// <summary>
    /// Base64 디코더 (CodeHelper.GetDecoding에서 사용). Base64가 아닌 입력은 FormatException을 던진다.
    /// </summary>
    public class Decoder
    {
        private char[] _chars;

        public Decoder(char[] value)
        {
            _chars = value;
        }

        public byte[] GetDecoded()
        {
            return Convert.FromBase64CharArray(_chars, 0, _chars.Length);
        }
    }
}
