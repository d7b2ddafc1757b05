using System.Runtime.Serialization;

namespace TriPlusII.Common.DataObjects
{
    /// <summary>
    ///     Key/Value pairs of strings for attached messages and files
    /// </summary>
    [DataContract]
    public struct KeyValuePairString
    {
        /// <summary>
        /// Chaining to this() zeroes the auto-property backing fields, which a struct constructor
        /// must do before it assigns the properties. Both key and value may be null, and
        /// default(KeyValuePairString) has both null.
        /// </summary>
        public KeyValuePairString(string key, string value) : this()
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        ///     Gets or sets the key.
        /// </summary>
        /// <value>The message key.</value>
        [DataMember]
        public string Key { get; set; }

        /// <summary>
        ///     Gets or sets the value.
        /// </summary>
        /// <value>The message value.</value>
        [DataMember]
        public string Value { get; set; }
    }
}
