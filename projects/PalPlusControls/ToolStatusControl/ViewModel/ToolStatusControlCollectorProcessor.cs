/*
 * Routes collector rows to a view model by the text in each row's Data. An instance is built
 * around either the multi-tool ToolsStatusViewModel or a single ToolStatusViewModel, so one of the
 * two fields stays null. Every call goes through the null-conditional operator, so only the field
 * that was set receives updates. Tool mount and park-station add events pass the tool's
 * description data. Module-data and smart-object parameter events pass parameter dictionaries.
 * Park-station removal goes only to the multi-tool model, because only that model has a RemoveTool
 * method.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.ViewModel
{
    internal class ToolStatusControlCollectorProcessor : ControlCollectorDataProcessor
    {
        #region private

        internal readonly ToolsStatusViewModel Model;
        internal readonly ToolStatusViewModel ToolStatus;

        #endregion

        #region constructor

        internal ToolStatusControlCollectorProcessor(ToolsStatusViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            Model = viewModel;
        }

        internal ToolStatusControlCollectorProcessor(ToolStatusViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            ToolStatus = viewModel;
        }

        #endregion

        #region override

        /// <summary>
        /// Handles one row. The three checks below are independent, but each tests a different Data
        /// string, so a row can reach at most one branch. A Key that is not an
        /// IDictionary&lt;object, object&gt; is ignored.
        /// </summary>
        protected override void Process(ControlDataCollectorRow dataCollectorRow)
        {
            if (dataCollectorRow == null)
            {
                return;
            }

            var toolDic = dataCollectorRow.Key as IDictionary<object, object>;
            if (toolDic != null && (dataCollectorRow.Data.Equals("ConfigurationService_ToolOnHeadToolStatusChanged") || dataCollectorRow.Data.Equals("ConfigurationService_ToolOnParkStationChanged_Add")))
            {
                object tool, smartObject, description, toolDescription, guid, locationName, parentLocationName, isInHead;
                // TryGetValue leaves the out variable null when a key is missing.
                toolDic.TryGetValue("Tool", out tool);
                toolDic.TryGetValue("SmartObject", out smartObject);
                toolDic.TryGetValue("Description", out description);
                toolDic.TryGetValue("ToolDescription", out toolDescription);
                toolDic.TryGetValue("ParentGUID", out guid);
                toolDic.TryGetValue("LocationName", out locationName);
                toolDic.TryGetValue("ParentLocationName", out parentLocationName);
                toolDic.TryGetValue("IsInHead", out isInHead);

                // "ParentGUID" must be present and must parse as a Guid, or the Guid constructor
                // throws. "IsInHead" must be present, or the bool unboxing throws. The two
                // location names fall back to an empty string when missing.
                Model?.UpdateTools(new Guid(Convert.ToString(guid)), (PalPlusApi.MachineObjectData)tool, (PalPlusApi.MachineObjectData)smartObject, (PalPlusApi.IMachineObjectDescriptionData)description, (PalPlusApi.IMachineObjectDescriptionData)toolDescription, parentLocationName != null ? (string)parentLocationName : string.Empty, locationName != null ? (string)locationName : string.Empty, (bool)isInHead);
                ToolStatus?.UpdateTool((PalPlusApi.MachineObjectData)tool, (PalPlusApi.MachineObjectData)smartObject, (PalPlusApi.IMachineObjectDescriptionData)description, (PalPlusApi.IMachineObjectDescriptionData)toolDescription, parentLocationName != null ? (string)parentLocationName : string.Empty, locationName != null ? (string)locationName : string.Empty, (bool)isInHead);
            }

            var smartToolParameter = dataCollectorRow.Key as IDictionary<object, object>;
            if (smartToolParameter != null && (dataCollectorRow.Data.Equals("ConfigurationService_ModuleDataUpdated") || dataCollectorRow.Data.Equals("ConfigurationService_SmartObjectParameterChanged")))
            {
                object toolGuidObject = null, controlObject, smartToolObject;
                // Each missing GUID key yields new Guid(), which is Guid.Empty, and does not
                // throw.
                var toolControlGuid = !smartToolParameter.TryGetValue("ToolControlGUID", out controlObject) ? new Guid() : new Guid(Convert.ToString(controlObject));
                var toolGuid = !smartToolParameter.TryGetValue("ToolGUID", out toolGuidObject) ? new Guid() : new Guid(Convert.ToString(toolGuidObject));
                var objectId = !smartToolParameter.TryGetValue("GUID", out smartToolObject) ? new Guid() : new Guid(Convert.ToString(smartToolObject));
                // toolGuidObject is reused here to hold the "EditableDict" value. The tool GUID
                // has already been parsed from it above.
                if (smartToolParameter.TryGetValue("EditableDict", out toolGuidObject))
                {
                    Model?.UpdateParameterForTool(objectId, toolGuid, toolControlGuid, toolGuidObject);
                    ToolStatus?.UpdateParameterForTool(objectId, toolGuid, toolControlGuid, toolGuidObject);
                }
            }

            if (dataCollectorRow.Key is IDictionary<object, object> && dataCollectorRow.Data.Equals("ConfigurationService_ToolOnParkStationChanged_Removed"))
            {
                object parkStationObject;
                // A missing "ParkstationGuid" yields Guid.Empty, which RemoveTool then compares
                // against tool parents.
                var parkStationGuid = !toolDic.TryGetValue("ParkstationGuid", out parkStationObject) ? new Guid() : new Guid(Convert.ToString(parkStationObject));

                Model?.RemoveTool(parkStationGuid);
            }
        }

        #endregion
    }
}
