using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// The root interface for all workspace objects. This interface will be extended
    /// to a few interfaces by way of provide specific functionalities that related
    /// to a worksapce object that is a container or not, or is a document or not.
    /// IM8 Status: AD
    /// </summary>
    //============================================================================
    [Guid("811B47D4-D7CA-4DB0-8C4B-A4C47B4264EC"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWObject
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string ID
        {
            // ID is settable, so HasSameID must compare current values, not cached ones.
            get;
            // ID may be reassigned after the object is loaded.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string InternalID { get; }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        WSTypes ObjectType { get;}
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        WSAccessRights EffectiveRights { get;}
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Database
        {
            // Database and ServerName together with ID name an object; the same ID on another
            // database is another object.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWWeldaVoServer Server { get;}
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string ServerName
        {
            get;
            // Settable name, while Server is the read-only server object.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool HasSameID(IWObject wObject);
    }
}
