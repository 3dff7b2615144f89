/*
 * Carries change notifications from data elements to registered handlers. A ChangeMessage names an
 * element and a change type and is bound to a ChangeMessageListener. Sending puts the message into
 * one static FIFO, which is drained either by a background worker thread or by calls to Action.
 * While draining, later queued messages for the same listener are taken out of the queue and
 * linked behind the first one through the chain field, so the listener receives a batch in one
 * call. MessageListener adapts that call for a WinForms control by marshalling to the control's
 * thread and then walking the chain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Common
{
    public class ChangeMessage
    {
        /// <summary>
        /// Gives each new message the next index. Action compares these indices to recognise the
        /// same message queued twice.
        /// </summary>
        public static int indexCounter = 0;

        public TypeMessage type = TypeMessage.Nothing;
        public ChangeMessageListener changeMessageListener = null;
        public Element element;
        public String name;
        public Element source = null;
        public byte jumps = 0;
        /// <summary>
        /// Points to the next message in a batch for the same listener and is set by the queue
        /// drain. The last message of a batch has null here.
        /// </summary>
        public ChangeMessage chain = null;
        public int index;

        public ChangeMessage()
        {
            this.index = Interlocked.Increment(ref indexCounter) - 1;
        }

        public ChangeMessage(Element element, TypeMessage type)
        {
            this.element = element;
            this.type = type;
            this.index = Interlocked.Increment(ref indexCounter) - 1;
        }

        public ChangeMessage(Element element, String name)
        {
            this.element = element;
            this.name = name;
            index = Interlocked.Increment(ref indexCounter) - 1;
        }

        public ChangeMessage(Element element, TypeMessage type, String name)
        {
            this.element = element;
            this.type = type;
            this.name = name;
            this.index = Interlocked.Increment(ref indexCounter) - 1;
        }

        /// <summary>
        /// Copies type, element, name and source but not the listener or the chain, so the copy
        /// must be bound to a listener again before it can be delivered. It gets a new index, and
        /// jumps becomes one more than the source's count.
        /// </summary>
        public ChangeMessage(ChangeMessage message)
        {
            this.type = message.type;
            this.element = message.element;
            this.name = message.name;
            this.source = message.source;
            this.jumps = (byte)(message.jumps + 1);
            this.index = Interlocked.Increment(ref indexCounter) - 1;
        }

        public bool ExistListener()
        {
            if (this.changeMessageListener != null && changeMessageListener.ExistListener())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Enqueues with whatever listener is already bound. Unlike the overload below, it does not
        /// check for subscribers.
        /// </summary>
        public void Send()
        {
            ChangeMessageCenter.SendChangeMessage(this);
        }

        /// <summary>
        /// Binds and enqueues only when the listener has at least one subscriber, so messages for
        /// unobserved listeners never enter the queue.
        /// </summary>
        public void Send(ChangeMessageListener changeMessageListener)
        {
            if (changeMessageListener.ExistListener())
            {
                this.changeMessageListener = changeMessageListener;
                ChangeMessageCenter.SendChangeMessage(this);
            }
        }

        /// <summary>
        /// The drain calls this while holding the queue lock in Action, and after releasing it in
        /// the worker thread.
        /// </summary>
        public void SendToTheListener()
        {
            changeMessageListener.SendChangeMessage(this);
        }
    }

    public class ChangeMessageListener
    {
        /// <summary>
        /// Numbers listeners in creation order. The drain groups queued messages by this number,
        /// not by object reference.
        /// </summary>
        public static int counter = 0;

        public int number;

        public event ChangeMessageEventHandler OnChangeMessage = null;

        public ChangeMessageListener()
        {
            number = counter;
            counter++;
        }

        public String GetTargetString()
        {
            if (OnChangeMessage != null)
            {
                // Returns the target of the delegate; with several subscribers, this is the target
                // of the last one added.
                return OnChangeMessage.Target.ToString();
            }
            return "";
        }

        public void SendChangeMessage(ChangeMessage message)
        {
            if (OnChangeMessage != null)
            {
                OnChangeMessage(message);
            }
        }

        public bool ExistListener()
        {
            if (OnChangeMessage != null)
            {
                return true;
            }
            return false;
        }

        public override String ToString()
        {
            return "List: " + number.ToString();
        }
    }

    public class MessageQueue
    {
        /// <summary>
        /// The list is public so the drain can scan it and remove entries from the middle. Dequeue
        /// takes only from the front, which shifts the remaining items down.
        /// </summary>
        public List<ChangeMessage> queue = new List<ChangeMessage>();

        public int Count
        {
            get
            {
                return queue.Count;
            }
        }

        public void Enqueue(ChangeMessage message)
        {
            queue.Add(message);
        }

        public ChangeMessage Dequeue()
        {
            if (queue.Count > 0)
            {
                ChangeMessage message = queue[0];
                queue.RemoveAt(0);
                return message;
            }
            return null;
        }
    }

    public class ChangeMessageCenter
    {
        /// <summary>
        /// True while the worker thread runs. SendChangeMessage pulses waiters only in that case;
        /// otherwise messages stay queued until Action is called.
        /// </summary>
        private static Boolean useThread = false;
        private static MessageQueue sendMessageQueue = new MessageQueue();
        /// <summary>
        /// Guards sendMessageQueue and serves as the monitor for Wait and PulseAll between senders
        /// and the worker.
        /// </summary>
        private static Object sendMessageQueueLocker = new Object();
        private static ThreadEx thread_SendEventMessage = null;

        public static void StartWorker()
        {
            // Stops any earlier worker first, so only one worker thread started here drains the
            // queue.
            StopWorker();
            useThread = true;
            ThreadEx.StartThread(ref thread_SendEventMessage, new ThreadEx.ThreadStartEx(ThreadSendEventMessage), ThreadPriority.BelowNormal);
            thread_SendEventMessage.Name = "DaliProfessionalModul.ChangeMessageCenter";
        }

        public static void StopWorker()
        {
            useThread = false;
            ThreadEx.StopThread(ref thread_SendEventMessage, sendMessageQueueLocker);
        }

        /// <summary>
        /// Each call waits for work and removes the head message. It then chains every later
        /// message with the same listener number behind the head and removes those as well. For
        /// example, a queue A1, B1, A2, A3, where the letters are listeners, yields the batch
        /// A1→A2→A3 and leaves B1 queued. Delivery happens after the lock is released, and any
        /// exception, including one from a handler, is swallowed.
        /// </summary>
        private static void ThreadSendEventMessage(object sender)
        {
            try
            {
                ThreadEx thread = (ThreadEx)sender;
                ChangeMessage message = null;

                lock (sendMessageQueueLocker)
                {
                    while (sendMessageQueue.Count == 0 && !thread.Terminate)
                    {
                        // Monitor.Wait releases the lock while waiting and reacquires it when
                        // SendChangeMessage pulses. The loop rechecks the condition because a
                        // wake-up alone does not guarantee a message.
                        Monitor.Wait(sendMessageQueueLocker);
                    }
                    if (sendMessageQueue.Count != 0)
                    {
                        message = sendMessageQueue.Dequeue();
                    }

                    int i = 0;
                    ChangeMessage chainMessage = message;

                    while (i < sendMessageQueue.Count)
                    {
                        if (sendMessageQueue.queue[i].changeMessageListener.number == message.changeMessageListener.number)
                        {
                            if (!IsInChain(message, chainMessage, sendMessageQueue.queue[i]))
                            {
                                chainMessage.chain = sendMessageQueue.queue[i];
                                chainMessage = chainMessage.chain;
                                chainMessage.chain = null;
                            }
                            sendMessageQueue.queue.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }

                // A message taken just as termination is requested is not delivered.
                if (message != null && !thread.Terminate)
                {
                    message.SendToTheListener();
                }
            }
            catch
            {
            }
        }

        private static bool IsInChain(ChangeMessage first, ChangeMessage last, ChangeMessage candidate)
        {
            for (ChangeMessage m = first; m != null; m = (m == last) ? null : m.chain)
            {
                if (m == candidate)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drains up to 70 head messages per call and delivers each one with its batch while
        /// holding the lock. Monitor locks are reentrant, so a handler on the same thread may send
        /// new messages, which are appended and can still be handled in this call while the limit
        /// lasts. A sender on another thread waits until the call ends.
        /// </summary>
        public static void Action()
        {
            // Counts chained messages across the whole call, not per head message. Once ten have
            // been chained in total, each later head chains at most one more before its scan
            // stops.
            int count = 0;
            int maxMessage = 70;

            ChangeMessage message = null;

            lock (sendMessageQueueLocker)
            {
                while (sendMessageQueue.Count != 0 && maxMessage > 0)
                {
                    message = sendMessageQueue.Dequeue();

                    if (sendMessageQueue.Count != 0)
                    {
                        int i = 0;
                        ChangeMessage chainMessage = message;

                        while (i < sendMessageQueue.Count)
                        {
                            if (sendMessageQueue.queue[i].changeMessageListener.number == message.changeMessageListener.number)
                            {
                                // Equal indices mean the same message object was queued twice. The
                                // duplicate is removed without being linked, so a message never
                                // chains to itself.
                                if (chainMessage.index != sendMessageQueue.queue[i].index)
                                {
                                    chainMessage.chain = sendMessageQueue.queue[i];
                                }
                                sendMessageQueue.queue.RemoveAt(i);

                                if (chainMessage.chain != null)
                                {
                                    chainMessage = chainMessage.chain;
                                    // Clears any link the appended message already carries, so the
                                    // batch ends at this message.
                                    if (chainMessage.chain != null)
                                    {
                                        chainMessage.chain = null;
                                    }

                                    count++;
                                    if (count >= 10)
                                    {
                                        break;
                                    }
                                }

                                // RemoveAt shifts the next entry into position i, so incrementing
                                // here would skip that entry.
                                continue;   // WICHTIG: kein i++ !!!!!!!!!!!
                            }
                            i++;
                        }
                    }

                    if (message != null)
                    {
                        message.SendToTheListener();
                    }
                    maxMessage--;
                }
            }
        }

        /// <summary>
        /// Appends under the lock. Any exception is passed to errorOut.Report instead of being
        /// rethrown to the sender.
        /// </summary>
        public static void SendChangeMessage(ChangeMessage message)
        {
            try
            {
                lock (sendMessageQueueLocker)
                {
                    sendMessageQueue.Enqueue(message);
                    if (useThread)
                    {
                        Monitor.PulseAll(sendMessageQueueLocker);
                    }
                }
            }
            catch (Exception ex)
            {
                errorOut.Report(ex, errorOut.ShowType.ErrorDebug);
            }
        }
    }

    /// <summary>
    /// Bridges a listener event to a WinForms control. The delivered batch is processed on the
    /// control's UI thread, with one handler call per chained message.
    /// </summary>
    public class MessageListener
    {
        private UserControl userControl;
        private ChangeMessageEventHandler messageHandler = null;
        public Boolean flagDiagnostic;     // Diagnostiz über eine Komponente

        private delegate void TypeDlgChangeMessageEventHandler(ChangeMessage message);

        public MessageListener(UserControl control, ChangeMessageEventHandler messageHandler)
        {
            this.userControl = control;
            this.messageHandler = messageHandler;
        }

        public MessageListener(UserControl control, ChangeMessageEventHandler messageHandler, Boolean flagDiagnostic)
        {
            this.userControl = control;
            this.messageHandler = messageHandler;
            this.flagDiagnostic = flagDiagnostic;
        }

        public void ChangeMessageEventHandler(ChangeMessage message)
        {
            // Invoke blocks the calling thread until the UI thread has run the handler.
            // Exceptions, such as those from a control that is already disposed, are swallowed.
            if (userControl != null && userControl.InvokeRequired)
            {
                try
                {
                    userControl.Invoke(new TypeDlgChangeMessageEventHandler(DlgChangeMessageEventHandler), message);
                }
                catch
                {
                }
            }
            else
            {
                DlgChangeMessageEventHandler(message);
            }
        }
        /// <summary>
        /// Walks the chain from the first message and calls the handler once per message; for
        /// example, A1→A2→A3 gives three calls in that order. The walk ends at a null link or at a
        /// message linked to itself.
        /// </summary>
        private void DlgChangeMessageEventHandler(ChangeMessage message)
        {
            ChangeMessage workMessage = message;
            Boolean notFirst = false;

            for (; ; )
            {
                if (!notFirst && workMessage.chain != null)
                {
                    notFirst = true;
                }


                if (flagDiagnostic) { Diagnostic(message); }


                if (messageHandler != null)
                {
                    messageHandler(workMessage);
                }

                if (workMessage.chain == null)
                {
                    if (!notFirst)
                    {
                        break;
                    }
                    else
                    {
                        return;
                    }
                }

                if (workMessage == workMessage.chain)
                {
                    return;
                }
                else
                {
                    workMessage = workMessage.chain;
                }
            }
        }


        /// <summary>
        /// Only ChangeValue messages get past the switch; every other type returns at once.
        /// </summary>
        private void Diagnostic(ChangeMessage message)
        {
            switch (message.type)
            {
                case TypeMessage.AddElement:
                case TypeMessage.InsertElement:
                case TypeMessage.ChangeSelectElement:
                case TypeMessage.RemoveElement:
                case TypeMessage.ClearContainer:
                case TypeMessage.ChangeOrder:
                case TypeMessage.LanguageChange:
                    return;
                case TypeMessage.ChangeValue:
                    break;

                // wichtig, nicht löschen !
                default:
                    return;
            }

            Element element = message.element;
        }
    }
}
