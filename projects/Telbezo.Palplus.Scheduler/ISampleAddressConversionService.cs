using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Scheduler
{
    /// <summary>
    /// Address strings are always read together with a schema name, and only schemas listed by
    /// GetSupportedAddressingSchemas apply.
    /// </summary>
    public interface ISampleAddressConversionService: IService
    {
        /// <summary>
        ///     Converts the address to a scheduler sample addressing structure containing plate-address and sample-index.
        /// </summary>
        /// <seealso cref="GetSupportedAddressingSchemas" />
        /// <param name="addressSchema">The address schema.</param>
        /// <param name="address">The address.</param>
        /// <returns><see cref="ISampleAddress" /> holding sample-related addressing information.</returns>
        /// <exception cref="PalOperationFailedException">PalContainer registration exceptions  caused by Plates.dll</exception>
        ISampleAddress ConvertAddress(string addressSchema, string address);

        /// <summary>
        ///     Checks whether the given address contains a valid sample address.
        /// </summary>
        /// <param name="addressSchema">The address schema.</param>
        /// <param name="address">The address.</param>
        /// <returns><see langword="true" /> if the address is a valid sample address.</returns>
        bool IsValidAddress(string addressSchema, string address);

        /// <summary>
        ///     Gets one ore more supported addressing schemas (e.g. "clr" for labware manager naming, "edecks" for edeck's
        ///     position naming).
        /// </summary>
        /// <returns>Collection of schema names as strings.</returns>
        IEnumerable<string> GetSupportedAddressingSchemas();

        /// <summary>
        ///     Gets the addressing schema description for a given addressing schema to support tooltips and info messages.
        /// </summary>
        /// <param name="addressingSchema">The adressing schema.</param>
        /// <returns>Localized string with pre-defined format.</returns>
        string GetAddressingSchemaDescription(string addressingSchema);
    }
}
