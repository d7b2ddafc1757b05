/*
 * Internal struct holding two temperature readings as doubles, one from the actual sensor and one
 * from an independent sensor; inside this namespace, Tuple means this struct and not System.Tuple.
 */
using System;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using System.Windows.Forms;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
	internal struct Tuple
	{
		public double ActualSensorTemperature;
		public double IndependentSensorTemperature;
	}
}
