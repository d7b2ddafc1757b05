using System.Reflection;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Calls members of data objects by name.
    /// </summary>
    public class DataAccessorUtility
    {
        /// <summary>
        /// Calls the public parameterless instance method of that name and returns its result;
        /// null when the object has no such method.
        /// </summary>
        public static object ExecuteMethod(object data, string methodName)
        {
            MethodInfo method = data.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, null, new System.Type[0], null);
            return method == null ? null : method.Invoke(data, null);
        }
    }
}
