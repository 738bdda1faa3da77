/*
 * Presents an email stored on the server as a COM-visible document whose email fields live in a
 * wrapped EmailProfile. Scalar properties pass straight through to that profile, and dates are
 * stored as UTC. The address and attachment arrays are converted between the interface types and
 * the REST contract types on every get and set. Each getter builds a new array, so changing an
 * element of a returned array leaves the profile untouched, and callers must assign a whole array
 * back.
 */
using weldaVo.IWInterfaces;
using static weldaVo.Work.RestServices.WRestResponseContracts;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WEmailDocument")]
    [Guid("3D739048-D33D-4E9A-81F6-7001A71055AF")]
    [ComVisible(true)]
    public class WEmailDocument : WDocument, IWEmailProfile
    {
        private EmailProfile Profile { get; }

        /// <summary>
        /// Starts with an empty EmailProfile so every property can be used at once.
        /// </summary>
        public WEmailDocument()
        {
            Profile = new EmailProfile();
        }

        /// <summary>
        /// The input reaches the base constructor before these checks run. After that it must be an
        /// EmailProfile: null throws ArgumentNullException and any other type throws
        /// ArgumentException.
        /// </summary>
        public WEmailDocument(object input, string serverUrl) : base(input, serverUrl)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            if (input is EmailProfile profile)
            {
                Profile = profile;
                return;
            }

            throw new ArgumentException("invalid type", nameof(input));
        }

        /// <summary>
        /// Reads and writes go straight to the wrapped profile with no conversion.
        /// </summary>
        public string MsgId { 
            get => Profile.MsgId; 
            set => Profile.MsgId = value; 
        }
        public string Subject {
            get => Profile.Subject;
            set => Profile.Subject = value;
        }
        /// <summary>
        /// ToUniversalTime treats an Unspecified-kind value as local time, so the stored value
        /// depends on the machine's time zone; Utc-kind values pass unchanged.
        /// </summary>
        public DateTime SentDate {
            get => Profile.SentDate;
            set => Profile.SentDate = value.ToUniversalTime();
        }
        public DateTime ReceivedDate {
            get => Profile.ReceivedDate;
            set => Profile.ReceivedDate = value.ToUniversalTime();
        }
        /// <summary>
        /// In the getter, a null stored list yields an empty array. In the setter, a null value
        /// stores an empty array, and only Address and Name of each entry are copied.
        /// </summary>
        public IWEmailAddress[] From {
            get
            {
                List<IWEmailAddress> addresses = new List<IWEmailAddress>();

                if (Profile.From != null)
                {
                    foreach (var address in Profile.From)
                    {
                        addresses.Add(new WEmailAddress(address));
                    }
                }

                return addresses.ToArray();
            }
            set
            {
                List<WRestEmailAddress> addresses = new List<WRestEmailAddress>();
                
                if (value != null)
                {
                    foreach (var address in value)
                    {
                        addresses.Add(new WRestEmailAddress()
                        {
                            Address = address.Address,
                            Name = address.Name,
                        });
                    }
                }

                Profile.From = addresses.ToArray();
            }
        }
        /// <summary>
        /// Same conversion as From, applied to the To recipients.
        /// </summary>
        public IWEmailAddress[] To {
            get
            {
                List<IWEmailAddress> addresses = new List<IWEmailAddress>();

                if (Profile.To != null)
                {
                    foreach (var address in Profile.To)
                    {
                        addresses.Add(new WEmailAddress(address));
                    }
                }

                return addresses.ToArray();
            }
            set
            {
                List<WRestEmailAddress> addresses = new List<WRestEmailAddress>();

                if (value != null)
                {
                    foreach (var address in value)
                    {
                        addresses.Add(new WRestEmailAddress()
                        {
                            Address = address.Address,
                            Name = address.Name,
                        });
                    }
                }

                Profile.To = addresses.ToArray();
            }
        }
        /// <summary>
        /// Same conversion as From, applied to the CC recipients.
        /// </summary>
        public IWEmailAddress[] CC {
            get
            {
                List<IWEmailAddress> addresses = new List<IWEmailAddress>();

                if (Profile.CC != null)
                {
                    foreach (var address in Profile.CC)
                    {
                        addresses.Add(new WEmailAddress(address));
                    }
                }

                return addresses.ToArray();
            }
            set
            {
                List<WRestEmailAddress> addresses = new List<WRestEmailAddress>();

                if (value != null)
                {
                    foreach (var address in value)
                    {
                        addresses.Add(new WRestEmailAddress()
                        {
                            Address = address.Address,
                            Name = address.Name,
                        });
                    }
                }

                Profile.CC = addresses.ToArray();
            }
        }
        /// <summary>
        /// A null value is stored as an empty array; only Id, Name and Size of each attachment are
        /// copied into the REST contract objects.
        /// </summary>
        public IWEmailAttachment[] Attachments {
            get
            {
                List<IWEmailAttachment> attachments = new List<IWEmailAttachment>();

                if (Profile.Attachments != null)
                {
                    foreach (var attachment in Profile.Attachments)
                    {
                        attachments.Add(new WEmailAttachment(attachment));
                    }
                }

                return attachments.ToArray();
            }
            set
            {
                List<WRestEmailAttachment> attachments = new List<WRestEmailAttachment>();

                if (value != null)
                {
                    foreach (var attachment in value)
                    {
                        attachments.Add(new WRestEmailAttachment()
                        {
                            Id = attachment.Id,
                            Name = attachment.Name,
                            Size = attachment.Size,
                        });
                    }
                }

                Profile.Attachments = attachments.ToArray();
            }
        }

    }
}
