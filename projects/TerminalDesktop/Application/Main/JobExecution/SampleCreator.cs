namespace Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.Implementation;

    using global::Telbezo.Palplus.Base;

    using NLog;

    /// <summary>
    /// Erstellt aus einen Satz von JobDaten mehrere SampleDescription-Objekte,
    /// die anschließend dem SampleExecutionService zur Durchführung übergeben werden können.
    /// Die Anzahl der SampleDescription-Objekte richtet sich nach der Anzahl der vom User
    /// definierten aufeinanderfolgenden Proben.
    /// </summary>
    internal class SampleCreator
    {
        #region Static Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(SampleCreator).FullName);
        /// <summary>
        /// Hard cap on samples created per call; a job asking for more gets only the first 30, and
        /// the rest stay pending because NextSampleIndex stops at the 31st index.
        /// </summary>
        private const int SampleNumberLimit = 30;
        #endregion

        /// <summary>
        /// Running counter shared by every CreateSamples call on this instance, so sample ids keep
        /// increasing across jobs instead of restarting at 1.
        /// </summary>
        private int sampleNumber = 1;

        #region Public Methods

        /// <summary>
        /// Erzeugt aus einer job eine Liste von SampleDescription-Objekten.
        /// </summary>
        /// <param name="job">Ein Satz von Jobdaten</param>
        /// <returns>Eine Liste von SampleDescription-Objekten.</returns>
        public IEnumerable<SampleDescription> CreateSampleDescriptions(JobData job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            List<SampleDescription> lSampleDescription = new List<SampleDescription>();

            // Without a sample index the job always yields exactly one sample.
            int NumberOfSamples = 1;
            if (job.HasSampleIndex)
            {
                if (job.IsSampleIndexAscending)
                {
                    // Inclusive range, e.g. next 5 and last 8 gives 4 samples; if last is below
                    // next the count is zero or negative and the loop produces nothing.
                    NumberOfSamples = job.LastSampleIndex - job.NextSampleIndex + 1;
                }
                else
                {
                    // Descending mirror of the count above, e.g. next 8 and last 5 gives 4
                    // samples.
                    NumberOfSamples = job.NextSampleIndex - job.LastSampleIndex + 1;
                }
            }

            // The loop stops at whichever is smaller, the computed count or the cap.
            for (int i = 0; i < NumberOfSamples && i < SampleNumberLimit; i++)
            {
                SampleDescription tSampleDescription = new SampleDescription()
                {
                    ScriptDefinition =
                        {
                            ScriptSource =
                                job.MethodDescription.ScriptDescription.GetScriptSource(),
                            DisplayName =
                                job.MethodDescription.ScriptDescription.Name,
                            ReturnValue =
                                null,
                            ProcessingInstruction =
                                JobProcessingInstruction.CollectReturnValueAndProcessRobotResource
                        }
                };
                tSampleDescription.MethodDefinition.MethodName = job.MethodDescription.ScriptDescription.Name;

                foreach (var parameter in job.MethodDescription.Parameters)
                {
                    // The definition is propagated before the value is set, so the method
                    // definition knows the parameter when SetParameter runs.
                    tSampleDescription.MethodDefinition.PropagateParameterDefinition(this.ConvertToScriptParameterDescription(parameter.ParameterDescription));
                    // A float value is set as a double, the type of the definition it shares
                    // with double parameters.
                    if (parameter.Value is float)
                    {
                        tSampleDescription.MethodDefinition.SetValue(parameter.Name, Convert.ToDouble(parameter.Value));
                    }
                    else
                    {
                        tSampleDescription.MethodDefinition.SetParameter(parameter);
                    }

                    logger.Debug("MethodParameter set in sampleDescription. ParameterName: {0} - Value: {1}", parameter.ParameterDescription.DisplayName, parameter.Value);
                }
                
                logger.Debug("{0}. SampleDescription created", i);

                // Passes the index before it is advanced below, so each sample gets its own
                // sampleIndex value.
                this.CreateSampleParameters(tSampleDescription, job.JobDescription.SampleParameters, job.NextSampleIndex);

                lSampleDescription.Add(tSampleDescription);

                // Mutates the caller's job so that the next call resumes after the last created
                // sample; calling twice on the same job does not repeat indices.
                if (job.IsSampleIndexAscending)
                {
                    job.NextSampleIndex++;
                }
                else
                {
                    job.NextSampleIndex--;
                }
            }

            return lSampleDescription;
        }

        /// <summary>
        /// Erzeugt aus einer Liste von SampleDescription eine Liste von Sample-Objekten.
        /// </summary>
        /// <param name="sampleDescriptions">Eine Liste von SampleDescription-Objekten.</param>
        /// <returns>Eine Liste von Sample-Objekten.</returns>
        public IEnumerable<ISample> CreateSamples(IEnumerable<SampleDescription> sampleDescriptions)
        {
            foreach (var sampleDescription in sampleDescriptions)
            {
                // Both names come from the same counter, zero-padded to six and four digits, e.g.
                // 7 becomes LT000007 and LT0007; past 9999 the short form grows beyond four
                // digits.
                ISample sample = sampleDescription.Create(
                    string.Format("LT{0:D6}", this.sampleNumber),
                    string.Format("LT{0:D4}", this.sampleNumber));

                // Lazy iterator: the counter only advances as the result is enumerated, and
                // enumerating it twice creates new samples with new numbers.
                this.sampleNumber++;
                yield return sample;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Falls es keine direkt Konvertierbarkeit zwischen Palplus-Robot-IParameterDescription und SampleLibrary.IScriptParameterDescription(NullCIL-Interface) gibt, muss eine eigene Factory
        /// verwendet werden. Dazu muss der AbstractScriptParameterFactory generisch erweitert werden.
        /// Anschließend kann durch den Factory mit den richtigen Werten und Info eine neue 
        /// SampleLibrary.IScriptParameterDescription generiert werden.
        /// Das Ziel ist eine Methode zu generieren, welche die passende Factory basierend auf dem Wert-Typ der Methode generiert und mit den nötigender Parameterinfo befüllt.
        /// </summary>
        /// <param name="parameterDescription">
        /// The parameter Description.
        /// </param>
        /// <returns>
        /// The <see cref="IScriptParameterDescription"/>.
        /// </returns>
        private IScriptParameterDescription ConvertToScriptParameterDescription(IParameterDescription parameterDescription)
        {
            // Maps the value type to a typed factory; each branch but the double one casts the
            // boxed default, min, max and increment, so a boxed value of another type throws
            // InvalidCastException.
            if (parameterDescription.ValueType == typeof(int))
            {
                var parameterFactoryInt = new ScriptParameterFactory<int>
                {
                    Name = parameterDescription.Name,
                    DefaultValue = (int)parameterDescription.DefaultValue,
                    MinValue = (int)parameterDescription.MinValue,
                    MaxValue = (int)parameterDescription.MaxValue,
                    AccessLevel = parameterDescription.AccessLevel,
                    Attributes = parameterDescription.Attributes,
                    Direction = parameterDescription.Direction,
                    DisplayName = parameterDescription.DisplayName,
                    Enumeration = (Enumeration<int>)parameterDescription.EnumValues,
                    IncrementValue = (int)parameterDescription.IncrementValue,
                    HasBounds = parameterDescription.HasBounds,
                    Unit = parameterDescription.Unit
                };

                return parameterFactoryInt.Create(parameterDescription.Name);
            }

            // Float parameters share the double factory, so their boxed values are converted to
            // double.
            if (parameterDescription.ValueType == typeof(double) || parameterDescription.ValueType == typeof(float))
            {
                var parameterFactoryDouble = new ScriptParameterFactory<double>
                {
                    Name = parameterDescription.Name,
                    DefaultValue = Convert.ToDouble(parameterDescription.DefaultValue),
                    MinValue = Convert.ToDouble(parameterDescription.MinValue),
                    MaxValue = Convert.ToDouble(parameterDescription.MaxValue),
                    AccessLevel = parameterDescription.AccessLevel,
                    Attributes = parameterDescription.Attributes,
                    Direction = parameterDescription.Direction,
                    DisplayName = parameterDescription.DisplayName,
                    Enumeration = (Enumeration<double>)parameterDescription.EnumValues,
                    IncrementValue = Convert.ToDouble(parameterDescription.IncrementValue),
                    HasBounds = parameterDescription.HasBounds,
                    Unit = parameterDescription.Unit
                };

                return parameterFactoryDouble.Create(parameterDescription.Name);
            }

            if (parameterDescription.ValueType == typeof(MachineObjectReference))
            {
                // Object references carry no default, bounds, increment or unit.
                var parameterFactoryMachineObject = new ScriptParameterFactory<MachineObjectReference>
                {
                    Name = parameterDescription.Name,
                    AccessLevel = parameterDescription.AccessLevel,
                    Attributes = parameterDescription.Attributes,
                    Direction = parameterDescription.Direction,
                    DisplayName = parameterDescription.DisplayName,
                    Enumeration = (Enumeration<MachineObjectReference>)parameterDescription.EnumValues,
                    HasBounds = parameterDescription.HasBounds
                };

                return parameterFactoryMachineObject.Create(parameterDescription.Name);
            }

            if (parameterDescription.ValueType == typeof(bool))
            {
                var parameterFactoryBoolean = new ScriptParameterFactory<bool>
                {
                    Name = parameterDescription.Name,
                    DefaultValue = (bool)parameterDescription.DefaultValue,
                    MinValue = (bool)parameterDescription.MinValue,
                    MaxValue = (bool)parameterDescription.MaxValue,
                    AccessLevel = parameterDescription.AccessLevel,
                    Attributes = parameterDescription.Attributes,
                    Direction = parameterDescription.Direction,
                    DisplayName = parameterDescription.DisplayName,
                    Enumeration = (Enumeration<bool>)parameterDescription.EnumValues,
                    IncrementValue = (bool)parameterDescription.IncrementValue,
                    HasBounds = parameterDescription.HasBounds
                };

                return parameterFactoryBoolean.Create(parameterDescription.Name);
            }

            if (parameterDescription.ValueType == typeof(string))
            {
                var parameterFactoryString = new ScriptParameterFactory<string>
                {
                    Name = parameterDescription.Name,
                    DefaultValue = (string)parameterDescription.DefaultValue,
                    MinValue = (string)parameterDescription.MinValue,
                    MaxValue = (string)parameterDescription.MaxValue,
                    AccessLevel = parameterDescription.AccessLevel,
                    Attributes = parameterDescription.Attributes,
                    Direction = parameterDescription.Direction,
                    DisplayName = parameterDescription.DisplayName,
                    Enumeration = (Enumeration<string>)parameterDescription.EnumValues,
                    IncrementValue = (string)parameterDescription.IncrementValue,
                    HasBounds = parameterDescription.HasBounds
                };

                return parameterFactoryString.Create(parameterDescription.Name);
            }

            // Any other value type returns null, and callers pass that null straight on to
            // PropagateParameterDefinition.
            return null;
        }

        /// <summary>
        /// Erzeugt aus einer job und den dazugehörigen Parametern eine Liste von scriptParameterDescriptions.
        /// </summary>
        /// <param name="sampleDescription">
        /// Die Beschreibung der Probe, der die Parameter zugeordnet werden.
        /// </param>
        /// <param name="sampleParametersAndValues">
        /// Sample Parameter.
        /// </param>
        /// <param name="sampleIndex">
        /// Sample Index, der dem sampleIndex-Parameter zugeordnet wird.
        /// </param>
        private void CreateSampleParameters(SampleDescription sampleDescription, IEnumerable<IParameter> sampleParametersAndValues, int sampleIndex)
        {
            // Copied to a list so the source sequence is enumerated only once per sample.
            var tempParameters = sampleParametersAndValues.ToList();
            foreach (var parameter in tempParameters)
            {
                // endIndex is dropped from the sample parameters, matched case-insensitively.
                if (parameter.ParameterDescription.Name.Equals("endIndex", StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                var parameterDesctiption = this.ConvertToScriptParameterDescription(parameter.ParameterDescription);

                sampleDescription.SampleDefinition.PropagateParameterDefinition(parameterDesctiption);

                // Parameters with a unit are set as a quantity, all others as a plain value.
                if (parameter.ParameterDescription.HasUnit)
                {
                    sampleDescription.SampleDefinition.SetQuantity(parameter.Name, parameter.QuantityValue);
                    logger.Debug(string.Format("Set SampleParameter: {0} - to Value: {1}", parameter.Name, parameter.Value));
                }
                else
                {
                    // A float value is set as a double, as for the method parameters.
                    var v = parameter.Value is float ? Convert.ToDouble(parameter.Value) : parameter.Value;
                    if (parameter.Name.Equals("sampleIndex", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // sampleIndex is overwritten with this sample's index instead of the
                        // stored value.
                        v = sampleIndex;
                    }
                    sampleDescription.SampleDefinition.SetValue(parameter.Name, v);
                    logger.Debug(string.Format("Set SampleParameter: {0} - to Value: {1}", parameter.Name, v));
                }
            }
        }

        #endregion
    }
}
