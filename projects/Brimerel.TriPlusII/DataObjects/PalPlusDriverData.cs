/*
 * Holds driver-side state: a status that starts Off, plus four string-keyed dictionaries, two of
 * info values and two of definitions, split between samples and commands. Reset empties the
 * dictionaries so the object can be reused.
 */
namespace Brimerel.TriPlusII.DataObjects
{
    public class PalPlusDriverData
    {
        public Telbezo.Palplus.Integration.Driver.PalPlusDriverState Status = Telbezo.Palplus.Integration.Driver.PalPlusDriverState.Off;
        public System.Collections.Generic.IDictionary<string, SampleInfoValue> SampleInfos = new System.Collections.Generic.Dictionary<string, SampleInfoValue>();
        public System.Collections.Generic.IDictionary<string, SampleValue> SampleDefs = new System.Collections.Generic.Dictionary<string, SampleValue>();
        public System.Collections.Generic.IDictionary<string, SampleInfoValue> CommandInfos = new System.Collections.Generic.Dictionary<string, SampleInfoValue>();
        public System.Collections.Generic.IDictionary<string, SampleValue> CommandDefs = new System.Collections.Generic.Dictionary<string, SampleValue>();

        /// <summary>
        /// Clears all four dictionaries but leaves Status unchanged.
        /// </summary>
        public void Reset()
        {
            SampleInfos.Clear();
            CommandInfos.Clear();
            SampleDefs.Clear();
            CommandDefs.Clear();
        }
    }
}
