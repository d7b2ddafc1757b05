namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Represents an option for an option type parameter.
   /// </summary>
   public interface IParameterOption
   {
      /// <summary>
      /// Gets the name of the option.
      /// </summary>
      string Name { get; }

      /// <summary>
      /// Gets the value of the option.
      /// </summary>
      object Value { get; }

      /// <summary>
      /// Gets the value.
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <returns></returns>
      T GetValue<T>();

      /// <summary>
      /// The option value as a double in the requested unit.
      /// </summary>
      double GetValue(string unit);

      /// <summary>
      /// The unit that Value is expressed in.
      /// </summary>
      string Unit { get; }
   }
}
