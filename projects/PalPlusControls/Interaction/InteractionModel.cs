/*
 * Holds the named objects of one interaction tree, identified by a root string. InteractionFactory
 * fills it during the scene walk, and parts look objects up by key afterwards. Both a duplicate
 * registration and a lookup of a missing key throw InvalidOperationException, and the message
 * names the key and the root.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.Integration.Controls.Interaction
{
    [SuppressMessage("ReSharper", "UnusedMemberInSuper.Global"), SuppressMessage("ReSharper", "UnusedParameter.Global"), SuppressMessage("ReSharper", "FieldCanBeMadeReadOnly.Local")]
    public class InteractionModel
    {
        private readonly string interactionRoot;
        private readonly Dictionary<string, object> interactionObjects = new Dictionary<string, object>();

        /// <summary>
        /// A null or empty root is rejected, so InteractionRoot is never empty.
        /// </summary>
        public InteractionModel(string interactionRoot)
        {
            if (string.IsNullOrEmpty(interactionRoot))
            {
                throw new System.ArgumentException("interactionRoot is invalid");
            }
            this.interactionRoot = interactionRoot;
        }

        public string InteractionRoot
        {
            get { return interactionRoot; }
        }

        /// <summary>
        /// Keys are compared with the default ordinal, case-sensitive string comparer. A second
        /// registration of the same key throws instead of overwriting the first.
        /// </summary>
        internal void RegisterInteractionObject(string key, object interactionObject)
        {
            if (!interactionObjects.ContainsKey(key))
            {
                interactionObjects.Add(key, interactionObject);
                return;
            }
            throw new System.InvalidOperationException(string.Format("The key {0} is used more than once in tree with root '{1}'.", key, InteractionRoot));
        }

        public object GetInteractionObject(string key)
        {
            object value;
            if (!interactionObjects.TryGetValue(key, out value))
            {
                throw new System.InvalidOperationException(string.Format("No object found for the key '{0}' in tree with root '{1}'.", key, InteractionRoot));
            }
            return value;
        }
    }
}
