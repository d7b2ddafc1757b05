/*
 * Turns samples into the web service data transfer objects of the scheduler SOAP interface.
 * CreateScript copies a sample's names, method identity, return value type and start-wait flags
 * into a ScriptType. It also turns the sample-list and method parameters into typed parameter
 * objects and wraps the script source as plain text or encrypted data. For a cached sample, the
 * source data is replaced by a placeholder while the other fields are still filled in.
 * CreateScriptArray applies CreateScript to each sample in order, and ConvertScriptParameters
 * chooses a wire type from each parameter value's exact runtime type.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Dto = Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;

namespace Telbezo.Palplus.Scheduler.Remote
{
	/// <summary>Encapsulates the logic necessary to create web service data transfer objects.</summary>
	public static class XmlObjectFactory
	{
		/// <summary>Retrieves the web service data transfer object for the specified sample.</summary>
		/// <param name="samples">The samples.</param>
		/// <returns>The soap data type for the specified sample.</returns>
		public static ScriptType[] CreateScriptArray(IEnumerable<ISample> samples)
		{
			// The results keep the order of the input sequence; an empty sequence gives an empty
			// array.
			List<ScriptType> scriptTypeCollection = new List<ScriptType>();

			// Any exception from CreateScript for one sample ends the whole conversion, and no
			// partial array is returned.
			foreach (ISample sample in samples)
			{
				scriptTypeCollection.Add(CreateScript(sample));
			}

			return scriptTypeCollection.ToArray();
		}

        /// <summary>Retrieves the web service data transfer object for the specified sample.</summary>
        /// <param name="sample">The sample.</param>
        /// <returns>The soap data type for the specified sample.</returns>
        public static ScriptType CreateScript(ISample sample)
        {
            ScriptType scriptType = new ScriptType();

            ScriptTypeSampleParameters scriptTypeSampleparameters = new ScriptTypeSampleParameters();
            // Sample-list and method parameters use the same conversion, so the type rules in
            // ConvertScriptParameters hold for both.
            scriptTypeSampleparameters.Items = ConvertScriptParameters(sample.Script.SampleListParameters);

            ScriptTypeMethodParameters scriptTypeMethodParameters = new ScriptTypeMethodParameters();
            scriptTypeMethodParameters.Items = ConvertScriptParameters(sample.Script.MethodParameters);


            // A script without a return value sends an empty type name instead of its script text.
            String returnValue = sample.Script.ReturnValueType.HasReturnValue() ? sample.Script.ReturnValueType.GetScriptText() : string.Empty;

            scriptType.SampleParameters = scriptTypeSampleparameters;
            scriptType.MethodParameters = scriptTypeMethodParameters;
            // The sample id is used as the script name on the wire.
            scriptType.scriptName = sample.SampleId;
            scriptType.displayName = sample.DisplayName;
            scriptType.scriptType = ScriptKind.Sample.ToString();
            scriptType.methodName = sample.Script.MethodName;
            // The method version is always sent empty; the method is identified by its name and
            // hash.
            scriptType.methodVersion = string.Empty;
            scriptType.methodHash = sample.Script.MethodHash;
            scriptType.returnValueTypeName = returnValue;

            // Both wait flags come from the sample's context, not from its script.
            scriptType.hasToWaitForChromatographBeforeStart = sample.Context.HasToWaitForChromatographBeforeStart;
            scriptType.hasToWaitForCdsBeforeStart = sample.Context.HasToWaitForCdsBeforeStart;

            // The source check comes after the parameters and names are filled in, so a null
            // source fails only after that work is done.
            if (sample.Script.Source == null)
            {
                throw new InvalidOperationException("ScriptSource may not be null.");
            }
            else if (sample.Script.Source is Telbezo.Palplus.SampleLibrary.PlainTextScriptSource)
            {
                // A cached sample sends empty text; only a sample that is not cached sends its
                // full source.
                String data = String.Empty;

                if (sample.IsCached == false)
                    data = ((PlainTextScriptSource)sample.Script.Source).Data;

                scriptType.ScriptSource = new PlainTextSourceCodeType{ Data = data };
            }
            else if (sample.Script.Source is Telbezo.Palplus.SampleLibrary.EncryptedScriptSource)
            {
                EncryptedData encryptedData = ((EncryptedScriptSource)sample.Script.Source).Data;
                // A cached sample sends a one-byte array, not the encrypted script data.
                Byte[] data = new Byte[1];

                if (sample.IsCached == false)
                    data = encryptedData.Data;

                // The key ids, key versions, signatures, hash and session key are copied for
                // cached samples too; only Data changes with IsCached.
                scriptType.ScriptSource = new EncryptedSourceCodeType
                {
                    keyId = encryptedData.EncryptionInfo.KeyId,
                    encryptionKeyType = encryptedData.EncryptionInfo.EncryptionKeyType,
                    encryptionKeyVersion = encryptedData.EncryptionInfo.EncryptionKeyVersion,
                    signatureKeyVersion = encryptedData.EncryptionInfo.SignatureKeyVersion,
                    Data = data,
                    DataSignature = encryptedData.DataSignature,
                    Hash = encryptedData.EncryptedHash,
                    HashSignature = encryptedData.EncryptedHashSignature,
                    SessionKey = encryptedData.EncryptedSessionKey,
                    SessionKeySignature = encryptedData.SessionKeySignature
                };

            }

            // The entry point is set on whichever source object was created, after the
            // type-specific branches.
            scriptType.ScriptSource.entryPoint = sample.Script.Source.EntryPoint;

            return scriptType;
        }

        /// <summary>
        /// Converts each parameter by its value's exact runtime type. GetType().Equals is used, so
        /// subclasses and unlisted types such as Int64 or Decimal add no entry, and the array can
        /// be shorter than the input.
        /// </summary>
        private static ParameterType[] ConvertScriptParameters(IEnumerable<IScriptParameter> dtoSampleParameters)
        {
            List<ParameterType> Parameters = new List<ParameterType>();
            foreach (IScriptParameter param in dtoSampleParameters)
            {
                // A null value becomes a reference parameter with a null reference, whatever the
                // parameter's declared type.
                if (param.Value == null)
                {
                    ReferenceParameterType IntParameter = new ReferenceParameterType();
                    IntParameter.name = param.Name;
                    IntParameter.Reference = null;
                    Parameters.Add(IntParameter);
                }
                else if (param.Value.GetType().Equals(typeof(Int32)))
                {
                    // Int32, Single, Boolean and String values map one to one onto their typed
                    // wire parameter.
                    IntParameterType IntParameter = new IntParameterType();
                    IntParameter.name = param.Name;
                    IntParameter.value = (Int32)param.Value;
                    Parameters.Add(IntParameter);
                }
                else if (param.Value.GetType().Equals(typeof(Single)))
                {
                    FloatParameterType FloatParameter = new FloatParameterType();
                    FloatParameter.name = param.Name;
                    FloatParameter.value = (Single)param.Value;
                    Parameters.Add(FloatParameter);
                }
                else if (param.Value.GetType().Equals(typeof(Double)))
                {
                    // A double is sent with its unit only when the parameter says it has one;
                    // otherwise it is sent as a plain double.
                    if (param.HasUnit)
                    {
                        DoubleUnitParameterType DoubleUnitParameter = new DoubleUnitParameterType();
                        DoubleUnitParameter.name = param.Name;
                        DoubleUnitParameter.value = (Double)param.Value;
                        DoubleUnitParameter.unit = param.Unit;
                        Parameters.Add(DoubleUnitParameter);
                    }
                    else
                    {
                        DoubleParameterType DoubleParameter = new DoubleParameterType();
                        DoubleParameter.name = param.Name;
                        DoubleParameter.value = (Double)param.Value;
                        Parameters.Add(DoubleParameter);
                    }
                }
                else if (param.Value.GetType().Equals(typeof(Boolean)))
                {
                    BooleanParameterType BooleanParameter = new BooleanParameterType();
                    BooleanParameter.name = param.Name;
                    BooleanParameter.value = (Boolean)param.Value;
                    Parameters.Add(BooleanParameter);
                }
                else if (param.Value.GetType().Equals(typeof(String)))
                {
                    StringParameterType StringParameter = new StringParameterType();
                    StringParameter.name = param.Name;
                    StringParameter.value = (String)param.Value;
                    Parameters.Add(StringParameter);
                }
                else if (param.Value.GetType().Equals(typeof(MachineObjectPath)))
                {
                    MachineObjectPathParameterType MachineObjectPathParameter = new MachineObjectPathParameterType();
                    MachineObjectPathParameter.name = param.Name;
                    MachineObjectPath mop = param.Value as MachineObjectPath;
                    // A machine object path is sent as its escaped string form.
                    MachineObjectPathParameter.value = mop.ToEscapedString();
                    Parameters.Add(MachineObjectPathParameter);
                }
                else if (param.Value.GetType().Equals(typeof(MachineObjectReference)))
                {
                    ReferenceParameterType ReferenceParam = new ReferenceParameterType();
                    ReferenceParam.name = param.Name;            
                    MachineObjectReference param_Value =  (MachineObjectReference) param.Value;
					
                    ReferenceParam.Reference = new ReferenceType();
                    ReferenceParam.Reference.descriptionName = param_Value.DescriptionName;
                    ReferenceParam.Reference.name = param_Value.ObjectName;
                    // The object id is sent in string form next to the description name and object
                    // name.
                    ReferenceParam.Reference.objectId = param_Value.ObjectId.ToString();

                    Parameters.Add(ReferenceParam);
                }
                else if (param.Value.GetType().Equals(typeof(Quantity)))
                {
                    DoubleUnitParameterType DoubleUnitParameter = new DoubleUnitParameterType();
                    DoubleUnitParameter.name = param.Name;
                    // A Quantity is sent as a double with a unit, using ValueUnit and the unit's
                    // symbol. Example: a quantity whose ValueUnit is 2.5 and whose unit symbol is
                    // mL gives value 2.5 with unit mL.
                    DoubleUnitParameter.value = ((Quantity)param.Value).ValueUnit;
                    DoubleUnitParameter.unit = ((Quantity)param.Value).Unit.UnitSymbol;
                    Parameters.Add(DoubleUnitParameter);
                }

            }
            // Entries keep the order of the input parameters.
            return Parameters.ToArray();
        }

	}
}
