using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.UiHints;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.ParameterFramework.Constraints;
using Telbezo.Palplus.Base.Diagnostics;
using Telbezo.Palplus.Base.Locale;
using Telbezo.Palplus.Base.Reflection;
using Telbezo.Palplus.Base.SystemExtensions.Collections;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusObjects.Locale;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface FastWashStation.</summary>
    public interface IFastWashStation : IMachineObjectData, IParameterContainer, IXmlSerializable, IWashStation, IIndexableComposite, IComposite, IMoveTarget, IWashSource, IWasteTarget
    {
        // input
        ParameterAccessor<int> WashVialCount { get; }
        /// <summary>
        /// Redeclares MaxIndex, which is inherited through several base interfaces; an implementing
        /// class must satisfy each declaration.
        /// </summary>
        ParameterAccessor<int> MaxIndex { get; }
    }
}
