/*
 * Accumulates a four-part data version as description sets are added or removed. Major, minor and
 * build are running sums of the given Version parts. Revision starts from the Init seed and
 * XOR-folds in a CRC32 of the set's name and descriptions. Clear zeroes all four, and DataVersion
 * reports them as non-negative ints.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Telbezo.Palplus.Base.Cryptography;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Base
{
    public class DescriptionVersionCalculator
    {
        private static readonly CRC32 Crc = new CRC32();

        private uint versionMajor;
        private uint versionMinor;
        private uint versionBuild;
        private uint versionRevision;

        public void Init(int initRevision)
        {
            versionRevision = (uint) initRevision;
        }

        public void Clear()
        {
            versionMajor = 0;
            versionMinor = 0;
            versionBuild = 0;
            versionRevision = 0;
        }

        public void DecreaseDataVersion(string name, Version version, IEnumerable<IParameterDescription> descriptions)
        {
            UpdateDataVersionInternal(name, version, descriptions, false);
        }

        public void IncreaseDataVersion(string name, Version version, IEnumerable<IParameterDescription> descriptions)
        {
            UpdateDataVersionInternal(name, version, descriptions, true);
        }

        /// <summary>
        /// Parts below one are skipped, so a two-part Version such as 2.1 (Build and Revision are
        /// -1) only moves major and minor. Decrease subtracts the same amounts, so a matching pair
        /// of calls restores these counters.
        /// </summary>
        private void UpdateDataVersionInternal(string name, Version version, IEnumerable<IParameterDescription> descriptions, bool increase)
        {
            if (increase)
            {
                if (version.Major > 0) versionMajor += (uint) version.Major;
                if (version.Minor > 0) versionMinor += (uint) version.Minor;
                if (version.Build > 0) versionBuild += (uint) version.Build;
                if (version.Revision > 0) versionBuild += (uint) (version.Revision * 1000);
            }
            else
            {
                if (version.Major > 0) versionMajor -= (uint) version.Major;
                if (version.Minor > 0) versionMinor -= (uint) version.Minor;
                if (version.Build > 0) versionBuild -= (uint) version.Build;
                if (version.Revision > 0) versionBuild -= (uint) (version.Revision * 1000);
            }

            // The hashed text is the name followed by each description's name, numeric visibility
            // and unit, so the description order changes the checksum.
            var package = new StringBuilder();
            package.Append(name);
            foreach (IParameterDescription description in descriptions)
            {
                package.Append(description.Name);
                package.Append((Int32) description.Visibility);
                package.Append(description.Unit);
                
            }
            
            byte[] buffer = Encoding.UTF8.GetBytes(package.ToString());
            uint revision = Crc.ComputeChecksum(buffer, 0, buffer.Length);            
            // XOR cancels itself: applying the same name and descriptions twice, whether by
            // increase or decrease, returns the revision to its earlier value.
            versionRevision ^= revision;
        }

        public Version DataVersion
        {
            get
            {
                return new Version(ToInt(versionMajor), ToInt(versionMinor), ToInt(versionBuild), ToInt(versionRevision));
            }
        }

        /// <summary>
        /// The bits are read as signed and the magnitude is taken, so a wrapped 4294967295 becomes
        /// -1 and then 1.
        /// </summary>
        private int ToInt(uint integer)
        {
            return Math.Abs((Int32) integer);
        }
    }
}
