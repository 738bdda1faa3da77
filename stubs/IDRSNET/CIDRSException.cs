// Stand-in for the iDRS SDK's error type.
using System;

namespace IDRSNET
{
    public class CIDRSException : Exception
    {
        public int Code { get; }

        public CIDRSException(int iCode, string strMessage) : base(strMessage)
        {
            Code = iCode;
        }
    }
}
