/*
 * Reads a device identity through XProtocol.PortiaGetIdentity and parses the returned bytes into a
 * product family, a type and a list of controllers. GetIdentity(bool) selects the short or the
 * extended format. In the extended format each controller record also carries a software type and
 * a three-part version. Each call replaces the previously parsed values.
 */
using System.Collections.Generic;
using System.IO;

using Records;

namespace ProtocolManager
{
    public class XProduct
    {
        public enum ProductFamily
        {
            NONE,
            ONE_PHASE_INV,
            THREE_PHASE_INV,
            SMI,
            GATEWAY,
            COMBINER
        }
        public enum ProductType
        {
            VENUS,
            JUPITER,
            VEGA,
            GATEWAY,
            GEMINI,
            SATURN,
            MARS,
            VOYAGER,
            GW_CCG = 30,// Combine with GW products
            GW_FF,      // Combine with GW products
            GW_ZBGW
        }
        public enum ControllerType
        {
            PORTIA,
            VENUS_MNGR,
            VENUS_PWR,
            JUPITER_MNGR,
            JUPITER_PWR,
            VEGA_MNGR,
            AUX
        }
        public class XSoftware
        {
            public ushort m_Type;
            public XVersion m_Version;
            public XSoftware()
            {
                m_Type = 0;
                m_Version = new XVersion();
            }
        }
        public class XController
        {
            public uint m_Id;
            public ushort m_Type;
            public XSoftware m_Software;

            public XController()
            {
                m_Id = 0;
                m_Type = 0;
                m_Software = new XSoftware();
            }
        }

        /// <summary>
        /// Family and type are stored as the raw ushort values read. Nothing here maps them to
        /// ProductFamily or ProductType.
        /// </summary>
        public ushort m_Family;
        public ushort m_Type;
        public List<XController> m_Controllers;
        private XProtocol m_Prot;
        private bool m_ExtIdentitiy;
        public XProduct(XProtocol Protocol)
        {
            m_Controllers = new List<XController>();
            m_Prot = Protocol;
        }

        /// <summary>
        /// Reads in BinaryReader little-endian order: family (2 bytes), type (2) and controller
        /// count (2), then for each controller an id (4) and a type (2). The extended format adds
        /// software type, major, minor and build (2 each). Example: two extended controllers need 6
        /// + 2 × 14 = 34 bytes, and a shorter reply makes a read throw EndOfStreamException.
        /// </summary>
        public void GetIdentity(bool ExtendedIdentitiy)
        {
            MemoryStream Stream = new MemoryStream(m_Prot.PortiaGetIdentity(ExtendedIdentitiy));
            BinaryReader Reader = new BinaryReader(Stream);
            m_Family = Reader.ReadUInt16();
            m_Type = Reader.ReadUInt16();
            m_ExtIdentitiy = ExtendedIdentitiy;
            ushort ControllersCounter = Reader.ReadUInt16();
            // The list is cleared only after the header is read. A reply too short for the header
            // leaves the old list in place, while a failure inside the loop leaves a partial list.
            m_Controllers.Clear();
            for (int i = 0; i < ControllersCounter; i++)
            {
                XController NewController = new XController();
                NewController.m_Id = Reader.ReadUInt32();
                NewController.m_Type = Reader.ReadUInt16();
                if (ExtendedIdentitiy)
                {
                    NewController.m_Software.m_Type = Reader.ReadUInt16();
                    NewController.m_Software.m_Version.Major = Reader.ReadUInt16();
                    NewController.m_Software.m_Version.Minor = Reader.ReadUInt16();
                    NewController.m_Software.m_Version.Build = Reader.ReadUInt16();
                }
                m_Controllers.Add(NewController);
            }
        }
        public void GetIdentity()
        {
            GetIdentity(false);
        }
        public void GetIdentityExtended()
        {
            GetIdentity(true);
        }
    }
}
