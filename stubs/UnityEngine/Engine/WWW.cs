// Stand-in for UnityEngine.WWW: URL escaping as Unity does it (form encoding); no downloads are made here.
using System;
using System.Text;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        /// <summary>
        /// Unlike Unity, this stub sends no request: isDone is true at once, error is set, text is
        /// empty and bytes has no elements.
        /// </summary>
        public WWW(string url) { this.url = url; error = "WWW: no network access in the stand-in"; }
        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public string error { get; private set; }
        public string text { get { return ""; } }
        public byte[] bytes { get { return new byte[0]; } }
        public void Dispose() { }

        const string Forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            if (s == "") return "";
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if (c == ' ') sb.Append('+');
                else if (b < 32 || b > 126 || Forbidden.IndexOf(c) >= 0) sb.Append('%').Append(((int)b).ToString("x2"));
                else sb.Append(c);
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }
        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            if (s.IndexOf('%') < 0 && s.IndexOf('+') < 0) return s;
            System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '+') bytes.Add((byte)' ');
                else if (c == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2])) { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.AddRange(e.GetBytes(c.ToString()));
            }
            return e.GetString(bytes.ToArray());
        }
    }
}
