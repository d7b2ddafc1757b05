/*
 * Decides which teach-adapter screens come with a tool change: an unmount step before it and a
 * mount step after it. The constructor checks its arguments and calls Initialize. Initialize reads
 * the teach-adapter flags of the mounted tool and of the requested tool once, using copies fetched
 * again for tools with teaching-strategy capability. The four Create methods only test these
 * cached flags. Each returns null when its step is not needed, and a view and its model share the
 * same condition, so they always agree.
 */
using System;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public class MountUnmountTeachToolAdapterPageFactory
    {
        private readonly ApplicationWorkflowBase workflow;
        private readonly IRobotArmModel robotArmModel;

        private IMachineObjectData requestedTool;
        
        /// <summary>
        /// Flags for the mounted tool; both are false when no tool is mounted or the tool lacks the
        /// IToolTeachingStrategy capability.
        /// </summary>
        private bool currentToolUsesTeachAdapter;
        private bool currentToolHasTeachAdapter;

        /// <summary>
        /// The same pair for the requested tool, whose field Initialize may replace with the
        /// instance fetched again.
        /// </summary>
        private bool requestedToolUsesTeachAdapter;
        private bool requestedToolHasTeachAdapter;

        public MountUnmountTeachToolAdapterPageFactory(ApplicationWorkflowBase workflow, IRobotArmModel robotArmModel, IMachineObjectData requestedTool)
        {
            if (workflow == null)
            {
                throw new ArgumentNullException("workflow");
            }
            if (robotArmModel == null)
            {
                throw new ArgumentNullException("robotArmModel");
            }
            if (requestedTool == null)
            {
                throw new ArgumentNullException("requestedTool");
            }

            this.workflow = workflow;
            this.robotArmModel = robotArmModel;
            this.requestedTool = requestedTool;

            this.Initialize();
        }

        /// <summary>
        /// The flags are set only here, during construction, so later changes to either tool are
        /// not reflected in the screens this factory creates.
        /// </summary>
        private void Initialize()
        {
            if (this.robotArmModel.IsToolMounted)
            {
                if (this.robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolTeachingStrategy"))
                {
                    // mounted tool reference are in machine param 0, so they will be outdated if we work 
                    // on this parameter version so refetch the mounted tool and use this instance
                    IMachineObjectData mountedTool = this.robotArmModel.MountedTool;
                    this.Refetch(ref mountedTool);

                    IToolTeachingStrategy toolTeachingStrategy = mountedTool.ToModelObject<IToolTeachingStrategy>();
                    this.currentToolUsesTeachAdapter = toolTeachingStrategy.UseTeachingAdapter.Value;
                    this.currentToolHasTeachAdapter = toolTeachingStrategy.TeachingAdapterMounted.Value;
                }
                else
                {
                    this.currentToolUsesTeachAdapter = false;
                    this.currentToolHasTeachAdapter = false;
                }
            }
            else
            {
                this.currentToolUsesTeachAdapter = false;
                this.currentToolHasTeachAdapter = false;
            }

            if (this.requestedTool != null && this.requestedTool.MachineObjectDescription.HasCapability("IToolTeachingStrategy"))
            {
                // requested tool reference are in machine param 0, so they will be outdated if we work 
                // on this parameter version so refetch the requested tool and use this instance
                this.Refetch(ref this.requestedTool);

                IToolTeachingStrategy toolTeachingStrategy = this.requestedTool.ToModelObject<IToolTeachingStrategy>();
                this.requestedToolUsesTeachAdapter = toolTeachingStrategy.UseTeachingAdapter.Value;
                this.requestedToolHasTeachAdapter = toolTeachingStrategy.TeachingAdapterMounted.Value;
            }
            else
            {
                this.requestedToolUsesTeachAdapter = false;
                this.requestedToolHasTeachAdapter = false;
            }
        }

        /// <summary>
        /// Loads the object again by its reference with ParameterFragment.Local; if the service
        /// returns null, the passed instance is kept, so mo does not become null here.
        /// </summary>
        private void Refetch(ref IMachineObjectData mo)
        {
            TerminalController controller = this.workflow.Controller;
            mo = controller.MachineServices.DataService.GetMachineObject(mo.GetReference(), ParameterFragment.Local, true) ?? mo;
        }

        /// <summary>
        /// The unmount step depends only on whether an adapter is currently mounted, not on whether
        /// the mounted tool uses one.
        /// </summary>
        public IScreenView CreatePreToolChangeView()
        {
            if (this.currentToolHasTeachAdapter)
            {
                return new MountUnmountTeachToolAdapterScreenView();
            }
            return null;
        }

        public IScreenModel CreatePreToolChangeModel()
        {
            if (this.currentToolHasTeachAdapter)
            {
                return new MountUnmountTeachToolAdapterScreenModel(this.workflow, MountUnmountAdapter.Unmount) { RobotArmModel = this.robotArmModel };
            }
            return null;
        }

        /// <summary>
        /// The mount step is needed only when the requested tool uses an adapter that is not yet
        /// mounted: uses true with has false gives the screen, while has true or uses false gives
        /// null.
        /// </summary>
        public IScreenView CreatePostToolChangeView()
        {
            if (this.requestedToolUsesTeachAdapter && !this.requestedToolHasTeachAdapter)
            {
                return new MountUnmountTeachToolAdapterScreenView();
            }
            return null;
        }

        public IScreenModel CreatePostToolChangeModel()
        {
            if (this.requestedToolUsesTeachAdapter && !this.requestedToolHasTeachAdapter)
            {
                return new MountUnmountTeachToolAdapterScreenModel(this.workflow, MountUnmountAdapter.Mount) { RobotArmModel = this.robotArmModel };
            }
            return null;
        }
    }
}
