namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Resources;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Resources;
    using NLog;

    /// <summary>
    /// Class to locate machine objects and show them as images
    /// </summary>
    internal class ImageLocator : ITerminalImageLocator
    {
        /// <summary>
        /// Suffix of machine object description names.
        /// </summary>
        private const string DescriptionSuffix = "Description";

        /// <summary>
        /// Object to access the Logging system.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ImageLocator).FullName);

        /// <summary>
        /// the terminalcontroller
        /// </summary>
        private readonly TerminalController controller;

        /// <summary>
        /// dictionary of capabilities and matchin image names
        /// </summary>
        private readonly IDictionary<string, string> toolsImageDictionary = new Dictionary<string, string>()
        {
            { "IToolGLSGripper", "ToolGLSGripper" },
            { "IToolLc", "ToolLc" },
            { "IToolPipette", "ToolPipette" },
            { "IToolGas", "ToolHeadspace" },
            { "IToolFiber", "ToolSPME" },
            { "IToolItex", "ToolItex" },
            { "IToolDilutor", "ToolDilutor" },
            { "IToolLiquid", "ToolLiquid" }
        };

        /// <summary>
        /// dictionary of description names and matchin image names
        /// </summary>
        private readonly IDictionary<string, string> toolDescriptionsImageDictionary = new Dictionary<string, string>()
        {
            { "ToolGenericDescription", "ToolGeneric" },
            { "ToolGenericGripperDescription", "ToolGenericGripper" },
            { "ToolGenericRotGripperDescription", "ToolGenericRotGripper" },
            { "ToolMKSHiSorbDescription", "ToolMKSHiSorb" },
            { "ToolTMOGasbench_55Description", "ToolTMOGasbench" },
            { "ToolTMOGasbench_120Description", "ToolTMOGasbench" }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLocator" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <exception cref="System.ArgumentNullException">controller</exception>
        public ImageLocator(TerminalController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            this.controller = controller;
        }

        /// <summary>
        /// Gets the image of a machine object.
        /// </summary>
        /// <param name="machineObjectData">Te machine object data.</param>
        /// <returns>the image
        /// </returns>
        /// <exception cref="System.ArgumentNullException">machineObjectData</exception>
        public Image GetMachineobjectImage(IMachineObjectData machineObjectData)
        {
            // Teach point 0 adds no "_TP" suffix, so this gives the object's plain picture.
            return this.GetMachineobjectImage(machineObjectData, 0);
        }

        /// <summary>
        /// Gets the image of a machine object.
        /// </summary>
        /// <param name="machineObjectData">The machine object data.</param>
        /// <param name="teachPoint">The index of the wanted teach point image.</param>
        /// <returns>
        /// the image
        /// </returns>
        /// <exception cref="System.ArgumentNullException">machineObjectData</exception>
        public Image GetMachineobjectImage(IMachineObjectData machineObjectData, int teachPoint)
        {
            if (machineObjectData == null)
            {
                throw new ArgumentNullException("machineObjectData");
            }

            // Stays null when no picture name could be built or no resource matches; callers then
            // show a default picture.
            Image image = null;
            try
            {
                // An empty name means GetPictureName failed or found nothing, and GetImageByName
                // would reject it.
                string picture = this.GetPictureName(machineObjectData, teachPoint);

                if (!string.IsNullOrEmpty(picture))
                {
                    image = this.GetImageByName(picture);
                }
            }
            catch (MissingManifestResourceException e)
            {
                logger.ErrorException(string.Format(CultureInfo.InvariantCulture, "No machine object picture found for {0}. Using default picture.", machineObjectData.DescriptionName), e);
                image = null;
            }

            return image;
        }

        /// <summary>
        /// Gets the image corresponding to a specified name.
        /// </summary>
        /// <param name="imageName">The name of the image which should be retrieved.</param>
        /// <returns>
        /// the image
        /// </returns>
        /// <exception cref="System.ArgumentNullException">imageName</exception>
        public Image GetImageByName(string imageName)
        {
            // An empty name is rejected like null, so callers check the name before calling.
            if (string.IsNullOrEmpty(imageName))
            {
                throw new ArgumentNullException("imageName");
            }

            try
            {
                // ResourceManager returns null for a name with no entry. The exception only comes
                // when no resource set exists for the culture or the neutral fallback.
                return (Bitmap)TerminalImages.ResourceManager.GetObject(imageName, AppEnvironment.CurrentUICulture);
            }
            catch (MissingManifestResourceException e)
            {
                logger.ErrorException(string.Format(CultureInfo.InvariantCulture, "No picture found for {0}. Using default picture.", imageName), e);
                return null;
            }
        }

        /// <summary>
        /// Gets an icon for a specified machine object.
        /// </summary>
        /// <param name="machineObjectData">The data of a machine object.</param>
        /// <returns> the requested icon.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">machineObjectData</exception>
        public Image GetMachineObjectIcon(IMachineObjectData machineObjectData)
        {
            if (machineObjectData == null)
            {
                throw new ArgumentNullException("machineObjectData");
            }

            Image image = null;

            // A tool on a robot arm counts only while it is mounted on an LSI or DSI arm. The
            // match is by machine object reference, not by name.
            bool hasRobotArmTool = machineObjectData.MachineObjectDescription.HasCapability("ITool") &&
                         (this.controller.RobotArmModels.OfType<RobotArmLsiModel>().Any(model => model.IsToolMounted && model.MountedTool.GetReference().Equals(machineObjectData.GetReference())) ||
                         this.controller.RobotArmModels.OfType<RobotArmDsiModel>().Any(model => model.IsToolMounted && model.MountedTool.GetReference().Equals(machineObjectData.GetReference())));

            bool isTool = machineObjectData.MachineObjectDescription.Category.Equals("Tools");

            if (hasRobotArmTool || isTool)
            {
                // Takes at most one capability icon: the first capability that matches ends the
                // search.
                foreach (var toolImageMapping in this.toolsImageDictionary)
                {
                    if (machineObjectData.MachineObjectDescription.HasCapability(toolImageMapping.Key))
                    {
                        image = this.GetImageByName("Icon" + toolImageMapping.Value);
                        break;
                    }
                }

                string descriptionName = machineObjectData.MachineObjectDescription.DescriptionName;

                // sepcial case: handle subclasses of IToolGeneric, thus they need special mapping of descriptionNames
                if (image == null || descriptionName.Equals("ToolGenericDescription"))
                {
                    foreach (var toolDescriptionsImageMapping in this.toolDescriptionsImageDictionary)
                    {
                        if (descriptionName.Equals(toolDescriptionsImageMapping.Key))
                        {
                            image = this.GetImageByName("Icon" + toolDescriptionsImageMapping.Value);
                            break;
                        }
                    }
                }

                // The PAL3 logo is the last fallback, so a tool never ends up without an icon
                // while that resource exists.
                if (image == null)
                {
                    image = this.GetImageByName("IconPAL3Logo");
                }
            }
            else
            {
                // Non-tools are looked up by their description Name without the suffix. For
                // example, "ToolGenericDescription" gives "IconToolGeneric".
                string imageName = "Icon" + this.GetScriptTypeDenoter(machineObjectData.MachineObjectDescription.Name);
                image = this.GetImageByName(imageName);

                if (image == null)
                {
                    image = this.GetImageByName("IconPAL3Logo");
                }
            }

            return image;
        }

        /// <summary>
        /// Gets the name of the picture.
        /// </summary>
        /// <param name="machineObject">The machine object.</param>
        /// <param name="teachPoint">The wanted teach point.</param>
        /// <returns>the name of the picture
        /// </returns>
        /// <exception cref="System.ArgumentNullException">machineObject</exception>
        private string GetPictureName(IMachineObjectData machineObject, int teachPoint)
        {
            if (machineObject == null)
            {
                throw new ArgumentNullException("machineObject");
            }

            string pictureName = string.Empty;

            try
            {
                if (machineObject.MachineObjectDescription.HasCapability("ITray"))
                {
                    // The parameter is read only if the description declares it. A value that is
                    // not a MachineObjectReference becomes null and is handled as a plain tray.
                    MachineObjectReference rackItemType = machineObject.MachineObjectDescription.HasParameter("RackItemType") ? machineObject.GetParameter("RackItemType").Value as MachineObjectReference : null;

                    // Tip racks combine both names, tray first. "ADescription" holding
                    // "TipTypeBDescription" gives "A_TipTypeB". The tip part keeps its "TipType"
                    // prefix.
                    if (rackItemType != null && rackItemType.DescriptionName.StartsWith("TipType"))
                    {
                        // Special case for Tip racks. Use the script name and the Tip.
                        string type = this.GetScriptTypeDenoter(machineObject.DescriptionName);
                        string tipType = this.GetScriptTypeDenoter(rackItemType.DescriptionName);
                        pictureName = type + "_" + tipType;
                    }
                    else
                    {
                        pictureName = this.GetScriptTypeDenoter(machineObject.DescriptionName);
                    }
                }
                else
                {
                    // Other objects are named after the root of their machine object tree. Their
                    // position below the root is appended as a path of 1-based child indexes.
                    ITree<MachineObjectReference> tree = this.controller.MachineServices.DataService.GetMachineObjectTree(machineObject.GetReference());

                    pictureName = this.GetScriptTypeDenoter(tree.Node.DescriptionName);

                    // When the object is the root itself, its picture name is the root name with
                    // no position path.
                    if (tree.Node.ObjectId != machineObject.ObjectId)
                    {
                        int objectPos = 0;

                        // Search the machine object
                        string name = string.Empty;
                        foreach (var x in tree.Children)
                        {
                            // The cast goes through object because the element type has no direct
                            // conversion. A child of another tree type throws InvalidCastException
                            // here.
                            MachineObjectTree mochild = (MachineObjectTree)(object)x;
                            objectPos++;
                            // Example: the 2nd child of the root's 1st child under "XDescription"
                            // gives "_1_2", so the picture is "X_1_2".
                            if (this.FindMachineObjectChild(mochild, machineObject.ObjectId, objectPos, out name))
                            {
                                pictureName = pictureName + name;
                            }
                        }
                    }
                }

                // If the machine object is the teach device, add for each teach point the index
                if (teachPoint > 0)
                {
                    // Teach point 3 on "X_1_2" gives "X_1_2_TP3". Invariant culture keeps the
                    // digits free of locale formatting.
                    pictureName = pictureName + "_TP" + Convert.ToString(teachPoint, CultureInfo.InvariantCulture);
                }
            }
            catch (PalException pe)
            {
                // Returns whatever name was built before the failure. That is empty if the failure
                // came before any part was set.
                logger.ErrorException("An internal error occured: ", pe);
            }

            return pictureName;
        }

        /// <summary>
        /// Finds the machine object in the specified tree. The search is depth first
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="objectId">The object ID.</param>
        /// <param name="childPos">The child position.</param>
        /// <param name="name">The name.</param>
        /// <returns>if the child was found
        /// </returns>
        private bool FindMachineObjectChild(MachineObjectTree tree, Guid objectId, int childPos, out string name)
        {
            // childPos is this node's 1-based index among its siblings. On a match, the name holds
            // the path from this node down to the object.
            if (tree.Node.ObjectId == objectId)
            {
                name = "_" + childPos.ToString(CultureInfo.InvariantCulture);
                return true;
            }

            int childPosInternal = 0;

            if (tree.Children.Count() > 0)
            {
                foreach (var x in tree.Children)
                {
                    MachineObjectTree mochild = (MachineObjectTree)(object)x;
                    childPosInternal++;

                    if (this.FindMachineObjectChild(mochild, objectId, childPosInternal, out name))
                    {
                        // The path is built on the way back up, so outer indexes come first: "_1"
                        // + "_2" gives "_1_2".
                        name = "_" + childPos.ToString(CultureInfo.InvariantCulture) + name;
                        return true;
                    }
                }
            }

            // The out value must be set on every path, so a failed search returns an empty name.
            name = string.Empty;
            return false;
        }

        /// <summary>
        /// Removes the suffix "Description" from the machine object description name.
        /// </summary>
        /// <param name="moDescriptionName">The MO description name to be adjusted.</param>
        /// <returns>the MO description name without suffix DescriptionSuffix
        /// </returns>
        private string GetScriptTypeDenoter(string moDescriptionName)
        {
            // The Contains check ensures the name is at least as long as the suffix, so the
            // Substring start below cannot be negative. A null name throws.
            if (moDescriptionName.Contains(DescriptionSuffix))
            {
                // Only a trailing "Description" is removed. "ToolGenericDescription" becomes
                // "ToolGeneric", while "DescriptionTray" is returned unchanged.
                if (moDescriptionName.Substring(moDescriptionName.Length - DescriptionSuffix.Length) == DescriptionSuffix)
                {
                    return moDescriptionName.Substring(0, moDescriptionName.Length - DescriptionSuffix.Length);
                }
            }

            return moDescriptionName;
        }
    }
}
