/*
 * Internal mutable struct that pairs an option object with its parent name and description; inside
 * this namespace, Tuple means this struct and not System.Tuple.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    internal struct Tuple
    {
        public object Option;
        public string ParentName;
        public string OptionDescription;
    }
}
