/*
 * Gives the PDF package the fonts the reports ask for. The package reads no fonts of the system
 * by itself, so the program sets this resolver once at start. It reads the family name and the
 * bold and italic flags of every TrueType file in the system's font folders, and answers a request
 * with the file of that family and style. A style the family lacks is simulated from its regular
 * face, and a family the machine lacks is replaced by the first of FALLBACK_FAMILIES it has, or by
 * any family it has.
 */
using PdfSharp.Fonts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ConfigurationTool.Src.Ui.Reports
{
    public class ReportFontResolver : IFontResolver
    {
        #region Private Const

        /// <summary>
        /// Families tried, in order, when the requested one is not on the machine.
        /// </summary>
        private static readonly string[] FALLBACK_FAMILIES = { "Arial", "Liberation Sans", "DejaVu Sans" };

        /// <summary>
        /// Folders searched, with their sub-folders, for TrueType files.
        /// </summary>
        private static readonly string[] FONT_FOLDERS =
        {
            Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
            "/usr/share/fonts",
            "/usr/local/share/fonts",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
            "/Library/Fonts",
            "/System/Library/Fonts"
        };

        #endregion

        /// <summary>
        /// Font file paths by "family|bold|italic", the family in lower case.
        /// </summary>
        private readonly Dictionary<string, string> _faces = new Dictionary<string, string>();
        /// <summary>
        /// Family names in the order their files were found.
        /// </summary>
        private readonly List<string> _families = new List<string>();

        public ReportFontResolver()
        {
            foreach (string folder in FONT_FOLDERS)
            {
                if (String.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories).OrderBy(f => f))
                {
                    AddFontFile(file);
                }
            }
        }

        #region IFontResolver Members

        /// <summary>
        /// Returns the face of the family and style asked for; the face name is the font file's
        /// path, which GetFont then reads.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string family = FindFamily(familyName);
            if (family == null)
            {
                return null;
            }

            string file;
            if (_faces.TryGetValue(GetKey(family, isBold, isItalic), out file))
            {
                return new FontResolverInfo(file);
            }
            // The style is missing: the nearest face is drawn bolder or slanted by the package.
            if (isBold && _faces.TryGetValue(GetKey(family, true, false), out file))
            {
                return new FontResolverInfo(file, false, isItalic);
            }
            if (_faces.TryGetValue(GetKey(family, false, false), out file))
            {
                return new FontResolverInfo(file, isBold, isItalic);
            }
            file = _faces.First(face => face.Key.StartsWith(family.ToLowerInvariant() + "|")).Value;
            return new FontResolverInfo(file, isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The requested family when the machine has it, else the first fallback it has, else the
        /// first family found; null when no font was found at all.
        /// </summary>
        private string FindFamily(string familyName)
        {
            foreach (string family in new[] { familyName }.Concat(FALLBACK_FAMILIES))
            {
                string found = _families.FirstOrDefault(f => String.Equals(f, family, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                {
                    return found;
                }
            }
            return _families.FirstOrDefault();
        }

        private static string GetKey(string family, bool isBold, bool isItalic)
        {
            return family.ToLowerInvariant() + "|" + isBold + "|" + isItalic;
        }

        /// <summary>
        /// Reads the family name from the file's "name" table and the style from the macStyle
        /// bits of its "head" table. Files that are not plain TrueType are skipped.
        /// </summary>
        private void AddFontFile(string file)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
                {
                    uint version = ReadUInt32(reader);
                    if (version != 0x00010000)
                    {
                        return;
                    }
                    int tableCount = ReadUInt16(reader);
                    reader.BaseStream.Seek(6, SeekOrigin.Current);
                    long nameOffset = -1;
                    long headOffset = -1;
                    for (int i = 0; i < tableCount; i++)
                    {
                        string tag = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        ReadUInt32(reader);
                        uint offset = ReadUInt32(reader);
                        ReadUInt32(reader);
                        if (tag == "name") { nameOffset = offset; }
                        if (tag == "head") { headOffset = offset; }
                    }
                    if (nameOffset < 0 || headOffset < 0)
                    {
                        return;
                    }

                    reader.BaseStream.Seek(headOffset + 44, SeekOrigin.Begin);
                    int macStyle = ReadUInt16(reader);

                    string family = ReadFamilyName(reader, nameOffset);
                    if (String.IsNullOrEmpty(family))
                    {
                        return;
                    }
                    string key = GetKey(family, (macStyle & 1) != 0, (macStyle & 2) != 0);
                    if (!_faces.ContainsKey(key))
                    {
                        _faces[key] = file;
                    }
                    if (!_families.Contains(family))
                    {
                        _families.Add(family);
                    }
                }
            }
            catch (IOException)
            {
                // An unreadable file is left out.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Name ID 1 (family), preferring the Windows Unicode record over the Macintosh one.
        /// </summary>
        private static string ReadFamilyName(BinaryReader reader, long nameOffset)
        {
            reader.BaseStream.Seek(nameOffset + 2, SeekOrigin.Begin);
            int recordCount = ReadUInt16(reader);
            int stringOffset = ReadUInt16(reader);
            string macName = null;
            for (int i = 0; i < recordCount; i++)
            {
                reader.BaseStream.Seek(nameOffset + 6 + i * 12, SeekOrigin.Begin);
                int platformId = ReadUInt16(reader);
                ReadUInt16(reader);
                ReadUInt16(reader);
                int nameId = ReadUInt16(reader);
                int length = ReadUInt16(reader);
                int offset = ReadUInt16(reader);
                if (nameId != 1)
                {
                    continue;
                }
                reader.BaseStream.Seek(nameOffset + stringOffset + offset, SeekOrigin.Begin);
                byte[] text = reader.ReadBytes(length);
                if (platformId == 3 || platformId == 0)
                {
                    return Encoding.BigEndianUnicode.GetString(text);
                }
                if (platformId == 1 && macName == null)
                {
                    macName = Encoding.ASCII.GetString(text);
                }
            }
            return macName;
        }

        private static int ReadUInt16(BinaryReader reader)
        {
            // ReadByte throws EndOfStreamException, an IOException, on a cut-off file.
            return (reader.ReadByte() << 8) | reader.ReadByte();
        }

        private static uint ReadUInt32(BinaryReader reader)
        {
            return ((uint)ReadUInt16(reader) << 16) | (uint)ReadUInt16(reader);
        }

        #endregion
    }
}
