namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
  using System;

  using System.Collections.Generic;
  using System.Linq;

  using Telbezo.Palplus.Base;
  using Telbezo.Palplus.LocalTerminal.UIFramework;
  using Telbezo.Palplus.PalPlusApi;
  using Telbezo.Palplus.PalPlusObjects;
  using Telbezo.Palplus.PalPlusObjects.MachineObjects;

  /// <summary>
  /// Base class for all screen workflows.
  /// </summary>
  /// <threadsafety static="true" instance="false" />
  public abstract class ApplicationWorkflowBase : AbstractScreenWorkflow
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ApplicationWorkflowBase"/> class.
    /// </summary>
    /// <param name="controller">The controller object.</param>
    protected ApplicationWorkflowBase(ControllerBase controller) : base(controller)
    {
    }

    internal TerminalController Controller { get { return base.Controller as TerminalController; } }

    /// <summary>
    /// Returns each main module followed by its child modules when it force-teaches children;
    /// teachPointCount gets one per returned module plus extra points for modules without that
    /// capability.
    /// </summary>
    internal IEnumerable<IMachineObjectData> GetModulesIncludingChildrenWithOwnPosition(IEnumerable<IMachineObjectData> mainTeachModules, bool isLeftArm, out int teachPointCount)
    {
      teachPointCount = 0;
      List<IMachineObjectData> result = new List<IMachineObjectData>();
      foreach (var teachObject in mainTeachModules)
      {
        result.Add(teachObject);
        teachPointCount++;
        if (teachObject.MachineObjectDescription.HasCapability("IForceTeachChildren"))
        {
          // With the empty-string default, no child is excluded unless the module names a
          // zero-offset child.
          string zeroOffsetChildKey = "";
          IForceTeachChildren forceWithChildren = teachObject.ToModelObject<IForceTeachChildren>();
          if (forceWithChildren.ChildNameZeroOffsetToParent.HasValue)
          {
            zeroOffsetChildKey = forceWithChildren.ChildNameZeroOffsetToParent.Value;
          }
          foreach (var child in teachObject.Children)
          {
            var childData = this.Controller.MachineServices.DataService.GetMachineObject(child);
            // The child at zero offset shares its parent's position, so it is neither listed nor
            // counted.
            if (zeroOffsetChildKey != childData.Name)
            {
              result.Add(childData);
              teachPointCount++;
            }
          }
        }
        else
        {
          RobotResources arm = isLeftArm ? Base.RobotResources.Tach1 : Base.RobotResources.Tach2;
          //We subtract 1 here because the main teach point defines both, significant teachpoint(position without offset) and one teachpoint (position with offset), but we just want to count the significant teachpoints: In a palettizing all the points with offset count as one teachpoint.
          teachPointCount += (teachObject.GetTeachPoints(arm).Count() - 1);
        }
      }
      return result;
    }
  }
}
