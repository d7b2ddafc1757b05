/*
 * Presents a parameter whose value is a machine object, offered as a list of MachineObjectMapper
 * entries. The constructor builds that list once through the data service. Description and
 * capability references in the parameter's enum values are expanded into the matching machine
 * objects, and other entries become an optional None entry. The selected entry lives in
 * paramValue: SetInitialValue picks it by ObjectId, and GetValue maps it back to the reference
 * held in the list.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class MachineObjectParameterViewModel : ToolParameterViewModelBase
    {
        private object paramValue;
        private readonly IMachineDataService dataService;
        protected object initialValue;
        private string errorMessage = string.Empty;
        /// <summary>
        /// Filled once from the constructor; GetValue and SetInitialValue search it by ObjectId.
        /// </summary>
        private List<MachineObjectMapper> enumValues = new List<MachineObjectMapper>();

        public MachineObjectParameterViewModel(IParameterDescription parameterDescription, IMachineDataService dataService)
            : base(parameterDescription)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            // The service must be stored before InitializeEnumValues runs, because building the
            // list queries it.
            this.dataService = dataService;
            InitializeEnumValues();
        }

        private void InitializeEnumValues()
        {
            var enumList = GetEnumList(ParameterDescription);

            if (ParameterDescription.ValueType == typeof(MachineObjectReference))
            {
                // None is offered unless the RequiredReference attribute is set.
                bool isNoneAllowed = !((ParameterDescription.Attributes & ParameterAttributes.RequiredReference) != 0);
                // ToList runs the lazy GetEnumList once, so a rebuild with full paths reuses the
                // same items without querying the data service again.
                CreateMachineObjectEnumList(enumList.ToList(), false, isNoneAllowed);
                // The first entry becomes the default selection, or null when the list is empty.
                paramValue = enumValues.FirstOrDefault();
            }
        }

        private void CreateMachineObjectEnumList(IList<object> enumList, bool fullPath, bool isNoneAllowed)
        {
            enumValues.Clear();

            foreach (object enumValue in enumList)
            {
                // Option-name strings from GetEnumList and references without an ObjectName both
                // stand for no object.
                if (enumValue is string || ((MachineObjectReference)enumValue).ObjectName == null)
                {
                    if (isNoneAllowed)
                    {
                        enumValues.Add(new MachineObjectMapper(null, "None"));
                    }

                    continue;
                }

                if (fullPath)
                {
                    IEnumerable<string> pathList = GetMachineObjectPath((MachineObjectReference)enumValue);
                    // Path segments A, B and C give the display name A.B.C.
                    string displayName = string.Join(".", pathList.ToArray());
                    enumValues.Add(new MachineObjectMapper((MachineObjectReference)enumValue, displayName));
                }
                else
                {
                    // Short names are used until two objects share one. At that point the list is
                    // cleared and rebuilt with full paths, and this loop stops.
                    var firstOrDefault = enumValues.FirstOrDefault(p => p.ObjectName.Equals(((MachineObjectReference)enumValue).ObjectName));
                    if (firstOrDefault != null)
                    {
                        CreateMachineObjectEnumList(enumList, true, isNoneAllowed);
                        break;
                    }

                    enumValues.Add(new MachineObjectMapper((MachineObjectReference)enumValue, ((MachineObjectReference)enumValue).ObjectName));
                }
            }
        }

        public IEnumerable<string> GetMachineObjectPath(MachineObjectReference machineObject)
        {
            if (machineObject == null)
            {
                return null;
            }

            if (!machineObject.IsObjectReference)
            {
                throw new PalInvalidOperationException("machineObjectReference is not a Object Reference");
            }

            IEnumerable<string> path = dataService.GetMachineObjectPath(machineObject);

            IMachineObjectDescriptionData description = dataService.GetMachineObjectDescription(machineObject.DescriptionName);
            // Objects whose description has the ITool capability keep only the last path segment,
            // so a tool shows under its own name even in full-path mode.
            if (description.HasCapability("ITool"))
            {
                return new List<string> { path.LastOrDefault() };
            }

            return path;
        }

        public IEnumerable<object> GetEnumList(IParameterDescription parameterDescription)
        {
            if (parameterDescription == null)
            {
                throw new ArgumentNullException("parameterDescription");
            }

            foreach (object enumValue in parameterDescription.EnumValues.EnumValues)
            {
                var machineObject = enumValue as MachineObjectReference;

                if (machineObject == null)
                {
                    // Plain enum values yield their option name string, which
                    // CreateMachineObjectEnumList treats as None.
                    yield return parameterDescription.EnumValues.GetEnumOptionName(parameterDescription.EnumValues.IndexOf(enumValue));
                    continue;
                }

                // Object references are skipped; only description references are expanded into
                // machine objects.
                if (!machineObject.IsDescriptionReference)
                {
                    continue;
                }

                foreach (IMachineObjectData machineObjectData in GetMachineObjectDatas(machineObject))
                {
                    // GetMachineObjectDatas ends each sequence with null, so those nulls are
                    // filtered out here.
                    if (machineObjectData == null)
                    {
                        continue;
                    }

                    yield return machineObjectData.GetReference();
                }
            }
        }

        public IEnumerable<IMachineObjectData> GetMachineObjectDatas(MachineObjectReference machineObjectReference)
        {
            if (!machineObjectReference.IsDescriptionReference)
            {
                yield return null;
                yield break;
            }

            // A capability reference collects the objects of every description that has that
            // capability.
            if (machineObjectReference.IsCapabilityReference)
            {
                string capability = machineObjectReference.CapabilityName;
                foreach (IMachineObjectDescriptionData description in dataService.GetMachineObjectDescriptionsByCapability(capability))
                {
                    IEnumerable<IMachineObjectData> machineObjectCollection = dataService.GetMachineObjects(description.GetReference(), ParameterFragment.Both, true);

                    foreach (IMachineObjectData machineObjectData in machineObjectCollection)
                    {
                        yield return machineObjectData;
                    }
                }
            }
            else
            {
                IEnumerable<IMachineObjectData> machineObjectCollection = dataService.GetMachineObjects(machineObjectReference, ParameterFragment.Both, true);

                foreach (MachineObjectData machineObjectData in machineObjectCollection)
                {
                    yield return machineObjectData;
                }
            }

            // A trailing null follows the objects; callers must skip it.
            yield return null;
        }

        public bool IsMandatory
        {
            get
            {
                return ParameterDescription.IsMandatory;
            }
        }

        public override object GetValue()
        {
            var moHelper = paramValue as MachineObjectMapper;

            if (moHelper == null || moHelper.MachineObjectReference == null)
            {
                return null;
            }

            // The returned reference comes from the current list, matched by ObjectId, rather than
            // from the selected mapper itself. A None selection or an unmatched id gives null.
            var machineObjectContent = EnumValues.FirstOrDefault(p => p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == moHelper.MachineObjectReference.ObjectId);
            if (machineObjectContent == null)
            {
                return null;
            }

            return machineObjectContent.MachineObjectReference;
        }

        public IEnumerable<MachineObjectMapper> EnumValues
        {
            get
            {
                return enumValues;
            }
        }

        public override void SetInitialValue(object value)
        {
            MachineObjectReference machineObjectReference = value as MachineObjectReference;

            // A Uri address is turned into a reference. Any other value that is not a reference,
            // such as the factory's None string, selects the entry with no reference.
            if (value is Uri)
            {
                machineObjectReference = MachineObjectReference.FromAddress(value as Uri);
            }

            if (machineObjectReference != null)
            {
                MachineObjectMapper machineObjectContent = EnumValues.FirstOrDefault(p => p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == machineObjectReference.ObjectId);

                // An id that is not in the list leaves the previous selection unchanged.
                if (machineObjectContent != null)
                {
                    // Writing the field directly raises no ParameterValue change notification,
                    // unlike the property setter.
                    paramValue = machineObjectContent;
                }
            }
            else
            {
                MachineObjectMapper machineObjectContent = EnumValues.FirstOrDefault(p => p.MachineObjectReference == null);
                paramValue = machineObjectContent;
            }

            // Records the entry that was chosen, not the raw value that was passed in.
            this.initialValue = ParameterValue;
        }

        /// <summary>
        /// Backed by paramValue rather than by the base class, so SetInitialValue and GetValue
        /// share the same storage with this setter.
        /// </summary>
        public override object ParameterValue
        {
            set
            {
                paramValue = value;
                OnPropertyChanged("ParameterValue");
            }
            get
            {
                return paramValue;
            }
        }

        public override string GetError()
        {
            return errorMessage;
        }

        public override bool CheckInputValue()
        {
            return true;
        }
    }
}
