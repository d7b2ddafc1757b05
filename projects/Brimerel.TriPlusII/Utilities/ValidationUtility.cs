/*
 * Checks characters and text for numeric input: two predicates accept digits and control
 * characters, and the float one also accepts sign and decimal point, while GetErrorForFloatInRange
 * returns null for an in-range float and an error message otherwise.
 */
using System;

namespace Brimerel.TriPlusII.Utilities
{
    public static class ValidationUtility    
    {
        public static bool IsFloatCharacter( Char ch )
        {
            bool       result;

            // valid values: [+-\d\.\f]
            
            switch ( ch )
            {
                case '+':
                case '-':
                case '.':
                {
                    result = true;
                    break;
                }

                default:
                {
                    // Control characters such as backspace return true, while letters, including
                    // 'e', return false.
                    if ( ( ch >= '0' ) &&
                         ( ch <= '9' ) )
                    {
                        result = true;
                    }
                    else
                    {
                        result = Char.IsControl( ch );
                    }
                    break;
                }
            }

            return result;
        }

        public static bool IsPositivIntegerCharacter( Char ch )
        {
            return ( ( ch >= '0' ) &&
                     ( ch <= '9' ) ) ||
                   Char.IsControl( ch );
        }

        public static string GetErrorForFloatInRange( string topic, string floatAsText, float exampleFloatValue, float minValue, float maxValue )
        {
            string       result = null;
            float        floatValue = Single.MinValue;

            // TryParse follows the current culture, so "1.5" can fail where a comma is the decimal
            // separator and then gets the float-format message.
            if ( Single.TryParse( floatAsText,
                                  out floatValue ) )
            {
                // Bounds are inclusive, so min 0 and max 10 accept both 0 and 10; NaN parses but
                // fails both comparisons and gets the range message.
                if ( ( floatValue >= minValue ) &&
                     ( floatValue <= maxValue ) )
                {
                }
                else
                {
                    result = String.Format( "{0} must be in range [{1},{2}]",
                                            topic,
                                            minValue,
                                            maxValue );
                }
            }
            else
            {
                result = String.Format( "{0} must be a float value (e.g. {1})",
                                        topic,
                                        exampleFloatValue );
            }

            return result;
        }
    }
}
