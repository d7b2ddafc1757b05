namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    #region Using Directives

    using System;

    using Base;
    using PalPlusApi;
    using PalPlusObjects;
    using Resources;

    #endregion Using Directives

    /// <summary>
    /// Wraps one imported machine object together with its clash flags. Every change of a flag
    /// rebuilds ErrorMessage and WarningMessage.
    /// </summary>
    public class TemplateInfo
    {
        #region Attributes

        private bool isNameExisting;
        private bool isGuidExisting;
        private bool isEmbeddedResource;
        private MachineObjectReference machineObjectReference;
        #endregion Attributes

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateInfo"/> class.
        /// </summary>
        /// <param name="machineObjectData">Data of the machine object this info object represents.</param>
        public TemplateInfo(IMachineObjectData machineObjectData)
        {
            if (machineObjectData == null)
            {
                throw new ArgumentNullException("machineObjectData");
            }

            MachineObjectData = machineObjectData;
            // The reference is taken once, so later changes to the data object do not reach it.
            machineObjectReference = machineObjectData.GetReference();
            // Set explicitly because the false assignments below do not change any value and
            // therefore never call CheckTemplate.
            ErrorMessage = String.Empty;
            WarningMessage = String.Empty;
            IsSelected = false;
            IsNameExisting = false;
            IsGuidExisting = false;
            IsEmbeddedResource = false;
        }

        #endregion Construction

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether the template should be imported.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a machineobject with the same name already exists on the machine.
        /// </summary>
        public bool IsNameExisting
        {
            get
            {
                return isNameExisting;
            }
            set
            {
                // CheckTemplate runs only when the value actually changes.
                if (isNameExisting != value)
                {
                    isNameExisting = value;
                    CheckTemplate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a machineobject with the same guid already exists on the machine or the template contains machineobjects with the same guid.
        /// </summary>
        public bool IsGuidExisting
        {
            get
            {
                return isGuidExisting;
            }
            set
            {
                if (isGuidExisting != value)
                {
                    isGuidExisting = value;
                    CheckTemplate();
                }
            }
        }

        /// <summary>
        /// True if guid and name exists so the templat should be deleted before import
        /// </summary>
        public bool DeleteBeforeImport
        {
            get
            {
                // True exactly in the case where CheckTemplate raises the same-GUID-and-name
                // warning, provided the object is not an embedded resource.
                return IsGuidExisting && IsNameExisting;
            }
        }

        public bool IsEmbeddedResource
        {
            get
            {
                return isEmbeddedResource;
            }
            set
            {
                if (isEmbeddedResource != value)
                {
                    isEmbeddedResource = value;
                    CheckTemplate();
                }
            }
        }

        /// <summary>
        /// Gets the machine object reference.
        /// </summary>
        public MachineObjectReference MachineObjectReference
        {
            get
            {
                return machineObjectReference;
            }
        }

        /// <summary>
        /// Gets the machine object data.
        /// </summary>
        public IMachineObjectData MachineObjectData { get; private set; }

        /// <summary>
        /// Gets the category of the visual part of the template.
        /// </summary>
        public string Category
        {
            get
            {
                // Read live from the data object, with no null check.
                return MachineObjectData.MachineObjectDescription.Category;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the template has an error.
        /// </summary>
        public bool HasError
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorMessage);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the template has a warning.
        /// </summary>
        public bool HasWarning
        {
            get
            {
                return !string.IsNullOrEmpty(WarningMessage);
            }
        }

        /// <summary>
        /// Gets the message of the error.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets the message of the warning.
        /// </summary>
        public string WarningMessage { get; private set; }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Builds an error message dependent on the ErrorDescription flags.
        /// </summary>
        private void CheckTemplate()
        {
            // Priority: an embedded resource is always an error. Otherwise both clashes give only
            // a warning, a single clash gives an error, and no clash gives no message.
            ErrorMessage = string.Empty;
            WarningMessage = string.Empty;

            if (IsEmbeddedResource)
            {
                ErrorMessage = TerminalResources.ImportTemplate_ErrorEmbeddedResource;
            }
            else if (IsGuidExisting && IsNameExisting)
            {
                WarningMessage = TerminalResources.ImportTemplate_WarningSameGUIDAndName;
            }
            else if (IsNameExisting && !IsGuidExisting)
            {
                ErrorMessage = TerminalResources.ImportTemplate_ErrorSameName;
            }
            else if (!IsNameExisting && IsGuidExisting)
            {
                ErrorMessage = TerminalResources.ImportTemplate_ErrorSameGUID;
            }
        }

        #endregion Methods
    }
}
