/*
 * Holds one script record as a numeric code, a payload length and a fixed 10 MiB payload buffer.
 * The m_Fields getter decodes the payload into a typed XAbstractRecord subclass chosen by m_Code.
 * Its setter does the reverse: it builds the record through XScriptMaker and copies that builder's
 * first record into this one. Writer and Reader share one MemoryStream over m_Data, so raw
 * payloads are written between Reset, which rewinds and clears the length, and Flush, which takes
 * the stream position as the new length. Write frames the record as length, code, payload and a
 * CRC computed over the code and payload.
 */
using System;
using System.IO;
using System.Text;
using GenFuncs;
using GalroMex.Utils;


namespace ProtocolManager
{
  public class XScriptRecord
  {
    /// <summary>
    /// 10485760 bytes is 10 × 1024 × 1024. Every record allocates a buffer of this size, and
    /// CheckLen rejects any length above it.
    /// </summary>
    public const int MAX_DATA_LEN = 10485760;
    /// <summary>
    /// Base of the decoded record forms. The m_Fields setter reads m_Type to decide which subclass
    /// to cast the value to.
    /// </summary>
    public abstract class XAbstractRecord
    {
      /// <summary>
      /// The numeric values equal the m_Code values the getter switches on, so a decoded record's
      /// m_Type matches the code it came from.
      /// </summary>
      public enum RecordType:int {
        HEADER = 0,
        GENERAL_CMD,
        ACTIVATE_PN,
        UPGRADE,
        SET_PARAM,
        SMART_UPGRADE = 6,
        SMART_SET_PARAM = 7,
        COMMENT = 8
      };

      /// <summary>
      /// Chooses which XScriptMaker overload the setter uses for a SMART_SET_PARAM record.
      /// </summary>
      public enum ValType : int
      {
          INT = 0,
          FLOAT = 1,
          STRING = 2
      };

      /// <summary>
      /// Each subclass constructor sets this. If it names a different subclass than the object
      /// really is, the setter's cast throws InvalidCastException.
      /// </summary>
      public RecordType m_Type;
    }

    /// <summary>
    /// Decoded from an 8-byte payload, with m_ScriptId at offset 0 and m_PortiaId at offset 4.
    /// </summary>
    public class XHeader : XAbstractRecord
    {
      public uint m_ScriptId;
      public uint m_PortiaId;

      public XHeader()
      {
        m_Type = RecordType.HEADER;
      }
    }

    /// <summary>
    /// The fixed part is 18 bytes. Every byte after it becomes m_Data.
    /// </summary>
    public class XGeneralCmd : XAbstractRecord
    {
      public ushort m_Code;
      public ushort m_Id;
      public uint m_Src;
      public uint m_Dst;
      public ushort m_ExpectedResp;
      public ushort m_NumTries;
      public ushort m_CmdTimeout;
      public byte[] m_Data;

      public XGeneralCmd()
      {
        m_Type = RecordType.GENERAL_CMD;
      }
    }

    public class XActivatePN : XAbstractRecord
    {
      public ushort m_PNIndex;

      public XActivatePN()
      {
        m_Type = RecordType.ACTIVATE_PN;
      }
    }

    /// <summary>
    /// The fixed part is 12 bytes, ending with the 4-byte checksum at offset 8. The rest of the
    /// payload becomes m_Data.
    /// </summary>
    public class XUpgrade : XAbstractRecord
    {
      public ushort m_DeviceType;
      public ushort m_VersionMajor;
      public ushort m_VersionMinor;
      public ushort m_VersionBuild;
      public uint m_Checksum;
      public byte[] m_Data;

      public XUpgrade()
      {
        m_Type = RecordType.UPGRADE;
      }
    }

    /// <summary>
    /// The fixed part is 10 bytes. Any bytes after it are an optional string value.
    /// </summary>
    public class XSetParam : XAbstractRecord
    {
      public uint m_Mask;
      public ushort m_Index;
      public uint m_Value;
      public XAbstractRecord.ValType m_ValueType;
      public byte[] m_StrValue;

