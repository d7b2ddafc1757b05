using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// Class for acccesssing all properties relevant for a parameter of type MachineObjectReference
    /// </summary>
    internal class MachineObjectParameterViewModel : ParameterViewModelBase
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(MachineObjectParameterViewModel).FullName);

        private readonly IMachineDataService dataService;
        private List<MachineObjectMapper> enumValues = new List<MachineObjectMapper>();
        private object paramValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineObjectParameterViewModel"/> class.
        /// </summary>
        /// <param name="parameterDescription">The parameter description.</param>
        internal MachineObjectParameterViewModel(IParameterDescription parameterDescription, IMachineDataService dataService)
            : base(parameterDescription)
            {
            if (dataService == null)
              {
              throw new ArgumentNullException("dataService");
              }

            this.dataService = dataService;

            // This runs after dataService is assigned, because building the list queries it.
            InitializeEnumValues();
            }

        /// <summary>
        /// Gets the enum values.
        /// </summary>
        /// <value>
        /// The enum values.
        /// </value>
        public IEnumerable<MachineObjectMapper> EnumValues
            {
            get
                {
                // Entries are sorted by display name on every read; the list itself keeps the
                // order they were added in.
                return enumValues.OrderBy(p => p.ObjectName);
                }
            }

        /// <summary>
        /// Gets the default value - an empty string to clear the "" string produced by the db provider.
        /// </summary>
        public override string DefaultValue
            {
            // An empty string is returned in place of the value the db provider produces.
            get { return string.Empty; }
            }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public override object Value
            {
            get { return paramValue; }

            set
                {
                // The event is raised before the field is updated, so handlers still read the old
                // value through Value.
                OnParameterValueChanged(new ParameterValueChangedEventArgs(DisplayName, paramValue, value));
                paramValue = value;
                }
            }

        /// <summary>
        /// Gets a value indicating whether the parameter is dirty (does differ from the initial value).
        /// </summary>
        public override bool IsDirty
            {
            // This is a reference comparison, which works because every selection is one of the
            // MachineObjectMapper instances held in enumValues.
            get { return initialValue != paramValue; }
            }

        /// <summary>
        /// Sets the initial value of the parameter.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetInitialValue(object value)
            {
            MachineObjectReference machineObjectReference = value as MachineObjectReference;
            // A Uri is accepted as an address and converted to a reference before the lookup.
            if (value is Uri)
                {
                machineObjectReference = MachineObjectReference.FromAddress(value as Uri);
                }

            if (machineObjectReference != null)
                {
                // A reference is matched to a list entry by ObjectId, not by identity. If no entry
                // matches, paramValue keeps its earlier value and that value becomes the initial
                // value.
                MachineObjectMapper item = EnumValues.FirstOrDefault(p => (p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == machineObjectReference.ObjectId));
                if (item != null)
                    {
                    paramValue = item;
                    }
                }
            else
                {
                // A null or unrecognised value selects the empty choice; when none exists,
                // paramValue becomes null.
                MachineObjectMapper item = EnumValues.FirstOrDefault(p => (p.MachineObjectReference == null));
                paramValue = item;
                }

            // Captured after paramValue is set so that IsDirty compares against the value that was
            // actually chosen.
            initialValue = Value;
            }

        /// <summary>
        /// Sets the parameter to its default value, if a default value is given by the parameter description.
        /// </summary>
        public override void SetToDefault()
            {
            if (parameterDescription.HasDefault)
                {
                SetInitialValue(parameterDescription.DefaultValue);
                }
            }

        private void InitializeEnumValues()
            {
            var enumList = GetEnumList(parameterDescription);

            // The choice list is filled only for MachineObjectReference parameters; for any other
            // type it stays empty and Value stays null.
            if (parameterDescription.ValueType == typeof(MachineObjectReference))
                {
                // A non-mandatory parameter allows an empty choice.
                CreateMachineObjectEnumList(enumList.ToList(), false, (parameterDescription.Attributes & ParameterAttributes.Mandatory) == 0); // not Mandatory
                // The first entry in insertion order is the initial selection, not the first one
                // in sorted order; it is null when the list is empty.
                paramValue = enumValues.FirstOrDefault();
                }
            }

        /// <summary>
        /// Returns the object as a boxed object of the type specified in the ValueType property.
        /// </summary>
        /// <returns>The value property which is a MachineObjectReference.</returns>
        public override object GetValue()
            {
            var moHelper = paramValue as MachineObjectMapper;
            // Both the empty choice and a missing selection map to null.
            if (moHelper == null || moHelper.MachineObjectReference == null)
                {
                return null;
                }

            // Resolves the selection against the current list by ObjectId, so a reference that is
            // no longer listed yields null.
            var mor = EnumValues.FirstOrDefault(p => (p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == moHelper.MachineObjectReference.ObjectId));
            if (mor == null)
                {
                return null;
                }
            
            return mor.MachineObjectReference;
            }

        /// <summary>
        /// Builds the choice list from enumList; any string entry becomes the empty choice, kept
        /// only when isNoneAllowed is true; a reference whose ObjectName is null is skipped.
        /// </summary>
        private void CreateMachineObjectEnumList(IList<object> enumList, bool fullPath, bool isNoneAllowed)
            {
            enumValues.Clear();
            foreach (var enumValue in enumList)
                {
                if (enumValue is string || ((MachineObjectReference)enumValue).ObjectName == null)
                    {
                    if (isNoneAllowed && enumValue is string)
                        {
                        enumValues.Add(new MachineObjectMapper(null, enumValue as string));
                        }
                    }
                else
                    {
                    if (fullPath)
                        {
                        var paths = GetMachineObjectPath((MachineObjectReference)enumValue);
                        // Path segments are joined with dots; a part with the "ITool" capability
                        // contributes only its last segment, so its name stays short even in
                        // full-path mode.
                        var pathName = string.Join(".", paths.ToArray());

                        enumValues.Add(new MachineObjectMapper((MachineObjectReference)enumValue, pathName));
                        }
                    else
                        {
                        // On the first clash of short names the whole list is rebuilt from scratch
                        // with full paths, so either every entry uses its short name or every
                        // entry uses its path. Example: two parts both named "Tray" restart the
                        // build, and each then shows its dotted path.
                        if (enumValues.FirstOrDefault(p => p.ObjectName.Equals(((MachineObjectReference)enumValue).ObjectName)) != null)
                            {
                            // The recursive call clears enumValues before it refills it, and the
                            // return stops this loop from adding more entries to the rebuilt list.
                            CreateMachineObjectEnumList(enumList, true, isNoneAllowed);
                            return;
                            }
                        else
                            {
                            enumValues.Add(new MachineObjectMapper((MachineObjectReference)enumValue, ((MachineObjectReference)enumValue).ObjectName));
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Gets the machine object path.
        /// </summary>
        /// <param name="machineObject">The machine object.</param>
        /// <returns>The machine object path.</returns>
        public IEnumerable<string> GetMachineObjectPath(MachineObjectReference machineObject)
            {
            if (machineObject == null)
                {
                return null;
                }

            // Paths can be looked up only for object references.
            if (machineObject.IsObjectReference == false)
                {
                throw new PalInvalidOperationException("machineObjectReference is not a Object Reference");
                }

            var paths = dataService.GetMachineObjectPath(machineObject);

            // Parts that have the "ITool" capability are shown by the last path element only, not
            // by their whole path.
            if (dataService.GetMachineObjectDescription(machineObject.DescriptionName).HasCapability("ITool"))
                {
                return new List<string>() { paths.LastOrDefault() };
                }

            return paths;
            }

        /// <summary>
        /// Gets the enum list of a parameter description.
        /// </summary>
        /// <param name="parameterDescription">The parameter description.</param>
        /// <returns>An enumerable of enum values, if the parameter description has enum values.</returns>
        public IEnumerable<object> GetEnumList(IParameterDescription parameterDescription)
            {
            if (parameterDescription == null)
                {
                throw new ArgumentNullException("parameterDescription");
                }

            foreach (object value in parameterDescription.EnumValues.EnumValues)
                {
                MachineObjectReference machineObjectReference = value as MachineObjectReference;
                if (machineObjectReference == null)
                    {
                    // Entries that are not machine object references are passed on as their option
                    // names; later they become the empty choice.
                    yield return parameterDescription.EnumValues.GetEnumOptionName(parameterDescription.EnumValues.IndexOf(value));
                    continue;
                    }

                // Only description references are expanded into concrete machine objects; other
                // references are dropped from the list.
                if (!machineObjectReference.IsDescriptionReference)
                    {
                    continue;
                    }

                foreach (IMachineObjectData descriptionValue in GetMachineObjectDatas(machineObjectReference))
                    {
                    if (descriptionValue == null)
                        {
                        continue;
                        }

                    yield return descriptionValue.GetReference();
                    }
                }
            }

        /// <summary>
        /// Gets the machine object datas.
        /// </summary>
        /// <param name="machineObjectReference">The machine object reference.</param>
        /// <returns>The required machine object datas.</returns>
        public IEnumerable<IMachineObjectData> GetMachineObjectDatas(MachineObjectReference machineObjectReference)
            {
            // A capability reference expands to every object of every description that has that
            // capability; any other description reference expands to the objects of that one
            // description.
            if (machineObjectReference.IsDescriptionReference)
                {
                if (machineObjectReference.IsCapabilityReference)
                    {
                    string capability = machineObjectReference.CapabilityName;

                    foreach (IMachineObjectDescriptionData machineObjectDescriptionData in dataService.GetMachineObjectDescriptionsByCapability(capability))
                        {
                        foreach (IMachineObjectData machineObjectData in dataService.GetMachineObjects(machineObjectDescriptionData.GetReference(), default(ParameterFragment), true))
                            {
                            yield return machineObjectData;
                            }
                        }
                    }
                else
                    {
                    foreach (IMachineObjectData machineObjectData in dataService.GetMachineObjects(machineObjectReference, default(ParameterFragment), true))
                        {
                        yield return (MachineObjectData)machineObjectData;
                        }
                    }
                }

            // A trailing null is always yielded, even for a reference that is not a description
            // reference; callers have to skip it, as GetEnumList does.
            yield return null;
            }

        /// <summary>
        /// Check if the input string is valid.
        /// </summary>
        /// <returns>
        /// Checked result,valid inputstring retures true;
        /// </returns>
        public override bool CheckInputValue()
            {
            if (paramValue == null)
                {
                return false;
                }

            if (paramValue == null || !(paramValue is MachineObjectMapper))
                {
                return false;
                }

            var moRef = (paramValue as MachineObjectMapper).MachineObjectReference;
            if (moRef == null)
                {
                // An empty selection is valid only when the list offers an empty choice.
                if (enumValues.FirstOrDefault(p => (p.MachineObjectReference == null)) != null)
                    {
                    return true;
                    }
                }

            if (moRef == null)
                {
                return false;
                }

            // A concrete selection is valid only when its ObjectId is still present in the list.
            if (enumValues.FirstOrDefault(p => (p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == moRef.ObjectId)) != null)
                {
                return true;
                }

            return false;
            }

        /// <summary>
        /// A helper class for accessing machine object references and respectively their names
        /// </summary>
        public class MachineObjectMapper
            {
            /// <summary>
            /// Initializes a new instance of the <see cref="MachineObjectMapper"/> class.
            /// </summary>
            /// <param name="machineObjectReference">The machine object reference.</param>
            /// <param name="objectName">Name of the object.</param>
            public MachineObjectMapper(MachineObjectReference machineObjectReference, string objectName)
                {
                // Every entry needs a name to display, so the empty choice also needs a non-empty
                // option name.
                if (string.IsNullOrEmpty(objectName))
                    {
                    throw new ArgumentException("objectName");
                    }

                MachineObjectReference = machineObjectReference;
                ObjectName = objectName;
                }

            /// <summary>
            /// Gets the machine object reference.
            /// </summary>
            /// <value>
            /// The machine object reference.
            /// </value>
            public MachineObjectReference MachineObjectReference { get; private set; }

            /// <summary>
            /// Gets the name of the object.
            /// </summary>
            /// <value>
            /// The name of the object.
            /// </value>
            public string ObjectName { get; private set; }

            /// <summary>
            /// Returns a <see cref="System.String"/> that represents this instance.
            /// </summary>
            /// <returns>
            /// A <see cref="System.String"/> that represents this instance.
            /// </returns>
            public override string ToString()
                {
                return ObjectName;
                }
            }
        }
    }
