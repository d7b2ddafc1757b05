/*
 * Builds script parameter descriptions and checks assignment types while a parsed script is
 * analysed. CreateMachineObjectParameterDescription turns a formal parameter declaration into a
 * machine-object parameter. A single object type followed by a set becomes the list of types
 * allowed in that set; any other single type is accepted on its own.
 * AreAssignmentMembersCompatible asks OperationTypeChecker first and uses extra rules only when it
 * refuses. For object literals it uses ExtractTypes to turn the literal's allowed references into
 * type names. Unknown description types are reported to the supplied ErrorLogger, and the
 * description is still created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    public static class HelperMethods
    {
        /// <summary>
        /// Extension method that returns the description created under the given name. It starts as
        /// Mandatory with DisplayWarnings and uses the declaration's data type as its base type.
        /// </summary>
        internal static ScriptParameterDescription<MachineObjectReference> CreateMachineObjectParameterDescription(this FormalParameterDeclaration declaration, string name, ErrorLogger errorLogger)
        {
            var factory = new ScriptMachineObjectParameterFactory();
            factory.BaseType = declaration.DataType;
            factory.Attributes = ParameterAttributes.Mandatory | ParameterAttributes.DisplayWarnings;
            // Only a type denoter with exactly one entry is narrowed to specific references. With
            // any other count, the description carries just the base type and the starting
            // attributes.
            if (declaration.TypeDenoter.Denoter.List.Count == 1)
            {
                // An object type followed by a set limits the parameter to the types listed in the
                // set.
                if (Type.IsObjectType(declaration.TypeDenoter.Denoter.List[0].Token.String) && declaration.OptionalSet != null)
                {
                    var list = new List<MachineObjectReference>();
                    foreach (SetElement element in declaration.OptionalSet.Elements.List)
                    {
                        if (element.IsType)
                        {
                            object descriptionType = Type.ToDotNetType(element.Type.String);
                            if (descriptionType is CapabilityDescriptionData)
                            {
                                list.Add(MachineObjectReference.FromCapability(((CapabilityDescriptionData)descriptionType).Name));
                            }
                            else if (descriptionType is MachineObjectDescriptionData)
                            {
                                list.Add(MachineObjectReference.FromDescription(((MachineObjectDescriptionData)descriptionType).Name));
                            }
                            else
                            {
                                errorLogger.AddInternalError("Script parameter cannot be created, unknown descriptionType ");
                            }
                        }
                        else
                        {
                            // A set element that is not a type clears Mandatory. For example, a
                            // set with two types and one other element gives two accepted
                            // references and a parameter that is not mandatory.
                            factory.Attributes &= ~ParameterAttributes.Mandatory;
                        }
                    }
                    // All collected references are accepted at once. Unknown types were logged and
                    // skipped, so the array can be empty.
                    factory.Accept(list.ToArray());
                }
                else
                {
                    // Without a set, the single type token decides the one accepted reference.
                    object descriptionType = Type.ToDotNetType(declaration.TypeDenoter.Denoter.List[0].Token.String);
                    if (descriptionType is CapabilityDescriptionData)
                    {
                        factory.Accept(MachineObjectReference.FromCapability(((CapabilityDescriptionData)descriptionType).Name));
                    }
                    else if (descriptionType is MachineObjectDescriptionData)
                    {
                        factory.Accept(MachineObjectReference.FromDescription(((MachineObjectDescriptionData)descriptionType).Name));
                    }
                    else
                    {
                        errorLogger.AddInternalError("Script parameter cannot be created, unknown descriptionType ");
                    }
                }
            }

            // Reached even after an internal error was logged, so a description is still returned.
            return factory.Create(name);
        }

        /// <summary>
        /// Returns true as soon as OperationTypeChecker accepts the pair. Otherwise only object
        /// literals and qualified identifiers get a second check, and every other kind of
        /// expression is rejected.
        /// </summary>
        internal static bool AreAssignmentMembersCompatible(Assignment assignment)
        {
            string declarationType = assignment.Variable.Declaration.TypeDenoter.DataType;
            string expressionType = assignment.Expression.DataType;
            if (!OperationTypeChecker.IsAssignCompatible(declarationType, expressionType))
            {
                if (assignment.Expression is ObjectLiteralExpression)
                {
                    if (((ObjectLiteralExpression)assignment.Expression).ObjectParameterDescription == null)
                    {
                        return false;
                    }

                    // Only the first extracted type is compared. An empty list gives null, which
                    // never equals a non-null declared type.
                    string expressionParameterType = ExtractTypes(((ObjectLiteralExpression)assignment.Expression).ObjectParameterDescription.EnumValues.EnumValues).FirstOrDefault();
                    if (declarationType != expressionParameterType)
                    {
                        return false;
                    }
                }
                else if (assignment.Expression is QualifiedIdentifierExpression)
                {
                    // Passes if either side is "Polymorphic", if both type names match, or if a
                    // "Set" value is assigned to an "Integer" variable. For example, "Set" into
                    // "Integer" is true, while "Integer" into "Set" is false.
                    if (expressionType == "Polymorphic" || declarationType == "Polymorphic" || expressionType == declarationType ||
                        (expressionType == "Set" && declarationType == "Integer"))
                    {
                        return true;
                    }

                    return false;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Null entries are skipped. Capability references give their capability name, and every
        /// other reference gives the script object type denoter of its description name.
        /// </summary>
        public static IEnumerable<string> ExtractTypes(IEnumerable<object> list)
        {
            var tmp = new List<string>();
            foreach (object item in list)
            {
                if (item != null)
                {
                    // Each non-null item must be a MachineObjectReference; any other object makes
                    // this cast throw InvalidCastException.
                    var value = (MachineObjectReference)item;
                    if (value.IsCapabilityReference)
                    {
                        tmp.Add(value.CapabilityName);
                    }
                    else
                    {
                        tmp.Add(Type.GetScriptObjectTypeDenoter(value.DescriptionName));
                    }
                }
            }

            return tmp;
        }
    }
}
