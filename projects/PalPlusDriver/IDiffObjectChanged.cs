namespace Telbezo.Palplus.Integration.Driver
{
   public interface IDiffObjectChanged : IDiffObject
   {
      /// <summary>
      /// Gets the driver module where the value change occured.
      /// </summary>
      IModule Module { get; }

      /// <summary>
      /// The old and new value of the change in Module.
      /// </summary>
      ValueChanged ValueChanged { get; }
   }
}
