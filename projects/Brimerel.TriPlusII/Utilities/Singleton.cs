/*
 * Gives lazily created, shared access to a single T per closed generic type through Instance.
 */
namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Singleton<T>
    /// </summary>
    public class Singleton<T> 
        where T : class, new()
    { 
        private static T _instance;

        /// <summary>
        /// Singleton<T> constructor.
        /// </summary>
        Singleton()
        {

        }

        /// <summary>
        /// T
        /// </summary>
        public static T Instance
        { 
            get
            { 
                // The lock makes concurrent first calls create only one T; later calls still take
                // the lock before returning the cached instance.
                lock(typeof(Singleton<T>))
                {
                    if (_instance == null) 
                    {
                        _instance = new T();
                    }
                }
                return _instance;
            }
        }
    }
}
