/*
 * Builds named threads with their background flag and apartment state set before they run:
 * CreateThread returns an unstarted thread, and StartThread wraps it and starts it at once.
 */
using System.Threading;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Some utility to work with threads
    /// </summary>
    public class ThreadUtility
    {
        public delegate void ThreadMethod();


        public static Thread CreateThread( string name, bool isBackground, ApartmentState state, ThreadMethod s )
        {
            Thread thread = new Thread( new ThreadStart( s ) );
            thread.Name = name;
            thread.IsBackground = isBackground;
            // Apartment state can only be set before Start, so it is set here, before the thread
            // is handed back.
            thread.SetApartmentState( state );
            
            return thread;
        }

        public static Thread StartThread( string name, bool isBackground, ApartmentState state, ThreadMethod s )
        {
            Thread thread = CreateThread( name, isBackground, state, s );
            thread.Start();

            return thread;
        }
    }
}
