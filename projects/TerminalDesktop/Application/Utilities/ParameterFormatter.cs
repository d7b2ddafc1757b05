namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.Resources;

    /// <summary>
    /// A formatter for <see cref="IParameterContainer"/> instances.
    /// </summary>
    public class ParameterFormatter
    {
        private readonly KeyValueFormatter keyValueFormatter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFormatter"/> class.
        /// </summary>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="format"/> is <see langword="null"/>.
        /// </exception>
        public ParameterFormatter(string format)
        {
            if (format == null)
            {
                throw new ArgumentNullException("format");
            }

            // Uses the terminal's configured culture rather than the thread culture.
            this.keyValueFormatter = new KeyValueFormatter(format, AppEnvironment.CurrentCulture);
        }

        /// <summary>
        /// Formats the specified parameter container.
        /// </summary>
        /// <param name="parameterContainer">
        /// The parameter container.
        /// </param>
        /// <param name="parameterDatas">
        /// The given parameter datas.
        /// </param>
        /// <returns>
        /// A formatted result.
        /// </returns>
        internal string Format(IParameterContainer parameterContainer, IEnumerable<ModuleUpdater.ParameterData> parameterDatas)
        {
            if (parameterContainer == null)
            {
                throw new ArgumentNullException("parameterContainer");
            }

            if (parameterDatas == null)
            {
                throw new ArgumentNullException("parameterDatas");
            }

            return this.keyValueFormatter.Format(new ParameterContainerFormattable(this, parameterContainer, parameterDatas));
        }

        /// <summary>
        /// Formats parameter container.
        /// </summary>
        private class ParameterContainerFormattable : IKeyValueFormattable, IFormattable
        {
            private readonly IParameterContainer container;
            private readonly ParameterFormatter formatter;
            private readonly List<ModuleUpdater.ParameterData> parameterDataContainer = new List<ModuleUpdater.ParameterData>();

            /// <summary>
            /// Initializes a new instance of the <see cref="ParameterContainerFormattable"/> class.
            /// </summary>
            /// <param name="formatter">
            /// The <see cref="ParameterFormatter"/> instance.
            /// </param>
            /// <param name="container">
            /// The <see cref="IParameterContainer"/> instance.
            /// </param>
            /// <param name="parameterDatas">
            /// The given parameter and value pairs.
            /// </param>
            internal ParameterContainerFormattable(ParameterFormatter formatter, IParameterContainer container, IEnumerable<ModuleUpdater.ParameterData> parameterDatas)
            {
                this.formatter = formatter;
                this.container = container;
                // The data is copied, so later changes to the passed sequence do not affect this
                // formatting.
                this.parameterDataContainer.AddRange(parameterDatas);
            }

            /// <summary>
            /// Formats container to a readable string.
            /// </summary>
            /// <param name="format">
            /// The pattern to format.
            /// </param>
            /// <param name="formatProvider">
            /// The format provider.
            /// </param>
            /// <returns>
            /// String representation.
            /// </returns>
            public string ToString(string format, IFormatProvider formatProvider)
            {
                // Ignores both arguments and reformats with the owning formatter's pattern.
                return this.formatter.Format(this.container, this.parameterDataContainer);
            }

            /// <summary>
            /// Formats the specific value search by key and state.
            /// </summary>
            /// <param name="key">
            /// The parameter name, object name (ObjectName) or type name (TypeName), name of the RessourceKey (ResxKey) or key of the hook (HookKey)
            /// The object id is represented by the property <see cref="IParameterContainer.Name"/>.
            /// The type of the current container is represented by the property <see cref="IParameterContainer.DescriptionContainer"/>.
            /// </param>
            /// <param name="format">
            /// The format string.
            /// </param>
            /// <param name="formatProvider">
            /// The format provider
            /// </param>
            /// <returns>
            /// A formated value.
            /// </returns>
            public string FormatValue(string key, string format, IFormatProvider formatProvider)
            {
                try
                {
                    // The reserved keys are checked before parameter names, so a parameter named
                    // like one of them cannot be reached.
                    if (key == "ObjectName")
                    {
                        return this.container.Name;
                    }

                    if (key == "TypeName")
                    {
                        return this.container.DescriptionContainer.DescriptionName;
                    }

                    object parameter;

                    if (key == "ResxKey")
                    {
                        string filteredTerminalResourceKey = "MainScreenObjectDescription_" + format;
                        // The format part names the resource; a missing resource gives null, which
                        // keeps the placeholder.
                        return TerminalResources.ResourceManager.GetString(filteredTerminalResourceKey, System.Threading.Thread.CurrentThread.CurrentUICulture);
                    }

                    if (key == "HookKey")
                    {
                        // For "HookKey:Name=A,B" the hook is "Name" and A and B are passed as
                        // resolved parameter values, or as the raw text if no parameter matches.
                        string[] tokens = format.Split(new[] { '=', ',' });
                        string hookKey = tokens[0];

                        List<object> arguments = new List<object>(tokens.Length - 1);
                        foreach (string argument in tokens.Skip(1))
                        {
                            bool argumentResolved = this.ResolveParameterValue(argument, out parameter);
                            arguments.Add(argumentResolved ? parameter : argument);
                        }

                        return ParameterFormatterHooks.Hook(hookKey, formatProvider, arguments.ToArray());
                    }

                    // A key that is not resolved falls through to "-".
                    if (this.ResolveParameterValue(key, out parameter))
                    {
                        // Resolve ResxKey definitions
                        if ("ResxKey".Equals(format) && parameter is string)
                        {
                            // A string value formatted with "ResxKey" is translated, falling back
                            // to the raw value when no translation exists.
                            string resolvedName = ModelTranslations.ResolveText(TerminalResources.ResourceManager, "MainScreenObjectDescription", parameter as string, string.Empty);
                            if (string.IsNullOrEmpty(resolvedName))
                            {
                                resolvedName = parameter as string;
                            }

                            return resolvedName;
                        }

                        // Format the value
                        IFormattable formattable = parameter as IFormattable;
                        // Quantities and numbers honour the field format; other values use their
                        // plain ToString.
                        return formattable != null ? formattable.ToString(format, formatProvider) : parameter.ToString();
                    }
                }
                catch (PalException)
                {
                }

                // "-" is shown both for unresolved keys and for PalException failures; other
                // exceptions propagate.
                return "-";
            }

            /// <summary>
            /// Resolves the parameter value.
            /// </summary>
            /// <param name="key">The key of the parameter.</param>
            /// <param name="parameter">The value as reference.</param>
            /// <returns>Returns <see langword="true"/> if the value has been resolved.</returns>
            private bool ResolveParameterValue(string key, out object parameter)
            {
                parameter = null;
                if (this.parameterDataContainer == null)
                {
                    return false;
                }

                // Take care for parameter key
                ModuleUpdater.ParameterData parameterData = this.parameterDataContainer.FirstOrDefault(p => p.ParameterDescription.Name == key);
                // Only the first parameter with a matching name is used.
                if (parameterData == null)
                {
                    return false;
                }

                object value = parameterData.Value;

                // Convert back unit if necessary
                if (value is MachineObjectReference)
                {
                    // MachObjReference
                    parameter = (value as MachineObjectReference).ObjectName;
                    return true;
                }

                if (parameterData.ParameterDescription.HasUnit && value != null)
                {
                    // ParameterDescription has a unit
                    parameter = new Quantity(parameterData.ParameterDescription.Unit.ConvertFromSI((double)value), parameterData.ParameterDescription.Unit);
                    return true;
                }

                // Null and empty strings count as unresolved, so they render as "-".
                if (value != null && !value.Equals(string.Empty))
                {
                    // Anything else
                    parameter = value;
                    return true;
                }

                return false;
            }
        }
    }
}
