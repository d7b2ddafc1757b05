/*
 * Checks ModelTranslations.FormatMessage. A known key resolves to text with its arguments filled
 * in, a Quantity argument is rounded up to a whole unit, and an unknown key yields null.
 */
using Telbezo.Palplus.Resources;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class ModelTranslationsTests
    {
        [Fact]
        public void FormatMessageResolvesAMessagesKeyAndItsArguments()
        {
            string text = ModelTranslations.FormatMessage(MessagesKeys.MessageExecuteTaskFailedInfo, "timeout");
            Assert.Contains("timeout", text);
            // The text differs from the key, so the key was looked up rather than returned as it
            // is.
            Assert.NotEqual(MessagesKeys.MessageExecuteTaskFailedInfo, text);
        }

        [Fact]
        public void FormatMessageRoundsAQuantityUpToTheNextWholeUnit()
        {
            string text = ModelTranslations.FormatMessage(MessagesKeys.MessageExecuteTaskFailedInfo, new object[] { new Units.Quantity(9.9996, "mm") });
            // 9.9996 mm is rounded up to the next whole millimetre, so the message shows 10 mm.
            Assert.Contains("10 mm", text);
        }

        [Fact]
        public void FormatMessageOfAnUnknownKeyIsNull()
        {
            Assert.Null(ModelTranslations.FormatMessage("NoSuchKey"));
        }
    }
}
