/*
 * Wraps a stack module's screen model and exposes its drawer children: whether any exist, and one
 * magnet plate location shared by all of them. The drawers field holds a lazy iterator, so every
 * use re-runs the child query against the data service. Reading the location looks only at the
 * first drawer, while writing it goes to every drawer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	public class StackModel
	{
		private readonly IEnumerable<StackDrawer> drawers;
		private readonly ModuleScreenModel screenModel;

		/// <summary>
		/// Both the screen model and its MachineObject must be non-null, or construction throws.
		/// </summary>
		public StackModel(ModuleScreenModel screenModel)
		{
		    if (screenModel == null)
		    {
		        throw new ArgumentNullException("screenModel");
		    }

		    if (screenModel.MachineObject == null)
		    {
		        throw new ArgumentException("machineObject");
		    }

			this.screenModel = screenModel;
            // Nothing is fetched here. GetStackDrawers is an iterator and runs on each later
            // enumeration.
            drawers = GetStackDrawers();
        }

		public bool HasDrawers()
	    {
	        return drawers.Any();
	    }

	    /// <summary>
	    /// With no drawers this returns Magnetplate, and setting the value does nothing.
	    /// </summary>
	    public StackDrawerMagnetPlateLocation MagnetLocation
	    {
	        get
	        {
	            if (!drawers.Any())
	            {
	                return StackDrawerMagnetPlateLocation.Magnetplate;
	            }

	            // A stored value of 0 maps to Magnetplate, and any other value maps to
	            // Samplecarrier.
	            return drawers.First().MagnetPlateLocation.Value == default(int) ? 
                    StackDrawerMagnetPlateLocation.Magnetplate : StackDrawerMagnetPlateLocation.Samplecarrier;
	        }
	        set { UpdateMagnetPlateLocation(value); }
	    }

	    private IEnumerable<StackDrawer> GetStackDrawers()
	    {
	        var controller = screenModel.Controller;
	        if (controller == null)
	        {
	            yield break;
	        }

	        var myStack = screenModel.MachineObject;
            if (myStack == null)
            {
                yield break;
            }

	        // Keeps only children named StackDrawerDescription, loads each one, and skips any that
	        // do not convert to a StackDrawer.
	        var stackDrawer = myStack.Children.Where(item => item != null &&
                                                     item.DescriptionName == "StackDrawerDescription").Select(drawerReference => controller.MachineServices.DataService.GetMachineObject(drawerReference))
                                                 .Select(drawerData => drawerData.ToModelObject<StackDrawer>()).Where(drawer => drawer != null);
	        foreach (var drawer in stackDrawer)
	        {
                yield return drawer;
	        }

	    }

	    private void UpdateMagnetPlateLocation(StackDrawerMagnetPlateLocation location)
	    {
	        TerminalController controller = screenModel.Controller;
	        // Without a controller, its services or a data service, the update is skipped
	        // silently.
	        if (controller == null || controller.MachineServices == null)
	        {
	            return;
	        }

	        var dateService = controller.MachineServices.DataService;
	        if (dateService == null)
	        {
	            return;
	        }

	        foreach (var drawer in drawers)
	        {
	            dateService.SetStackDrawerMagnetPlateLocation(drawer.GetReference(), location);
	        }
	    }
	}
}
