/*
 * Names the script language's data types as string constants and answers questions about them:
 * which family a type belongs to, its base unit, which type a unit symbol implies, and whether
 * machine object and capability types are compatible. Object checks consult the static
 * MachineAccess, which must be set before they run. A machine object type named X is looked up as
 * X plus the Description suffix, while capability types are looked up by their bare name. The
 * ToDataType overloads map declarations, parameter descriptions and .NET types onto these names,
 * giving Error for anything unmatched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {

    internal class Type {

        /// <summary>
        /// Placeholder type given to nodes before their real type is assigned.
        /// </summary>
        public const string Dummy = "Dummy";

        public const string Integer = "Integer";
        public const string Float = "Float";
        public const string Percentage = "Percentage";
        public const string Boolean = "Boolean";
        public const string String = "String";
        public const string Enumeration = "Enumeration";
        public const string Set = "Set";

        public const string Position = "Position";
        public const string Vector = "Vector";
        public const string Time = "Time";
        public const string Length = "Length";
        public const string Speed = "Speed";
        public const string Volume = "Volume";
        public const string Flow = "Flow";
        public const string Mass = "Mass";
        public const string Temperature = "Temperature";
        public const string DeltaTemperature = "DeltaTemperature";
        public const string Frequency = "Frequency";
        public const string AngularSpeed = "AngularSpeed";
        public const string Area = "Area";
        public const string Force = "Force";
        public const string Torque = "Torque";
        public const string Power = "Power";
        public const string Pressure = "Pressure";
        public const string Current = "Current";
        public const string Angle = "Angle";

        /// <summary>
        /// The value carries the interface prefix I; IsValidMachineObject looks for it among a
        /// capability's inherited capabilities.
        /// </summary>
        public const string MachineObject = "IMachineObject";

        public const string Void = "Void";
        public const string None = "None";
        public const string DataType = "DataType";
        public const string ConfigurationDependent = "ConfigurationDependent";
        public const string Object = "Object";
        public const string Polymorphic = "Polymorphic";
        public const string VectorMemberX = "X";
        public const string VectorMemberY = "Y";
        public const string VectorMemberZ = "Z";
        public const string Error = "Error";
        public const string Unresolvable = "Unresolvable";
        public const string VariableValue = "VariableValue";
        public const string Unsupported = "Unsupported";
        public const string Unknown = "Unknown";

        /// <summary>
        /// These lists back the family checks. Percentage is in QuantityTypes but not in
        /// SimpleTypes, and IsNumericType also counts it, so one name can fall into two families.
        /// </summary>
        private static readonly List<String> SimpleTypes = new List<string>() { Integer, Float, Boolean, String, Enumeration };
        private static readonly List<string> QuantityTypes = new List<string>() { Time, Length, Speed, Volume, Flow, Mass, Temperature, DeltaTemperature, Frequency, AngularSpeed, Area, Force, Torque, Power, Pressure, Current, Angle, Percentage };
        private static readonly List<string> VectorMembers = new List<string>() { VectorMemberX, VectorMemberY, VectorMemberZ };
        private static readonly Logger logger = LogManager.GetLogger(typeof(Type).FullName);
        private const string descriptionSuffix = "Description";
        private const string interface_prefix = "I";

        /// <summary>
        /// Only the setter is public, so callers inject the machine layer and only this class reads
        /// it. Until it is set, any object lookup throws a NullReferenceException.
        /// </summary>
        public static IMachineLayerAccess MachineAccess { private get; set; }

        /// <summary>
        /// Only Integer, Float and Percentage count as numeric; quantity types such as Length do
        /// not.
        /// </summary>
        public static bool IsNumericType(string candidate) {
            return candidate == Integer
                || candidate == Float
                || candidate == Percentage;
        }

        public static bool IsSimpleType(string candidate) {
            return SimpleTypes.Contains(candidate);
        }

        public static bool IsQuantityType(string candidate) {
            return QuantityTypes.Contains(candidate);
        }

        public static bool IsVectorType(string candidate) {
            return candidate == Vector;
        }

        public static bool IsVectorMember(string candidate) {
            return VectorMembers.Contains(candidate);
        }

        /// <summary>
        /// True for a capability name, for a name whose Description form has a machine object
        /// description, or for Object and Polymorphic. The machine lookups run first, so even
        /// Object needs MachineAccess set.
        /// </summary>
        public static bool IsObjectType(string candidate) {
            return MachineAccess.GetCapabilityDescription(candidate) != null
                || MachineAccess.GetMachineObjectDescription(candidate + descriptionSuffix) != null
                || candidate == Object
                || candidate == Polymorphic;
        }

        public static bool IsUnknownType(string candidate) {
            return candidate == Unknown;
        }

        /// <summary>
        /// Runs the same tests as ToDataType(string); the checks short-circuit, so simple and
        /// quantity names never reach the machine layer.
        /// </summary>
        public static bool IsValidType(string candidate) {
            return IsSimpleType(candidate)
                || IsQuantityType(candidate)
                || IsVectorType(candidate)
                || IsObjectType(candidate);
        }

        /// <summary>
        /// Maps a quantity type to its base unit by passing the symbols to UnitPool.GetSIUnit as
        /// written, so Volume uses mL and Flow uses mL/s. Any other name, including Integer or
        /// Vector, throws NotImplementedException.
        /// </summary>
        public static Unit GetSIUnit(string type) {
            switch (type) {
                case Time:
                    return UnitPool.GetSIUnit("s");
                case Length:
                    return UnitPool.GetSIUnit("m");
                case Speed:
                    return UnitPool.GetSIUnit("m/s");
                case Volume:
                    return UnitPool.GetSIUnit("mL");
                case Flow:
                    return UnitPool.GetSIUnit("mL/s");
                case Mass:
                    return UnitPool.GetSIUnit("kg");
                case Temperature:
                    return UnitPool.GetSIUnit("K");
                case DeltaTemperature:
                    return UnitPool.GetSIUnit("dK");
                case Frequency:
                    return UnitPool.GetSIUnit("Hz");
                case AngularSpeed:
                    return UnitPool.GetSIUnit("rad/s");
                case Area:
                    return UnitPool.GetSIUnit("m2");
                case Force:
                    return UnitPool.GetSIUnit("N");
                case Torque:
                    return UnitPool.GetSIUnit("Nm");
                case Power:
                    return UnitPool.GetSIUnit("W");
                case Pressure:
                    return UnitPool.GetSIUnit("Pa");
                case Current:
                    return UnitPool.GetSIUnit("A");
                case Angle:
                    return UnitPool.GetSIUnit("rad");
                case Percentage:
                    return UnitPool.GetSIUnit("%");
                default:
                    throw new NotImplementedException("Unit family not supported");
            }
        }

        /// <summary>
        /// Maps a unit symbol to its quantity type by exact, case-sensitive match, so mm/min gives
        /// Speed and d°C gives DeltaTemperature. Micro units accept both the µ and the u spelling.
        /// An unlisted symbol throws NotImplementedException rather than returning Error.
        /// </summary>
        public static string GetQuantityDataType(string c) {
            if (c == "ms" || c == "s" || c == "min" || c == "h") { return Time; }
            if (c == "µm" || c == "um" || c == "mm" || c == "cm" || c == "m") { return Length; }
            if (c == "mm/s" || c == "m/s" || c == "mm/min" || c == "m/min") { return Speed; }
            if (c == "nL" || c == "µL" || c == "uL" || c == "mL") { return Volume; }
            if (c == "nL/s" || c == "µL/s" || c == "uL/s" || c == "mL/s" || c == "nL/min" || c == "µL/min" || c == "uL/min" || c == "mL/min") { return Flow; }
            if (c == "ng" || c == "µg" || c == "ug" || c == "mg" || c == "g" || c == "kg") { return Mass; }
            if (c == "°C" || c == "°F" || c == "K") { return Temperature; }
            if (c == "d°C" || c == "d°F" || c == "dK") { return DeltaTemperature; }
            if (c == "Hz" || c == "kHz" || c == "1/s" || c == "rps" || c == "1/min" || c == "rpm") { return Frequency; }
            if (c == "rad/s" || c == "°/s") { return AngularSpeed; }
            if (c == "mm²" || c == "mm2" || c == "m2") { return Area; }
            if (c == "N") { return Force; }
            // J is grouped with Torque here; there is no separate energy type.
            if (c == "Nmm" || c == "Nm" || c == "J") { return Torque; }
            if (c == "mW" || c == "W") { return Power; }
            if (c == "Pa" || c == "hPa" || c == "kPa" || c == "MPa" || c == "mbar" || c == "bar" || c == "psi") { return Pressure; }
            if (c == "mA" || c == "A") { return Current; }
            if (c == "rad" || c == "°") { return Angle; }
            if (c == "" || c == "%") { return Percentage; }
            throw new NotImplementedException(String.Format("Unit family not supported: '{0}'", c));
        }

        /// <summary>
        /// Uses the quantity's own unit symbol, so it throws for the same symbols as the string
        /// overload.
        /// </summary>
        public static string GetQuantityDataType(Quantity quantity) {
            return GetQuantityDataType(quantity.Unit.UnitSymbol);
        }

        /// <summary>
        /// Strips a trailing Description, so ValveDescription becomes Valve. A name that contains
        /// Description only elsewhere, or is shorter than the suffix, is returned unchanged.
        /// </summary>
        public static string GetScriptObjectTypeDenoter(string description) {
            if (description.Contains(descriptionSuffix) && description.Substring(description.Length - descriptionSuffix.Length) == descriptionSuffix) {
                return description.Substring(0, description.Length - descriptionSuffix.Length);
            }
            return description;
        }

        /// <summary>
        /// Tells whether a value of sourceType may be used where targetType is expected. Error on
        /// either side, or a source that is not an object type, fails; equal names and a
        /// Polymorphic source pass. For a machine object source, the target must be one of its
        /// capabilities. If only the target is a machine object, it must list the source as a
        /// capability.
        /// </summary>
        public static bool IsObjectTypeCompatible(string targetType, string sourceType) {
            if (targetType == Error || sourceType == Error || !IsObjectType(sourceType)) {
                return false;
            }
            if (targetType == sourceType) {
                return true;
            }
            if (sourceType == Polymorphic) {
                return true;
            }
            if (MachineAccess.GetMachineObjectDescription(sourceType + descriptionSuffix) != null) {
                if (MachineAccess.GetMachineObjectDescription(targetType + descriptionSuffix) != null) {
                    // Different names always reach this point, because of the equality test above,
                    // so two distinct machine objects give false here.
                    return targetType == sourceType;
                }
                // For example, a source Valve that has a ValveDescription and a capability target
                // give true only if that description lists the capability.
                return MachineAccess.GetMachineObjectDescription(sourceType + descriptionSuffix).HasCapability(targetType);
            }
            if (MachineAccess.GetMachineObjectDescription(targetType + descriptionSuffix) != null) {
                return MachineAccess.GetMachineObjectDescription(targetType + descriptionSuffix).HasCapability(sourceType);
            }
            // Both sides are capabilities at this point, so the source must inherit from the
            // target; a source without a capability description is not compatible.
            var sourceCapability = MachineAccess.GetCapabilityDescription(sourceType);
            return sourceCapability != null && sourceCapability.InheritsFrom(targetType);
        }
        /// <summary>
        /// Accepts a class or interface name, turns it into the interface form and checks that this
        /// capability inherits MachineObject. Any failure, including an unknown name, yields false.
        /// </summary>
        public static bool IsValidMachineObject(string objectType)
        {
            // Valve becomes IValve, while a name that already starts with I, such as Item, is used
            // as is.
            string classObjectType = GetInterface(objectType);
            var capabilityDescription = MachineAccess.GetCapabilityDescription(classObjectType);
            if (capabilityDescription != null)
            {
                if(capabilityDescription.InheritedCapabilities.Contains(MachineObject))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Null or empty input is logged twice, once inside IsInterfaceType and once here, and
        /// returns an empty string.
        /// </summary>
        private static string GetInterface(string classObject)
        {
            if(IsInterfaceType(classObject))
            {
                return classObject;
            }
            else if(String.IsNullOrEmpty(classObject))
            {
                logger.Error("Class Object is null or empty");
                return String.Empty;
            }
            else
            {
                classObject = interface_prefix + classObject;
            }
            return classObject;
        }
        private static bool IsInterfaceType(string objectType)
        {
            if (string.IsNullOrEmpty(objectType))
            {
                logger.Error("Object is null or empty");
                return false;
            }
            if (objectType.StartsWith(interface_prefix))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike IsObjectTypeCompatible, objectType is looked up as given, so it is expected in
        /// its Description form, while candidateType gets the suffix added. For example, objectType
        /// ValveDescription and candidate Valve match through the suffix comparison. The final step
        /// asks whether the candidate capability inherits from objectType.
        /// </summary>
        public static bool IsObjectOfACertainType(string objectType, string candidateType) {
            if (objectType == Error || candidateType == Error) {
                return false;
            }
            if (objectType == candidateType) {
                return true;
            }
            if (MachineAccess.GetMachineObjectDescription(objectType) != null) {
                if (MachineAccess.GetMachineObjectDescription(candidateType + descriptionSuffix) != null) {
                    return candidateType + descriptionSuffix == objectType;
                }
                return MachineAccess.GetMachineObjectDescription(objectType).HasCapability(candidateType);
            }
            if (MachineAccess.GetMachineObjectDescription(candidateType + descriptionSuffix) != null) {
                return MachineAccess.GetMachineObjectDescription(candidateType + descriptionSuffix).HasCapability(objectType);
            }
            return MachineAccess.GetCapabilityDescription(candidateType).InheritsFrom(objectType);
        }

        /// <summary>
        /// Returns the capability description if one exists, else the machine object description
        /// for the name plus Description, else null.
        /// </summary>
        public static object ToDotNetType(string identifier) {
            object type = MachineAccess.GetCapabilityDescription(identifier);
            if (type == null) {
                type = MachineAccess.GetMachineObjectDescription(identifier + descriptionSuffix);
            }
            return type;
        }

        public static string ToDotNetTypeName(string identifier) {
            if (MachineAccess.GetCapabilityDescription(identifier) != null) {
                return identifier;
            }
            string result = identifier + descriptionSuffix;
            if (MachineAccess.GetMachineObjectDescription(result) != null) {
                return result;
            }
            return identifier;
        }

        /// <summary>
        /// Returns the name unchanged if IsValidType would accept it, and Error otherwise.
        /// </summary>
        public static string ToDataType(string candidate) {
            if (IsSimpleType(candidate) || IsQuantityType(candidate) || IsVectorType(candidate) || IsObjectType(candidate)) {
                return candidate;
            }
            return Error;
        }

        /// <summary>
        /// A procedure maps to the text of its declared return type, or to Void when it has none. A
        /// storage location maps to its stored DataType, and anything else maps to Error.
        /// </summary>
        public static string ToDataType(Declaration declaration) {
            if (declaration is ProcedureDeclaration) {
                ProcedureDeclaration procedureDeclaration = (ProcedureDeclaration)declaration;
                if (procedureDeclaration.Heading.FormalParameterSection.OptionalReturnType == null) {
                    return Void;
                }
                return procedureDeclaration.Heading.FormalParameterSection.OptionalReturnType.Denoter.ToString();
            }
            if (declaration is StorageLocationDeclaration) {
                return ((StorageLocationDeclaration)declaration).DataType;
            }

            return Error;
        }

        /// <summary>
        /// Order matters: the enumeration test runs first, so an enumerated int or string becomes
        /// Set, but an enumerated MachineObjectReference falls through to Polymorphic.
        /// </summary>
        public static string ToDataType(IParameterDescription description) {
            if (description.IsEnumeration && !description.ValueType.Equals(typeof(MachineObjectReference))) {
                return Set;
            }
            if (description.ValueType.Equals(typeof(int))) {
                return Integer;
            }
            if (description.ValueType.Equals(typeof(double))) {
                // A double with unit % is typed Float, not Percentage. Other units go through
                // their SI symbol, which must appear in GetQuantityDataType's table or the call
                // throws.
                if (description.HasUnit) {
                    if (description.Unit.UnitSymbol == "%") {
                        return Float;
                    }
                    return GetQuantityDataType(description.Unit.SIUnitSymbol);
                }
                return Float;
            }
            if (description.ValueType.Equals(typeof(bool))) {
                return Boolean;
            }
            if (description.ValueType.Equals(typeof(string))) {
                return String;
            }
            if (description.ValueType.Equals(typeof(Vector))) {
                return Vector;
            }
            if (description.ValueType.Equals(typeof(MachineObjectReference))) {
                return Polymorphic;
            }
            return Error;
        }

        /// <summary>
        /// Same mapping as the parameter overload but without the enumeration and unit checks, so
        /// every double becomes Float.
        /// </summary>
        public static string ToDataType(System.Type type) {
            if (type.Equals(typeof(int))) {
                return Integer;
            }
            if (type.Equals(typeof(double))) {
                return Float;
            }
            if (type.Equals(typeof(bool))) {
                return Boolean;
            }
            if (type.Equals(typeof(string))) {
                return String;
            }
            if (type.Equals(typeof(Vector))) {
                return Vector;
            }
            if (type.Equals(typeof(MachineObjectReference))) {
                return Polymorphic;
            }
            return Error;
        }
    }
}
