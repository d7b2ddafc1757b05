/*
 * Write-only hook for giving an implementer its robot arm model.
 */
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
	public interface IAssignRobotResource
    {
		IRobotArmModel RobotArmModel { set; }
    }
}
