namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Marks a driver interface that stands for a capability of the machine objects (for example
   /// ITool or IRack), as opposed to a concrete module type.
   /// </summary>
   public interface ICapability
   {
   }
}
