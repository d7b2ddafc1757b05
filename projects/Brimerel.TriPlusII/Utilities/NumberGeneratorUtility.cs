using System;
using System.Collections.Generic;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// NumberGeneratorUtility class provides a set of methods which generate numbers in list
    /// </summary>
    public class NumberGeneratorUtility
    {
        /// <summary>
        /// Format of number used to define the small number.
        /// </summary>
        public static string SmallNumberFormat = "{0:##0.0}";

        /// <summary>
        /// Format of number used to define the big number.
        /// </summary>
        public static string BigNumberFormat = "{0:##0}";

        /// <summary>
        /// Generic number format 
        /// </summary>
        public static string DoubleFormat = "{0:##0.0}";

        /// <summary>
        /// Generate a list of numbers ranging from zero to maxVolume
        /// </summary>
        /// <param name="maxVolume">maxVolume</param>
        /// <returns>List<string>: numbers list</returns>
        public static List<string> VolumeNumbers(double maxVolume)
        {
            return VolumeNumbers(maxVolume, true);
        }

        /// <summary>
        /// Generate a list of numbers ranging from zero to maxVolume
        /// </summary>
        /// <param name="maxVolume">Max volum</param>
        /// <param name="AddZero">Add zero flag</param>
        /// <returns>Volume number list</returns>
        public static List<string> VolumeNumbers(double maxVolume, bool AddZero)
        {
            List<string> numberList = new List<string>();

            string format;
            // Up to 100 the list uses one decimal, above 100 whole numbers; VolumeNumberFormat
            // makes the same choice.
            if (maxVolume <= 100)
            {
                format = SmallNumberFormat;
            }
            else
            {
                format = BigNumberFormat;
            }

            double step;
            double counter = 0;
            // A negative maxVolume gives an empty list; maxVolume itself is included when a step
            // lands on it.
            while (counter <= maxVolume)
            {
                if (AddZero || counter != 0)
                {
                    numberList.Add(string.Format(format, counter));
                }

                // Example with maxVolume 5: 0.0, 0.1 ... 2.9, 3.0, 3.5, 4.0, 4.5, 5.0. Above 100,
                // e.g. 250: 0 to 19 by 1, 20 to 45 by 5, then 50 to 250 by 10.
                if (maxVolume <= 100)
                {
                    if (counter >= 3)
                        step = 0.5;
                    else
                        step = 0.1;
                }
                else
                {
                    if (counter >= 50)
                        step = 10;
                    else if (counter >= 20)
                        step = 5;
                    else
                        step = 1;
                }

                counter += step;
                // Round-tripping through the format snaps the counter to the shown precision, so
                // repeated 0.1 additions do not drift (0.1 + 0.2 would otherwise be
                // 0.30000000000000004) and miss the end value. Format and parse both use the
                // current culture.
                counter = double.Parse(string.Format(format,counter));
            }

            return numberList;
        }

        /// <summary>
        /// Returns volume number format
        /// </summary>
        /// <param name="maxVolume">maximum possible volume</param>
        /// <returns>volume number format</returns>
        public static string VolumeNumberFormat(double maxVolume)
        {
            if (maxVolume <= 100)
            {
                return SmallNumberFormat;
            }
            else
            {
                return BigNumberFormat;
            }
        }

        /// <summary>
        /// Generate a list of speed numbers used as sample pullup speed 
        /// </summary>
        /// <param name="start">start number</param>
        /// <param name="stop">stop number</param>
        /// <returns>List<string>: sample pullup speed number list</returns>
        public static List<string> SamplePullupSpeedNumbers(double start, double stop)
        {
            List<string> numberList = new List<string>();

            double  step = 0;
            string format = "";
            for (double counter = start; counter <= stop; )
            {
                format = SamplePullupSpeedFormat(counter);

                // Below 1 the step is 0.1 with one decimal; from 1 on values are whole numbers
                // stepping by 1, by 5 from 20 and by 10 from 50. Example start 0.5, stop 30: 0.5
                // ... 0.9, 1, 2 ... 19, 20, 25, 30.
                if (counter < 1)
                {
                    numberList.Add(string.Format(format, counter));
                    step = 0.1;
                }
                else
                {
                    numberList.Add(string.Format(format, counter));
                    if ( counter >= 50 )
                       step = 10;
                    else if (counter >= 20)
                       step = 5;
                    else
                       step = 1;
                }

                counter += step;
                counter = double.Parse(string.Format(format,counter));
            }
            return numberList;
        }

        /// <summary>
        /// Returns sample pullup speed number format
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>sample pullup speed number format</returns>
        public static string SamplePullupSpeedFormat(double value)
        {
            if (value < 1)
            {
                return SmallNumberFormat;
            }
            else
            {
                return BigNumberFormat;
            }
        }

        
        /// <summary>
        /// Generate a list of int number ranging from from to to at step
        /// </summary>
        /// <param name="from">from number</param>
        /// <param name="to">to number</param>
        /// <param name="step">steps</param>
        /// <returns>Int Number list</returns>
        public static List<string> IntNumbers(int from, int to, int step)
        {
            List<string> numberList = new List<string>();

            // step must be positive and to + step must fit in an int, otherwise the loop does not
            // end.
            for (int counter = from; counter <= to; counter += step)
            {
                numberList.Add(counter.ToString());
            }
            return numberList;
        }

        /// <summary>
        /// Generate a list of double number ranging from from to to at step
        /// </summary>
        /// <param name="from">from number</param>
        /// <param name="to">to number</param>
        /// <param name="step">steps</param>
        /// <returns>Double Number list</returns>
        public static List<string> DoubleNumbers(double from, double to, double step, string format)
        {
            List<string> numberList = new List<string>();

            for (double counter = from; counter <= to; )
            {
                numberList.Add(string.Format(format, counter));
                counter += step;
                // step must be at least the format's precision: with "{0:##0.0}" a step of 0.01 is
                // rounded away and the counter never moves.
                counter = double.Parse(string.Format(format,counter));
            }
            return numberList;
        }
    }
}
