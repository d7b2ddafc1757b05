/*
 * Adds two things to the module screen for the collision avoidance system. It appends a
 * configuration action to the module's actions. It also replaces the help text of the "Timeout"
 * parameter with a value range built by `TimeoutNumberFormatter`. The view uses the same
 * formatter, so the range in the help text and the values in the parameter list are formatted
 * alike.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    class CollisionAvoidanceSystemScreenModel : ModuleScreenModel
    {
        private IUserAction configureUserAction;

        public CollisionAvoidanceSystemScreenModel(IMachineObjectData machineObject)
            : base(machineObject)
        {
        }

        /// <summary>
        /// The module's actions and the configuration wizard of the collision avoidance system.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            // The configuration action is created on the first read and the same instance is
            // reused after that, always placed after the base actions.
            get { return base.UserActions.Concat(new[] { configureUserAction ?? (configureUserAction = new ConfigureCollisionAvoidanceSystemUserAction(this, new string[0])) }); }
        }

        protected override string paramEditHelpText(IParameter parameter)
        {
            if (parameter.Name.Equals("Timeout"))
            {
                // The text takes the form of the range prefix, then min, unit, " ... ", max and
                // unit.
                var sb = new StringBuilder();
                sb.Append(TerminalResources.HelpText_ValueRange);
                string numberString;
                string unitString;

                var formatter = new TimeoutNumberFormatter();
                // Min is passed as both value and minimum, so the formatter's first branch always
                // applies. The lower end therefore shows the infinity text, with the unit label
                // taken from the increment.
                formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                                 Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                                 Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                                 Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
                                 parameter.ParameterDescription.Unit, out numberString, out unitString);
                sb.Append(numberString);
                sb.Append(" ");
                sb.Append(unitString);
                sb.Append(" ... ");
                // Max is formatted normally unless it lies within 1e-05 of min; then it too shows
                // the infinity text.
                formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                                 Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                                 Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                                 Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
                                 parameter.ParameterDescription.Unit, out numberString, out unitString);
                sb.Append(numberString);
                sb.Append(" ");
                sb.Append(unitString);
                return sb.ToString();
            }
            else
            {
                // Every parameter other than "Timeout" keeps the base help text.
                return base.paramEditHelpText(parameter);
            }
        }
    }
}