      public XSetParam()
      {
        m_Type = RecordType.SET_PARAM;
      }
    }

    /// <summary>
    /// The fixed part is 24 bytes: an offset, three version triples and a checksum. The rest is
    /// m_Data.
    /// </summary>
    public class XSmartUpgrade : XAbstractRecord
    {
        public ushort m_Offset;
        public ushort m_UpgradeVersionMajor;
        public ushort m_UpgradeVersionMinor;
        public ushort m_UpgradeVersionBuild;
        public ushort m_MinVersionMajor;
        public ushort m_MinVersionMinor;
        public ushort m_MinVersionBuild;
        public ushort m_MaxVersionMajor;
        public ushort m_MaxVersionMinor;
        public ushort m_MaxVersionBuild;
        public uint m_Checksum;
        public byte[] m_Data;

        public XSmartUpgrade()
        {
            m_Type = RecordType.SMART_UPGRADE;
        }
    }

    /// <summary>
    /// The fixed part is 8 bytes, and m_Offset is read from only its first 2 bytes. Any bytes after
    /// it are a string value.
    /// </summary>
    public class XSmartSetParam : XAbstractRecord
    {
        public uint m_Offset;
        public ushort m_Index;
        public uint m_Value;
        public XAbstractRecord.ValType m_ValueType;
        public byte[] m_StrValue;

        public XSmartSetParam()
        {
            m_Type = RecordType.SMART_SET_PARAM;
        }
    }

    /// <summary>
    /// Takes the whole payload as its text, with no fixed part.
    /// </summary>
    public class XComment : XAbstractRecord
    {
        public byte[] m_Comment;

        public XComment()
        {
            m_Type = RecordType.COMMENT;
        }
    }

    /// <summary>
    /// m_Len counts the valid bytes at the start of m_Data. Bytes past it are ignored by decoding,
    /// copying, CRC and Write.
    /// </summary>
    public uint m_Len;
    public ushort m_Code;
    public byte[] m_Data = new byte[MAX_DATA_LEN];

    /// <summary>
    /// The stream wraps m_Data, so anything written through Writer lands directly in the payload.
    /// Because the stream was built over an existing array it cannot grow, and writing past
    /// MAX_DATA_LEN throws.
    /// </summary>
    protected MemoryStream m_MemStream;
    public BinaryWriter m_Writer;
    public BinaryReader m_Reader;

    /// <summary>
    /// Writer and Reader share one stream, so they also share one position.
    /// </summary>
    public XScriptRecord()
    {
      m_MemStream = new MemoryStream(m_Data);
      m_Writer = new BinaryWriter(m_MemStream);
      m_Reader = new BinaryReader(m_MemStream);
    }

    /// <summary>
    /// Throws when m_Len is shorter than the layout's fixed part or larger than the buffer. This
    /// keeps every fixed-offset read inside valid data and keeps the unsigned subtractions that
    /// follow from wrapping. For example, a header with m_Len 6 fails the check, because 8 bytes
    /// are needed.
    /// </summary>
    private void CheckLen(uint minLen)
    {
      if (m_Len < minLen || m_Len > MAX_DATA_LEN)
        throw new Exception("Invalid Length");
    }

