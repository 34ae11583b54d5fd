// Part of the stand-in game servers: the login/gateway binary framing (header int16 id, int16 total length, int32 secret;
// then fields, each int16 len + len bytes, little-endian; strings UTF-8 then NUL) and the script's typed fields.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GameServer
{
    // One typed value of a game message: its wire bytes (without the int16 len) and its script text.
    public class Field
    {
        public Field(byte[] bytes, string text)
        {
            Bytes = bytes;
            Text = text;
        }

        public byte[] Bytes { get; private set; }

        public string Text { get; private set; }
    }

    public static class GameCodec
    {
        public const int HeaderSize = 8;
        public const int MaxMessage = 32767;

        // Parses one `type:value` token (string values already unquoted by Tokens).
        public static Field ParseField(string token)
        {
            int colon = token.IndexOf(':');
            if (colon < 0)
            {
                throw new FormatException("field without type: " + token);
            }
            string type = token.Substring(0, colon);
            string value = token.Substring(colon + 1);
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "byte":
                    return new Field(new byte[] { (byte)Integer(value, -128, 255) }, "byte:" + value);
                case "short":
                    return new Field(BitConverter.GetBytes((short)Integer(value, short.MinValue, ushort.MaxValue)), "short:" + value);
                case "int":
                    return new Field(BitConverter.GetBytes((int)Integer(value, int.MinValue, uint.MaxValue)), "int:" + value);
                case "long":
                    long l;
                    if (!long.TryParse(value, NumberStyles.Integer, inv, out l))
                    {
                        throw new FormatException("not a long: " + value);
                    }
                    return new Field(BitConverter.GetBytes(l), "long:" + value);
                case "float":
                    float f;
                    if (!float.TryParse(value, NumberStyles.Float, inv, out f))
                    {
                        throw new FormatException("not a float: " + value);
                    }
                    return new Field(BitConverter.GetBytes(f), "float:" + value);
                case "double":
                    double d;
                    if (!double.TryParse(value, NumberStyles.Float, inv, out d))
                    {
                        throw new FormatException("not a double: " + value);
                    }
                    return new Field(BitConverter.GetBytes(d), "double:" + value);
                case "string":
                    byte[] utf8 = Encoding.UTF8.GetBytes(value);
                    byte[] b = new byte[utf8.Length + 1];
                    Array.Copy(utf8, b, utf8.Length);
                    return new Field(b, "string:" + Quote(value));
                default:
                    throw new FormatException("unknown field type: " + type);
            }
        }

        static long Integer(string value, long min, long max)
        {
            long n;
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) || n < min || n > max)
            {
                throw new FormatException("not a number in " + min + ".." + max + ": " + value);
            }
            return n;
        }

        // Splits a script line on blanks; a double-quoted part ("a b", with \" and \\) is one piece with the quotes removed.
        public static List<string> Tokens(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool inToken = false;
            int i = 0;
            while (i < line.Length)
            {
                char c = line[i];
                if (c == '"')
                {
                    inToken = true;
                    i++;
                    bool closed = false;
                    while (i < line.Length)
                    {
                        char q = line[i];
                        if (q == '\\' && i + 1 < line.Length)
                        {
                            sb.Append(line[i + 1]);
                            i += 2;
                        }
                        else if (q == '"')
                        {
                            closed = true;
                            i++;
                            break;
                        }
                        else
                        {
                            sb.Append(q);
                            i++;
                        }
                    }
                    if (!closed)
                    {
                        throw new FormatException("unclosed quote");
                    }
                }
                else if (char.IsWhiteSpace(c))
                {
                    if (inToken)
                    {
                        tokens.Add(sb.ToString());
                        sb.Clear();
                        inToken = false;
                    }
                    i++;
                }
                else
                {
                    inToken = true;
                    sb.Append(c);
                    i++;
                }
            }
            if (inToken)
            {
                tokens.Add(sb.ToString());
            }
            return tokens;
        }

        // A string value as the script would write it: plain, or quoted when it holds blanks, quotes, backslashes or control characters.
        public static string Quote(string s)
        {
            bool plain = true;
            foreach (char c in s)
            {
                if (char.IsWhiteSpace(c) || c == '"' || c == '\\' || char.IsControl(c))
                {
                    plain = false;
                    break;
                }
            }
            if (plain)
            {
                return s;
            }
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (char.IsControl(c))
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.Append('"').ToString();
        }

        // A whole message: header (id, total length, secret 0) then the fields.
        public static byte[] Encode(short id, IList<Field> fields)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(BitConverter.GetBytes(id), 0, 2);
            ms.Write(new byte[6], 0, 6);
            foreach (Field f in fields)
            {
                ms.Write(BitConverter.GetBytes((short)f.Bytes.Length), 0, 2);
                ms.Write(f.Bytes, 0, f.Bytes.Length);
            }
            if (ms.Length > MaxMessage)
            {
                throw new FormatException("message " + id + " is " + ms.Length + " bytes, over " + MaxMessage);
            }
            byte[] msg = ms.ToArray();
            byte[] len = BitConverter.GetBytes((short)msg.Length);
            msg[2] = len[0];
            msg[3] = len[1];
            return msg;
        }

        // The fields of a received message [start+8, end) as read: by length 1 byte, 2 short, 4 int, 8 long,
        // else a string when it ends with NUL, else hex bytes.
        public static string Describe(byte[] buf, int start, int end)
        {
            StringBuilder sb = new StringBuilder();
            int p = start + HeaderSize;
            while (p < end)
            {
                if (p + 2 > end)
                {
                    sb.Append(" (1 stray byte)");
                    break;
                }
                int len = BitConverter.ToInt16(buf, p);
                p += 2;
                if (len < 0 || p + len > end)
                {
                    sb.Append(" (bad field length ").Append(len).Append(')');
                    break;
                }
                sb.Append(' ');
                if (len == 1)
                {
                    sb.Append("byte:").Append(buf[p]);
                }
                else if (len == 2)
                {
                    sb.Append("short:").Append(BitConverter.ToInt16(buf, p));
                }
                else if (len == 4)
                {
                    sb.Append("int:").Append(BitConverter.ToInt32(buf, p));
                }
                else if (len == 8)
                {
                    sb.Append("long:").Append(BitConverter.ToInt64(buf, p));
                }
                else if (len > 0 && buf[p + len - 1] == 0)
                {
                    sb.Append("string:").Append(Quote(Encoding.UTF8.GetString(buf, p, len - 1)));
                }
                else
                {
                    sb.Append("bytes:").Append(Convert.ToHexString(buf, p, len).ToLowerInvariant());
                }
                p += len;
            }
            return sb.ToString();
        }
    }
}
