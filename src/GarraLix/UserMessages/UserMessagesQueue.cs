/*
 * Collects user messages in first-in, first-out order and keeps a running count for each category.
 * Add, Clear and Remove each lock on the instance, so the queue and the counters change together.
 * Remove returns messages in the order they were added, or null when the queue is empty. Removing
 * a message lowers no count; only Clear resets the counts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GarraLix.UserMessages
{

    /// <summary>
    /// UserMessages and Counts using Queue
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class UserMessagesQueue : IUserMessagesQueue, IUserMessagesCounts, IUserMessageSink
    {
        Queue<IUserMessage> messages = new Queue<IUserMessage>();

        private int detailCount;
        public int DetailCount
        {
            get { return detailCount; }
        }

        private int errorCount;
        public int ErrorCount
        {
            get { return errorCount; }
        }

        private int informationCount;
        public int InformationCount
        {
            get { return informationCount; }
        }

        private int warningCount;
        public int WarningCount
        {
            get { return warningCount; }
        }

        /// <summary>
        /// Lets derived classes replace the queue. The counts are not recomputed when it is
        /// replaced.
        /// </summary>
        protected Queue<IUserMessage> Messages
        {
            get { return messages; }
            set { messages = value; }
        }




        /// <summary>
        /// Add UserMessages to Queue
        /// </summary>
        public void Add(IUserMessage message)
        {
            // A null message is rejected before locking, so neither the queue nor any count
            // changes.
            if (message == null)
            {
                throw new ArgumentNullException("item");
            }

            lock (this)
            {
                Messages.Enqueue(message);

                // A category outside these four is queued but not counted.
                switch (message.Category)
                {
                    case UserMessageCategory.Detail:
                        detailCount++;
                        break;

                    case UserMessageCategory.Error:
                        errorCount++;
                        break;

                    case UserMessageCategory.Information:
                        informationCount++;
                        break;

                    case UserMessageCategory.Warning:
                        warningCount++;
                        break;
                }
            }
        }



        /// <summary>
        /// Clear UserMessages and Counts
        /// </summary>
        public void Clear()
        {
            lock (this)
            {
                Messages.Clear();

                informationCount = 0;
                detailCount = 0;
                warningCount = 0;
                errorCount = 0;
            }

        }



        /// <summary>
        /// Remove UserMessages from Queue
        /// </summary>
        public IUserMessage Remove()
        {
            IUserMessage message;
            lock (this)
            {
                // The count check and the dequeue run under one lock, so another caller cannot
                // empty the queue between them.
                if (Messages.Count > 0)
                {
                    message = Messages.Dequeue();
                }
                else
                {
                    return null;
                }
            }

            return message;
        }
    }
}
