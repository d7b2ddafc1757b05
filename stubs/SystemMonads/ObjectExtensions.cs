// Stand-in for the System.Monads library with the extension methods this project calls: null
// tests written as method calls on any object.

namespace System.Monads
{
    /// <summary>
    /// Null tests for any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// True when the object is null.
        /// </summary>
        public static bool IsNull<TSource>(this TSource source) where TSource : class
        {
            return source == null;
        }

        /// <summary>
        /// True when the object is not null.
        /// </summary>
        public static bool IsNotNull<TSource>(this TSource source) where TSource : class
        {
            return source != null;
        }
    }
}
