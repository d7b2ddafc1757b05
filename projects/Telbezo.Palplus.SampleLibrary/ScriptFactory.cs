using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// provides helper method for manja scripts
    /// </summary>
    public static class ScriptFactory
    {
        private const string DescriptionSuffix = "Description";
        
        /// <summary>
        /// creates manja scripts
        /// </summary>
        /// <param name="sampleId"> id of sample</param>
        /// <param name="programScript"> script as text</param>
        /// <param name="scriptEntryPoint">
        /// name of the main program procedure
        /// like it is defined in the given manja script
        /// </param>
        /// <returns> a instance of <see cref="IScript" />  with an empty parameter set</returns>
        public static ISample CreateSampleFromScript(string sampleId, string programScript, string scriptEntryPoint)
        {
            var methodName = scriptEntryPoint;
            // The hash takes no parameters and covers only the UTF-8 bytes of the script text, so
            // equal texts give equal hashes.
            var methodHash = HashValueCalculation.ComputeHash(new Dictionary<string, object>(), Encoding.UTF8.GetBytes(programScript));
            
            return CreateSampleFromScript(sampleId, methodName, methodHash, new List<IScriptParameter>(), new List<IScriptParameter>(), ScriptReturnValueType.None, false, false, programScript, scriptEntryPoint);
        }
        
        /// <summary>
        /// creates manja scripts
        /// </summary>
        /// <param name="sampleId"> id of sample</param>
        /// <param name="programScript"> script as text</param>
        /// <param name="scriptEntryPoint">
        /// name of the main program procedure
        /// like it is defined in the given manja script
        /// </param>
        /// <param name="returnValueType">the retrun value from the SampleProcedure</param>
        /// <returns> a instance of <see cref="IScript" />  with an empty parameter set</returns>
        public static ISample CreateSampleFromScript(string sampleId, string programScript, string scriptEntryPoint, ScriptReturnValueType returnValueType)
        {
            var methodName = scriptEntryPoint;
            var methodHash = HashValueCalculation.ComputeHash(new Dictionary<string, object>(), Encoding.UTF8.GetBytes(programScript));
            
            return CreateSampleFromScript(sampleId, methodName, methodHash, null, null, returnValueType, false, false, programScript, scriptEntryPoint);
        }

        /// <summary>
        /// creates manja scripts
        /// </summary>
        /// <param name="sampleId"> id of sample</param>
        /// <param name="programScript"> script as text</param>
        /// <param name="scriptEntryPoint">
        ///     name of the main program procedure
        ///     like it is defined in the given manja script
        /// </param>
        /// <param name="returnValueType">the retrun value from the SampleProcedure</param>
        /// <param name="sampleParameters">a set of parameters <see cref="IScriptParameter" /> </param>
        /// <returns> a instance of <see cref="IScript" /></returns>
        public static ISample CreateSampleFromScript(string sampleId, string programScript, string scriptEntryPoint, ScriptReturnValueType returnValueType, IEnumerable<IScriptParameter> sampleParameters)
        {
            var methodName = scriptEntryPoint;
            var methodHash = HashValueCalculation.ComputeHash(new Dictionary<string, object>(), Encoding.UTF8.GetBytes(programScript));
            
            return CreateSampleFromScript(sampleId, methodName, methodHash, null, sampleParameters, returnValueType, false, false, programScript, scriptEntryPoint);
        }

        /// <summary>
        /// creates manja scripts
        /// </summary>
        /// <param name="sampleId"> id of sample</param>
        /// <param name="programScript"> script as text</param>
        /// <param name="scriptEntryPoint">
        /// name of the main program procedure
        /// like it is defined in the given manja script
        /// </param>
        /// <param name="returnValueType">the retrun value from the SampleProcedure</param>
        /// <param name="sampleParameters">a set of parameters <see cref="IScriptParameter" /> </param>
        /// <returns> a instance of <see cref="IScript" /></returns>
        public static ISample CreateSampleFromScript(string sampleId, string programScript, string scriptEntryPoint, ScriptReturnValueType returnValueType, IEnumerable<IScriptParameter> methodParameters, IEnumerable<IScriptParameter> sampleParameters)
        {
			var methodName = scriptEntryPoint;
        	var methodHash = HashValueCalculation.ComputeHash(new Dictionary<string, object>(), Encoding.UTF8.GetBytes(programScript));
        	
            return CreateSampleFromScript(sampleId, methodName, methodHash, methodParameters, sampleParameters, returnValueType, false, false, programScript, scriptEntryPoint);
        }


        /// <summary>
        /// creates a <see cref="IScript"/> instance based on the given informations
        /// </summary> 
        /// <param name="sampleId">the unique script id</param>
        /// <param name="programScript">the script source code</param>
        /// <param name="methodName">the script method name</param>
        /// <param name="methodHash">the script method hash</param>
        /// <param name="methodParameters">the script method parameters</param>
        /// <param name="sampleParameters">the script sample parameters</param>
        /// <param name="returnValueType">the script return value type</param>
        /// <param name="hasToWaitForChromatographBeforeStart">
        /// true, if the script is waiting for the chromatograph before starting
        /// false, otherwise
        /// </param>
        /// <param name="hasToWaitForCdsBeforeStart">
        /// true, if the script is waiting for the cds before starting
        /// false, otherwise
        /// </param>
        /// <returns>the script which is represented by the given informations</returns>
        public static ISample CreateSampleFromScript(
			string sampleId, 
			string methodName, 
			string methodHash, 
			IEnumerable<IScriptParameter> methodParameters, 
			IEnumerable<IScriptParameter> sampleParameters, 
			ScriptReturnValueType returnValueType, 
			bool hasToWaitForChromatographBeforeStart, 
			bool hasToWaitForCdsBeforeStart, 
			string programScript, 
			string scriptEntryPoint)
		{
			return new Sample(sampleId, string.Empty, new PlainTextScriptSource(programScript, scriptEntryPoint), methodName, methodHash, methodParameters, sampleParameters, returnValueType, hasToWaitForChromatographBeforeStart, hasToWaitForCdsBeforeStart);
		}

        public static ISample CreateSampleFromFile(
            string sampleId, 
			string methodName, 
			string methodVersion,
            string methodHash,
            string scriptHash, 
            IEnumerable<IScriptParameter> sampleParameters, 
            ScriptReturnValueType returnValueType, 
            bool hasToWaitForChromatographBeforeStart, 
            bool hasToWaitForCdsBeforeStart, 
            FileInfo scriptFile
        )
        {
            var reader = File.OpenText(scriptFile.FullName);
            var programScript = reader.ReadToEnd();
            reader.Close();
            // The file is consumed: it is deleted once read, so the caller must not expect it to
            // exist afterwards.
            scriptFile.Delete();

            // The wait flags are passed as true here, and the caller's values are then applied
            // through the sample context below.
            var sample = new Sample(sampleId, methodName, new PlainTextScriptSource(programScript, methodName), methodName, methodHash, null, sampleParameters, returnValueType, true, true);

	        sample.Context.HasToWaitForChromatographBeforeStart = hasToWaitForChromatographBeforeStart;
	        sample.Context.HasToWaitForCdsBeforeStart = hasToWaitForCdsBeforeStart;
            
	        return sample;
        }

        /// <summary>
        /// loads a set of grammars, which are used by the manja compiler
        /// </summary>
        [Obsolete("This method is not designed for external using. It's collecting the grammar from wrong assemblies. Anything what does this method affects is the assembly where it is loaded.")]
        public static void LoadGrammar()
        {
            SyntaxAnalyzer.LoadGrammarAtStartup();
        }

        /// <summary>
        /// creates the procedure script from the given procedure name and script text
        /// </summary>
        /// <param name="procedureName">the name of the procedure</param>
        /// <param name="procedureScript">the script source code of the procedure</param>
        /// <returns>a instance of <see cref="IProcedure"/> which is the representation of the given procedure script</returns>
        public static IProcedure CreateProcedureFromScript(string procedureName, string procedureScript)
        {
            return new Procedure(procedureName, procedureScript);
        }

        public static IPalProcedure CreateProcedureScript(string procedureName, string procedureScript)
        {
            return new ProcedureScript { Source = new PlainTextScriptSource(procedureScript, procedureName), PlainTextScript = procedureScript };
        }

        /// <summary>
        /// creates the method script from the given method name and script text
        /// </summary>
        /// <param name="methodName">the name of the method</param>
        /// <param name="methodScript">the script source code of the method</param>
        /// <returns>a instance of <see cref="IMethod"/> which is the representation of the given method script</returns>
        public static IMethod CreateMethodFromScript(string methodName, string methodScript)
        {
            return new Method(methodName, methodScript);
        }

        /// <summary>
        /// create a <see cref="IScriptSource"/> from a given procedure
        /// </summary>
        /// <param name="procedure">a procedure has to be a <see cref="Procedure"/> created by CreateProcedureFromScript</param>
        public static ISample CreateSampleFromProcedure(string sampleId, IDictionary<string, object> procedureParameterValues, ScriptReturnValueType returnValueType, IProcedure procedure)
        {
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentException("is null or empty", "sampleId");
            }
            if (sampleId.Contains(" "))
            {
                throw new ArgumentException("may not contain spaces", "sampleId");
            }
            if (procedureParameterValues == null)
            {
                throw new ArgumentNullException("procedureParameterValues");
            }
            if (procedure == null)
            {
                throw new ArgumentNullException("procedure");
            }
            if (returnValueType == null)
            {
                throw new ArgumentNullException("returnValueType");
            }
            var builder = new StringBuilder();
            // The sample id becomes part of the program identifier (id "A1" gives "program
            // Sample_A1"), which is why empty ids and ids with spaces are rejected above.
            builder.Append(string.Format(CultureInfo.InvariantCulture, "program Sample_{0} ", sampleId));
            builder.Append("()");
            if (returnValueType.HasReturnValue())
            {
                builder.Append(" : "); 
                builder.Append(returnValueType.GetScriptText());
            }
            builder.AppendLine();
            builder.AppendLine();
			// The procedure source is placed between the program header and its "begin" so the
			// program body can call it by name.
			builder.AppendLine(procedure.Script.PlainTextScript);
            builder.AppendLine("begin");
            builder.Append("   ");
            if (returnValueType.HasReturnValue())
            {
                builder.Append("return ");
            }
            builder.Append(procedure.Name);
            builder.AppendLine("(");
            foreach (var parameterValue in procedureParameterValues)
            {
                builder.Append("      ");
                builder.Append(parameterValue.Key);
                builder.Append("=");
                builder.Append(ConvertToScriptText(parameterValue.Value));
                builder.AppendLine(",");
            }
            if (procedureParameterValues.Count > 0)
            {
                // The last argument line ends with "," and a line break (\r\n on Windows, \n on
                // Mono/Linux); the comma and all but the final character of the line break are
                // removed, so the closing parenthesis starts on the next line.
                builder.Remove(builder.Length - Environment.NewLine.Length - 1, Environment.NewLine.Length);
            }
            builder.AppendLine(")");
            builder.AppendLine("end");
            builder.AppendLine(string.Empty);

            var sample = CreateSampleFromScript(sampleId, builder.ToString(), procedure.Name, returnValueType, 
                ParameterConverters.ConvertToScriptParameters(procedureParameterValues));
            ((SampleScript)sample.Script).MethodName = procedure.Name;
            ((SampleScript)sample.Script).MethodHash =
                HashValueCalculation.ComputeHash(new Dictionary<string, object>(),
                    Encoding.UTF8.GetBytes(procedure.Script.PlainTextScript));
            return sample;
        }

        public static IProcedure CreateModuleFromProcedure(IProcedure procedure)
        {
            // Wraps the procedure text in a module block. The fixed names "tempmodule" and
            // "testModule" are used whatever the input is.
            return CreateProcedureFromScript("tempmodule", "module testModule " + procedure.Script.PlainTextScript + " end");
	    }
        
        public static IProcedure CreateModuleProcedure(string name, string script)
        {
            return new ModuleProcedure(name, script);
        }

        public static ModuleScript CreateModule(string moduleName, string script)
        {
            return new ModuleScript(moduleName, script);
        }
        
        public static IProcedure CreateProcedureFromSubprocedure(string enclosingProcedureName, IEnumerable<IParameterDescription> enclosingProcedureParameters, IDictionary<string, object> subProcedureParameterValues, ScriptReturnValueType returnValueType, IProcedure subProcedure)
        {
            var builder = CreateProcedureScriptFromSubprocedure(enclosingProcedureName, enclosingProcedureParameters, subProcedureParameterValues, returnValueType, subProcedure);
            return CreateProcedureFromScript(enclosingProcedureName, builder.ToString());
        }

        /// <summary>
        /// Create a Method by wrapping a procedure.
        /// </summary>
        public static IMethod CreateMethodFromProcedure(string methodName, IEnumerable<IParameterDescription> sampleListParameters, IDictionary<string, object> methodParameterValues, ScriptReturnValueType returnValueType, IProcedure procedure)
        {
            var methodScriptBuilder = CreateProcedureScriptFromSubprocedure(methodName, sampleListParameters, methodParameterValues, returnValueType, procedure);
            return CreateMethodFromScript(methodName, methodScriptBuilder.ToString());
        }

        /// <summary>
        /// create a method script
        /// </summary>
        public static string CreateMethodScript(string methodName, IEnumerable<IParameterDescription> methodArgs, string subProcedureName, IDictionary<string, object> methodParameterValues, ScriptReturnValueType returnValueType)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentNullException("methodName");
            }
            if (methodName.Contains(" "))
            {
                throw new ArgumentException("may not contain spaces", "methodName");
            }
            if (methodArgs == null)
            {
                throw new ArgumentNullException("methodArgs");
            }
            if (methodParameterValues == null)
            {
                throw new ArgumentNullException("methodParameterValues");
            }
            if (returnValueType == null)
            {
                throw new ArgumentNullException("returnValueType");
            }
            
            // CreateEnclosingProcedureScript relies on the null checks above; it does not repeat
            // them.
            return CreateEnclosingProcedureScript(methodName, methodArgs, methodParameterValues, returnValueType, subProcedureName);        
        }

        /// <summary>
        /// create a manja source code for a enclosing procedure
        /// </summary>
        /// <param name="enclosingProcedureParameters"> parameters of enclosing procedure</param>
        /// <param name="subProcedureParameterValues"> some parameters to call subprocedure has to be set with closing procedure parameters </param>
        /// <returns> a string which contains manja script </returns>
        private static string CreateEnclosingProcedureScript(string enclosingProcedureName, IEnumerable<IParameterDescription> enclosingProcedureParameters, IDictionary<string, object> subProcedureParameterValues, ScriptReturnValueType returnValueType, string subProcedureName)
        {
            var enclosingProcedureScriptBuilder = new StringBuilder();
            enclosingProcedureScriptBuilder.AppendLine("procedure " + enclosingProcedureName + " (   ");
            var printedParameterNames = new List<String>();
            if (enclosingProcedureParameters.Count() > 0)
            {
                /*
                 * Before adding the parameter, check if there's already an parameter with the same name (analog to ProcedureFactory).
                 * This happens, if the enclosingProcedureParameters are devided into different __Groups__ by the user.
                 * Even if there is no special demand on the value of the given enclosingProcedureParameters,
                 * all parameters of the closing procedure must be set to call the subprocedure
                 * */
                foreach (var procedureParameter in enclosingProcedureParameters)
                {
                    // The same parameter can arrive several times when parameters are split into
                    // groups; it is declared only once so the procedure header has no duplicate
                    // names.
                    if (!printedParameterNames.Contains(procedureParameter.Name))
                    {
                        PrintSubprocedureParameter(enclosingProcedureScriptBuilder, procedureParameter); //sets default value from enclosingProcedure
                        enclosingProcedureScriptBuilder.AppendLine(",");
                        printedParameterNames.Add(procedureParameter.Name);
                    }
                }
                // Each parameter line ends with "," and a line break; removing both leaves the
                // last declaration directly followed by the closing parenthesis.
                enclosingProcedureScriptBuilder.Remove(enclosingProcedureScriptBuilder.Length - Environment.NewLine.Length - 1, Environment.NewLine.Length + 1);
            }
            enclosingProcedureScriptBuilder.Append(")");
            if (returnValueType.HasReturnValue())
            {
                enclosingProcedureScriptBuilder.Append(" : "); // Indicates the return value
                enclosingProcedureScriptBuilder.Append(returnValueType.GetScriptText());
            }
            enclosingProcedureScriptBuilder.AppendLine();
            enclosingProcedureScriptBuilder.AppendLine("begin");
            enclosingProcedureScriptBuilder.Append("   ");
            if (returnValueType.HasReturnValue())
            {
                enclosingProcedureScriptBuilder.Append("return ");
            }
            enclosingProcedureScriptBuilder.Append(subProcedureName + "(  ");
            foreach (KeyValuePair<string, object> subProcedureParameterValue in subProcedureParameterValues)
            {
                enclosingProcedureScriptBuilder.Append(subProcedureParameterValue.Key + " = " + ScriptFactory.ConvertToScriptText(subProcedureParameterValue.Value) + ", ");
            }
            // Every enclosing parameter is forwarded to the subprocedure under its own name, after
            // the fixed values above.
            foreach (var parameter in enclosingProcedureParameters)
            {
                enclosingProcedureScriptBuilder.Append(parameter.Name + " = " + parameter.Name + ", "); // Set the value of the subProcedure and the parameter of the enclosingProcedure
            }
            // Every argument ends with ", ", so this drops the last separator. With no values and
            // no parameters it removes the two spaces written after "(", giving "name()".
            enclosingProcedureScriptBuilder.Remove(enclosingProcedureScriptBuilder.Length - 2, 2);
            enclosingProcedureScriptBuilder.AppendLine(")");
            enclosingProcedureScriptBuilder.AppendLine("end");
            return enclosingProcedureScriptBuilder.ToString();
        }

        private static StringBuilder CreateProcedureScriptFromSubprocedure(string enclosingProcedureName, IEnumerable<IParameterDescription> enclosingProcedureParameters, IDictionary<string, object> subProcedureParameterValues, ScriptReturnValueType returnValueType, IProcedure subProcedure)
        {
            if (string.IsNullOrEmpty(enclosingProcedureName))
            {
                throw new ArgumentNullException("enclosingProcedureName");
            }
            if (enclosingProcedureName.Contains(" "))
            {
                throw new ArgumentException("may not contain spaces", "enclosingProcedureName");
            }
            if (enclosingProcedureParameters == null)
            {
                throw new ArgumentNullException("enclosingProcedureParameters");
            }
            if (returnValueType == null)
            {
                throw new ArgumentNullException("returnValueType");
            }
            if (subProcedureParameterValues == null)
            {
                throw new ArgumentNullException("subProcedureParameterValues");
            }
            if (subProcedure == null)
            {
                throw new ArgumentNullException("subProcedure");
            }
            
            var textBuilder = new StringBuilder();
            // The subprocedure source comes first so the enclosing procedure follows its
            // definition.
            textBuilder.AppendLine(subProcedure.Script.PlainTextScript);
            var enclosingProcedureScript = CreateEnclosingProcedureScript(enclosingProcedureName, enclosingProcedureParameters, subProcedureParameterValues, returnValueType, subProcedure.Name);
            textBuilder.AppendLine(enclosingProcedureScript);

            return textBuilder;
        }

        public static IProcedure CreateProcedureFromSubprocedures(string enclosingProcedureName, IEnumerable<IParameterDescription> enclosingProcedureParameters, IEnumerable<IDictionary<string, object>> subProceduresParameterValues, IEnumerable<ScriptReturnValueType> returnValueTypes, IEnumerable<IProcedure> subProcedures)
        {
            if (string.IsNullOrEmpty(enclosingProcedureName))
            {
                throw new ArgumentNullException("enclosingProcedureName");
            }
            if (enclosingProcedureName.Contains(" "))
            {
                throw new ArgumentException("may not contain spaces", "enclosingProcedureName");
            }
            if (enclosingProcedureParameters == null)
            {
                throw new ArgumentNullException("enclosingProcedureParameters");
            }
            if (subProceduresParameterValues == null)
            {
                throw new ArgumentNullException("subProceduresParameterValues");
            }
            if (returnValueTypes == null)
            {
                throw new ArgumentNullException("returnValueTypes");
            }
            if (returnValueTypes.Any(returnValueType => returnValueType == null))
            {
                throw new ArgumentNullException("returnValueTypes");
            }
            if (subProcedures == null)
            {
                throw new ArgumentNullException("subProcedures");
            }
            // The parameter dictionaries are matched to subprocedures by position (ElementAt(j)
            // below), so both sequences must have the same length.
            if (subProcedures.Count() != subProceduresParameterValues.Count())
            {
                throw new ArgumentException("number of subprocedures is diffrent to the numbers of subProceduresParameterValues");
            }
            var procedureScriptBuilder = new StringBuilder();
            var texts = new List<string>();
            var returnValueTypeName = string.Empty;
            var indexOfReturningSubprocedure = -1;
            foreach (var subProcedure in subProcedures)
            {
                // Subprocedures are deduplicated by name, so the first script text seen for a name
                // is the one emitted. A second, different text under the same name is ignored.
                if (!texts.Contains(subProcedure.Name))
                {
                    procedureScriptBuilder.Append(subProcedure.Script.PlainTextScript);
                    procedureScriptBuilder.AppendLine();
                    texts.Add(subProcedure.Name);
                }
            }
            procedureScriptBuilder.AppendLine("procedure " + enclosingProcedureName + " (   ");
            var printedParameterNames = new List<String>();
            if (enclosingProcedureParameters.Count() > 0)
            {
                foreach (var procedureParameter in enclosingProcedureParameters)
                {
                    if (!printedParameterNames.Contains(procedureParameter.Name))
                    {
                        PrintSubprocedureParameter(procedureScriptBuilder, procedureParameter); //sets default value from enclosingProcedure
                        procedureScriptBuilder.AppendLine(",");
                        printedParameterNames.Add(procedureParameter.Name);
                    }
                }
                // Removes the "," and line break written after the last declared parameter, as
                // in CreateEnclosingProcedureScript.
                procedureScriptBuilder.Remove(procedureScriptBuilder.Length - Environment.NewLine.Length - 1, Environment.NewLine.Length + 1);
            }
            procedureScriptBuilder.Append(")");
            var i = 0;
            // Only the first subprocedure with a return value decides the declared type, and only
            // its result is kept. Later returning subprocedures are called without storing their
            // results.
            foreach (var returnValueType in returnValueTypes)
            {
                if (returnValueType.HasReturnValue())
                {
                    returnValueTypeName = returnValueType.GetScriptText();
                    indexOfReturningSubprocedure = i;
                    procedureScriptBuilder.Append(" : " + returnValueType.GetScriptText());
                    break;
                }
                i++;
            }
            procedureScriptBuilder.AppendLine();
            if (indexOfReturningSubprocedure >= 0)
            {
                procedureScriptBuilder.AppendLine("var");
                // The result is held in this local so that the subprocedures after the returning
                // one can still run before "return" is written at the end.
                procedureScriptBuilder.AppendLine("__theReturnValue__: " + returnValueTypeName);
            }
            procedureScriptBuilder.AppendLine("begin");
            var j = 0;
            foreach (var subProcedure in subProcedures)
            {
                if (j == indexOfReturningSubprocedure)
                {
                    procedureScriptBuilder.Append("__theReturnValue__ = ");
                }
                procedureScriptBuilder.Append(subProcedure.Name + "(");
                int argumentsStart = procedureScriptBuilder.Length;
                foreach (var parameter in subProceduresParameterValues.ElementAt(j))
                {
                    if (parameter.Value != null)
                    {
                        procedureScriptBuilder.Append(parameter.Key + " = " + ScriptFactory.ConvertToScriptText(parameter.Value) + ", ");
                    }
                }
                foreach (var parameter in enclosingProcedureParameters)
                {
                    // A null value in the subprocedure dictionary means "take it from the
                    // enclosing procedure": the argument is forwarded under the same name, as in
                    // "Volume = Volume".
                    if (subProceduresParameterValues.ElementAt(j).ContainsKey(parameter.Name) && subProceduresParameterValues.ElementAt(j)[parameter.Name] == null)
                    {
                        procedureScriptBuilder.Append(parameter.Name + " = " + parameter.Name + ", ");
                    }
                }
                if (procedureScriptBuilder.Length > argumentsStart)
                {
                    // Trims only when an argument was written. An entry with a null value
                    // writes nothing in the first loop and is written in the second loop only if
                    // an enclosing parameter has the same name. The builder has therefore grown
                    // only when at least one argument was written, and every argument ends in ", ".
                    procedureScriptBuilder.Remove(procedureScriptBuilder.Length - 2, 2);
                }
                procedureScriptBuilder.AppendLine(")");
                j++;
            }
            if (!string.IsNullOrEmpty(returnValueTypeName))
            {
                procedureScriptBuilder.AppendLine("return __theReturnValue__");
            }
            procedureScriptBuilder.AppendLine("end");

            return CreateProcedureFromScript(enclosingProcedureName, procedureScriptBuilder.ToString());
        }

        /// <summary>
        /// creates a <see cref="IScript"/> instance based on the given informations
		/// </summary>
		/// <param name="sampleId">the unique script id</param>
		/// <param name="sampleDisplayName">the sample display name used as sample file base name</param>
		/// <param name="methodName">the script method name</param>
		/// <param name="methodHash">the script method hash</param>
		/// <param name="methodParameters">the script method parameters</param>
		/// <param name="sampleParameters">the script sample parameters</param>
		/// <param name="returnValueType">the script return value type</param>
		/// <param name="containsOnlyMethod">
		/// true, if the script contains only the method script
		/// false, otherwise
		/// </param>
		/// <param name="containsOnlyMethodHash">
		/// true, if the script contains only the method hash
		/// false, otherwise
		/// </param>
		/// <param name="hasToWaitForChromatographBeforeStart">
		/// true, if the script is waiting for the chromatograph before starting
		/// false, otherwise
		/// </param>
		/// <param name="hasToWaitForCdsBeforeStart">
		/// true, if the script is waiting for the cds before starting
		/// false, otherwise
		/// </param>
		/// <param name="scriptSource">the script source code</param>
        /// <returns>the script which is represented by the given informations</returns>
        [Obsolete("Its using is obsolete with SampleList rework. Use the other overload instead! This one should not even be exposed")]
        public static ISample CreateSample(string sampleId, string sampleDisplayName, string methodName, string methodHash, IEnumerable<IScriptParameter> methodParameters, IEnumerable<IScriptParameter> sampleParameters, ScriptReturnValueType returnValueType, bool containsOnlyMethod, bool containsOnlyMethodHash, bool hasToWaitForChromatographBeforeStart, bool hasToWaitForCdsBeforeStart, IScriptSource scriptSource)
        {
            return new Sample(sampleId, sampleDisplayName, scriptSource, methodName, methodHash, methodParameters, sampleParameters, returnValueType, hasToWaitForChromatographBeforeStart, hasToWaitForCdsBeforeStart);
        }

        /// <summary>
        /// converts the given value string into an object of the given value type
        /// </summary>
        /// <param name="valueAsString">the value represented as a string</param>
        /// <param name="valueType">the value type of the value which should be returned</param>
        /// <returns>an object with the given value type and the value of the given string</returns>
        public static object ConvertToObject(string valueAsString, string valueType)
        {
            // An empty string is rejected like null, so an empty string value cannot be converted
            // back.
            if (string.IsNullOrEmpty(valueAsString))
            {
                throw new ArgumentNullException("valueAsString");
            }
            if (string.IsNullOrEmpty(valueType))
            {
                throw new ArgumentNullException("valueType");
            }
            switch (valueType)
            {
                case "System.Int32":
                    try
                    {
                        return int.Parse(valueAsString, CultureInfo.InvariantCulture);
                    }
                    catch (OverflowException)
                    {
                        // An out-of-range integer is clamped by sign instead of failing:
                        // "-99999999999" gives int.MinValue and any other overflow gives
                        // int.MaxValue.
                        return valueAsString.StartsWith("-", StringComparison.InvariantCulture) ? int.MinValue : int.MaxValue;
                    }
                    catch (FormatException formatException)
                    {
                        throw new FormatException(string.Format(CultureInfo.InvariantCulture, "Cannot convert '{0}' to integer", valueAsString), formatException);
                    }
                case "System.Boolean":
                    try
                    {
                        // bool.Parse accepts "true" and "false" in any letter case, with
                        // surrounding whitespace.
                        return bool.Parse(valueAsString);
                    }
                    catch (FormatException formatException)
                    {
                        throw new FormatException(string.Format(CultureInfo.InvariantCulture, "Cannot convert '{0}' to boolean", valueAsString), formatException);
                    }
                case "System.Double":
                    try
                    {
                        return double.Parse(valueAsString, CultureInfo.InvariantCulture);
                    }
                    catch (OverflowException)
                    {
                        // As with integers, overflow is clamped to the largest double of the
                        // matching sign.
                        return valueAsString.StartsWith("-", StringComparison.InvariantCulture) ? double.MinValue : double.MaxValue;
                    }
                    catch (FormatException formatException)
                    {
                        throw new FormatException(string.Format(CultureInfo.InvariantCulture, "Cannot convert '{0}' to double", valueAsString), formatException);
                    }
                case "System.String":
                    // Surrounding double quotes are removed first and whitespace after, so
                    // "\"abc\" " keeps its quotes because the trailing space blocks the quote
                    // trim.
                    valueAsString = valueAsString.Trim(
                        '\"');
                    return valueAsString.Trim();
                case "Telbezo.Palplus.Base.Units.Quantity":
                    // A quantity must be exactly "number unit" with one space, e.g. "2.5 mL".
                    // Extra spaces or a missing unit give more or fewer than 2 parts and are
                    // rejected.
                    var elements = valueAsString.Split(' ');
                    if (elements.Length != 2)
                    {
                        throw new FormatException(string.Format(CultureInfo.InvariantCulture, "cannot parse Quantity string '{0}'", valueAsString));
                    }
                    double value;
                    try
                    {
                        value = double.Parse(elements[0], CultureInfo.InvariantCulture);
                    }
                    catch (OverflowException)
                    {
                        // The sign is taken from the whole input string; its first element is the
                        // number, so the result is the same as checking the number itself.
                        value = valueAsString.StartsWith("-", StringComparison.InvariantCulture) ? double.MinValue : double.MaxValue;
                    }
                    catch (FormatException formatException)
                    {
                        throw new FormatException(string.Format(CultureInfo.InvariantCulture, "Cannot convert '{0}' to double", valueAsString), formatException);
                    }

                    return new Quantity(value, UnitPool.GetUnit(elements[1]));
                case "Telbezo.Palplus.Base.MachineObjectReference":
                    valueAsString = valueAsString.Trim('\"');
                    return valueAsString.Trim();
            }
            // Only the exact full type names above are handled; any other name, including short
            // names such as "Int32", ends here.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "cannot convert given value type '{0}', is unknown", valueType));
        }

        /// <summary>
        /// converts the object into a script value string
        /// </summary>
        /// <param name="valueObject">an object which has to be converted into a script value string</param>
        /// <returns>the object represented as a string which can by used in a manja script</returns>
        public static string ConvertToScriptText(object valueObject)
        {
            if (valueObject == null)
            {
                // Null becomes the script literal "none".
                return "none";
            }
            if (valueObject.GetType() == typeof(string))
            {
                // Strings are wrapped in double quotes; the content is appended as it is.
                var valueBuilder = new StringBuilder();
                valueBuilder.Append("\"");
                valueBuilder.Append(valueObject);
                valueBuilder.Append("\"");
                return valueBuilder.ToString();
            }
            if (valueObject.GetType() == typeof(bool))
            {
                if ((bool)valueObject == false)
                {
                    return "false";
                }
                return "true";
            }
            // Numbers and quantities use the invariant culture, so a decimal point is always ".",
            // whatever the machine culture is.
            if (valueObject.GetType() == typeof(int) || valueObject.GetType() == typeof(double) || valueObject.GetType() == typeof(Quantity) || valueObject.GetType() == typeof(float))
            {
                return Convert.ToString(valueObject, CultureInfo.InvariantCulture);
            } 
            if (valueObject.GetType() == typeof(MachineObjectPath))
            {
                var path = ((MachineObjectPath)valueObject).ToEscapedString();
                // An empty path or reference is written as "none" so the script still gets a
                // value.
                if (string.IsNullOrEmpty(path))
                {
                    path = "none";
                }
                return path;
            }
            if (valueObject.GetType() == typeof(MachineObjectReference))
            {
                var reference = valueObject.ToString();
                if (string.IsNullOrEmpty(reference))
                {
                    reference = "none";
                }
                return reference;
            }

            // Any other type, including long or decimal, is rejected rather than written in an
            // unknown form.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Cannot convert type '{0}' to a script string", valueObject.GetType()));
        }

        /// <summary>
        /// generates the script hash value for the given parameters and the given script array
        /// </summary>
        /// <param name="parameters">the parameters</param>
        /// <param name="scriptData">the script data</param>
        /// <returns>the generated script hash</returns>
        public static string GenerateScriptHash(IEnumerable<KeyValuePair<string, object>> parameters, byte[] scriptData)
        {
            return HashValueCalculation.ComputeHash(parameters, scriptData);
        }

        private static void PrintSubprocedureParameter(StringBuilder cycleScript, IParameterDescription description)
        {
            string destinationUnitSymbol = string.Empty;
            
            //Print type
            if (description is IScriptParameterDescription && !string.IsNullOrEmpty(((IScriptParameterDescription)description).UnitFamily) && !description.IsEnumeration)
            {
                cycleScript.Append(description.Name + " : " + ((IScriptParameterDescription)description).UnitFamily);
                destinationUnitSymbol = ConvertToScriptUnit(((IScriptParameterDescription)description).UnitFamily);
                //Overwrites the default bounds in ScriptParameterDescription
                if (description.HasBounds && description.ValueType == typeof(double))
                {
                    // Bounds are stored in SI and are converted into the script unit of the
                    // family, then written with the unit symbol so the script reads them in that
                    // unit.
                    var lowerValue = ConvertValue(Convert.ToDouble(description.MinValue, CultureInfo.InvariantCulture), destinationUnitSymbol) + " " + destinationUnitSymbol;
                    var upperValue = ConvertValue(Convert.ToDouble(description.MaxValue, CultureInfo.InvariantCulture), destinationUnitSymbol) + " " + destinationUnitSymbol;
                    cycleScript.Append("[" + lowerValue + ".." + upperValue + "] ");
                }
            }
            else
            {
                if (description is IScriptParameterDescription && !string.IsNullOrEmpty(((IScriptParameterDescription)description).UnitFamily))
                {
                    cycleScript.Append(description.Name + " : " + ((IScriptParameterDescription)description).UnitFamily);
                }
                else
                {
                    cycleScript.Append(description.Name + " : " + ConvertToScriptValueType(description));
                }
            
                if (description.HasBounds)
                {
                    var lowerValue = Convert.ToString(description.MinValue, CultureInfo.InvariantCulture);
                    var upperValue = Convert.ToString(description.MaxValue, CultureInfo.InvariantCulture);
                    cycleScript.Append("[" + lowerValue + ".." + upperValue + "] ");
                }
                else if (description.IsEnumeration && description.ValueType != typeof(MachineObjectReference))
                {
                    cycleScript.Append("{");
                    foreach (var enumValue in description.EnumValues.EnumValues)
                    {
                        // A non-empty option name is written as a label after the value, e.g.
                        // "\"fast\" = <Fast>".
                        var optionName = description.EnumValues.GetEnumOptionName(description.EnumValues.IndexOf(enumValue));
                        if (description.ValueType == typeof(string))
                        {
                            string enumValueFormat = "\"{0}\", ";
                            if (!string.IsNullOrEmpty(optionName))
                            {
                                enumValueFormat = "\"{0}\" = <{1}>, ";
                            }
                            cycleScript.Append(string.Format(CultureInfo.InvariantCulture, enumValueFormat, Convert.ToString(enumValue, CultureInfo.InvariantCulture),optionName));
                        }
                        else if (description.ValueType == typeof(bool))
                        {
                            string enumValueFormat = "{0}, ";
                            if (!string.IsNullOrEmpty(optionName))
                            {
                                enumValueFormat = "{0} = <{1}>, ";
                            }
                            // Booleans are lowered so the script gets "true"/"false" rather than
                            // "True"/"False".
                            cycleScript.Append(string.Format(CultureInfo.InvariantCulture, enumValueFormat, Convert.ToString(enumValue, CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture), optionName));
                        }
                        else if (description is IScriptParameterDescription && !string.IsNullOrEmpty(((IScriptParameterDescription)description).UnitFamily))
                        {
                            string enumValueFormat = "{0} {2}, ";
                            if (!string.IsNullOrEmpty(optionName))
                            {
                                enumValueFormat = "{0} {2} = <{1}>, ";
                            }
                            destinationUnitSymbol = ConvertToScriptUnit(((IScriptParameterDescription)description).UnitFamily);
                            // Unit enumeration values are stored in SI and written converted with
                            // their unit symbol.
                            cycleScript.Append(string.Format(CultureInfo.InvariantCulture, enumValueFormat, ConvertValue(Convert.ToDouble(enumValue, CultureInfo.InvariantCulture), destinationUnitSymbol) ,optionName, destinationUnitSymbol));
                        }
                        else
                        {
                            string enumValueFormat = "{0}, ";
                            if (!string.IsNullOrEmpty(optionName))
                            {
                                enumValueFormat = "{0} = <{1}>, ";
                            }
                            cycleScript.Append(string.Format(CultureInfo.InvariantCulture, enumValueFormat, Convert.ToString(enumValue, CultureInfo.InvariantCulture),optionName));
                        }
                    }
                    // Drops the ", " written after the last choice before the closing brace.
                    cycleScript.Remove(cycleScript.Length - 2, 2);
                    cycleScript.Append("} ");
                }
            }
            if (description.HasDefault)
            {
                string defaultValue;
                if (description.ValueType == typeof(double))
                {
                    if (description is IScriptParameterDescription)
                    {
                        // Double defaults of script descriptions are converted from SI with the
                        // symbol set above. That symbol is filled only when the description has a
                        // unit family.
                        defaultValue = ConvertValue(Convert.ToDouble(description.DefaultValue, CultureInfo.InvariantCulture), destinationUnitSymbol) + " " + destinationUnitSymbol;
                    }
                    else
                    {
                        defaultValue = Convert.ToString((double)description.DefaultValue, CultureInfo.InvariantCulture);
                    }
                }
                else if (description.ValueType == typeof(bool))
                {
                    defaultValue = Convert.ToString(description.DefaultValue, CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture);
                }
                else if (description.ValueType == typeof(string))
                {
                    // String defaults are quoted so the script reads them as text literals.
                    defaultValue = Convert.ToString("\"" + description.DefaultValue + "\"", CultureInfo.InvariantCulture);
                }
                else
                {
                    defaultValue = Convert.ToString(description.DefaultValue, CultureInfo.InvariantCulture);
                }
                cycleScript.Append("= " + defaultValue);
            }
        }

        private static string ConvertToScriptValueType(IParameterDescription description)
        {
            if (description.ValueType == typeof(MachineObjectReference))
            {
                var typeDenoter = new StringBuilder();
                // With a base type, the reference type is written as "BaseType {all X, none}".
                // Capability and description references become "all" items, and a null choice
                // becomes "none".
                if (description is IScriptParameterDescription && !string.IsNullOrEmpty(((IScriptParameterDescription)description).BaseType))
                {
                    typeDenoter.Append(((IScriptParameterDescription)description).BaseType + " {");
                    foreach (var enumValue in description.EnumValues.EnumValues)
                    {
                        if (enumValue != null && enumValue.GetType() == typeof(MachineObjectReference))
                        {
                            var mor = (MachineObjectReference)enumValue;
                            if (mor.IsCapabilityReference)
                            {
                                typeDenoter.Append("all " + mor.CapabilityName + ", ");
                            }
                            else if (mor.IsDescriptionReference)
                            {
                                typeDenoter.Append("all " + GetScriptTypeDenoter(mor.DescriptionName) + ", ");
                            }
                        }
                        if (enumValue == null)
                        {
                            typeDenoter.Append("none, ");
                        }
                    }
                    // Drops the last ", " separator. If no choice produced text, this instead
                    // removes the " {" written after the base type.
                    typeDenoter.Remove(typeDenoter.Length - 2, 2);
                    typeDenoter.Append("}");
                    return typeDenoter.ToString();
                }
                else
                {
                    // Without a base type, the first machine object reference among the choices
                    // alone decides the type name.
                    foreach (var enumValue in description.EnumValues.EnumValues)
                    {
                        if (enumValue != null && enumValue.GetType() == typeof(MachineObjectReference))
                        {
                            var mor = (MachineObjectReference)enumValue;
                            if (mor.IsCapabilityReference)
                            {
                                return mor.CapabilityName;
                            }
                            if (mor.IsDescriptionReference)
                            {
                                return GetScriptTypeDenoter(mor.DescriptionName);
                            }
                            return mor.ObjectName;
                        }
                    }
                }
                // Reached when there is no base type and no choice is a machine object reference.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "cannot define value type of {0}", description.Name));
            }
            switch (description.ValueType.Name)
            {
                case "Int32":
                    return "Integer";
                case "Double":
                    return "Float";
                // Type.Name of float is "Single", so the "Single" case is the one that applies to
                // float.
                case "Float":
                    return "Float";
                case "Single":
                    return "Float";
                case "String":
                    return "String";
                case "Boolean":
                    return "Boolean";
                default:
                    // Other types are written by their bare CLR name.
                    return description.ValueType.Name;
            }
        }

        /// <summary>
        /// Maps a unit family to the unit symbol in which values are written to scripts. Values are
        /// held in SI and converted into this unit.
        /// </summary>
        private static string ConvertToScriptUnit(string unitFamily)
        {
            switch (unitFamily)
            {
                case "Area":
                    return "mm2";
                case "Angle":
                    return "rad";
                case "AngularSpeed":
                    return "rad/s";
                case "Flow":
                    return "mL/s";
                case "Volume":
                    return "mL";
                case "Speed":
                    return "mm/s";
                case "Temperature":
                    return "°C";
                case "Length":
                    return "mm";
                case "Pressure":
                    return "bar";
                case "Time":
                    return "s";
                case "Mass":
                    return "g";
                case "Frequency":
                    return "Hz";
                case "Force":
                    return "N";
                case "Torque":
                    return "Nm";
                case "Current":
                    return "mA";
                case "Power":
                    return "W";
                case "DeltaTemperature":
                    return "dK";
                case "Percentage":
                    return "%";

                default:
                    // An unknown family gives an empty symbol, which is then used as is by
                    // ConvertValue and in the written text.
                    return string.Empty;
            }
        }

        private static string ConvertValue(double siValue, string destinationUnitSymbol)
        {
            return Convert.ToString(UnitPool.GetUnit(destinationUnitSymbol).ConvertFromSI(siValue), CultureInfo.InvariantCulture);
        }

        private static string GetScriptTypeDenoter(string description)
        {
            // A name ending in "Description" has that suffix removed, e.g. "VialDescription" gives
            // "Vial". Other names are returned unchanged.
            if (description.Contains(DescriptionSuffix) &&
                description.Substring(description.Length - DescriptionSuffix.Length) == DescriptionSuffix)
            {
                return description.Substring(0, description.Length - DescriptionSuffix.Length);
            }
            return description;
        }

        public static string GenerateRunnableScript(string sampleId, string procedureScriptSourceCode,
                                                    string scriptName,
                                               IDictionary<string, object> procedureParameterValues, ScriptReturnValueType returnValueType)
        {
            if (procedureParameterValues == null)
            {
                throw new ArgumentNullException("procedureParameterValues");
            }
            if (returnValueType == null)
            {
                throw new ArgumentNullException("returnValueType");
            }
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentException("is null or empty", "scriptName");
            }
            if (string.IsNullOrEmpty(procedureScriptSourceCode))
            {
                throw new ArgumentException("is null or empty", "procedureScriptSourceCode");
            }

            var generatedScript = new StringBuilder();
            // The program header starts the script. The sample id does not appear in the text
            // written here.
            generatedScript.Append(string.Format(CultureInfo.InvariantCulture, "program Sample ", sampleId));
            generatedScript.Append("()");
            if (returnValueType.HasReturnValue())
            {
                generatedScript.Append(" : ");
                generatedScript.Append(returnValueType.GetScriptText());
            }
            generatedScript.AppendLine();
            generatedScript.AppendLine();
            generatedScript.AppendLine(procedureScriptSourceCode);
            generatedScript.AppendLine("begin");
            generatedScript.Append("   ");
            if (returnValueType.HasReturnValue())
            {
                generatedScript.Append("return ");
            }
            generatedScript.Append(scriptName);
            generatedScript.AppendLine("(");
            // Each argument is written as "name=value," on its own line, and the last comma is
            // trimmed below.
            foreach (var parameterValue in procedureParameterValues)
            {
                generatedScript.Append("      ");
                generatedScript.Append(parameterValue.Key);
                generatedScript.Append("=");
                generatedScript.Append(ConvertToScriptText(parameterValue.Value));
                generatedScript.AppendLine(",");
            }
            if (procedureParameterValues.Count > 0)
            {
                // Same trim as in CreateSampleFromProcedure: the last comma (and a carriage
                // return before the final line feed) is removed so the argument list stays valid
                // script syntax.
                generatedScript.Remove(generatedScript.Length - Environment.NewLine.Length - 1, Environment.NewLine.Length);
            }
            generatedScript.AppendLine(")");
            generatedScript.AppendLine("end");
            generatedScript.AppendLine(string.Empty);

            return generatedScript.ToString();
        }
    }
}
