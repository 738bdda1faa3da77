/*
 * Parses a signature profile from a text stream into a tree of typed values keyed by name. The
 * constructor reads the whole cabinet at once: GetCabinetValue walks the stream byte by byte,
 * reading a key after each '/', a typed value after each '[', and stopping at '>'. Each value
 * starts with a type letter that GetType maps to ValueType, and GetValue dispatches to a reader
 * per type, recursing into GetCabinetValue for nested cabinets. All readers share the stream
 * position, so each must consume its own text and leave the rest for the next. The Name, Reason,
 * Location and Contact properties look up fixed keys in the top-level cabinet.
 */
using Serilog;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace TorlaRa
{
    public class WelvitorSignatureProfile
    {
        /// <summary>
        /// Base of the value tree; a bare instance stands for null, atom or unrecognized entries
        /// and carries no data.
        /// </summary>
        public class BaseValue
        {
        }
        public class IntValue : BaseValue
        {
            public int Value;
        }
        public class UintValue : BaseValue
        {
            public uint Value;
        }
        public class DoubleValue : BaseValue
        {
            public double Value;
        }
        public class BoolValue : BaseValue
        {
            public bool Value;
        }
        public class StringValue : BaseValue
        {
            public string Value;
        }
        public class BinaryValue : BaseValue 
        { 
            public byte[] Value; 
        }
        private enum ValueType
        {
            NullType = 0,
            AtomType = 1,
            BoolType = 2,
            IntType = 3,
            UnsignedType = 4,
            DoubleType = 5,
            StringType = 6,
            BinaryType = 7,
            TextType = 8,
            CabinetType = 9,
            UnknownType = 10,
        }
        /// <summary>
        /// Nested key-value level; a repeated key keeps the last value read.
        /// </summary>
        public class CabinetValue : BaseValue
        {
            public IDictionary<string, BaseValue> Value = new Dictionary<string, BaseValue>();
        }
        private CabinetValue Value;
        public CabinetValue Cabinet { get { return Value; } }
        /// <summary>
        /// Parses eagerly, consuming the stream through the end of the top-level cabinet; a number,
        /// boolean or string that reaches end of stream unclosed throws ArgumentOutOfRangeException
        /// from here.
        /// </summary>
        public WelvitorSignatureProfile(Stream stream) {
            Value = GetCabinetValue(stream);
        }
        /// <summary>
        /// Throws KeyNotFoundException if the key is missing and NullReferenceException if its
        /// value is not a string entry.
        /// </summary>
        public string Name { get { return (Cabinet.Value["kProfileName"] as StringValue).Value; } }
        public string Reason { get { return (Cabinet.Value["kProfileReason"] as StringValue).Value; } }
        public string Location { get { return (Cabinet.Value["kProfileLocation"] as StringValue).Value; } }
        public string Contact { get { return (Cabinet.Value["kProfileContact"] as StringValue).Value; } }

        /// <summary>
        /// Reads through the next ']', keeping only digits, '-' and '.'; e.g. " -12]" left after
        /// the type letter gives "-12".
        /// </summary>
        private static string ReadNumberParam(Stream stream)
        {
            int nextByte;
            string data = "";
            while ((nextByte = stream.ReadByte()) != -1)
            {
                if ((char)nextByte == ']')
                    return data;

                if (char.IsDigit((char)nextByte) || (char)nextByte == '-' || (char)nextByte == '.')
                {
                    data += (char)nextByte;
                }
            }

            throw new ArgumentOutOfRangeException("Couldn't find a closing bracket and hit the end of the file");
        }
        /// <summary>
        /// Same scan as ReadNumberParam but keeps letters, so " true]" gives "true".
        /// </summary>
        private static string ReadBooleanParam(Stream stream)
        {
            int nextByte;
            string data = "";
            while ((nextByte = stream.ReadByte()) != -1)
            {
                if ((char)nextByte == ']')
                    return data;

                if (char.IsLetter((char)nextByte))
                {
                    data += (char)nextByte;
                }
            }

            throw new ArgumentOutOfRangeException("Couldn't find a closing bracket and hit the end of the file");
        }
        /// <summary>
        /// Ignores every byte other than '/', '[' and '&gt;', so whitespace, '&lt;' and the ']'
        /// that string and binary readers leave behind are skipped.
        /// </summary>
        private static CabinetValue GetCabinetValue(Stream fs)
        {
            CabinetValue cabinet = new CabinetValue();
            int nextByte;
            // Persists across entries: a '[' with no key before it reuses the last key, or the
            // empty string at the start, and overwrites that entry.
            string key = "";
            while ((nextByte = fs.ReadByte()) != -1)
            {
                if ((char)nextByte == '/')
                {
                    key = GetKey(fs);
                }
                else if ((char)nextByte == '[')
                {
                    // GetType runs first and consumes the type letter, leaving the value text for
                    // the type-specific reader.
                    cabinet.Value[key] = GetValue(fs, GetType(fs));
                }
                else if ((char)nextByte == '>') 
                {
                    // Also consumes the byte after '>' without looking at it.
                    fs.ReadByte();
                    break;
                }
            }
            return cabinet;
        }
        private static BoolValue GetBoolValue(Stream fs)
        {
            BoolValue value = new BoolValue();
            value.Value = false;
            // TryParse accepts true or false in any letter case; anything else is logged and
            // leaves Value false.
            if (!Boolean.TryParse(ReadBooleanParam(fs), out value.Value))
            {
                Log.Error("Invalid boolean data");
            }
            return value;
        }
        private static UintValue GetUintValue(Stream fs)
        {
            UintValue value = new UintValue();
            string val = ReadNumberParam(fs);
            value.Value = 0;
            // A negative, fractional or out-of-range number fails to parse, is logged, and yields
            // 0.
            if (!UInt32.TryParse(val, out value.Value))
            {
                Log.Error("Invalid unsigned data");
            }
            return value;
        }
        private static IntValue GetIntValue(Stream fs)
        {
            IntValue value = new IntValue();
            string val = ReadNumberParam(fs);
            value.Value = 0;
            if (!Int32.TryParse(val, out value.Value))
            {
                Log.Error("Invalid integer data");
            }
            return value;
        }
        private static DoubleValue GetDoubleValue(Stream fs)
        {
            DoubleValue value = new DoubleValue();
            // Parsed with the current culture's number format.
            string val = ReadNumberParam(fs);
            value.Value = 0.0;
            if (!Double.TryParse(val, out value.Value))
            {
                Log.Error("Invalid double data");
            }
            return value;
        }
        /// <summary>
        /// Collects raw bytes up to a ')' not directly after a backslash; the backslash stays in
        /// the result, so the bytes a\)b) give a\)b.
        /// </summary>
        private static string ReadStringParam(Stream fs, bool unicode)
        {
            List<byte> bytes = new List<byte>();
            int nextByte;
            char lastch = '\0';
            while ((nextByte = fs.ReadByte()) != -1)
            {
                if (lastch != '\\' && nextByte == ')')
                {
                    // Text entries decode as UTF-16 little-endian, string entries as ASCII, where
                    // bytes above 127 become '?'.
                    return unicode ? System.Text.Encoding.Unicode.GetString(bytes.ToArray()) : System.Text.Encoding.ASCII.GetString(bytes.ToArray());
                }
                bytes.Add((byte)nextByte);
                lastch = (char)nextByte;
            }
            throw new ArgumentOutOfRangeException("Couldn't find a closing bracket and hit the end of the file");
        }
        /// <summary>
        /// Skips to the first '(' and leaves the closing ']' for the cabinet loop; with no '('
        /// before end of stream the value stays empty.
        /// </summary>
        private static StringValue GetStringValue(Stream fs, bool unicode)
        {
            StringValue value = new StringValue();
            value.Value = "";
            int nextByte;
            while ((nextByte = fs.ReadByte()) != -1)
            {
                if ((char)nextByte == '(')
                {
                    value.Value = ReadStringParam(fs, unicode);
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Reads until an unescaped ')' is directly followed by ']', dropping the backslash of each
        /// escape \\, \( or \).
        /// </summary>
        private static byte[] ReadBinaryParam(Stream fs)
        {
            List<byte> bytes = new List<byte>();
            // The two previous bytes; an escaped byte is stored as '\0' so it cannot escape or
            // close what follows it.
            char[] lastchA = new char[2] { '\0', '\0' };
            int nextByte;
            while ((nextByte = fs.ReadByte()) != -1)
            {
                bool escaped = false;
                if (nextByte == '\\' || nextByte == '(' || nextByte == ')')
                {
                    if (lastchA[1] == '\\')
                    {
                        bytes.RemoveAt(bytes.Count-1);
                        escaped = true;
                    }
                }
                // E.g. ab\)c)] collects a, b, ), c, ) and stops at ']', which is not added.
                if (lastchA[0] != '\\' && lastchA[1] == ')' && nextByte == ']')
                    break;
                bytes.Add((byte)nextByte);
                lastchA[0] = lastchA[1];
                lastchA[1] = escaped ? '\0' : (char)nextByte;
            }
            // Removes bytes from the end through the last ')', dropping the terminator so a, b, ),
            // c remain; if no ')' was read, every byte is removed.
            for (int i = bytes.Count - 1; i >= 0; i--)
            {
                byte c = bytes[i];
                bytes.RemoveAt(i);
                if (c == ')')
                {
                    break;
                }
            }
            return bytes.ToArray();
        }
        /// <summary>
        /// Value stays null if no '(' appears before end of stream.
        /// </summary>
        private static BinaryValue GetBinaryValue(Stream fs)
        {
            BinaryValue value = new BinaryValue();
            int nextByte;
            while ((nextByte = fs.ReadByte()) != -1)
            {
                if ((char)nextByte == '(')
                {
                    value.Value = ReadBinaryParam(fs);
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Key is every byte after '/' up to the first whitespace, which is consumed; e.g.
        /// "/kProfileName " gives kProfileName.
        /// </summary>
        private static string GetKey(Stream fs)
        {
            string key = "";
            int nextByte;
            while ((nextByte = fs.ReadByte()) != -1)
            {
                if (char.IsWhiteSpace((char)nextByte)) break;
                key += (char)nextByte;
            }
            return key;
        }
        /// <summary>
        /// Skips non-letters and classifies by the first letter alone; any bytes after it stay in
        /// the stream for the value reader.
        /// </summary>
        private static ValueType GetType(Stream fs)
        {
            int nextByte;
            while ((nextByte = fs.ReadByte()) != -1)
            {
                if (char.IsLetter((char)nextByte))
                {
                    switch ((char)nextByte)
                    {
                        case 'n': return ValueType.NullType;
                        case 'a': return ValueType.AtomType;
                        case 'b': return ValueType.BoolType;
                        case 'i': return ValueType.IntType;
                        case 'u': return ValueType.UnsignedType;
                        case 'd': return ValueType.DoubleType;
                        case 's': return ValueType.StringType;
                        case 'r': return ValueType.BinaryType;
                        case 't': return ValueType.TextType;
                        case 'c': return ValueType.CabinetType;
                        default: return ValueType.UnknownType;
                    }
                }
            }
            // End of stream before any letter also yields UnknownType.
            return ValueType.UnknownType;
        }
        private static BaseValue GetValue(Stream fs, ValueType type)
        {
            BaseValue val;
            switch (type)
            {
                case ValueType.BoolType:
                    val = GetBoolValue(fs);
                    break;
                case ValueType.IntType:
                    val = GetIntValue(fs);
                    break;
                case ValueType.UnsignedType:
                    val = GetUintValue(fs);
                    break;
                case ValueType.DoubleType:
                    val = GetDoubleValue(fs);
                    break;
                case ValueType.StringType:
                    val = GetStringValue(fs, false);
                    break;
                case ValueType.TextType:
                    val = GetStringValue(fs, true);
                    break;
                case ValueType.BinaryType:
                    val = GetBinaryValue(fs);
                    break;
                case ValueType.CabinetType:
                    val = GetCabinetValue(fs);
                    break;
                // Null, atom and unknown types become an empty BaseValue without consuming
                // anything, so the entry's remaining text is scanned by the cabinet loop, which
                // acts on any '/', '[' or '>' in it.
                default:
                    val = new BaseValue();
                    break;
            }
            return val;
        }
    }

}
