/*
 * A COM-visible client object built on IWObject. ActivityDate is nullable, so a client may have no
 * activity date, unlike its other fields.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    [Guid("AEA279E5-253A-407B-B622-F24363B1422A")]
    public interface IWClient : IWObject
    {
        DateTime? ActivityDate { get; set; }
        string Description { get; set; }
        WSTypes WSType { get; set; }
        bool Enabled { get; set; }
        bool IsHipaa { get; set; }
    }
}
