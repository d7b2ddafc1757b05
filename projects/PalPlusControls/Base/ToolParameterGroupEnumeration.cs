/*
 * Flags placing a parameter in views: Normal aliases General, and All combines General and
 * Details.
 */
using System;

namespace Telbezo.Palplus.Integration.Controls.Base
{
    [Flags]
    public enum ToolParameterGroupEnumeration
    {
        None = 0,
        General = 1,
        Normal = General,
        Details = 2,
        All = 3
    }
}
