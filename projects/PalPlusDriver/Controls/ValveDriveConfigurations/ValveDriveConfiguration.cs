/*
 * Configures valve drives for an offline control: it declares the valve capabilities it requests
 * and forwards file and machine-object calls to the inherited DataService without changing them.
 * Configuration files are listed by name, read as a stream and saved from a byte array. The
 * serializable properties at the end hold the chosen connection configuration and filename, along
 * with lists of configurations, configuration data and updated or removed filenames.
 * ConfigurationDataObject and ValveDriveArrangementConfiguration are plain data contracts: a name
 * with a configuration string, and a name with a row and column.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Runtime.Serialization;

using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations
{
    [DataContract]
    public class ConfigurationDataObject
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Configuration { get; set; }
    }

    [DataContract]
    public class ValveDriveArrangementConfiguration
    {
        /// <summary>
        /// Row, column and name are stored as given, with no range or null check.
        /// </summary>
        public ValveDriveArrangementConfiguration(int row, int column, string name)
        {
            this.Row = row;
            this.Column = column;
            this.Name = name;
        }

        [DataMember]
        public int Row { get; set; }
        [DataMember]
        public int Column { get; set; }
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public sealed class ValveDriveConfiguration : OfflineControlConfiguration
    {
        /// <summary>
        /// Only these three lists start empty. ValveDriveConnectionConfigurations and
        /// ValveDriveConfigurationFilenames stay null.
        /// </summary>
        public ValveDriveConfiguration()
        {
            ValveDriveConnectionConfigurationDatas = new List<ConfigurationDataObject>();
            UpdatedConfigurationFilenames = new List<string>();
            RemovedConfigurationFilenames = new List<string>();
        }

        /// <summary>
        /// Sets only this list, so all the other lists stay null, unlike with the parameterless
        /// constructor.
        /// </summary>
        public ValveDriveConfiguration(List<string> configurations)
        {
            ValveDriveConnectionConfigurations = configurations;
        }

        /// <summary>
        /// Sets only the selection; every list property stays null.
        /// </summary>
        public ValveDriveConfiguration(string selectedConfiguration)
        {
            SelectedValveDriveConnectionConfiguration = selectedConfiguration;
        }

        public override void ValidateParameters()
        {
            // No specific parameter that must be checked
        }

        /// <summary>
        /// GetValveTypes and GetValveDrives query the IValveType and IValveDrive capabilities from
        /// this list.
        /// </summary>
        public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
        {
            get
            {
                yield return MachineObjectReference.FromCapability("IValveDrive");
                yield return MachineObjectReference.FromCapability("IValveType");
                yield return MachineObjectReference.FromCapability("ISelectorValve");
                yield return MachineObjectReference.FromCapability("ILcInjectorValve");
                yield return MachineObjectReference.FromCapability("ITwoPositionNPortValve");
            }
        }

        #region data package management

        public IEnumerable<string> GetValveDriveConfigurationFileNames()
        {
            return DataService.GetValveDriveConfigurationFileNames();
        }

        public Stream GetValveDriveConfiguration(string filename)
        {
            return DataService.GetValveDriveConfiguration(filename);
        }

        public void SaveValveDriveConfiguration(string filename, byte[] data)
        {
            DataService.SaveValveDriveConfiguration(filename, data);
        }

        #endregion

        #region machine object management
        
        public IEnumerable<IMachineObjectData> GetValveTypes()
        {
            return DataService.GetMachineObjects(MachineObjectReference.FromCapability("IValveType"), ParameterFragment.Package, false);
        }

        public IEnumerable<IMachineObjectData> GetValveDrives()
        {
            // Combines the Package and ParameterDef fragments, so valve drives come with parameter
            // definitions, while GetValveTypes requests Package alone.
            return DataService.GetMachineObjects(MachineObjectReference.FromCapability("IValveDrive"), ParameterFragment.Package | ParameterFragment.ParameterDef, false);
        }
        
        /// <summary>
        /// Treats the drive's first child as its valve. For a drive with no children,
        /// FirstOrDefault passes null on to GetMachineObject.
        /// </summary>
        public IMachineObjectData GetValve(IMachineObjectData valveDrive)
        {
            return DataService.GetMachineObject(valveDrive.Children.FirstOrDefault());
        }
        
        #endregion

        #region IControlConfiguration Members


        /// <summary>
        /// Yields nothing, so no parameter is required.
        /// </summary>
        public override IEnumerable<string> RequiredParameterNames
        {
            get 
            { 
                yield break; 
            }
        }

        #endregion

        /// <summary>
        /// These DataMember properties carry this object's state through data contract
        /// serialization.
        /// </summary>
        [DataMember]
        public string SelectedValveDriveConnectionConfiguration
        { get; set; }

        [DataMember]
        public string SelectedValveDriveConnectionFilename
        { get; set; }

        [DataMember]
        public List<string> ValveDriveConnectionConfigurations
        { get; set; }

        [DataMember]
        public List<ConfigurationDataObject> ValveDriveConnectionConfigurationDatas
        { get; set; }

        [DataMember]
        public List<string> ValveDriveConfigurationFilenames
        { get; set; }

        [DataMember]
        public List<string> UpdatedConfigurationFilenames
        { get; set; }

        [DataMember]
        public List<string> RemovedConfigurationFilenames
        { get; set; }
    }
}
