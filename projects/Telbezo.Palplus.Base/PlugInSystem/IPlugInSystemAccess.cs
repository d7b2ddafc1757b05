#pragma warning disable 1591

using System;

namespace Telbezo.Palplus.Base.PlugInSystem
{
    /// <summary>
    /// Access to plugin interfaces.
    /// </summary>
    public interface IPlugInSystemAccess
    {
       /// <summary>
       /// Begin invoke the given plugin function.
       /// </summary>
       /// <param name="context">User context</param>
       /// <param name="emsServicePath">plugin method</param>
       /// <param name="functionName">plugin service</param>
       /// <param name="targetModuleObjectId">target module</param>
       /// <param name="paramaters">paramaters of the functions</param>
       /// <returns>async result</returns>
       IAsyncResult BeginCallPluginServiceFunction(object context,  string emsServicePath, string functionName, Guid targetModuleObjectId, params object[] paramaters);
        /// <summary>
        /// Resets given module for the current simulation.
        /// </summary>
        /// <param name="service">Module Service that want to reset registered modules</param>
       /// <param name="targetModuleObjectId">target module</param>
        void CallPluginReset(string service, Guid targetModuleObjectId);

        /// <summary>
        /// Call the plugin system to reset all plugins of the current simulation
        /// </summary>
        void ResetSystem();
        /// <summary>
        /// Is plugin system attached (in simulation mode)
        /// </summary>
        bool IsAttached { get; }
        /// <summary>
        /// End invoke the given plugin function.
        /// </summary>
        /// <param name="asyncResult">result context object</param>
        /// <returns>plugin response</returns>
        object EndCallPluginServiceFunction(IAsyncResult asyncResult);
   }
}
#pragma warning restore 1591
