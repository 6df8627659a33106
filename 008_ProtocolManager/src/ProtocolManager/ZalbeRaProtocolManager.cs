/*
 * Frames, sends and receives command packets over a byte stream and matches responses to commands.
 * Send writes a barker, the length and its bitwise complement, the id, the addresses, the code,
 * the payload and a checksum, in either protocol version 1 or version 2 form. Receive scans
 * incoming bytes for either barker, reads the same layout back, checks length and checksum, and
 * fires any callbacks registered for the code. ExecuteCmd assigns a fresh 12-bit id, sends, and
 * waits through WaitResponse for a packet with matching id, source and code, resending after
 * engine errors. In queue mode Receive instead takes packets that another thread supplied through
 * PushPacket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using AdvStream;
using GenFuncs;

namespace ProtocolManager
{
	/// <summary>Holds the Jupiter software and protocol version numbers</summary>
	public class XJupiterVersions
	{
		public UInt16 JMVerMajor;
		public UInt16 JMVerMinor;
		public UInt16 JMVerBuild;
		public UInt16 JPVerMajor;
		public UInt16 JPVerMinor;
		public UInt16 JPVerBuild;
		public UInt16 JPProtVerMajor;
		public UInt16 JPProtVerMinor;
		public UInt16 JPPrtoVerBuild;
	}

	public class XPacketEngine
	{

		/// <summary>
		/// Deadline in milliseconds for reading a packet body once its barker has been found. It is
		/// separate from the caller's barker timeout.
		/// </summary>
		public const int DATA_TIMEOUT = 3 * 1000;
		public const int DEFAULT_TIMEOUT = 3 * 1000;
		public const int DEFAULT_RETRIES = 3;

		public const int DEFAULT_PACKET_VER = 2;

		public const int PROT_VER1 = 1;
		public const int PROT_VER2 = 2;

		/// <summary>
		/// Writes pass through m_BufferedStream into m_Stream, while reads come straight from
		/// m_Stream. The base stream object also serves as the lock taken around flushing.
		/// </summary>
		private Stream m_BaseStream;
		public XStream m_Stream;
		private BufferedStream m_BufferedStream;
		private BinaryReader m_Reader;
		public BinaryWriter m_Writer;

		/// <summary>
		/// Starts at a random value. NextId keeps only its low 12 bits.
		/// </summary>
		public UInt16 m_CurId;

		public UInt16 m_PacketVer;

		/// <summary>
		/// Milliseconds from the successful send to the accepted response, and the zero-based
		/// attempt number that succeeded. Both are updated only when ExecuteCmd succeeds.
		/// </summary>
		public UInt32 m_LastCmdDelay;
		public int m_LastCmdRetries;

		private int m_DefaultRetries = DEFAULT_RETRIES;
		private UInt32 m_DefaultTimeout = DEFAULT_TIMEOUT;
		public void SetDefaultRetries(int DefaultRetries)
		{
			m_DefaultRetries = DefaultRetries;
		}
		public int GetDefaultRetries()
		{
			return m_DefaultRetries;
		}
		public void SetDefaultTimeout(UInt32 DefaultTimeout)
		{
			m_DefaultTimeout = DefaultTimeout;
		}
		public UInt32 GetDefaultTimeout()
		{
			return m_DefaultTimeout;
		}

		/// <summary>
		/// Parallel arrays in which the same index pairs a code with its callback. A null callback
		/// marks a free slot that SetCallback(Code, Callback) can reuse.
		/// </summary>
		public PacketCallback[] m_PacketCallbacks;
		public UInt16[] m_PacketCallbackCodes;

		private Queue<XPacket> m_PacketQ;

		private bool m_UseQ;
		public bool UseQ { get { return m_UseQ; } set { m_UseQ = value; } }

		/// <summary>
		/// Counts packets waiting in m_PacketQ. Releasing beyond the maximum of 1000 throws
		/// SemaphoreFullException.
		/// </summary>
		private Semaphore m_PacketsInQ; // synchronisation

		/// <summary>
		/// When true, VaildResponse accepts a response from any source.
		/// </summary>
		public bool m_IgnoreResponseSrc;

		public XPacketEngine(Stream S)
		{
			m_BaseStream = S;
			m_Stream = new XStream(S);
			m_BufferedStream = new BufferedStream(m_Stream);
			m_Reader = new BinaryReader(m_Stream);
			m_Writer = new BinaryWriter(m_BufferedStream);
			m_CurId = (UInt16)new Random().Next();
			m_PacketVer = DEFAULT_PACKET_VER;

			m_PacketCallbacks = null;
			m_PacketCallbackCodes = null;

			m_UseQ = false;
			m_PacketQ = new Queue<XPacket>();
			m_PacketsInQ = new Semaphore(0, 1000); // up to 1000 packets in Q

			m_IgnoreResponseSrc = false;
		}

		private UInt16 NextId()
		{
			// Wraps within 12 bits: 0x0FFF + 1 gives 0x1000 & 0xfff = 0.
			m_CurId = (UInt16)((m_CurId + 1) & 0xfff);
			return m_CurId;
		}

		public void Send(XPacket Packet)
		{
			// Version 1 frames have no source field and use converted code numbers. The code is
			// swapped only while writing and restored on both success and failure, so the caller's
			// packet keeps its version 2 code.
			if (m_PacketVer == PROT_VER1)
			{
				ushort RestoreCode = Packet.m_Code;
				Packet.m_Code = ProtocolConverter.Ver2ToVer1Conv(Packet.m_Code);

				try
				{
					m_Writer.Write(XPacket.VER1BARKER, 0, XPacket.VER1BARKER.Length);
					m_Writer.Write(Packet.m_Len);
					// The complement lets the receiver validate the length. A length of 0x0010 is
					// followed by 0xFFEF.
					m_Writer.Write((UInt16)~Packet.m_Len);
					m_Writer.Write(Packet.m_Id);
					m_Writer.Write(Packet.m_Dst);
					m_Writer.Write(Packet.m_Code);
					m_Writer.Write(Packet.m_Data, 0, Packet.m_Len);
					m_Writer.Write(Packet.Ver1CheckSum());
					// The writer flushes into the buffered stream first. The buffered stream and
					// XStream are then flushed under the base stream lock.
					m_Writer.Flush();
					lock (m_BaseStream)
					{
						m_BufferedStream.Flush();
						m_Stream.Flush();
					}
				}
				catch (Exception Ex)
				{
					Packet.m_Code = RestoreCode;
					throw Ex;
				}
				Packet.m_Code = RestoreCode;
			}
			else
			{
				m_Writer.Write(XPacket.VER2BARKER, 0, XPacket.VER2BARKER.Length);
				m_Writer.Write(Packet.m_Len);
				m_Writer.Write((UInt16)~Packet.m_Len);
				m_Writer.Write(Packet.m_Id);
				m_Writer.Write(Packet.m_Src);
				m_Writer.Write(Packet.m_Dst);
				m_Writer.Write(Packet.m_Code);
				m_Writer.Write(Packet.m_Data, 0, Packet.m_Len);
				m_Writer.Write(Packet.Ver2CheckSum());
				m_Writer.Flush();
				lock (m_BaseStream)
				{
					m_BufferedStream.Flush();
					m_Stream.Flush();
				}
			}
		}

		/// <summary>
		/// Reads both array references once, so a SetCallback or RemoveCallback that replaces the
		/// arrays does not swap them mid-loop. Every slot whose code matches is invoked in index
		/// order, so a code registered twice fires twice.
		/// </summary>
		public void CheckForCallback(XPacket Packet)
		{
			PacketCallback[] Callbacks = m_PacketCallbacks;
			UInt16[] CallbackCodes = m_PacketCallbackCodes;
			if (Callbacks != null && CallbackCodes != null)
			{
				for (int i = 0; i < CallbackCodes.Length; i++)
				{
					if (Packet.m_Code == CallbackCodes[i])
					{
						if (Callbacks[i] != null)
						{
							Callbacks[i].Invoke(Packet);
						}
					}
				}
			}
		}

		/// <summary>
		/// Grows both arrays to Index + 1 when needed, keeping existing entries, and overwrites
		/// whatever was at Index.
		/// </summary>
		public void SetCallback(int Index, UInt16 Code, PacketCallback Callback)
		{
			if (m_PacketCallbacks == null)
			{
				m_PacketCallbacks = new PacketCallback[Index + 1];
				m_PacketCallbackCodes = new UInt16[Index + 1];
			}
			else if (Index > m_PacketCallbacks.Length - 1)
			{
				Array.Resize(ref m_PacketCallbacks, Index + 1);
				Array.Resize(ref m_PacketCallbackCodes, Index + 1);
			}
			m_PacketCallbackCodes[Index] = Code;
			m_PacketCallbacks[Index] = Callback;
		}

		/// <summary>
		/// Reuses the first null slot, or else appends one. With slots [A, null, B] it returns 1.
		/// The returned index is what RemoveCallback expects.
		/// </summary>
		public int SetCallback(UInt16 Code, PacketCallback Callback)
		{
			int Index = -1;
			if (m_PacketCallbacks == null)
			{
				m_PacketCallbacks = new PacketCallback[1];
				m_PacketCallbackCodes = new UInt16[1];
				Index = 0;
			}
			else
			{
				for (int i = 0; i < m_PacketCallbacks.Length; i++)
				{
					if (m_PacketCallbacks[i] == null)
					{
						Index = i;
						break;
					}
				}
				if (Index == -1)
				{
					Array.Resize(ref m_PacketCallbacks, m_PacketCallbacks.Length + 1);
					Array.Resize(ref m_PacketCallbackCodes, m_PacketCallbackCodes.Length + 1);
					Index = m_PacketCallbacks.Length - 1;
				}
			}
			m_PacketCallbackCodes[Index] = Code;
			m_PacketCallbacks[Index] = Callback;
			return Index;
		}
		/// <summary>
		/// Clears only the callback and leaves the old code in place. Once every slot is null both
		/// arrays are dropped, so the next registration starts again at index 0. An out-of-range
		/// index still runs the emptiness check.
		/// </summary>
		public void RemoveCallback(int Index)
		{
			if (m_PacketCallbacks != null)
			{
				if (Index >= 0 && Index < m_PacketCallbacks.Length)
				{
					m_PacketCallbacks[Index] = null;
				}
				// remove half empty arrays
				bool AllEmpty = true;
				for (int i = 0; i < m_PacketCallbacks.Length; i++)
				{
					if (m_PacketCallbacks[i] != null)
					{
						AllEmpty = false;
						break;
					}
				}
				if (AllEmpty == true)
				{
					m_PacketCallbacks = null;
					m_PacketCallbackCodes = null;
				}
			}
		}

		/// <summary>
		/// Timeout bounds only the barker search; the body uses DATA_TIMEOUT. Packet.m_Data must
		/// already be allocated with room for the incoming length, since a null or short buffer is
		/// reported as BAD_LEN.
		/// </summary>
		public void Receive(XPacket Packet, UInt32 Timeout)
		{
			if (m_UseQ == false)
			{
				UInt32 StartTime;

				int Ver = 1;
				try
				{
					// Sliding window of the most recent bytes. Each read shifts it left by one,
					// and the window is compared with both barkers after every byte.
					byte[] Barker = new byte[XPacket.VER2BARKER.Length];
					for (int i = 0; i < Barker.Length; i++)
					{
						Barker[i] = 0;
					}
					StartTime = Gen.TickCount;
					// XStream reads throw TimeoutException once this deadline passes. Here that is
					// reported as BARKER_TIMEOUT.
					m_Stream.FinishTime = StartTime + Timeout;
					do
					{
						int j;
						for (j = 0; j < Barker.Length - 1; j++)
						{
							Barker[j] = Barker[j + 1];
						}
						Barker[j] = m_Reader.ReadByte();

						if (Gen.ArrCompare(Barker, XPacket.VER1BARKER) == 0)
						{
							Ver = 1;
							break;
						}
						else if (Gen.ArrCompare(Barker, XPacket.VER2BARKER) == 0)
						{
							Ver = 2;
							break;
						}

					} while (true);
				}
				catch (TimeoutException)
				{
					throw new XPacketEngineException(XPacketEngineException.ErrCodes.BARKER_TIMEOUT);
				}
				try
				{
					m_Stream.FinishTime = Gen.TickCount + XPacketEngine.DATA_TIMEOUT;
					UInt16 TmpLenUint = m_Reader.ReadUInt16();
					UInt16 TmpLenUintLc = m_Reader.ReadUInt16();
					// The length must equal the complement of the following word and fit the
					// caller's buffer. Failing either check gives BAD_LEN.
					if ((UInt16)TmpLenUint != (UInt16)~TmpLenUintLc)
					{
						throw new XPacketEngineException(XPacketEngineException.ErrCodes.BAD_LEN);
					}
					if (Packet.m_Data == null || TmpLenUint > Packet.m_Data.Length)
					{
						throw new XPacketEngineException(XPacketEngineException.ErrCodes.BAD_LEN);
					}
					Packet.m_Len = TmpLenUint;
					Packet.m_Id = m_Reader.ReadUInt16();

					if (Ver == PROT_VER2)
					{
						Packet.m_Src = m_Reader.ReadUInt32();
						Packet.m_Dst = m_Reader.ReadUInt32();
					}
					else
					{ //ver1
						// Version 1 carries a single address, which is stored as both source and
						// destination.
						Packet.m_Src = Packet.m_Dst = m_Reader.ReadUInt32();
					}
					Packet.m_Code = m_Reader.ReadUInt16();
					m_Reader.Read(Packet.m_Data, 0, Packet.m_Len);
					UInt16 TmpCheckSum = m_Reader.ReadUInt16();
					if (Ver == PROT_VER2)
					{
						if (Packet.Ver2CheckSum() != TmpCheckSum)
						{
							throw new XPacketEngineException(XPacketEngineException.ErrCodes.BAD_CHECKSUM);
						}
					}
					else
					{
						if (Packet.Ver1CheckSum() != TmpCheckSum)
						{
							throw new XPacketEngineException(XPacketEngineException.ErrCodes.BAD_CHECKSUM);
						}

						// Conversion to version 2 numbering happens only after the checksum has
						// been checked on the packet as read.
						Packet.m_Code = ProtocolConverter.Ver1ToVer2Conv(Packet.m_Code);
					}
					// Callbacks fire for every packet that passes the checksum, including ones
					// WaitResponse later skips.
					CheckForCallback(Packet);
				}
				catch (TimeoutException)
				{
					throw new XPacketEngineException(XPacketEngineException.ErrCodes.DATA_TIMEOUT);
				}
			}
			else
			{
				// Queue mode never touches the stream or callbacks. A wait that times out is
				// reported the same way as a missing barker.
				if (!m_PacketsInQ.WaitOne((int)Timeout))
				{
					throw new XPacketEngineException(XPacketEngineException.ErrCodes.BARKER_TIMEOUT);
				}

				lock (m_PacketQ)
				{
					try
					{
						// A failed dequeue is swallowed, which leaves Packet in its reset state.
						Packet.Copy(m_PacketQ.Dequeue());
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Returns false for packets that should be skipped so that waiting continues. Source
		/// matching is bypassed for 0xFFFFFFFF, for 0xFFFFFFFC or when m_IgnoreResponseSrc is set.
		/// The NACK and password codes are checked only after the id matches and are thrown as
		/// plain exceptions, so ExecuteCmd's retry loop does not catch them.
		/// </summary>
		public bool VaildResponse
		(
			XPacket Packet,
			UInt16 ExpectedResponse,
			UInt16 ExpectedId,
			uint ExpectedSrc
		)
		{
			// check source
			if (ExpectedSrc != UInt32.MaxValue && ExpectedSrc != 0xFFFFFFFC && !m_IgnoreResponseSrc && ExpectedSrc != Packet.m_Src)
			{
				return false;
			}
			// check id
			if (Packet.m_Id != ExpectedId)
			{
				return false;
			}
			// check returns
			if (Packet.m_Code == 0x81)
			{
				throw new System.Exception("NACK");
			}
			else if (Packet.m_Code == 0x95)
			{
				throw new System.Exception("Incorrect Password");
			}

			// check code
			if (Packet.m_Code != ExpectedResponse)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Keeps one overall deadline across skipped packets. Example: with Timeout 3000, a wrong
		/// packet arriving after 1200 ms leaves the next Receive 1800 ms. After the deadline
		/// Receive gets 0.
		/// </summary>
		public void WaitResponse(XPacket Packet, UInt16 ExpectedResponse, UInt16 ExpectedId, UInt32 Timeout, UInt32 ExpectedSrc)
		{
			UInt32 FinishTime;
			UInt32 Now;
			FinishTime = Gen.TickCount + Timeout;
			do
			{
				Packet.Reset();
				Now = Gen.TickCount;
				Receive(Packet, FinishTime > Now ? FinishTime - Now : 0u);
			} while (!VaildResponse(Packet, ExpectedResponse, ExpectedId, ExpectedSrc));
		}

		/// <summary>
		/// Drains stale queued packets first so they cannot be matched. The id is assigned once, so
		/// every retry shares it and a late reply to an earlier attempt is still accepted. Only
		/// XPacketEngineException causes a retry. Example: Retries 3 with three failures leaves i
		/// == 3, which gives TOO_MANY_RETRIES, and Retries 0 throws without sending.
		/// </summary>
		public void ExecuteCmd(XPacket Cmd, XPacket Response, ushort ExpectedResponse, UInt32 Timeout, int Retries)
		{
			int i;
			UInt32 Start, Fin;

			if (m_UseQ)
			{
				// empty Q

				lock (m_PacketQ)
				{
					if (m_PacketQ.Count != 0)
					{
						while (m_PacketsInQ.WaitOne(0)) ;
						m_PacketQ.Clear();
					}
				}
			}


			Cmd.m_Id = this.NextId();
			for (i = 0; i < Retries; i++)
			{

				try
				{
					Send(Cmd);

					Start = Gen.TickCount;

					// The command's destination is the source expected in the response.
					WaitResponse(Response, ExpectedResponse, Cmd.m_Id, Timeout, Cmd.m_Dst);

					Fin = Gen.TickCount;

					m_LastCmdDelay = Fin - Start;

					m_LastCmdRetries = i;

					break;
				}

				catch (XPacketEngineException) { }
			}
			if (i == Retries)
			{
				throw new XPacketEngineException(XPacketEngineException.ErrCodes.TOO_MANY_RETRIES);
			}
		}

		public void ExecuteCmd(XPacket Cmd, XPacket Response, UInt16 ExpectedResponse)
		{
			ExecuteCmd(Cmd, Response, ExpectedResponse, m_DefaultTimeout, m_DefaultRetries);
		}

		public void ExecuteCmd(XPacket Cmd, XPacket Response, UInt16 ExpectedResponse, UInt32 Timeout)
		{
			ExecuteCmd(Cmd, Response, ExpectedResponse, Timeout, m_DefaultRetries);
		}

		public void ExecuteCmdNoResp(XPacket Cmd)
		{
			ExecuteCmdNoResp(Cmd, 1, 0);
		}
		public void ExecuteCmdNoResp(XPacket Cmd, int NumSends)
		{
			ExecuteCmdNoResp(Cmd, NumSends, m_DefaultTimeout);
		}

		/// <summary>
		/// Every send reuses one id, and engine errors on a send are ignored. Sleeps happen only
		/// between sends, so NumSends 3 with a period of 1000 gives two one-second pauses.
		/// </summary>
		public void ExecuteCmdNoResp(XPacket Cmd, int NumSends, UInt32 SendsPeriod)
		{
			Cmd.m_Id = this.NextId();
			for (int i = 0; i < NumSends; i++)
			{
				try
				{
					Send(Cmd);
				}
				catch (XPacketEngineException) { }
				if (i != NumSends - 1)
				{
					Thread.Sleep((int)SendsPeriod);
				}
			}
		}

		/// <summary>
		/// Uses the caller's id and leaves m_CurId unchanged.
		/// </summary>
		public void ExecuteCmdNoRespForceId(XPacket Cmd, UInt16 ForceId)
		{
			Cmd.m_Id = ForceId;
			try
			{
				Send(Cmd);
			}
			catch (XPacketEngineException) { }
		}

		public void PushPacket(XPacket Packet)
		{
			// Enqueue and Release happen under the same lock, so the semaphore count stays equal
			// to the queue length as seen by ExecuteCmd's drain.
			lock (m_PacketQ)
			{
				m_PacketQ.Enqueue(Packet);
				m_PacketsInQ.Release();
			}
		}
	}

	/// <summary>
	/// Carries an ErrCodes value. Its message is built from the code, and any value without a case
	/// gives "Unknown Err".
	/// </summary>
	class XPacketEngineException : System.ApplicationException
	{
		public ErrCodes m_Code;
		private static string BuildMsg(ErrCodes Code)
		{
			switch (Code)
			{
				case ErrCodes.BAD_LEN:
					{
						return "Bad Packet Length";
					}
				case ErrCodes.BAD_CHECKSUM:
					{
						return "Bad Packet Checksum";
					}
				case ErrCodes.BARKER_TIMEOUT:
					{
						return "No Packet Received";
					}

				case ErrCodes.DATA_TIMEOUT:
					{
						return "Packet Data Timeout Expired";
					}
				case ErrCodes.TOO_MANY_RETRIES:
					{
						return "Too Many Retries";
					}
				case ErrCodes.BAD_ID:
					{
						return "Unexpected Respnse Id";
					}

				case ErrCodes.BAD_CODE:
					{
						return "Unexpected Respnse Code";
					}
				default:
					{
						return "Unknown Err";
					}
			}
		}
		public XPacketEngineException(ErrCodes Code)
			: base(BuildMsg(Code))
		{
			m_Code = Code;
		}
		public enum ErrCodes
		{
			BAD_LEN = 0,
			BAD_CHECKSUM,
			BARKER_TIMEOUT,
			DATA_TIMEOUT,
			TOO_MANY_RETRIES,
			BAD_ID,
			BAD_CODE,
		}
	}
}
