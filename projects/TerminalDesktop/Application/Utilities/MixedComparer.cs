/*
 * Orders strings by their leading non-digit text, ignoring case, then by their first run of digits
 * read as an integer; anything after that run is ignored. So "Slot2" sorts before "slot10", and
 * "A1x" compares equal to "A1y".
 */
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public class MixedComparer : IComparer<string>
    {
        public int Compare(string s1, string s2)
        {
            WordAndNumber WN1 = SplitInFirstWordAndFirstNumberIgnoreRest(s1);
            WordAndNumber WN2 = SplitInFirstWordAndFirstNumberIgnoreRest(s2);
            int result = String.Compare(WN1.Word, WN2.Word, true);
            if (result == 0)
            {
                //Words are equal, so we have to compare the numbers.
                if (WN1.Number > WN2.Number) return 1;
                if (WN2.Number > WN1.Number) return -1;
            }
            return result;
        }
        private WordAndNumber SplitInFirstWordAndFirstNumberIgnoreRest(string s)
        {
            var num = 0;

            // Match a sequence of characters that is not a digit.
            string output = System.Text.RegularExpressions.Regex.Match(s, @"^\D*\d*").Value;
            // The prefix up to the end of the first digit run is split into its letters and its
            // digits; "12ab" yields the word "" and the number 12, so it sorts before any string
            // that starts with letters.
            string letters = System.Text.RegularExpressions.Regex.Match(output, @"\D+").Value;
            string digits = System.Text.RegularExpressions.Regex.Match(output, @"\d+").Value;
            // With no digits the number stays 0; a digit run beyond the int range makes
            // Int32.Parse throw OverflowException.
            if (!String.IsNullOrEmpty(digits))
                num = Int32.Parse(digits);

            return new WordAndNumber(letters, num);
        }

        private class WordAndNumber
        {
            public WordAndNumber(string word, int number)
            {
                Word = word;
                Number = number;
            }
            public string Word { get; }
            public int Number { get; }
        }
    }
}
