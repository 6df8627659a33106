using System;

namespace ProtocolManager
{
    public class XParam
    {
        public XParam()
	    {	
            m_Index = 0;
            m_Val = 0;
            m_StrVal = null;
            m_Type = 0;
	    }

        public XParam(int Index, uint Val)    	{	m_Index = Index;	m_Val = Val;	}

        public int m_Index;		/* Index to the parameter table   */
        public uint m_Val;          /* Uniqe erorr code or analog val */
        public string m_StrVal;    /* String */
        public int m_Type;	        /* Type of parameter              */
    }
}
