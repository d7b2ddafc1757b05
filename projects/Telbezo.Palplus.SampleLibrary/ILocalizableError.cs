/*
 * Error with a numeric code, a localization key with its arguments, and a plain message.
 * IsLocalizable reports whether localization applies, and the key can be replaced after creation.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Collections.Generic;

    public interface ILocalizableError
    {
        int Code { get; }

        string LocalizationKey { get; }

        IEnumerable<object> LocalizationArguments { get; }

        string Message { get; }

        bool IsLocalizable();

        void ReplaceLocalizationKey(string newLocalizationKey);
    }
}
