using System;
using System.Globalization;

namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// Defines the action of a <see cref="Message"/>.
    /// </summary>
    public class MessageAction : IEquatable<MessageAction>
    {
        #region Standard actions as discribed in Message spec

        /// <summary>
        /// This action is to be selected when some information is given.
        /// </summary>
        public static readonly MessageAction Ok = new MessageAction("OK", "OK");

        /// <summary>
        /// This action is to be selected when the proposed continuation is acknowledged (question has been taken into account).
        /// </summary>
        public static readonly MessageAction Yes = new MessageAction("Yes", "Yes");

        /// <summary>
        /// This action is to be selected when the proposed continuation is negated (question has been taken into account).
        /// </summary>
        public static readonly MessageAction No = new MessageAction("No", "No");

        /// <summary>
        /// This action is to be selected when nothing has to be done.
        /// </summary>
        public static readonly MessageAction Cancel = new MessageAction("Cancel", "Cancel");

        /// <summary>
        /// This action is to be selected when the proposed continuation is acknowledged (no question asked).
        /// </summary>
        public static readonly MessageAction Continue = new MessageAction("Continue", "Continue");

        /// <summary>
        /// This action is to be selected when the proposed continuation is negated (no question asked).
        /// </summary>
        public static readonly MessageAction Abort = new MessageAction("Abort", "Abort");

        #endregion

        /// <summary>
        /// Only the action id takes part in equality and hashing; the localized text never affects
        /// comparisons.
        /// </summary>
        private readonly string localizedAction;
        private readonly string action;

        /// <summary>
        /// Constructs a new instance of MessageAction.
        /// </summary>
        /// <param name="localizedAction">The localized action text.</param>
        /// <param name="action">The action id.</param>
        public MessageAction(string localizedAction, string action)
        {
            // The localized text may be null, but the id may not, because GetHashCode and Equals
            // depend on it.
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            this.localizedAction = localizedAction;
            this.action = action;
        }

        /// <summary>
        /// Gets the localized action text.
        /// </summary>
        public string LocalizedAction
        {
            get { return localizedAction; }
        }

        /// <summary>
        /// Gets the action id.
        /// </summary>
        public string Action
        {
            get { return action; }
        }

        /// <summary>
        /// The hash comes from the id alone, which keeps it consistent with Equals, so actions with
        /// different localized texts but the same id are equal keys.
        /// </summary>
        public override int GetHashCode()
        {
            return action.GetHashCode();
        }

        public override bool Equals(object other)
        {
            return Equals(other as MessageAction);
        }

        public bool Equals(MessageAction other)
        {
            // Comparison is ordinal and case sensitive, so "ok" is not equal to Ok.
            return other != null && action == other.action;
        }

        /// <summary>
        /// Returns the text of the action.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the id, not the localized text.
            return string.Format(CultureInfo.CurrentCulture, "Text: {0}", action);
        }
    }
}
