/*
 * Provides named message queues where any number of producers post objects and a receiver either
 * polls or blocks until one arrives or termination is requested. Queues live in a static registry
 * keyed by name, so calling Create twice with the same name hands back the same instance. A lock
 * guards the internal FIFO. Two auto-reset events wake a blocked reader, one for new messages and
 * one for termination. The reader receives termination as a Termination object rather than as an
 * exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Common.Message
{
    /// <summary>
    /// Klassendeklaration für das Event-System.
    /// </summary>
    public class Queue
    {
        #region Nested Types

        /// <summary>
        /// ReadMessage returns an instance of this class, rather than throwing it, to tell the
        /// reader that Terminate was called.
        /// </summary>
        public class Termination : Exception
        {
        }

        #endregion Nested Types

        private static Object m_queuesLock = new Object();
        /// <summary>
        /// Registry of all live queues, guarded by m_queuesLock when names are added or removed.
        /// </summary>
        private static Dictionary<string, Queue> m_queues = new Dictionary<string, Queue>();
        private Object m_qLock = new Object();
        private EventWaitHandle m_qReadEvent = null;
        private EventWaitHandle m_qTerminate = new EventWaitHandle(false, EventResetMode.AutoReset);
        private System.Collections.Queue m_qMessages = null;

        /// <summary>
        /// Create a new named queue - used by receiver
        /// </summary>
        /// <param name="name">the name of the queue</param>
        /// <returns>The new queue</returns>
        public static Queue Create(string name)
        {
            Queue q = null;

            // If the name is already registered, the existing queue is returned and no new
            // instance is built for this call.
            try 
            {
                lock (m_queuesLock)
                {
                    if (!m_queues.TryGetValue(name, out q))
                        m_queues.Add(name, q = new Queue(name));
                }
            }
            catch (ArgumentException)
            { }
            finally
            {
                lock (m_queuesLock)
                {
                    if (null == q)
                        q = m_queues[name];
                }
            }

            return q;
        }

        /// <summary>
        /// Remove a named queue.
        /// </summary>
        /// <param name="name">The name of the queue to remove</param>
        public static void Close(string name)
        {
            try
            {
                lock (m_queuesLock)
                {
                    m_queues.Remove(name);
                }
            }
            catch (KeyNotFoundException)
            { }
        }

        public void Terminate()
        {
            // The event is auto-reset, so exactly one blocked ReadMessage wakes and returns
            // Termination. If no reader is waiting, the signal stays set until the next wait or
            // Clear.
            m_qTerminate.Set();
        }

        private Queue(string name)
        {
            m_qMessages = new System.Collections.Queue();
            // A named event is a system-wide Windows object, so any handle opened with the same
            // name shares its signal state.
            m_qReadEvent = new EventWaitHandle(false, EventResetMode.AutoReset, name);
        }

        /// <summary>
        /// Clears messages and resets the event waiting access.
        /// </summary>
        public void Clear()
        {
            lock (m_qLock)
            {
                m_qMessages.Clear();
                // Resetting both events under the lock discards a pending wake-up and a pending
                // termination along with the cleared messages.
                m_qReadEvent.Reset();
                m_qTerminate.Reset();
            }
        }

        /// <summary>
        /// Post a message to the queue - used by client
        /// </summary>
        /// <param name="message"></param>
        public void PostMessage(object message)
        {
            lock (m_qLock)
            {
                m_qMessages.Enqueue(message);
                // The event is set after enqueuing and inside the lock, so the reader it wakes
                // finds the message already in the FIFO.
                m_qReadEvent.Set();
            };
        }

        /// <summary>
        /// Non-blocking read that returns the oldest message, or null when the queue is empty.
        /// </summary>
        public object PollMessage()
        {
            object message = null;

            lock (m_qLock)
            {
                if (0 < m_qMessages.Count)
                    message = m_qMessages.Dequeue();
            };

            return message;
        }

        /// <summary>
        /// Read a message from the queue, used by receiver
        /// Blocks until a read is possible.
        /// </summary>
        /// <returns>The message object</returns>
        public object ReadMessage()
        {
            object message = null;
            bool term = false;

            // Loops until a message is taken or termination is signalled. Messages already queued
            // are returned before termination is even checked.
            while ((null == message) && (false == term))
            {
                // Dequeue throws an InvalidOperationException if the queue became empty after the
                // count check. The exception is caught and the loop waits again.
                try
                {
                    message = null;

                    if (0 < m_qMessages.Count)
                    {
                        lock (m_qLock)
                        {
                            message = m_qMessages.Dequeue();
                        };

                        // Returns to the loop condition, which now ends the loop because message
                        // is set.
                        continue;
                    }

                    int timeout = 0;

                    // WaitAny returns the index of the signalled handle, and index 0 is
                    // m_qTerminate. When both events are set at once, the lowest index wins, so
                    // termination takes priority.
                    if ((timeout = WaitHandle.WaitAny(new WaitHandle[] { m_qTerminate, m_qReadEvent })) == 0)
                        term = true;
                }
                catch (InvalidOperationException)
                {
                }
            }

            if (true == term)
            {
                message = new Queue.Termination();
            }

            return message;
        }
    }
}