    /// <summary>
    /// Each get builds a new object. Editing the returned object does not change this record until
    /// it is assigned back through the setter.
    /// </summary>
    public XAbstractRecord m_Fields
    {
      get
      {
        switch (m_Code)
        {
          case 0:
            {
              CheckLen(8);
              XHeader x = new XHeader();
              x.m_Type = XAbstractRecord.RecordType.HEADER;
              x.m_ScriptId = BitConverter.ToUInt32(m_Data, 0);
              x.m_PortiaId = BitConverter.ToUInt32(m_Data, 4);
              return x;
            }
          case 1:
            {
              CheckLen(18);
              XGeneralCmd x = new XGeneralCmd();
              x.m_Type = XAbstractRecord.RecordType.GENERAL_CMD;
              x.m_Code = BitConverter.ToUInt16(m_Data, 0);
              x.m_Id = BitConverter.ToUInt16(m_Data, 2);
              x.m_Src = BitConverter.ToUInt32(m_Data, 4);
              x.m_Dst = BitConverter.ToUInt32(m_Data, 8);
              x.m_ExpectedResp = BitConverter.ToUInt16(m_Data, 12);
              x.m_NumTries = BitConverter.ToUInt16(m_Data, 14);
              x.m_CmdTimeout = BitConverter.ToUInt16(m_Data, 16);
              // Trailing bytes count m_Len - 18. For example, m_Len 21 copies offsets 18 to 20
              // into a 3-byte m_Data, and m_Len 18 gives an empty array.
              x.m_Data = new byte[m_Len - 18];
              for (int i = 0; i < m_Len - 18; i++)
                x.m_Data[i] = m_Data[i + 18];
              return x;
            }
          case 3:
            {
              CheckLen(12);
              XUpgrade x = new XUpgrade();
              x.m_Type = XAbstractRecord.RecordType.UPGRADE;
              x.m_DeviceType = BitConverter.ToUInt16(m_Data, 0);
              x.m_VersionMajor = BitConverter.ToUInt16(m_Data, 2);
              x.m_VersionMinor = BitConverter.ToUInt16(m_Data, 4);
              x.m_VersionBuild = BitConverter.ToUInt16(m_Data, 6);
              x.m_Checksum = BitConverter.ToUInt32(m_Data, 8);
              x.m_Data = new byte[m_Len - 12];
              for (int i = 0; i < m_Len - 12; i++)
                x.m_Data[i] = m_Data[12 + i];
              return x;
            }
          case 6:
              {
                  CheckLen(24);
                  XSmartUpgrade x = new XSmartUpgrade();
                  x.m_Type = XAbstractRecord.RecordType.SMART_UPGRADE;
                  x.m_Offset = BitConverter.ToUInt16(m_Data, 0);
                  x.m_UpgradeVersionMajor = BitConverter.ToUInt16(m_Data, 2);
                  x.m_UpgradeVersionMinor = BitConverter.ToUInt16(m_Data, 4);
                  x.m_UpgradeVersionBuild = BitConverter.ToUInt16(m_Data, 6);
                  x.m_MinVersionMajor = BitConverter.ToUInt16(m_Data, 8);
                  x.m_MinVersionMinor = BitConverter.ToUInt16(m_Data, 10);
                  x.m_MinVersionBuild = BitConverter.ToUInt16(m_Data, 12);
                  x.m_MaxVersionMajor = BitConverter.ToUInt16(m_Data, 14);
                  x.m_MaxVersionMinor = BitConverter.ToUInt16(m_Data, 16);
                  x.m_MaxVersionBuild = BitConverter.ToUInt16(m_Data, 18);
                  x.m_Checksum = BitConverter.ToUInt32(m_Data, 20);
                  x.m_Data = new byte[m_Len - 24];

                  for (int i = 0; i < m_Len - 24; i++)
                      x.m_Data[i] = m_Data[24 + i];
                  return x;
              }
          case 4:
            {
              CheckLen(10);
              XSetParam x = new XSetParam();
              x.m_Type = XAbstractRecord.RecordType.SET_PARAM;
              x.m_Mask = BitConverter.ToUInt32(m_Data, 0);
              x.m_Index = BitConverter.ToUInt16(m_Data, 4);
              x.m_Value = BitConverter.ToUInt32(m_Data, 6);
              // Starts with the byte count after the 10-byte fixed part, then drops up to two
              // trailing zero bytes so terminators are not kept. For example, m_Len 15 ending in
              // two zeros gives 5, then 3 after both drops. The m_Len > 11 guard stops the second
              // test from reading into m_Value. When m_Len is exactly 10 the count does not
              // matter, because m_StrValue becomes null.
              int newLen = Convert.ToInt32(m_Len - 10);
              if (m_Data[m_Len - 1] == 0)
              {
                  newLen--;
              }
              if (m_Len > 11 && m_Data[m_Len - 2] == 0)
              {
                  newLen--;
              }
              if (m_Len > 10)
              {
                  // With m_Len 11 and a zero at offset 10, newLen is 0, so the result is an empty
                  // array rather than null.
                  x.m_StrValue = new byte[newLen];

                  for (int i = 0; i < newLen; i++)
                      x.m_StrValue[i] = m_Data[10 + i];
              }
              else
                  x.m_StrValue = null;
              return x;
            }
          case 7:
              {
                  CheckLen(8);
                  XSmartSetParam x = new XSmartSetParam();
                  x.m_Type = XAbstractRecord.RecordType.SMART_SET_PARAM;
                  // Only 2 bytes are read here, even though the field is a uint.
                  x.m_Offset = BitConverter.ToUInt16(m_Data, 0);
                  x.m_Index = BitConverter.ToUInt16(m_Data, 2);
                  x.m_Value = BitConverter.ToUInt32(m_Data, 4);
                  int newLen = Convert.ToInt32(m_Len - 8);
                  if (m_Data[m_Len - 1] == 0)
                  {
                      newLen--;
                  }
                  if (m_Len > 9 && m_Data[m_Len - 2] == 0)
                  {
                      newLen--;
                  }
                  if (m_Len > 8)
                  {
                      x.m_StrValue = new byte[newLen];

                      for (int i = 0; i < newLen; i++)
                          x.m_StrValue[i] = m_Data[8 + i];

                      // Without string bytes, m_ValueType keeps its default, INT (0). Re-encoding
                      // through the setter then takes the integer path.
                      x.m_ValueType = XAbstractRecord.ValType.STRING;
                  }
                  else
                      x.m_StrValue = null;
                  return x;
              }
          case 2:
            {
              CheckLen(2);
              XActivatePN x = new XActivatePN();
              x.m_Type = XAbstractRecord.RecordType.ACTIVATE_PN;
              x.m_PNIndex = BitConverter.ToUInt16(m_Data, 0);
              return x;
            }
          case 8:
            {
              // A zero length is allowed here, so this call only enforces the upper bound.
              CheckLen(0);
              XComment x = new XComment();
              x.m_Type = XAbstractRecord.RecordType.COMMENT;
              if (m_Len > 0)
              {
                  // Drops up to two trailing zero bytes, as the set-param cases do. For example,
                  // m_Len 1 holding a single zero gives an empty array.
                  int newLen = Convert.ToInt32(m_Len);
                  if (m_Data[m_Len - 1] == 0)
                  {
                      newLen--;
                  }
                  if (m_Len > 1 && m_Data[m_Len - 2] == 0)
                  {
                      newLen--;
                  }
                  x.m_Comment = new byte[newLen];

                  for (int i = 0; i < newLen; i++)
                      x.m_Comment[i] = m_Data[i];
              }
              else
                  x.m_Comment = null;
              return x;
            }
          // Codes 5 and anything above 8 are rejected.
          default:
            throw new Exception("Invalid Code");
        }
      }
      set
      {
        // Encoding goes through a fresh XScriptMaker. The code below relies on the matching Add
        // call having put its record at index 0.
        XScriptMaker ScriptMaker = new XScriptMaker();

        switch (value.m_Type)
        {
          case XAbstractRecord.RecordType.HEADER:
            {
                ScriptMaker.AddHeader(((XHeader)value).m_ScriptId, ((XHeader)value).m_PortiaId);
            }
            break;
          case XAbstractRecord.RecordType.GENERAL_CMD:
            {
                // m_NumTries and m_CmdTimeout come last in this call, though they sit before
                // m_Data in the payload.
                ScriptMaker.AddGeneralCmd(((XGeneralCmd)value).m_Code, ((XGeneralCmd)value).m_Id, ((XGeneralCmd)value).m_Src, ((XGeneralCmd)value).m_Dst,
                                            ((XGeneralCmd)value).m_ExpectedResp, ((XGeneralCmd)value).m_Data, ((XGeneralCmd)value).m_NumTries, ((XGeneralCmd)value).m_CmdTimeout);
            }
            break;
          case XAbstractRecord.RecordType.ACTIVATE_PN:
            {
                ScriptMaker.AddActivatePN(((XActivatePN)value).m_PNIndex);
            }
            break;
          case XAbstractRecord.RecordType.UPGRADE:
            {
                // The payload length passed here is taken from m_Data.Length, so m_Data must not
                // be null.
                ScriptMaker.AddUpgrade(((XUpgrade)value).m_DeviceType, ((XUpgrade)value).m_VersionMajor, ((XUpgrade)value).m_VersionMinor,
                                            ((XUpgrade)value).m_VersionBuild, ((XUpgrade)value).m_Checksum, ((XUpgrade)value).m_Data, ((XUpgrade)value).m_Data.Length);
            }
            break;
          case XAbstractRecord.RecordType.SET_PARAM:
            {
                // If a string is present, the string overload is used. Otherwise the numeric-only
                // overload is used. Bytes become text with Encoding.Default, which differs by
                // platform.
                if (((XSetParam)value).m_StrValue != null)
                    ScriptMaker.AddSetParam(((XSetParam)value).m_Mask, ((XSetParam)value).m_Index, ((XSetParam)value).m_Value, Encoding.Default.GetString(((XSetParam)value).m_StrValue));
                else
                    ScriptMaker.AddSetParam(((XSetParam)value).m_Mask, ((XSetParam)value).m_Index, ((XSetParam)value).m_Value);
            }
                break;
          case XAbstractRecord.RecordType.SMART_UPGRADE:
            {
                // Each version is rebuilt from its three separate ushort fields.
                Records.XVersion upgradeVer = new Records.XVersion();
                Records.XVersion minimumVer = new Records.XVersion();
                Records.XVersion maximumVer = new Records.XVersion();
                upgradeVer.Major = ((XSmartUpgrade)value).m_UpgradeVersionMajor;
                upgradeVer.Minor = ((XSmartUpgrade)value).m_UpgradeVersionMinor;
                upgradeVer.Build = ((XSmartUpgrade)value).m_UpgradeVersionBuild;
                minimumVer.Major = ((XSmartUpgrade)value).m_MinVersionMajor;
                minimumVer.Minor = ((XSmartUpgrade)value).m_MinVersionMinor;
                minimumVer.Build = ((XSmartUpgrade)value).m_MinVersionBuild;
                maximumVer.Major = ((XSmartUpgrade)value).m_MaxVersionMajor;
                maximumVer.Minor = ((XSmartUpgrade)value).m_MaxVersionMinor;
                maximumVer.Build = ((XSmartUpgrade)value).m_MaxVersionBuild;
                // Enum.ToObject does not check its input, so an offset with no named ScriptOffset
                // member still passes through as its number.
                ScriptMaker.AddSmartUpgrade((XScriptMaker.ScriptOffset)Enum.ToObject(typeof(XScriptMaker.ScriptOffset), ((XSmartUpgrade)value).m_Offset),
                                            upgradeVer, minimumVer, maximumVer, ((XSmartUpgrade)value).m_Checksum, ((XSmartUpgrade)value).m_Data, ((XSmartUpgrade)value).m_Data.Length);
            }
            break;
          case XAbstractRecord.RecordType.COMMENT:
            {
                // A null comment is encoded as an empty string.
                ScriptMaker.AddComment(((XComment)value).m_Comment != null ? Encoding.Default.GetString(((XComment)value).m_Comment) : "");
            }
            break;
          case XAbstractRecord.RecordType.SMART_SET_PARAM:
            {
                switch (((XSmartSetParam)value).m_ValueType)
                {
                    case XAbstractRecord.ValType.FLOAT:
                        // m_Value is handed over through Gen.UInt32AsFloat to the float overload.
                        ScriptMaker.AddSmartSetParamFloat((XScriptMaker.ScriptOffset)Enum.ToObject(typeof(XScriptMaker.ScriptOffset), ((XSmartSetParam)value).m_Offset),
                                                            ((XSmartSetParam)value).m_Index, Gen.UInt32AsFloat(((XSmartSetParam)value).m_Value));
                        break;
                    case XAbstractRecord.ValType.STRING:
                        // This branch calls GetString on m_StrValue, so it needs m_StrValue to be
                        // set.
                        ScriptMaker.AddSmartSetParamStr((XScriptMaker.ScriptOffset)Enum.ToObject(typeof(XScriptMaker.ScriptOffset), ((XSmartSetParam)value).m_Offset),
                                                            ((XSmartSetParam)value).m_Index, Encoding.Default.GetString(((XSmartSetParam)value).m_StrValue));
                        break;
                    case XAbstractRecord.ValType.INT:
                        ScriptMaker.AddSmartSetParam((XScriptMaker.ScriptOffset)Enum.ToObject(typeof(XScriptMaker.ScriptOffset), ((XSmartSetParam)value).m_Offset),
                                                            ((XSmartSetParam)value).m_Index, ((XSmartSetParam)value).m_Value);
                        break;
                }
            }
            break;
        }

        // Copies only the builder's first record. Bytes in m_Data beyond the new m_Len are left as
        // they were but are ignored.
        m_Len = ScriptMaker.m_Records[0].m_Len;
        m_Code = ScriptMaker.m_Records[0].m_Code;
        for (int i = 0; i < m_Len; i++)
          m_Data[i] = ScriptMaker.m_Records[0].m_Data[i];
      }
    }

