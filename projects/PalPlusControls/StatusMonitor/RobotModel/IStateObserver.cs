/*
 * Declares a contract, visible only inside this assembly, for objects that accept
 * DataLoggingPacket updates and report handling through a boolean result.
 */
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal interface IStateObserver
    {
        /// <summary>
        /// 处理数据包
        /// </summary>
        /// <param name="packet">数据包对象</param>
        /// <returns>返回true数据包被处理</returns>
        bool ConsumeUpdatePacket(DataLoggingPacket packet);
    }
}
