/*
 * Checks a collection of named script parameter values against a list of parameter definitions and
 * gathers problems into a ValidationResult instead of throwing. Validate walks each parameter
 * name. Names with no definition are reported. Null values go to the null check, and any other
 * value passes in turn through the type, unit, range, option and module checks. Each check adds
 * its own findings, so one value can yield several errors. The validation depth gates the checks:
 * value checks run at ValueValidation depth or beyond, and module lookups through the machine data
 * service run at ObjectValidation depth or beyond. NearlyEqual supplies the tolerance used for
 * floating-point bounds and option matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler.Validation
{
    /// <summary>
    /// Validates script parameters against their parameter definitions
    /// </summary>
    class ScriptParameterValidator
    {
        private readonly Logger logger = LogManager.GetLogger(typeof(ScriptParameterValidator).FullName);
        private readonly IMachineDataService dataService;

        private readonly MethodValidationDepth validationDepth = MethodValidationDepth.Full;
        private readonly List<IParameterDefinition> parameterDefinitions = new List<IParameterDefinition>();
        private readonly ParameterCollection parameters;

        /// <summary>
        /// The parameter collection and data service must not be null; the definitions are copied
        /// into a private list, so later changes to the source sequence do not affect validation.
        /// </summary>
        internal ScriptParameterValidator(
            IEnumerable<IParameterDefinition> parameterDefinitions,
            ParameterCollection parameters,
            IMachineDataService dataService,
            MethodValidationDepth validationDepth)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            if (dataService == null)
                throw new ArgumentNullException("dataService");

            this.parameters = parameters;
            this.dataService = dataService;
            this.validationDepth = validationDepth;
            // A null definitions sequence makes AddRange throw ArgumentNullException after the
            // other two checks have passed.
            this.parameterDefinitions.AddRange(parameterDefinitions);
        }


        /// <summary>
        /// Validation all found script parameters
        /// </summary>
        /// <description>
        /// Validates every parameter of the parameter collection and collects
        /// the possible errors in a <see cref="ValidationResult"/>.
        /// </description>
        public ValidationResult Validate()
        {
            // Each call gets a fresh result, so Validate can be run repeatedly without findings
            // piling up.
            var result = new ValidationResult();

            ValidateParameters(result);

            return result;
        }

        public MethodValidationDepth ValidationDepth
        {
            get { return this.validationDepth; }
        }

        private void ValidateParameters(ValidationResult result)
        {
            // Only names present in the collection are visited; a definition with no entry in the
            // collection is never looked at here, so a mandatory parameter that was left out
            // entirely yields no finding from this loop.
            foreach (var parameterName in this.parameters.ParameterNames)
            {
                var parameterDefinition = ValidateParameterName(result, parameterName);
                if (parameterDefinition != null)
                {
                    // The definition's name equals parameterName here, because the definition was
                    // matched on it with ordinal string equality.
                    var valueObject = this.parameters.GetPalPlusValueObjectInternal(parameterDefinition.Name);

                    if (valueObject == null)
                    {
                        ValidateNullValue(result, parameterDefinition, valueObject);
                    }
                    else
                    {
                        // Each check tests the depth and the value again on its own, so their
                        // order does not change which findings are reported, only the order in
                        // which they appear.
                        this.ValidateType(result, parameterDefinition, valueObject);
                        this.ValidateUnit(result, parameterDefinition, valueObject);
                        this.ValidateParameterRange(result, parameterDefinition, valueObject);
                        this.ValidateParameterOptions(result, parameterDefinition, valueObject);
                        this.ValidateModules(result, parameterDefinition, valueObject);
                    }
                }
            }
        }

        private ParameterDefinition ValidateParameterName(ValidationResult result, String parameterName)
        {
            // String == is ordinal and case-sensitive, so "Speed" does not match "speed"; when
            // definitions share a name, the first one in the list is used.
            var parameterDefinition = parameterDefinitions.FirstOrDefault(candidate => candidate.Name == parameterName);
            if (parameterDefinition == null)
            {
                result.Report(new ValidationFinding
                              (
                                  ValidationFindingSeverity.Error,
                                  parameterName,
                                  ControlsResources.ScriptValidation_ValidateParameterName
                              ));
            }
            // The cast to the concrete class throws InvalidCastException for any other
            // IParameterDefinition implementation; a null result passes through and makes the
            // caller skip the value.
            return (ParameterDefinition)parameterDefinition;
        }

        /// <summary>
        /// Reached only for a null value, and reports nothing below ValueValidation depth.
        /// </summary>
        private void ValidateNullValue(ValidationResult result, ParameterDefinition parameterDefinition, object valueObject)
        {
            if (this.validationDepth >= MethodValidationDepth.ValueValidation)
            {
                if (valueObject == null)
                {
                    if (parameterDefinition.IsMandatory)
                    {
                        result.Report(new ValidationFinding
                                      (
                                          ValidationFindingSeverity.Error,
                                          parameterDefinition,
                                          ControlsResources.ScriptValidation_ValidateModules_Mandatory
                                      ));
                    }
                    // Module parameters may be left null unless they are mandatory, but any other
                    // type always gets a null-value error; a mandatory non-module parameter set to
                    // null therefore gets two findings.
                    if (parameterDefinition.ValueType != typeof(IModule))
                    {
                        result.Report(new ValidationFinding
                                      (
                                          ValidationFindingSeverity.Error,
                                          parameterDefinition,
                                          ControlsResources.ScriptValidation_ValidateNullValue
                                      ));
                    }
                }
            }
        }

        /// <summary>
        /// An exact runtime type match passes with no finding; the branches below list the only
        /// mismatches that are tolerated.
        /// </summary>
        private void ValidateType(ValidationResult result, ParameterDefinition parameterDefinition, object valueObject)
        {
            if (this.validationDepth >= MethodValidationDepth.ValueValidation)
            {
                if (valueObject != null)
                {
                    var valueType = valueObject.GetType();
                    // The comparison is on the exact type, so an Int64 for an Int32 parameter, or
                    // a derived type, goes down the mismatch branches.
                    if (valueType != parameterDefinition.ValueType)
                    {
                        // A Quantity is accepted only for Double parameters; whether its unit fits
                        // is left to ValidateUnit.
                        if (valueObject is Quantity)
                        {
                            if (parameterDefinition.ValueType != typeof(Double))
                            {
                                result.Report(new ValidationFinding
                                              (
                                                  ValidationFindingSeverity.Error,
                                                  parameterDefinition,
                                                  ControlsResources.ScriptValidation_ValidateType_Quantity
                                              ));
                            }
                        }
                        else if (parameterDefinition.ValueType == typeof(IModule))
                        {
                            // For a module parameter, a Uri passes the type check whatever it
                            // points to; whether the module exists and is allowed is checked only
                            // by ValidateModules at ObjectValidation depth.
                            if (valueType != typeof(Uri))
                            {
                                result.Report(new ValidationFinding
                                              (
                                                  ValidationFindingSeverity.Error,
                                                  parameterDefinition,
                                                  ControlsResources.ScriptValidation_ValidateType_Module
                                              ));
                            }
                        }
                        else if (parameterDefinition.ValueType == typeof(Double))
                        {
                            // A Double parameter also takes Single or Int32, such as 2.5f or 3,
                            // but not Decimal or Int64.
                            if (!(valueObject is Single) && !(valueObject is Int32))
                            {
                                result.Report(new ValidationFinding
                                              (
                                                  ValidationFindingSeverity.Error,
                                                  parameterDefinition,
                                                  ControlsResources.ScriptValidation_ValidateType_Numeric
                                              ));
                            }
                        }
                        else
                        {
                            // The message is formatted with the value's runtime type, so the user
                            // sees which type was given.
                            result.Report(new ValidationFinding
                                          (
                                              ValidationFindingSeverity.Error,
                                              parameterDefinition,
                                              String.Format(ControlsResources.ScriptValidation_ValidateType_Invalid, valueType)
                                          ));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only Quantity values are checked, and only when the definition has a unit; plain numbers
        /// pass here because ValidateParameterRange reads them as SI values of the definition's
        /// unit.
        /// </summary>
        private void ValidateUnit(ValidationResult result, ParameterDefinition parameterDefinition, object valueObject)
        {
            if (this.validationDepth >= MethodValidationDepth.ValueValidation)
            {
                if ((valueObject != null) 
                    && (parameterDefinition.Unit != null))
                {
                    if (valueObject is Quantity)
                    {
                        // Compatibility is decided by the definition unit's IsUnitCompatible, and
                        // the definition's unit symbol is appended to the message.
                        if (!parameterDefinition.Unit.IsUnitCompatible(((Quantity)valueObject).Unit))
                        {
                            result.Report(new ValidationFinding
                                          (
                                              ValidationFindingSeverity.Error,
                                              parameterDefinition,
                                              ControlsResources.ScriptValidation_ValidateUnit + " " + parameterDefinition.UnitSymbol
                                          ));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bounds are checked only when the definition has them, the parameter is not a module, and
        /// the value and both bound objects are IComparable.
        /// </summary>
        private void ValidateParameterRange(ValidationResult result, ParameterDefinition parameterDefinition, object valueObject)
        {
            if (this.validationDepth >= MethodValidationDepth.ValueValidation)
            {
                // A value of any other kind, such as a String, satisfies these tests but matches
                // none of the branches below, so it never gets a range finding.
                if (valueObject != null
                    && parameterDefinition.HasBounds
                    && parameterDefinition.ValueType != typeof(IModule)
                    && valueObject is IComparable
                    && parameterDefinition.MinValueObject is IComparable 
                    && parameterDefinition.MaxValueObject is IComparable)
                {
                    // an integer given for a floating-point parameter is compared as a Double
                    if ((valueObject is Int32) && parameterDefinition.ValueType == typeof(Double))
                        valueObject = (Double)(Int32)valueObject;

                    // a plain SI value of a parameter with unit is turned into a quantity of that unit
                    if ((valueObject is Double) && parameterDefinition.HasUnit)
                    {
                        var parameterUnit = parameterDefinition.Unit;
                        // An Int32 given for a Double parameter also arrives here, because the
                        // conversion just above must run first; the min and max bound objects must
                        // then be Quantity instances, or the casts below throw.
                        valueObject = new Quantity(parameterUnit.ConvertFromSI((double)valueObject), parameterUnit);
                    }

                    var isInvalidValue = false;
                    if (valueObject is Quantity)
                    {
                        // unit check
                        var parameterValue = (Quantity)valueObject;
                        // With incompatible units no range error is raised here; ValidateUnit
                        // reports that case.
                        if (parameterValue.Unit.IsUnitCompatible(parameterDefinition.Unit))
                        {
                            // compare unit values
                            Double parameterValueSI = parameterValue.ValueSI;
                            Double minSI = ((Quantity)parameterDefinition.MinValueObject).ValueSI;
                            Double maxSI = ((Quantity)parameterDefinition.MaxValueObject).ValueSI;
                            // A value just outside a bound still passes when NearlyEqual accepts
                            // it against that bound: with bounds 0 to 10 in SI, the value
                            // 10.0000000000001 gives a relative difference of about 5e-15, below
                            // 1e-13, so it passes.
                            if ((parameterValueSI < minSI || parameterValueSI > maxSI) 
                                && (!NearlyEqual(parameterValueSI, minSI, 1e-13) && !NearlyEqual(parameterValueSI, maxSI, 1e-13)))
                            {
                                isInvalidValue = true;
                            }
                        }
                    }
                    else if (valueObject is Double)
                    {
                        // unit free check
                        Double parameterValue = (Double)valueObject;
                        // Unitless doubles are compared exactly, without tolerance, against
                        // MinValue and MaxValue, which must unbox as Double.
                        Double maxValue = (Double)parameterDefinition.MaxValue;
                        Double minValue = (Double)parameterDefinition.MinValue;
                        if (parameterValue < minValue || parameterValue > maxValue)
                        {
                            isInvalidValue = true;
                        }
                    }
                    else if (valueObject is Int32)
                    {
                        // unit free check
                        Int32 parameterValue = (Int32)valueObject;
                        // Only Int32 values of non-Double parameters reach here, since the Double
                        // case was converted above; the bounds must unbox as Int32.
                        Int32 maxValue = (Int32)parameterDefinition.MaxValue;
                        Int32 minValue = (Int32)parameterDefinition.MinValue;
                        if (parameterValue < minValue || parameterValue > maxValue)
                        {
                            isInvalidValue = true;
                        }
                    }

                    // report validation error
                    if (isInvalidValue)
                    {
                        // The range message shows the bound objects as String.Format renders them.
                        result.Report(new ValidationFinding
                                      (
                                          ValidationFindingSeverity.Error,
                                          parameterDefinition,
                                          String.Format(ControlsResources.ScriptValidation_ValidateRange,
                                                        parameterDefinition.MinValueObject,
                                                        parameterDefinition.MaxValueObject)
                                      ));
                    }
                }
            }
        }

        /// <summary>
        /// The value must match at least one non-null option; module parameters are left to
        /// ValidateModules.
        /// </summary>
        private void ValidateParameterOptions(ValidationResult result, ParameterDefinition parameterDefinition, object valueObject)
        {
            if (this.validationDepth >= MethodValidationDepth.ValueValidation)
            {
                if (valueObject != null
                    && parameterDefinition.ParameterOptions.Count() > 0
                    && parameterDefinition.ValueType != typeof(IModule))
                {
                    // The flag starts as invalid, and the first option that matches clears it and
                    // ends the loop, so the remaining options are not checked.
                    var isInvalidValue = true;
                    foreach (var option in parameterDefinition.ParameterOptions)
                    {
                        if (option != null)
                        {
                            var optionValue = option.Value;
                            if (optionValue != null)
                            {
                                if (valueObject is Quantity)
                                {
                                    var parameterValue = (Quantity)valueObject;
                                    // unit check
                                    if (parameterValue.Unit.IsUnitCompatible(parameterDefinition.Unit)) 
                                    {
                                        // compare unit values
                                        Double parameterValueSI = parameterValue.ValueSI;
                                        // The option is read as a number in the definition's unit,
                                        // so it matches any quantity whose SI value equals that of
                                        // the option, even when the quantity is written in another
                                        // compatible unit.
                                        Double optionValueNumeric = Convert.ToDouble(optionValue);
                                        Quantity optionQuantity = new Quantity(optionValueNumeric, parameterDefinition.Unit);
                                        Double optionValueSI = optionQuantity.ValueSI;
                                        if (NearlyEqual(parameterValueSI, optionValueSI, 1e-13))
                                        {
                                            isInvalidValue = false;
                                            break;
                                        }
                                    }
                                } 

                                // workaround: both are numeric values, maybe with different type
                                if (valueObject is IConvertible && optionValue is IConvertible
                                    && !(valueObject is String) && !(optionValue is String))
                                {
                                    // Reached when no earlier test has matched. It lets an Int32
                                    // value of 3 match a Double option of 3.0, which Equals alone
                                    // would reject because the boxed types differ. Strings are
                                    // excluded so that text is never parsed as a number.
                                    Double parameterValueNumeric = Convert.ToDouble(valueObject, CultureInfo.InvariantCulture);
                                    Double optionValueNumeric = Convert.ToDouble(optionValue, CultureInfo.InvariantCulture);
                                    if (NearlyEqual(parameterValueNumeric, optionValueNumeric, 1e-13))
                                    {
                                        isInvalidValue = false;
                                        break;
                                    }
                                }

                                // unit free check
                                if (optionValue.Equals(valueObject))
                                {
                                    // The final test is plain Equals, which covers strings, enums
                                    // and any other value whose option compares equal.
                                    isInvalidValue = false;
                                    break;
                                }
                            }
                        }
                    }

                    // report validation error
                    if (isInvalidValue)
                    {
                        // The message is formatted with the rejected value itself.
                        result.Report(new ValidationFinding
                                      (
                                          ValidationFindingSeverity.Error,
                                          parameterDefinition,
                                          String.Format(ControlsResources.ScriptValidation_ValidateParameterOption, valueObject)
                                      ));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when two values a and b are nearly equal
        /// </summary>
        /// <description>
        /// See http://floating-point-gui.de/errors/comparison/ for an explanation how to simulate the coparison of two floating point values.
        /// We also explain the motivation for always using an epsilon approach to compare two flotaing point values.
        /// </description>
        /// <param name="a">first value</param>
        /// <param name="b">second value</param>
        /// <param name="epsilon">useful default: 1e-13</param>
        /// <returns>true if the values are nearly equal, false if they are not</returns>
        public static bool NearlyEqual(double a, double b, double epsilon)
        {
            // Compares relatively: |a − b| / (|a| + |b|) must be below epsilon. For example, a = 1
            // and b = 1 + 1e-14 give about 5e-15, below 1e-13, so they are nearly equal. A NaN
            // argument makes every comparison false.
            var absA = Math.Abs(a);
            var absB = Math.Abs(b);
            var diff = Math.Abs(a - b);

            // The product is zero when either value is zero, or when it underflows, as with 1e-200
            // × 1e-200. The relative test is then not used, and the absolute difference is
            // compared with epsilon squared, which is 1e-26 for 1e-13. So 0 and 1e-27 are nearly
            // equal.
            if (a * b == 0) {
                return diff < (epsilon*epsilon);
            } 
            else {
                // Neither value is zero here, so the divisor is positive.
                return diff / (absA + absB) < epsilon;
            }
        }

        /// <summary>
        /// Runs only at ObjectValidation depth and only for module parameters. It turns the value
        /// into an address, then checks that the machine object exists and fits the allowed
        /// options.
        /// </summary>
        private void ValidateModules(ValidationResult result, ParameterDefinition parameterDefinition, object valueObject)
        {
            if (this.validationDepth >= MethodValidationDepth.ObjectValidation)
            {
                if (parameterDefinition.ValueType == typeof(IModule))
                {
                    Uri moduleAddress;
                    // A Module supplies its Address, and a Uri is used as it is; any other type is
                    // reported and ends the check.
                    var moduleValueObject = valueObject as Module;
                    // ValidateParameters never calls this method with null, so a null address in
                    // practice comes from a Module whose Address is null.
                    if (valueObject == null)
                    {
                        moduleAddress = null;
                    }
                    else if (moduleValueObject != null)
                    {
                        moduleAddress = moduleValueObject.Address;
                    }
                    else if (valueObject is System.Uri)
                    {
                        moduleAddress = (System.Uri)valueObject;
                    }
                    else
                    {
                        result.Report(new ValidationFinding
                                      (
                                          ValidationFindingSeverity.Error,
                                          parameterDefinition,
                                          ControlsResources.ScriptValidation_ValidateModules_InvalidParameter
                                      ));
                        return;
                    }

                    // A missing address is an error only for a mandatory parameter; otherwise
                    // nothing is looked up.
                    if (moduleAddress == null)
                    {
                        if (parameterDefinition.IsMandatory)
                        {
                            result.Report(new ValidationFinding
                                          (
                                              ValidationFindingSeverity.Error,
                                              parameterDefinition,
                                              ControlsResources.ScriptValidation_ValidateModules_Mandatory
                                          ));
                        }
                    }
                    else
                    {
                        IMachineObjectData machineObject = null;
                        try
                        {
                            // The lookup goes through the data service by a reference built from
                            // the address; a null answer is reported as not available.
                            machineObject = dataService.GetMachineObject(MachineObjectReference.FromAddress(moduleAddress), ParameterFragment.None);
                            if (machineObject == null)
                            {
                                result.Report(new ValidationFinding
                                              (
                                                  ValidationFindingSeverity.Error,
                                                  parameterDefinition,
                                                  ControlsResources.ScriptValidation_ValidateModules_NotAvailable
                                              ));
                            }
                        }
                        catch (PalException)
                        {
                            // Only PalException is turned into a finding; any other exception from
                            // the lookup propagates out of Validate.
                            result.Report(new ValidationFinding
                                          (
                                              ValidationFindingSeverity.Error,
                                              parameterDefinition,
                                              ControlsResources.ScriptValidation_ValidateModules_Internal
                                          ));
                        }

                        // The option test needs the object to have been found. A null option list
                        // skips the test, but an empty list leaves valid false, so the found
                        // module is then reported as invalid.
                        if ((machineObject != null) && (parameterDefinition.ParameterOptions != null))
                        {
                            var valid = false;
                            foreach (var parameterOption in parameterDefinition.ParameterOptions)
                            {
                                // Stops at the start of the next pass once an option has matched,
                                // so a later option cannot reset valid to false.
                                if (valid)
                                {
                                    break;
                                }

                                // Options that are not Uris, or that are neither capability nor
                                // description references, leave valid unchanged.
                                var moduleReference = parameterOption.Value as Uri;
                                if (moduleReference != null)
                                {
                                    var moduleReferenceObject = MachineObjectReference.FromAddress(moduleReference);

                                    if (moduleReferenceObject.IsCapabilityReference)
                                    {
                                        // A capability reference matches when the object's
                                        // description lists that capability.
                                        valid = machineObject.MachineObjectDescription.HasCapability(moduleReferenceObject.CapabilityName);
                                    }
                                    else if (moduleReferenceObject.IsDescriptionReference)
                                    {
                                        // A description reference matches only on an exact,
                                        // ordinal name equality with the object's description
                                        // name.
                                        valid = machineObject.MachineObjectDescription.Name == moduleReferenceObject.DescriptionName;
                                    }
                                }
                            }

                            // The invalid-module finding is reported once, after all options have
                            // been tried without a match.
                            if (!valid)
                            {
                                result.Report(new ValidationFinding
                                              (
                                                  ValidationFindingSeverity.Error,
                                                  parameterDefinition,
                                                  ControlsResources.ScriptValidation_ValidateModules_InvalidModule
                                              ));
                            }
                        }
                    }
                }
            }
        }
    }
}
