using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Implements IWEvent. Represents Collection of WSEvents
    /// </summary>
    [Serializable]
    [ComVisible(true), Guid("0D29EA29-6FAE-40A7-AEA2-138DCCA57078"), ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Count")]
    public sealed class WEvents : IWEvents
    {
        /// <summary>
        /// The list keeps insertion order for index access; the hashtable maps lower-cased event
        /// ids to the same objects. Every change must keep the two in step.
        /// </summary>
        private ArrayList m_aWSEvent;
        private Hashtable m_aWSEventHash;

        public WEvents()
        {
            m_aWSEvent = new ArrayList();
            m_aWSEventHash = new Hashtable();
        }
        
        
        #region IWEvents Members

        /// <summary>
        /// Gets a value of the WSEvent in the collection referenced by index
        /// </summary>
        /// <param name="index">Integer value between 0 and IWEvents.Count - 1</param>
        /// <returns>WSEvent reference to the corresponding event attached</returns>
        public IWEvent ItemByIndex(int index)
        {
            // Only the upper bound is checked; a negative index reaches ArrayList, which throws
            // its own exception.
            if(index >= m_aWSEvent.Count)
            {
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }
            return (IWEvent)m_aWSEvent[index];
        }

        /// <summary>
        /// Gets a WSEvent reference from the collection using EventId
        /// </summary>
        /// <param name="EventId">EventID is an unique id associated with each Event attached to collection.</param>
        /// <returns>WSEvent matching the corressponding EventID.</returns>
        public IWEvent ItemByEventId(string EventId)
        {
            if(string.IsNullOrEmpty(EventId))
            {
                return null;
            }
            // Lookups trim and lower-case the id so they match the keys stored by Add.
            var eventIdLower = EventId.Trim().ToLowerInvariant();
            if(m_aWSEventHash.Contains(eventIdLower))
            {
                return (IWEvent)m_aWSEventHash[eventIdLower];
            }

            return null;
        }

        /// <summary>
        /// Add a particular WSEvent to the collection
        /// </summary>
        /// <param name="wsEvent">WSEvent object to add into the collection.</param>
        public void Add(IWEvent wsEvent)
        {
            if((wsEvent is null) || (string.IsNullOrEmpty(wsEvent.EventId)))
            {
                return;
            }

            // The key is lower-cased but not trimmed here; ids set through WEvent are already
            // trimmed.
            var eventIdLower = wsEvent.EventId.ToLowerInvariant();
            if(m_aWSEventHash.ContainsKey(eventIdLower))
            {
                // Ids differing only by case count as duplicates and throw instead of being
                // replaced.
                throw new CollectionException(CollectionException.CollectionErrors.ObjectAlreadyExists);
            }
            m_aWSEvent.Add(wsEvent);
            m_aWSEventHash.Add(eventIdLower, wsEvent);
        }

        /// <summary>
        /// Remove a particular WSEvent from the collection referenced by EventId
        /// </summary>
        /// <param name="EventId">EventID referencing the certain WSEvent</param>
        public void RemoveByEventId(string EventId)
        {
            if(string.IsNullOrEmpty(EventId))
            {
                return;
            }
            var eventIdLower = EventId.Trim().ToLowerInvariant();
            if(m_aWSEventHash.ContainsKey(eventIdLower))
            {
                var wsEvent = m_aWSEventHash[eventIdLower] as IWEvent;
                if(wsEvent != null)
                {
                    // The event is removed from both stores only if the list still holds it, so
                    // the two stay consistent.
                    if(m_aWSEvent.Contains(wsEvent))
                    {
                        m_aWSEvent.Remove(wsEvent);
                        m_aWSEventHash.Remove(eventIdLower);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a least one identical key/value pair from the Events collection
        /// </summary>
        /// <param name="WSEvent">WSEvent - similar to IWEvent.</param>
        public void RemoveByObject(object WSEvent)
        {
            if(WSEvent is null)
            {
                return;
            }
            // Removal goes by reference; an equal but separate instance is not removed.
            if(m_aWSEvent.Contains(WSEvent))
            {
                var wsEvent = WSEvent as IWEvent;
                if(wsEvent is null)
                {
                    return;
                }
                // The hashtable key is rebuilt from the event's current id, so changing the id
                // after adding leaves the old key behind.
                m_aWSEventHash.Remove(wsEvent.EventId.ToLowerInvariant());
                m_aWSEvent.Remove(WSEvent);
            }
        }


        /// <summary>
        /// Remove a particular WSEvent from the collection referenced by an index 
        /// </summary>
        /// <param name="index">Integer value between 0 and IWEvents.Count - 1</param>
        public void RemoveByIndex(int index)
        {
            if (index >= m_aWSEvent.Count)
            {
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }
            var wsEvent = m_aWSEvent[index] as IWEvent;
            if(wsEvent != null)
            {
                // As above, the key comes from the event's current id; a non-event entry at the
                // index is left in place.
                m_aWSEventHash.Remove(wsEvent.EventId.ToLowerInvariant());
                m_aWSEvent.RemoveAt(index);
            }
        }

        /// <summary>
        /// Remove all from the collection
        /// </summary>
        public void Clear()
        {
            if (m_aWSEvent != null)
            {
                m_aWSEvent.Clear();
            }
            if(m_aWSEventHash != null)
            {
                m_aWSEventHash.Clear();
            }
        }

        /// <summary>
        /// Get a read-only (invariant) count of Collection of Event Objects (IWEvent)
        /// </summary>
        public int Count
        {
            get
            {
                return m_aWSEvent.Count;
            }
        }

        /// <summary>
        /// Get Enumerator for the collection
        /// </summary>
        /// <returns>IEnumerator</returns>
        public IEnumerator GetEnumerator()
        {
            return m_aWSEvent.GetEnumerator();
        }

        #endregion
    }
}