    /// <summary>
    /// Call before writing a new raw payload through Writer. The old bytes stay in m_Data, but with
    /// m_Len 0 they no longer count.
    /// </summary>
    public void Reset()
    {
      m_MemStream.Position = 0;
      m_Len = 0;
    }

    /// <summary>
    /// Reads through Reader also move the shared position, so call this right after writing, or
    /// m_Len will reflect the last read instead.
    /// </summary>
    public void Flush()
    {
      m_Len = (uint)m_MemStream.Position;
    }

    public BinaryWriter Writer
    {
      get
      {
        return m_Writer;
      }
    }
    public BinaryReader Reader
    {
      get
      {
        return m_Reader;
      }
    }

    /// <summary>
    /// Starts from 0x5A5A and passes it through Crc16, first with m_Code and then with the first
    /// m_Len payload bytes. A change to either code or payload therefore changes the result that
    /// Write appends.
    /// </summary>
    public ushort Crc()
    {
      ushort Crc = 0x5A5A;
      Crc = Crc16.CalcUint16MsbFirst(Crc, m_Code);
      Crc = Crc16.Calc(Crc, m_Data, (int)m_Len);
      return Crc;
    }

    /// <summary>
    /// The copy gets its own buffer and stream at position 0. Only m_Len bytes are copied, so bytes
    /// past the length are not carried over.
    /// </summary>
    public XScriptRecord GetCopy()
    {
      XScriptRecord Record = new XScriptRecord();
      Record.m_Code = m_Code;
      Record.m_Len = m_Len;
      for (int i = 0; i < m_Len; i++)
        Record.m_Data[i] = m_Data[i];
      return Record;
    }

    /// <summary>
    /// Overwrites this record's code, length and payload with the other record's. This record's
    /// stream position stays where it was.
    /// </summary>
    public void Copy(XScriptRecord Record)
    {
      m_Code = Record.m_Code;
      m_Len = Record.m_Len;
      for (int i = 0; i < m_Len; i++)
        m_Data[i] = Record.m_Data[i];
    }

    /// <summary>
    /// Writes a frame of m_Len + 8 bytes: a 4-byte length, a 2-byte code, the payload bytes one at
    /// a time, and a 2-byte CRC, all in BinaryWriter's little-endian order. For example, a header
    /// record with m_Len 8 produces 16 bytes.
    /// </summary>
    public void Write(Stream Output)
    {
      BinaryWriter OutStream = new BinaryWriter(Output);
      OutStream.Write(m_Len);
      OutStream.Write(m_Code);
      for (int i = 0; i < m_Len; i++)
        OutStream.Write(m_Data[i]);
      OutStream.Write(Crc());
    }
  }
}
