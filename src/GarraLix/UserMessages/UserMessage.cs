using System;

namespace GarraLix.UserMessages
{
    /// <summary>
    /// Severity of a message. The messages grid maps the integer values to its icons, so the order
    /// is fixed: Information 0, Warning 1, Error 2, Detail 3.
    /// </summary>
    public enum UserMessageCategory
    {
        Information = 0,
        Warning = 1,
        Error = 2,
        Detail = 3
    }

    public interface IUserMessage
    {
        UserMessageCategory Category { get; }
        string Text { get; }
        object Tag { get; }
    }

    public interface IUserMessageSink
    {
        void Add(IUserMessage message);
    }

    public interface IUserMessagesQueue
    {
        IUserMessage Remove();
        void Clear();
    }

    public interface IUserMessagesCounts
    {
        int DetailCount { get; }
        int ErrorCount { get; }
        int InformationCount { get; }
        int WarningCount { get; }
    }

    /// <summary>
    /// One line of the messages panel. Tag holds the project item that the message is about, or
    /// null.
    /// </summary>
    public class UserMessage : IUserMessage
    {
        private UserMessageCategory category;
        private string text;
        private object tag;

        public UserMessage(UserMessageCategory category, string text)
            : this(category, text, null)
        {
        }

        public UserMessage(UserMessageCategory category, string text, object tag)
        {
            this.category = category;
            this.text = text;
            this.tag = tag;
        }

        public UserMessageCategory Category
        {
            get { return category; }
        }

        public string Text
        {
            get { return text; }
        }

        public object Tag
        {
            get { return tag; }
        }
    }
}
