using System.Collections.Generic;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal
{
    /// <summary>
    /// Formats a message key (e.g. one of <c>MessagesKeys</c>) through
    /// <see cref="ModelTranslations"/>.
    /// </summary>
    public static class MessageKeyExtensions
    {
        /// <summary>
        /// Gets the localized message of the key.
        /// </summary>
        public static string FormatMessage(this string localizationKey)
        {
            return ModelTranslations.FormatMessage(localizationKey);
        }

        /// <summary>
        /// Gets the localized message of the key with its placeholders replaced by the arguments.
        /// </summary>
        public static string FormatMessage(this string localizationKey, IEnumerable<object> args)
        {
            return ModelTranslations.FormatMessage(localizationKey, args);
        }
    }
}
