
namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// An untyped store of named parameter values. The SetValue overloads are chosen at compile time
   /// by the static type of the argument. An int variable picks SetValue(string, int), while the
   /// same number held in an object variable picks SetValue(string, object). To read a value,
   /// GetValue&lt;T&gt; throws when the name is missing or the type does not match. TryGetValue
   /// returns false and the default of T instead. HasParameter lets a caller check the name first.
   /// </summary>
   public interface IParameterCollection
   {
      /// <summary>
      /// Untyped read and write by name. For typed reads use GetValue&lt;T&gt;, or TryGetValue to
      /// avoid exceptions.
      /// </summary>
      object this[string parameterName]
      { get; set; }
      /// <summary>
      /// Gets all parameter names.
      /// </summary>
      System.Collections.Generic.IEnumerable<string> ParameterNames
      { get; }

      /// <summary>
      /// The number of parameters the collection currently holds.
      /// </summary>
      int Count
      { get; }

      /// <summary>
      /// Clears the parameter collection.
      /// </summary>
      void Clear();

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, object value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, double value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, IModuleReference value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, System.Uri value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, float value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, int value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, bool value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, string value);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, double value, string unit);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, Palplus.Integration.Driver.Entities.Quantity quantity);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, Palplus.Integration.Driver.Entities.EuclideanVector vector);

      /// <summary>
      /// Sets the value of the specified parameter.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <param name="value">The value.</param>
      /// <exception cref="System.ArgumentNullException">Argument not allowed to be null.</exception>
      void SetValue(string parameterName, Palplus.Integration.Driver.Entities.EuclideanCuboid cuboid);

      /// <summary>
      /// Gets the property value.
      /// </summary>
      /// <param name="parameterName">Name of the parameter.</param>
      /// <returns>System.Object.</returns>
      object GetObject(string parameterName);

      /// <summary>
      /// Gets the property value.
      /// 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="parameterName"></param>
      /// <returns></returns>
      /// <exception cref="System.InvalidCastException">The value is not of the expected type.</exception>
      /// <exception cref="System.InvalidOperationException">The value cannot be casted
      ///     - as the specific modules do not exist (content of the modules changed)
      ///     - or hasn't been set.</exception>
      /// <exception cref="System.ArgumentException">Parameter does not exist!</exception>
      T GetValue<T>(string parameterName);

      /// <summary>
      /// Tries to get the value for given parameter name.
      /// 
      /// If parameter name could not be find the default value of given type ist set.
      /// If the value could not be found or parsed the return value is false otherwise true.
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="parameterName"></param>
      /// <param name="resultValue"></param>
      /// <returns></returns>
      bool TryGetValue<T>(string parameterName, out T resultValue);

      /// <summary>
      /// Determines if the parameter name exists.
      /// </summary>
      /// <param name="other">The parameter to compare with the current parameter.</param>
      /// <returns><c>true</c> if the parameter name exists; otherwise, <c>false</c>.</returns>
      bool HasParameter(string name);

      /// <summary>
      /// Removes the parameter with the specified name from the dictionary
      /// </summary>
      /// <param name="parameterName"></param>
      bool RemoveParameter(string parameterName);

      /// <summary>
      /// Determines whether the specified parameter is of type <see cref="Palplus.Integration.Driver.Entities.Quantity"/>
      /// </summary>
      /// <param name="parameterName">The parameter name.</param>
      /// <returns><c>true</c> if the specified parameter name is quantity; otherwise, <c>false</c>.</returns>
      bool IsQuantity(string parameterName);
   }
}
