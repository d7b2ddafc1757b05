/*
 * An activity error carrying a PalError reason, whose numeric value becomes the error code. A
 * category is derived from that code by finding the PalErrorCategories band it falls into. A
 * lazily built, sorted static list of category boundaries backs that lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalActivityRuntimeError : PalRuntimeError
    {
        private readonly PalError reason;
        /// <summary>
        /// Cache of category boundaries, built on first use by GetPreparedErrorCodes and shared by
        /// every instance.
        /// </summary>
        private static List<PalErrorCategories> preparedErrorCodes = null;

        public PalActivityRuntimeError(string message, PalError reason, string localizationkey, params object[] localizationArguments) : this(message, reason, null, localizationkey, localizationArguments) { }

        public PalActivityRuntimeError(string message, PalError reason, string localizationkey, object[] localizationArguments, bool isRaisedFromScript) :
            this(message, reason, null, localizationkey, localizationArguments)
        {
            RaisedFromScript = isRaisedFromScript;
        }


        public PalActivityRuntimeError(string message, PalError reason, Exception innerException, string localizationkey, object[] localizationArguments) :
            base(message, innerException, localizationkey, localizationArguments, (int) reason)
        {
            this.reason = reason;
            // The base constructor has already set ErrorCodeId from (int)reason, so the category
            // comes from the reason's value.
            this.ErrorCategory = InitCategory(this.ErrorCodeId);
        }

        public PalError Reason => reason;

        public static string ToFormattedErrorCodeText(int errorCode)
        {
            // Pads to at least four digits: 42 gives "M0042", 12345 gives "M12345".
            return string.Format("M{0:0000}", errorCode);
        }

        public string FormattedErrorCode
        {
            get
            {
                return ToFormattedErrorCodeText(this.ErrorCodeId);
            }
        }

        public PalErrorCategories ErrorCategory { get; private set; }

        /// <summary>
        /// Returns the category with the largest boundary not above errorCode. With sorted bounds
        /// 1000 and 2000, code 1500 fails the first check and prev becomes 1000; then 1500 &lt;
        /// 2000 returns the 1000 category.
        /// </summary>
        internal static PalErrorCategories InitCategory(int errorCode)
        {
            PalErrorCategories prev = PalErrorCategories.None;
            foreach (PalErrorCategories c in PalActivityRuntimeError.GetPreparedErrorCodes())
            {
                if (errorCode >= (int) prev && errorCode < (int) c)
                {
                    return prev;
                }
                prev = c;
            }
            return prev;
        }

        private static IEnumerable<PalErrorCategories> GetPreparedErrorCodes()
        {
            if (PalActivityRuntimeError.preparedErrorCodes == null)
            {
                List<PalErrorCategories> source = new List<PalErrorCategories>();
                foreach (PalErrorCategories errorCategories in EnumHelper.GetEnumValues<PalErrorCategories>())
                {
                    source.Add(errorCategories);
                }
                source.Add((PalErrorCategories) int.MaxValue);
                // Drops the first value EnumHelper yields, then sorts ascending. The int.MaxValue
                // sentinel added above becomes the last upper bound, so codes above the highest
                // real category still map to it.
                PalActivityRuntimeError.preparedErrorCodes = source.Skip<PalErrorCategories>(1).OrderBy<PalErrorCategories, int>((Func<PalErrorCategories, int>)(f => (int)f)).ToList<PalErrorCategories>();
            }
            return (IEnumerable<PalErrorCategories>) PalActivityRuntimeError.preparedErrorCodes;
        }
    }
}
