/*
 * A resource with numbered positions. Positions are allocated under a scope name and released one
 * at a time or all at once for a scope.
 */
namespace Telbezo.Palplus.SampleLibrary.Resources
{
    using System;

    using Telbezo.Palplus.Base;

    public interface IOverlappingResource
    {
        string Name { get; }

        Guid ObjectId { get; }

        int PositionCount { get; }

        /// <summary>
        /// Returns whether allocation succeeded and hands out the position number through the out
        /// parameter; Release takes that number back.
        /// </summary>
        bool TryAllocate(string scopeName, out int position);

        void Release(int position);

        void ReleaseAll(string scopeName);
    }
}
