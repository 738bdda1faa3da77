/*
 * Numbers pointer events as they are queued and records which one is running, all under one lock,
 * so queued field navigation can tell whether newer input has overtaken it. Callers use Queue when
 * an event is queued and Start when its work begins, skipping the work when either returns null.
 * They dispose the returned scope when the work ends. IsStaleNavigation is asked while that work
 * runs, and NoteInput records input that never passes through Queue.
 */
using System;
using System.Collections.Generic;
using CaldaTra.Messages;

namespace CaldaTra.Server
{
    /// <summary>
    /// Tracks ordering between pointer-driven work queued onto the Guest thread.
    ///
    /// A pointer leave cancels a still-queued enter for the same field. Later non-hover
    /// input makes running hover work stale, and a later click makes a running click
    /// stale, so queued field navigation can be skipped.
    /// </summary>
    internal sealed class PointerEventTracker
    {
        private readonly object _lock = new object();
        /// <summary>
        /// Holds enter tickets that have not started, at most one per field name; a leave for that
        /// name cancels the ticket found here.
        /// </summary>
        private readonly Dictionary<string, Ticket> _queuedEnters = new Dictionary<string, Ticket>();
        /// <summary>
        /// Names entered and not yet left; a repeated enter without a leave is not registered for
        /// cancellation.
        /// </summary>
        private readonly HashSet<string> _hovered = new HashSet<string>();
        private long _lastSequence;
        private long _lastInputSequence;
        private long _lastClickSequence;
        private Ticket _running;

        private static bool IsHoverEvent(EventType eventType)
        {
            return eventType == EventType.MOUSE_ENTER ||
                   eventType == EventType.MOUSE_LEAVE;
        }

        public Ticket Queue(string name, EventType eventType)
        {
            // A null name is folded into the empty string, since dictionary and set keys cannot be
            // null.
            name = name ?? string.Empty;

            lock (_lock)
            {
                if (eventType == EventType.MOUSE_LEAVE)
                {
                    _hovered.Remove(name);
                    if (_queuedEnters.TryGetValue(name, out var queuedEnter))
                    {
                        // Enter and leave cancel each other: Start refuses the marked enter, and
                        // the leave itself gets no ticket.
                        queuedEnter.Cancelled = true;
                        _queuedEnters.Remove(name);
                        return null;
                    }
                }

                var ticket = new Ticket(++_lastSequence, name, eventType);
                if (eventType == EventType.MOUSE_ENTER)
                {
                    // A second enter for a name already hovered still gets a ticket, but any
                    // queued enter for that name is unregistered, so the next leave is queued
                    // rather than cancelling anything.
                    if (_hovered.Add(name))
                    {
                        _queuedEnters[name] = ticket;
                    }
                    else
                    {
                        _queuedEnters.Remove(name);
                    }
                }
                else if (!ticket.IsHover)
                {
                    // Any other event, such as a click, moves the input mark that makes running
                    // hover work stale. It also drops the queued enter for the same name.
                    _lastInputSequence = ticket.Sequence;
                    if (eventType == EventType.CLICK)
                    {
                        _lastClickSequence = ticket.Sequence;
                    }
                    _queuedEnters.Remove(name);
                }
                return ticket;
            }
        }

        public void NoteInput()
        {
            lock (_lock)
            {
                // Takes a fresh sequence number, so this input outranks every ticket issued so
                // far.
                _lastInputSequence = ++_lastSequence;
            }
        }

        public IDisposable Start(Ticket ticket)
        {
            lock (_lock)
            {
                if (ticket.Cancelled)
                {
                    return null;
                }
                // Unregisters the enter only if the entry is this very ticket, leaving any other
                // registration in place.
                if (_queuedEnters.TryGetValue(ticket.Name, out var registered) && ReferenceEquals(registered, ticket))
                {
                    _queuedEnters.Remove(ticket.Name);
                }
                _running = ticket;
                return new RunningScope(this, ticket);
            }
        }

        private void Finish(Ticket ticket)
        {
            lock (_lock)
            {
                // Clears only when this ticket is still the running one, so a finished older
                // ticket never clears a newer one, and a second Dispose does nothing.
                if (ReferenceEquals(_running, ticket))
                {
                    _running = null;
                }
            }
        }

        public bool IsStaleNavigation()
        {
            lock (_lock)
            {
                var running = _running;
                // Example: hover ticket 5 is running and a click is queued as 6, so the input mark
                // 6 exceeds 5 and the hover work is stale. A running click becomes stale only
                // after a later click, not after other input. With nothing running, the result is
                // false.
                return running != null && ((running.IsHover && _lastInputSequence > running.Sequence)
                                            || (running.EventType == EventType.CLICK && _lastClickSequence > running.Sequence));
            }
        }

        internal sealed class Ticket
        {
            internal Ticket(long sequence, string name, EventType eventType)
            {
                Sequence = sequence;
                Name = name;
                EventType = eventType;
            }

            internal long Sequence { get; }
            internal string Name { get; }
            internal EventType EventType { get; }
            internal bool IsHover => PointerEventTracker.IsHoverEvent(EventType);
            internal bool Cancelled { get; set; }
        }

        private sealed class RunningScope : IDisposable
        {
            private readonly PointerEventTracker tracker;
            private readonly Ticket ticket;

            public RunningScope(PointerEventTracker tracker, Ticket ticket)
            {
                this.tracker = tracker;
                this.ticket = ticket;
            }

            public void Dispose()
            {
                tracker.Finish(ticket);
            }
        }
    }
}
