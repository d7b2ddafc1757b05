
/*
 * Parameter definition container that also tells whether it can run on no head context.
 */
namespace Telbezo.Palplus.Integration.Driver
{
   public interface IActivityDefinition : IParameterDefinitionContainer
   {
      bool CanRunOnNoHeadContext { get; }
   }
}
