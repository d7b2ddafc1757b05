/*
 * Internal contract for a tool configuration view model. It exposes the ToolUpdateConfiguration
 * being edited, read-only and display flags, CanSave with its UpdateCanSaveEventHandler event, an
 * OnFinishInput callback and Unsubscribe.
 */
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using System;

namespace Telbezo.Palplus.Integration.Controls.Base.Interface
{
    internal interface IToolConfigurationViewModel
    {    
        bool IsReadOnly
        {
            get;  
        }

        ToolUpdateConfiguration ControlConfiguration
        {
            get; set;
        }

        void Unsubscribe();

        bool IsErrorTextNotVisible { get; }

        bool ShowUserDescriptions { get; set; }

        bool HideSamplesLeft { get; set; }

        event EventHandler UpdateCanSaveEventHandler;

        Action<bool> OnFinishInput { get; set; }

        bool CanSave { get; } 
    }
}
