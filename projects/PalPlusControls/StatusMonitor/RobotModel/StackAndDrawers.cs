/*
 * Stack module made of drawers. Initialize reads the codes for Opened, HalfOpened and Closed from
 * the drawer description, then creates one StackDrawer per child machine object, numbered from 1.
 * Drawer positions are updated both by polling DrawerStatus in UpdateData and by pushed packets
 * through IStateObserver. Both paths map a status code to 0, 1 or 2 steps. Trays come from the
 * tray container of the first child and are all placed under the first drawer, stacked vertically
 * by slot number.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    [SuppressMessage("ReSharper", "ValuedParameterIsNeverUsed"), SuppressMessage("ReSharper", "NotAccessedField.Local"), SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"), SuppressMessage("ReSharper", "FieldCanBeMadeReadOnly.Local")]
    internal class StackModule : TrayContainerBase, IStateObserver
    {
        private readonly List<StackDrawer> drawers= new List<StackDrawer>();
        /// <summary>
        /// These defaults (opened 2, half opened 1, closed 0) stay in force when the description or
        /// its DrawerStatus parameter is missing.
        /// </summary>
        private int drawerOpened= 2;
        private int drawerClosed;
        private int drawerHalfOpened=1;

        protected internal override void Initialize(MachineObjectReference machineObjectReference)
        {
            base.Initialize(machineObjectReference);

            var description = Robot.GetMachineObjectDescription("StackDrawerDescription");
            if (description != null)
            {
                var drawerStatus= description.GetParameterDescription<int>("DrawerStatus");
                if (drawerStatus!=null)
                {
                    drawerOpened = drawerStatus.EnumValues.GetValueByOptionName("Opened");
                    drawerHalfOpened = drawerStatus.EnumValues.GetValueByOptionName("HalfOpened");
                    drawerClosed = drawerStatus.EnumValues.GetValueByOptionName("Closed");
                }
                
            }

            var machineObject = Robot.GetMachineObject(machineObjectReference, ParameterFragment.Basic);
            if (machineObject != null)
            {
                var drawerObjs = machineObject.Children.ToArray();
                for (var drawerIndex = 0; drawerIndex < drawerObjs.Length; drawerIndex++)
                {
                    // Each drawer's Parent is the stack and it gets the stack's InteractionModel.
                    // The interaction model is given before the machine object reference.
                    var stackDrawer = new StackDrawer(this, drawerIndex + 1)
                        {
                            Parent = this
                        };
                    drawers.Add(stackDrawer);
                    stackDrawer.Initialize(InteractionModel);
                    stackDrawer.Initialize(drawerObjs[drawerIndex]);
                }
            }
        }

        protected override void UpdateData()
        {
            base.UpdateData();

            foreach (var drawer in drawers)
            {
                int stackDrawerState;
                // Drawers without a machine object reference are skipped. A missing or unreadable
                // DrawerStatus leaves the drawer where it is.
                if (drawer.MachineObjectReference==null) continue;
                var drawerObj = Robot.GetMachineObject(drawer.MachineObjectReference, ParameterFragment.All);
                if (drawerObj.TryGetValue("DrawerStatus", out stackDrawerState))
                {
                    UpdateDrawerState(drawer, stackDrawerState);
                }

            }
        }

        protected override TrayContainer GetTrayContainer()
        {
             var machineObj = MachineObject;
             // The tray container belongs to the first child drawer, not to the stack object
             // itself.
             if (machineObj != null && machineObj.Children.Count() > 0)
             {
                 return Robot.GetTrayContainer(machineObj.Children.FirstOrDefault());
             }
             return null;
        }

        protected override Spatial GetSlotParent(int slotIndex)
        {
            // Every slot is parented to the first drawer, so all trays move with that drawer. The
            // result is null when there are no drawers.
            return drawers.FirstOrDefault();
        }

        protected override Vector3D GetSlotOffset(int slotIndex, int slotSpan)
        {
            // Each slot is 0.089 higher than the one before: slot 1 gives y -0.139, slot 2 gives
            // -0.050, slot 3 gives 0.039. slotSpan is not used.
            return new Vector3D(0, -0.139 + (slotIndex - 1) * 0.089, -0.01);
        }

        /// <summary>
        /// drawerIndex is 1-based; out-of-range values give null.
        /// </summary>
        private StackDrawer GetDrawer(int drawerIndex)
        {
            if (drawerIndex < 1 || drawerIndex > drawers.Count)
            {
                return null;
            }
            return drawers[drawerIndex - 1];
        }


        protected internal override bool Validate()
        {
            // The stack is valid only when one drawer exists for each child of the machine object.
            return base.Validate() && drawers.Count==MachineObject.Children.Count();
        }


        /// <summary>
        /// Returns true only for a DrawerStatus packet whose ObjectId matches one of the drawers.
        /// The packet Data is cast to int.
        /// </summary>
        bool IStateObserver.ConsumeUpdatePacket(DataLoggingPacket packet)
        {
            if (packet.ParameterName == "DrawerStatus")
            {
                var drawer = drawers.FirstOrDefault(candidate => packet.ObjectId == candidate.MachineObjectReference.ObjectId);
                if (drawer != null)
                {
                    UpdateDrawerState(drawer, (int) packet.Data);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Codes are checked in the order opened, half opened, closed, and the first match wins. An
        /// unknown value leaves the drawer unchanged.
        /// </summary>
        private void UpdateDrawerState(StackDrawer drawer, int value)
        {
            if (value == drawerOpened)
            {
                drawer.DrawTo(2);
            }
            else if (value == drawerHalfOpened)
            {
                drawer.DrawTo(1);
            }
            else if (value == drawerClosed)
            {
                drawer.DrawTo(0);
            }
        }
    }


    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"), SuppressMessage("ReSharper", "NotAccessedField.Local"), SuppressMessage("ReSharper", "ValuedParameterIsNeverUsed")]
    internal class StackDrawer : Part
    {
        private readonly StackModule stack;
        private readonly int drawerIndex;


        internal StackDrawer(StackModule stack, int drawerIndex)
        {
            if (stack == null) throw new ArgumentNullException("stack");
            this.stack = stack;
            this.drawerIndex = drawerIndex;
        }

        /// <summary>
        /// steps is clamped to 0..2 and then moves the drawer 0.09 per step along y: 0, 0.09 or
        /// 0.18.
        /// </summary>
        public void DrawTo(int steps)
        {
            if (steps>2) {steps=2;}
            if (steps < 0) { steps = 0; }
            
            var offset = 0.09 * steps;
            
            Translation = new Vector3D(0, offset, 0);
        }

        protected override void InitializeSpatial()
        {
            // Every drawer looks up the same keys, "Drawer1Transform" and "Drawer1", in the
            // interaction model it was given.
            TransformObject = InteractionModel.GetInteractionObject("Drawer1Transform") as TranslateTransform3D;
            MainVisual = InteractionModel.GetInteractionObject("Drawer1") as ModelVisual3D;
        }

        protected override void UpdateData()
        {
        }

        protected override void UpdateSpatial()
        {
        }

        protected override void OnAttach()
        {
        }

        protected override void OnDetach()
        {
        }
    }
}
