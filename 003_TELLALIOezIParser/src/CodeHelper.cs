/*
 * Converts strings to and from the TELLALIO.Coder text form through UTF-8 bytes, returning an
 * empty string when the step inside the try block throws.
 */
using System.Text;
using TELLALIO.Coder;

namespace TELLALIO.ezI.Parser {
  public static class CodeHelper {
    public static string GetEncoding(string Value) {
      StringBuilder s = new StringBuilder();
      TELLALIO.Coder.Encoder e = new TELLALIO.Coder.Encoder(Encoding.UTF8.GetBytes(Value));
      try {
        s.Append(e.GetEncoded());
        return s.ToString();
      }
      catch { return string.Empty; }
      finally {
        s = null;
        e = null;
      }
    }
    public static string GetDecoding(string Value) {
      StringBuilder s = new StringBuilder();
      // Decoding runs before the try block, so its failure reaches the caller instead of yielding
      // an empty string.
      byte[] d = new TELLALIO.Coder.Decoder(Value.ToCharArray()).GetDecoded();
      try {
        s.Append(Encoding.UTF8.GetChars(d));
        return s.ToString();
      }
      catch { return string.Empty; }
      finally {
        s = null;
        d = null;
      }
    }
  }
}
