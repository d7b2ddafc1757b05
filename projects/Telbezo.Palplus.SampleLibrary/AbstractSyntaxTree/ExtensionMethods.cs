/*
 * Reads typed values out of call arguments from their evaluated ArgumentExpression.Value. The int,
 * double and bool readers that take a parameter description first check for a string value and, if
 * they find one, resolve it as an option name through the description's enumeration values;
 * otherwise they convert the stored value directly. GetArgument finds a call's argument by
 * parameter name and throws a PalOperationFailedException when none matches.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    static class ExtensionMethods
    {
        /// <summary>
        ///     Gets the argument enum value as an int, using the parameterDescription.
        /// </summary>
        public static int GetIntValue(this Argument argument, IParameterDescription parameterDescription)
        {
            // A string value is treated as an option name, which GetValueByOptionName maps to the
            // value that is then cast to int.
            if (argument.ArgumentExpression.Value is string)
            {
                return (int)parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
            }

            return GetIntValue(argument);
        }

    /// <summary>
    ///     Gets the argument as an int.
    /// </summary>
    public static int GetIntValue(this Argument argument)
        {
            // This is an unboxing cast: Value must hold a boxed int, otherwise it throws
            // InvalidCastException, and a null Value throws NullReferenceException.
            return (int)argument.ArgumentExpression.Value;
        }

        public static double GetDoubleValue(this Argument argument, IParameterDescription parameterDescription)
        {
            string argumentExpression = argument.ArgumentExpression.Value as string;
            if (argumentExpression != null)
            {
                return (double) parameterDescription.EnumValues.GetValueByOptionName(argumentExpression);
            }

            // Non-string values pass through OperationTypeChecker.ToSuperSetValue with
            // typeof(double) before the cast to double.
            return (double)OperationTypeChecker.ToSuperSetValue(typeof(double), argument.ArgumentExpression.Value);
        }

        public static bool GetBooleanValue(this Argument argument, IParameterDescription parameterDescription)
        {
            if (argument.ArgumentExpression.Value is string)
            {
                return (bool)parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
            }

            // Unboxing cast: Value must hold a boxed bool.
            return (bool)argument.ArgumentExpression.Value;
        }

        public static string GetStringValue(this Argument argument)
        {
            // Returns the expression's String text, not its evaluated Value.
            return argument.ArgumentExpression.String;
        }

        public static Argument GetArgument(this Call call, string argumentName)
        {
            // If several arguments carry the same name, only the first one is returned.
            Argument argument = call.Arguments.List.FirstOrDefault(p => p.ParameterName.String == argumentName);

            if (argument == null)
            {
                // The message names both the parameter and the call, e.g. "No argument provided
                // for parameter 'volume' in 'Inject'".
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "No argument provided for parameter '{0}' in '{1}'", argumentName, call.Identifier.String));
            }

            return argument;
        }
    }
}
