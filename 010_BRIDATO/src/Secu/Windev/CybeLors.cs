/*
 * Reads a binary serialized object graph, checks its signature, and maps it onto a new instance of
 * a .NET class through reflection. BinaryDeserialise reads a fixed header, and ReadObjects then
 * reads one descriptor per object: a name, plus each member's name and type code. ReadValues reads
 * each object's member values in descriptor order, and GenerateObject fills the properties and
 * fields of T from object 0. Members of Structure type hold an index into the object array, so
 * nested objects are built by recursion. Several layouts depend on the major version from the
 * header, and version 6 adds extra skipped bytes around each name.
 */
using System;
using System.Text;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace BRIDATO.Secu.Windev
{
    public class CybeLors
    {
        /// <summary>
        /// One serialized object: ReadObjects creates it with its name and members in stream order,
        /// and ReadValues later fills the member values.
        /// </summary>
        private class WdObject
        {
             public string Name { get; set; }
             public WdMember[] Members { get; set; }

             public WdObject(string name)
             {
                 this.Name = name;
             }
        }

        /// <summary>
        /// Value is boxed as the .NET type that GetValue picks for WindevType, for example a uint
        /// index for Structure.
        /// </summary>
        private class WdMember
        {
            public string Name { get; set; }
            public ushort WindevType { get; set; }
            public object Value { get; set; }

            public WdMember(string name)
            {
                this.Name = name;
            }
        }

        /// <summary>
        /// GetValue reads exactly as many characters as each pattern has, 8 for a date and 9 for a
        /// time, and parses them with that pattern.
        /// </summary>
        private static readonly string DatePattern = "yyyyMMdd";
        private static readonly string TimePattern = "HHmmssfff";

        private enum WdType
        {
            Booleen = 0x01,
            Entier1SansSigne = 0x02,
            Entier2SansSigne = 0x03,
            Entier4SansSigne = 0x04,
            Entier8SansSigne = 0x05,
            Entier1 = 0x06,
            Entier2 = 0x07,
            Entier4 = 0x08,
            Entier8 = 0x09,
            Monetaire = 0x0A,
            Reel4 = 0x0B,
            Reel = 0x0C,
            Numerique = 0x0D,
            EntierSysteme = 0x0E,
            ChaineUnicode = 0x10,
            Caractere = 0x11,
            Chaine = 0x13,
            Date = 0x18,
            Heure = 0x19,
            DateHeure = 0x1A,
            Duree = 0x1B,
            Buffer = 0x1C,
            Variant = 0x1F,
            Structure = 0x24
        }

        /// <summary>
        /// Returns null when the first word does not match the expected signature. Otherwise T must
        /// have a public parameterless constructor, because Activator.CreateInstance builds it.
        /// </summary>
        public static T BinaryDeserialise<T>(byte[] data) where T : class
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    if (br.ReadUInt32() != 0x534350)
                    {
                        return null;
                    }

                    // After the signature, the major version is kept because it drives
                    // ReadObjects' layout. One more word, 4 skipped bytes and two more words
                    // follow, making a 24-byte header in all.
                    uint major = br.ReadUInt32(); br.ReadUInt32(); // version
                    ms.Seek(4, SeekOrigin.Current);
                    br.ReadUInt32(); br.ReadUInt32(); // unk1, unk2

                    // Descriptors must come first, since ReadValues needs each member's type code
                    // to know how many bytes to read.
                    WdObject[] objects = ReadObjects(br, major);
                    ReadValues(br, ref objects);

                    // Object 0 is taken as the root; nested objects are reached only through
                    // Structure indexes.
                    return (T)GenerateObject(typeof(T), ref objects, 0);
                }
            }
        }

        /// <summary>
        /// Creates an instance of type, then goes over each public property and then each public
        /// field. It copies the value of every member whose name equals the .NET name upper-cased
        /// with the current culture. When several members match, the last one wins because each
        /// match sets the value again.
        /// </summary>
        private static object GenerateObject(Type type, ref WdObject[] objects, int objIndex)
        {
            object ret = Activator.CreateInstance(type);

            foreach (PropertyInfo pinfo in type.GetProperties())
            {
                string name = pinfo.Name.ToUpper();
                foreach (WdMember member in objects[objIndex].Members)
                {
                    if (member.Name.Equals(name))
                    {
                        if (member.WindevType == (ushort)WdType.Structure)
                        {
                            // The member value is a boxed uint, so it is unboxed as uint before
                            // the int cast. The recursive result already has the property's type,
                            // so ChangeType returns it as is.
                            pinfo.SetValue(ret, Convert.ChangeType(GenerateObject(pinfo.PropertyType, ref objects, (int)(uint)member.Value), pinfo.PropertyType));
                        }
                        else
                        {
                            // ChangeType converts the stored value to the property type, for
                            // example an Entier4 int into a long property. A value that cannot be
                            // converted makes it throw.
                            pinfo.SetValue(ret, Convert.ChangeType(member.Value, pinfo.PropertyType));
                        }
                    }
                }
            }

            foreach (FieldInfo finfo in type.GetFields())
            {
                string name = finfo.Name.ToUpper();
                foreach (WdMember member in objects[objIndex].Members)
                {
                    if (member.Name.Equals(name))
                    {
                        if (member.WindevType == (ushort)WdType.Structure)
                        {
                            finfo.SetValue(ret, Convert.ChangeType(GenerateObject(finfo.FieldType, ref objects, (int)(uint)member.Value), finfo.FieldType));
                        }
                        else
                        {
                            finfo.SetValue(ret, Convert.ChangeType(member.Value, finfo.FieldType));
                        }
                    }
                }
            }


            return ret;
        }

        /// <summary>
        /// Per object, in descriptor order, the stream holds a CLA1 marker, 4 skipped bytes, each
        /// member's value in descriptor order, then a CLA2 marker. A missing marker throws, which
        /// stops a misaligned read at the next object boundary.
        /// </summary>
        private static void ReadValues(BinaryReader br, ref WdObject[] objects)
        {
            for (int i = 0; i < objects.Length; i++)
            {
                if (br.ReadUInt32() != 0x31414C43) // CLA1
                {
                    throw new Exception("CLA1 not found");
                }

                br.BaseStream.Seek(4, SeekOrigin.Current); // unk

                for (int j = 0; j < objects[i].Members.Length; j++)
                {
                    objects[i].Members[j].Value = GetValue(br, (WdType)objects[i].Members[j].WindevType);
                }
                if (br.ReadUInt32() != 0x32414C43) // CLA2
                {
                    throw new Exception("CLA2 not found");
                }
            }
        }

        /// <summary>
        /// Per object: two skipped words (plus 8 bytes in version 6), a null-terminated name, the
        /// member count, and for each member a skipped word, a null-terminated name and a 16-bit
        /// type code. Trailing fields grow with the version: above 1 a 4-byte skip, above 2 an
        /// 8-byte skip, and above 3 another name that is read and discarded.
        /// </summary>
        private static WdObject[] ReadObjects(BinaryReader br, uint major)
        {
            StringBuilder sb = new StringBuilder();
            char c;
            uint count = br.ReadUInt32();
            WdObject[] wdObjArr = new WdObject[count];

            for (uint i = 0; i < count; i++)
            {
                br.BaseStream.Seek(4, SeekOrigin.Current); // unk length 

                br.BaseStream.Seek(4, SeekOrigin.Current); // unk ascii
                if (major == 6)
                {
                    br.BaseStream.Seek(8, SeekOrigin.Current); // wchar_t(2*4)
                }

                sb.Clear();
                // ReadChar decodes with the reader's encoding, UTF-8 by default, so a name ends at
                // the first zero character.
                while ((c = br.ReadChar()) != '\0')
                {
                    sb.Append(c);
                }

                wdObjArr[i] = new WdObject(sb.ToString());
                if (major == 6)
                {
                    br.BaseStream.Seek(4, SeekOrigin.Current);
                }

                uint memberCount = br.ReadUInt32();

                wdObjArr[i].Members = new WdMember[memberCount];
                for (uint j = 0; j < memberCount; j++)
                {
                    br.BaseStream.Seek(4, SeekOrigin.Current); // unk length

                    if (major == 6)
                    {
                        br.BaseStream.Seek(8, SeekOrigin.Current); // wchar_t
                    }

                    sb.Clear();
                    while ((c = br.ReadChar()) != '\0')
                    {
                        sb.Append(c);
                    }

                    wdObjArr[i].Members[j] = new WdMember(sb.ToString());
                    if (major == 6)
                    {
                        br.BaseStream.Seek(4, SeekOrigin.Current); // unk 2 type
                    }
                    wdObjArr[i].Members[j].WindevType = br.ReadUInt16();
                }

                if (major > 1)
                {
                    br.BaseStream.Seek(4, SeekOrigin.Current); // unk3 timestamp
                }

                if (major > 2)
                {
                    br.BaseStream.Seek(8, SeekOrigin.Current); // unk4
                }

                if (major > 3)
                {
                    if (major == 6)
                    {
                        br.BaseStream.Seek(8, SeekOrigin.Current); // wchar_t
                    }

                    sb.Clear();
                    while ((c = br.ReadChar()) != '\0')
                    {
                        sb.Append(c);
                    }

                    if (major == 6)
                    {
                        br.BaseStream.Seek(4, SeekOrigin.Current); // unk
                    }
                }
            }

            return wdObjArr;
        }

        /// <summary>
        /// Reads one value in the layout of type and returns it boxed. A type code missing from the
        /// switch reads nothing and returns null.
        /// </summary>
        private static object GetValue(BinaryReader br, WdType type)
        {
            object ret = null;
            switch (type)
            {
                case WdType.Booleen:
                    ret = br.ReadBoolean();
                    break;

                case WdType.Entier1SansSigne:
                    ret = br.ReadByte();
                    break;

                case WdType.Entier2SansSigne:
                    ret = br.ReadUInt16();
                    break;

                case WdType.Entier4SansSigne:
                    ret = br.ReadUInt32();
                    break;

                case WdType.Entier8SansSigne:
                    ret = br.ReadUInt64();
                    break;

                case WdType.Entier1:
                    ret = br.ReadSByte();
                    break;

                case WdType.Entier2:
                    ret = br.ReadInt16();
                    break;

                case WdType.Entier4:
                    ret = br.ReadInt32();
                    break;

                case WdType.Entier8:
                    ret = br.ReadInt64();
                    break;

                case WdType.Monetaire:
                    // Ten bytes are consumed, but only the first eight are read as a double.
                    ret = BitConverter.ToDouble(br.ReadBytes(10), 0);
                    break;

                case WdType.Reel4:
                    ret = br.ReadSingle();
                    break;

                case WdType.Reel:
                    ret = br.ReadDouble();
                    break;

                case WdType.Numerique:
                    // Twelve bytes are consumed, and again only the first eight are read as a
                    // double.
                    ret = BitConverter.ToDouble(br.ReadBytes(12), 0);
                    break;

                case WdType.EntierSysteme:
                    // The width follows the operating system running this code: 8 bytes on a
                    // 64-bit OS, 4 otherwise.
                    if (Environment.Is64BitOperatingSystem)
                    {
                        ret = br.ReadInt64();
                    }
                    else
                    {
                        ret = br.ReadInt32();
                    }
                    break;

                case WdType.ChaineUnicode:
                case WdType.Caractere:
                case WdType.Chaine:
                    // The length counts characters. With marker 0x80000000 each character is one
                    // 16-bit unit; otherwise each comes from ReadChar and may span several bytes.
                    uint asciiMarker = br.ReadUInt32();
                    uint length = br.ReadUInt32();
                    StringBuilder sb = new StringBuilder();

                    if (asciiMarker == 0x80000000)
                    {
                        for (uint i = 0; i < length; i++)
                        {
                            sb.Append((char)br.ReadInt16());
                        }
                    }
                    else
                    {
                        for (uint i = 0; i < length; i++)
                        {
                            sb.Append(br.ReadChar());
                        }
                    }

                    ret = sb.ToString();
                    break;

                case WdType.Date:
                    StringBuilder sb1 = new StringBuilder();
                    for (int i = 0; i < DatePattern.Length; i++)
                    {
                        sb1.Append(br.ReadChar());
                    }
                    ret = DateTime.ParseExact(sb1.ToString(), DatePattern, CultureInfo.CurrentCulture);
                    break;

                case WdType.Heure:
                    StringBuilder sb2 = new StringBuilder();
                    for (int i = 0; i < TimePattern.Length; i++)
                    {
                        sb2.Append(br.ReadChar());
                    }
                    ret = DateTime.ParseExact(sb2.ToString(), TimePattern, CultureInfo.CurrentCulture);
                    break;

                case WdType.DateHeure:
                    // Reads the day and month as single bytes, the year as 16 bits, then the
                    // milliseconds within the day. Each part, less one where shown, is added to
                    // DateTime's minimum value, so day 1 and month 1 add nothing and 3600000 ms
                    // sets the time to 01:00.
                    int day = br.ReadByte();
                    int month = br.ReadByte();
                    int year = br.ReadUInt16();
                    ret = default(DateTime)
                        .AddYears(year - 1)
                        .AddMonths(month - 1)
                        .AddDays(day - 1)
                        .AddMilliseconds(br.ReadUInt32());
                    break;

                case WdType.Duree:
                    // A duration in milliseconds, returned as a DateTime offset from DateTime's
                    // minimum value rather than as a TimeSpan.
                    ret = default(DateTime).AddMilliseconds(br.ReadUInt64());
                    break;

                case WdType.Buffer:
                    uint count = br.ReadUInt32();
                    byte[] buffer = new byte[count];
                    for (uint i = 0; i < count; i++)
                    {
                        buffer[i] = br.ReadByte();
                    }
                    ret = buffer;
                    break;

                case WdType.Variant:
                    // The payload is kept as raw bytes, framed by VAR1 and VAR2 markers around a
                    // 32-bit length; a missing marker throws.
                    if (br.ReadUInt32() != 0x31524156) // VAR1
                    {
                        throw new Exception("VAR1 not found");
                    }

                    int var_length = br.ReadInt32();
                    ret = br.ReadBytes(var_length);

                    if (br.ReadUInt32() != 0x32524156) // VAR2
                    {
                        throw new Exception("VAR2 not found");
                    }
                    break;

                case WdType.Structure:
                    // Index of the nested object in the array from ReadObjects, which
                    // GenerateObject follows.
                    ret = br.ReadUInt32();
                    break;
            }

            return ret;
        }
    }
}
