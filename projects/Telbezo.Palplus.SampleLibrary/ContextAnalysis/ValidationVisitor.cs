/*
 * Checks a parsed script tree for errors before it runs, and records what execution needs. One
 * visitor walks programs, modules, procedures, declarations, statements and expressions. It
 * resolves names through a scoped identification table and sets each node's DataType string. It
 * folds constant values and reports errors and warnings to the environment's error logger. The
 * DataType "Error" marks a node that already failed, so parents skip it without further messages.
 * On the way it builds parameter descriptions for formal parameters and variables, registers them
 * in the environment, and resolves machine objects and activities through the machine access. The
 * overlap built-ins Allocate, Release, WaitOverlap and SetBusy update one shared counter object,
 * which VisitProgram and VisitModule read to decide whether the script can overlap. The
 * constructor must run before any visit; Complete then checks the scheduler declarations collected
 * during the walk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Visitors;

using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    /// <summary>
    /// This visitor visits all nodes defined in the AST and checks them for errors.
    /// After the visitor, the AST is guaranteed to faultless and there will be no compile error or runtime errors (except
    /// special cases like a Dispenser or Pipette are missing).
    /// The visitor also fills some information needed for runtime.
    /// All errors and warnings are collected in the ErrorLogger.
    /// </summary>
    internal sealed class ValidationVisitor : IVisitor
    {
        /// <summary>
        /// escapedSpaceCharacter is the string for a space character used in ObjectNames in the script.
        /// </summary>
        private const string EscapedSpaceCharacter = "%20";

        /// <summary>
        /// Smallest valid index of an indexable machine object.
        /// </summary>
        private const int MinArrayIndex = 1;

        /// <summary>
        /// Largest valid index of an indexable machine object.
        /// </summary>
        private const int MaxArrayIndex = 10000;

        /// <summary>
        /// Context information for overlap implementation check.
        /// </summary>
        private OverlapContextInformation overlapInformation;

        /// <summary>
        /// The visitor environment.
        /// </summary>
        private readonly VisitorEnvironment environment;

        /// <summary>
        /// Possible catchable exceptions 
        /// </summary>
        private readonly string[] catchableExceptions =
        {
            "DivideByZeroException",
            "OverflowException",
            "PalInvalidOperationException",
            "PalOperationFailedException",
            "PalActivityRuntimeError",
            "PalAbortActivityException"
        };

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="environment">The visitor environment.</param>
        public ValidationVisitor(VisitorEnvironment environment)
        {
            // The environment is the shared state for the whole walk: identification table, error
            // logger, machine access, parameter store and scheduler declarations all come from it.
            this.environment = environment;
            // The instance registers itself on the environment before Initialize runs, so the
            // environment refers to the visitor that is about to fill it.
            this.environment.Visitor = this;
            // Initialize runs here so that every built-in, capability and machine-object type name
            // is in the table before any identifier expression is resolved.
            this.Initialize();
        }

        /// <summary>
        /// Initializes the validation visitor; sets up type declarations for data types, which are stored in the
        /// identification table.
        /// </summary>
        private void Initialize()
        {
            // Enter basic types
            this.environment.IdentificationTable.TryEnter("Integer", new TypeDeclaration("Integer"));
            // Each scalar name is entered as a TypeDeclaration. An identifier expression that
            // names one, as the right side of an Is test, then gets the pseudo type "DataType"
            // rather than a value type.
            this.environment.IdentificationTable.TryEnter("Float", new TypeDeclaration("Float"));
            this.environment.IdentificationTable.TryEnter("Boolean", new TypeDeclaration("Boolean"));
            this.environment.IdentificationTable.TryEnter("String", new TypeDeclaration("String"));
            
            // Enter capability denoter
            foreach (ICapabilityDescriptionData capabilityDescriptionData in this.environment.MachineAccess.GetCapabilityDescriptions())
            {
                // Capability names from the machine are entered unchanged as type names, so
                // scripts can declare or test against a capability directly.
                this.environment.IdentificationTable.TryEnter(capabilityDescriptionData.Name, new TypeDeclaration(capabilityDescriptionData.Name));
            }

            // Enter machine object denoter
            foreach (IMachineObjectDescriptionData machineObjectDescriptionData in this.environment.MachineAccess.GetMachineObjectDescriptions())
            {
                // Machine object descriptions are entered under the script type denoter that Type
                // derives from the description name, not under the raw description name. Other
                // checks in this class compare against that derived denoter.
                string typeName = Type.GetScriptObjectTypeDenoter(machineObjectDescriptionData.Name);
                this.environment.IdentificationTable.TryEnter(typeName, new TypeDeclaration(typeName));
            }
            
            // The overlap counters start at zero. Allocate, Release, WaitOverlap and SetBusy
            // visits change them, and VisitProgram and VisitModule read the totals once the tree
            // is done.
            this.overlapInformation = new OverlapContextInformation();
            Type.MachineAccess = this.environment.MachineAccess;
        }

        /// <summary>
        /// Visits the <see cref="Program"/> node.
        /// Opens attribute scope, visits all child nodes, and closes the scope.
        /// Propagates the scriptvariables to the VisitorEnvironment.
        /// </summary>
        public object VisitProgram(Program program, object argument)
        {
            // The program name is entered in the enclosing scope before its own scope opens. A
            // call naming the program therefore resolves to the Program declaration and is
            // rejected in VisitCall instead of reported as unknown.
            this.environment.IdentificationTable.TryEnter(program.Heading.Identifier.Token.String, program);
            // The scope is named after the program. GetQualifiedName prefixes declarations with
            // the scope chain, so the program's parameters and variables get names qualified by
            // it.
            this.environment.IdentificationTable.OpenScope(program.Heading.Identifier.Token.String);

            // The heading comes first, so its formal parameters are declared and described before
            // the declaration section or the body refers to them.
            program.Heading.Visit(this, null);

            if (program.OptionalDeclarationSection != null)
            {
                // Declarations are visited before statements because statement checks resolve
                // names by table lookup at visit time; a name declared later would not be found.
                program.OptionalDeclarationSection.Visit(this, null);
            }

            program.StatementBody.Visit(this, null);
            // The program goes through the same return-statement rules as a procedure: without a
            // return type, any return statement in its top-level or if-nested statements is
            // reported.
            this.CheckReturnStatement(program);

            // The scope closes only after CheckReturnStatement, which visits the return type
            // denoter while the program scope is still current.
            this.environment.IdentificationTable.CloseScope();

            // Overlappability is judged on counters summed over the whole program, including
            // built-in calls inside its procedures.
            this.environment.IsOverlappable = DetermineOverlapping(this.overlapInformation);
            // AllocationDepth rises on each Allocate and falls on each Release. For example, two
            // Allocate calls and one Release leave depth 1, which is reported here as a missing
            // Release over the whole program's bounds.
            if (this.overlapInformation.AllocationDepth != 0)
            {
                this.environment.ErrorLogger.AddOverlapMissingReleaseCall(program.Bounds);
            }

            return null;
        }

        /// <summary>
        /// Runs after the walk. A scheduler declaration that has neither a value nor a parameter
        /// name to take its value from at run time aborts with PalSchedulerException; it is not
        /// logged as a script error.
        /// </summary>
        public void Complete()
        {
            foreach (ISchedulerDeclaration declaration in this.environment.SchedulerDeclarations)
            {
                // A null value is still accepted when ParameterName is set, because CallProcedure
                // updates such entries with the value of the matching argument.
                if (declaration.Value == null && string.IsNullOrEmpty(declaration.ParameterName))
                {
                    throw new PalSchedulerException(string.Format("Scheduler declaration '{0}': value not set.", declaration.Name));
                }
            }
        }

        /// <summary>
        /// Visits the <see cref="Module"/> node.
        /// Opens attribute scope, visits all child nodes, and closes the scope.
        /// Propagates the scriptvariables to the VisitorEnvironment.
        /// </summary>
        public object VisitModule(Module module, object argument)
        {
            // The module scope is named after the module identifier, so every procedure's
            // qualified names start with it.
            this.environment.IdentificationTable.OpenScope(module.Identifier.Token.String);

            // All procedures are validated first; each one enters its own name and opens its own
            // nested scope.
            module.ProcedureDeclarationList.Visit(this, null);

            // Early return if there are any errors; otherwise we will encounter an exception later.
            if (this.environment.ErrorLogger.ErrorCount > 0)
            {
                // This return also comes before CloseScope and before the overlap flag below is
                // updated.
                return null;
            }
            
            if (module.ProcedureDeclarationList.List.Count > 0)
            {
                // The last declared procedure is taken as the module's entry point. Its formal
                // parameters become the module parameters, and they are created with
                // withQualifiedName false, so each description is named by the plain parameter
                // name.
                ProcedureDeclaration procedureDeclaration = module.ProcedureDeclarationList.List.Last();
                foreach (FormalParameterDeclaration item in procedureDeclaration.Heading.FormalParameterSection.FormalParameters.List)
                {
                    // Check if type is supported and create a new ParameterDescription in the VisitorEnvironment
                    if (item.DataType == "Integer")
                    {
                        // Integer parameters become int descriptions; range, set and default
                        // values are converted into int by CreateFormalParameterDescription.
                        ScriptParameterDescription<int> parameter = this.CreateFormalParameterDescription<int>(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else if (item.DataType == "Float")
                    {
                        ScriptParameterDescription<double> parameter = this.CreateFormalParameterDescription<double>(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else if (item.DataType == "Boolean")
                    {
                        ScriptParameterDescription<bool> parameter = this.CreateFormalParameterDescription<bool>(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else if (item.DataType == "String")
                    {
                        ScriptParameterDescription<string> parameter = this.CreateFormalParameterDescription<string>(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else if (item.DataType == "Set")
                    {
                        // A Set-typed parameter is stored as an int description, the same way
                        // CreateFormalParameterInEnvironment stores it.
                        ScriptParameterDescription<int> parameter = this.CreateFormalParameterDescription<int>(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else if (Type.IsQuantityType(item.DataType))
                    {
                        // Quantity parameters are stored as doubles.
                        // CreateFormalParameterDescription sets their unit family to the type name
                        // and their unit to the SI unit of that type.
                        ScriptParameterDescription<double> parameter = this.CreateFormalParameterDescription<double>(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else if (Type.IsVectorType(item.DataType))
                    {
                        ScriptParameterDescription<Vector> parameter = this.CreateFormalParameterDescription<Vector>(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else if (Type.IsObjectType(item.DataType))
                    {
                        // Object-typed parameters get descriptions whose accepted references come
                        // from the type denoter or from its type set.
                        ScriptParameterDescription<MachineObjectReference> parameter = CreateMachineObjectParameterDescription(item, false);
                        this.environment.ModuleEntryProcedure.Add(parameter);
                    }
                    else
                    {
                        // A type with no mapping is reported at the entry procedure's type denoter
                        // bounds, and the loop goes on with the next parameter.
                        this.environment.ErrorLogger.AddNotImplementedError(procedureDeclaration.TypeDenoter.Bounds, "Type not supported");
                    }
                }
            }

            this.environment.IdentificationTable.CloseScope();
            // Unlike VisitProgram, the module performs no missing-Release check on AllocationDepth
            // here.
            this.environment.IsOverlappable = DetermineOverlapping(this.overlapInformation);
            return null;
        }

        /// <summary>
        /// Visits the <see cref="Heading"/> node.
        /// </summary>
        public object VisitHeading(Heading heading, object argument)
        {
            heading.Identifier.Visit(this, null);
            // The caller has already opened the procedure's or program's scope, so the formal
            // parameters are declared inside it.
            heading.FormalParameterSection.Visit(this, null);

            return null;
        }

        /// <summary>
        /// Visits the <see cref="ProcedureDeclarationSection"/> node, visiting all procedure declarations.
        /// </summary>
        public object VisitProcedureDeclarationSection(ProcedureDeclarationSection declaration, object argument)
        {
            // Procedures are entered into the table in source order. A body can call itself or
            // procedures declared before it, but not a procedure declared later, since that name
            // is not yet in the table when the call is resolved.
            foreach (ProcedureDeclaration procedure in declaration.ProcedureDeclarationList.List)
            {
                procedure.Visit(this, null);
            }

            return null;
        }

        public object VisitProcedureDeclaration(ProcedureDeclaration procedure, object argument)
        {
            // A procedure name that starts with a lower-case letter draws only a warning;
            // validation continues.
            if (Char.IsLower(procedure.Heading.Identifier.Token.String[0]))
            {
                this.environment.ErrorLogger.AddPascalCaseWarning(procedure.Heading.Identifier.Bounds, procedure.Heading.Identifier.Token.String);
            }

            // The name is entered in the enclosing scope before the procedure's own scope opens,
            // so recursive calls in the body resolve. A duplicate name stops here without its body
            // being checked.
            if (this.environment.IdentificationTable.TryEnter(procedure.Heading.Identifier.Token.String, procedure) == false)
            {
                this.environment.ErrorLogger.AddAlreadyDeclaredError(procedure.Heading.Identifier.Bounds, procedure.Heading.Identifier.Token.String);
                return null;
            }

            // The procedure scope becomes part of every qualified name created inside it, e.g. its
            // parameters and local variables.
            this.environment.IdentificationTable.OpenScope(procedure.Heading.Identifier.Token.String);
            procedure.Heading.Visit(this, null);

            // Aassert not using vector within procedures
            if (procedure.Heading.FormalParameterSection.FormalParameters.List.Any(p => p.DataType == "Vector") 
                || ((procedure.Heading.FormalParameterSection.OptionalReturnType != null)
                && procedure.Heading.FormalParameterSection.OptionalReturnType.DataType == "Vector"))
            {
                // This return also skips the declaration section, the body and the CloseScope call
                // below.
                this.environment.ErrorLogger.AddTypeNotSupportedInProcedureDeclarationError(procedure.Heading.Bounds, "Vector");
                return null;
            }

            if (procedure.OptionalDeclarationSection != null)
            {
                procedure.OptionalDeclarationSection.Visit(this, null);
            }

            procedure.StatementBody.Visit(this, null);
            // Return-statement rules are checked after the body so that every return expression
            // already has its DataType.
            this.CheckReturnStatement(procedure);

            // Only the procedure's top-level statements are examined here, using the
            // GlobalVariables each statement collected while it was visited.
            foreach (Statement statement in procedure.StatementBody.Statements.List)
            {
                // For every global a statement reads that is unassigned at this point, all of that
                // statement's globals are appended to the procedure's list. CallProcedure then
                // reports, at each call site, any of them still unassigned. For example, a
                // statement reading g1 (unassigned) and g2 (assigned) adds both names.
                foreach (string globalVariable in statement.GlobalVariables)
                {
                    // The cast holds because VisitIdentifierExpression adds a name to
                    // GlobalVariables only when its declaration is a VariableDeclaration.
                    VariableDeclaration tempVariable = (VariableDeclaration)this.environment.IdentificationTable.Retrieve(globalVariable);
                    if (tempVariable.IsAssigned == false)
                    {
                        procedure.GlobalVariables.AddRange(statement.GlobalVariables);
                    }
                }
            }

            this.environment.IdentificationTable.CloseScope();

            return null;
        }

        public object VisitFormalParameterSection(FormalParameterSection parameterSection, object argument)
        {
            // For a function procedure the return type denoter is visited here so it has a
            // DataType; CheckReturnStatement visits it again before comparing it with the return
            // expression.
            if (parameterSection.IsFunctionProcedure)
            {
                parameterSection.OptionalReturnType.Visit(this, null);
            }

            foreach (FormalParameterDeclaration item in parameterSection.FormalParameters.List)
            {
                // Each parameter is declared in the current scope, one by one and in order, so a
                // duplicate is caught against earlier parameters.
                item.Visit(this, null);
            }

            return null;
        }

        public object VisitFormalParameterDeclaration(FormalParameterDeclaration declaration, object argument)
        {
            // Formal parameter names are expected in camelCase; an upper-case first letter is a
            // warning only.
            if (Char.IsUpper(declaration.Name.Token.String[0]))
            {
                this.environment.ErrorLogger.AddCamelCaseWarning(declaration.Name.Bounds, declaration.Name.Token.String);
            }

            // VisitTypeDenoter logs an unknown type itself, so an "Error" type ends this
            // parameter's checks without a second message and before it is declared.
            declaration.TypeDenoter.Visit(this, null);
            if (declaration.TypeDenoter.DataType == "Error")
            {
                return null;
            }

            declaration.DataType = declaration.TypeDenoter.DataType;

            // A parameter whose name text equals its type text, e.g. "Integer Integer", is
            // rejected as a missing identifier and marked "Error".
            if (declaration.Name.String == declaration.TypeDenoter.String)
            {
                this.environment.ErrorLogger.AddIdentifierExpectedError(declaration.Name.Bounds);
                declaration.DataType = "Error";
                return null;
            }

            // The name is entered before its range, set and initializer are checked. A later
            // failure therefore leaves the name declared with DataType "Error", and references to
            // it do not add unresolved-symbol errors.
            if (this.environment.IdentificationTable.TryEnter(declaration.Name.Token.String, declaration) == false)
            {
                this.environment.ErrorLogger.AddAlreadyDeclaredError(declaration.Name.Bounds, declaration.Name.Token.String);
                return null;
            }

            if (declaration.OptionalRange != null)
            {
                Range range = declaration.OptionalRange;
                // Ranges are allowed only on numeric and quantity parameters; any other base type
                // marks the parameter "Error".
                if (declaration.IsNumericType() || declaration.IsQuantityType())
                {
                    range.Visit(this, null);
                    if (range.DataType == "Error")
                    {
                        declaration.DataType = "Error";
                        return null;
                    }
                }
                else
                {
                    this.environment.ErrorLogger.AddInvalidRangeBaseType(declaration.TypeDenoter.Bounds, declaration.TypeDenoter.String);
                    declaration.DataType = "Error";
                    return null;
                }

                // The range's own type, taken from its two bounds by VisitRange, must be
                // assignable to the parameter type. When IsAssignCompatible rejects it, only the
                // range is marked "Error"; the check further down then stops before a description
                // is created.
                if (OperationTypeChecker.IsAssignCompatible(declaration.DataType, range.DataType) == false)
                {
                    this.environment.ErrorLogger.AddInvalidSubtypeError(range.Bounds, range.DataType);
                    range.DataType = "Error";
                }
            }

            if (declaration.OptionalSet != null)
            {
                // CheckSet can replace declaration.DataType with "Error"; when it does, the
                // parameter ends here.
                this.CheckSet(declaration);
                if (declaration.DataType == "Error")
                {
                    return null;
                }
            }

            if (declaration.OptionalInitializer != null)
            {
                // Visiting the initializer fills its DataType, Value and IsConstantValue, which
                // the checks below use.
                declaration.OptionalInitializer.Visit(this, null);
                if (declaration.OptionalInitializer.DataType == "Error")
                {
                    // Set will check the types propery later, types need to be compatible at this point.
                    declaration.DataType = "Error";
                }

                // An enumeration default such as <fast> has no type to compare yet; it is matched
                // against the set's names later in CreateFormalParameterDescription. Initializers
                // already marked "Error" are skipped so they are not reported twice.
                if (declaration.OptionalInitializer.DataType != "Enumeration" &&
                    OperationTypeChecker.IsAssignCompatible(declaration.TypeDenoter.DataType, declaration.OptionalInitializer.DataType) == false &&
                    declaration.OptionalInitializer.DataType != "Error")
                {
                    this.environment.ErrorLogger.AddWrongTypeError(
                        declaration.OptionalInitializer.Bounds,
                        declaration.OptionalInitializer.DataType,
                        declaration.TypeDenoter.DataType);
                    declaration.DataType = "Error";
                    return null;
                }

                // check for default parameter value, not allowed for this script
                if (Type.IsObjectType(declaration.OptionalInitializer.DataType))
                {
                    // The default-value error is logged, but DataType is not set to "Error", so
                    // the parameter is still described and registered.
                    this.environment.ErrorLogger.AddDefaultValueError(declaration.OptionalInitializer.Bounds, declaration.TypeDenoter.DataType);
                }

                if (declaration.OptionalInitializer.IsConstantValue == false)
                {
                    // A default that did not fold to a constant is logged without marking the
                    // parameter, so registration still happens.
                    this.environment.ErrorLogger.AddInitializerNotConstantError(declaration.OptionalInitializer.Bounds);
                }

                // The range check needs a valid range and a folded default. For example, range
                // 1..10 with default 12 logs DefaultValueOutOfRange with bounds 1 and 10 and marks
                // the parameter "Error".
                if (declaration.OptionalRange != null && declaration.OptionalRange.DataType != "Error" &&
                    declaration.OptionalInitializer.Value != null && declaration.IsInitializerValueInRange() == false)
                {
                    this.environment.ErrorLogger.AddDefaultValueOutOfRangeError(
                        declaration.OptionalInitializer.Bounds,
                        declaration.OptionalInitializer.Value,
                        declaration.OptionalRange.LowValue,
                        declaration.OptionalRange.HighValue);
                    declaration.DataType = "Error";
                }

                // Set membership is checked through the declaration. The message shows the set
                // through SetToString, e.g. "{ 1 = <slow>, 2 = <fast> }".
                if (declaration.OptionalSet != null && declaration.OptionalInitializer != null && declaration.IsInitializerValueInSet() == false)
                {
                    this.environment.ErrorLogger.AddValueNotInSetError(
                        declaration.OptionalInitializer.Bounds,
                        declaration.OptionalInitializer.Value,
                        this.SetToString(declaration.OptionalSet.Elements.List));
                    declaration.DataType = "Error";
                }
            }

            // These three guards make sure no description is created or registered for a
            // parameter, range or initializer that failed.
            if (declaration.DataType == "Error")
            {
                return null;
            }

            if (declaration.OptionalRange != null && declaration.OptionalRange.DataType == "Error")
            {
                return null;
            }

            if (declaration.OptionalInitializer != null && declaration.OptionalInitializer.DataType == "Error")
            {
                return null;
            }

            // QualifiedName is stored before the description is built, because
            // CreateFormalParameterDescription copies declaration.QualifiedName into the factory.
            declaration.QualifiedName = this.GetQualifiedName(declaration);
            this.CreateFormalParameterInEnvironment(declaration);

            return null;
        }

        public object VisitListNode<TElement>(ListNode<TElement> list, object argument) where TElement : Node
        {
            // Each element is visited with a null argument; list nodes do no checks of their own.
            foreach (TElement element in list.List)
            {
                element.Visit(this, null);
            }

            return null;
        }

        public object VisitScriptSample(ScriptSample sample, object argument)
        {
            // Samples need no validation in this pass.
            return null;
        }

        public object VisitScriptMethod(ScriptMethod method, object argument)
        {
            return null;
        }

        public object VisitScriptCycle(ScriptCycle cycle, object argument)
        {
            // The cycle heading (its formal parameters) is visited before the body, so the body
            // can refer to them.
            cycle.Heading.Visit(this, null);
            cycle.CycleBody.Visit(this, null);

            return null;
        }

        public object VisitRange(Range range, object argument)
        {
            // Both bounds are visited first so each carries a DataType and, for literals or
            // constants, a folded Value.
            range.LeftBound.Visit(this, null);
            range.RightBound.Visit(this, null);

            // Must both be numeric or quantities
            if (range.LeftBound.IsNumeric() && range.RightBound.IsNumeric())
            {
                range.DataType = OperationTypeChecker.DetermineSuperSetType(range.LeftBound.DataType, range.RightBound.DataType);

                // The low bound must be strictly smaller: 1..5 is accepted, while 5..5 and 10..1
                // both log InvalidRangeBounds and mark the range "Error".
                if ((bool)OperationExecutor.Do(Operation.LessThan, range.LeftBound.Value, range.RightBound.Value) == true)
                {
                    range.LowValue = range.LeftBound.Value;
                    range.HighValue = range.RightBound.Value;
                }
                else
                {
                    this.environment.ErrorLogger.AddInvalidRangeBoundsError(range.Bounds, range.LeftBound.Value, range.RightBound.Value);
                    range.DataType = "Error";
                    return null;
                }
            }
            else if (range.LeftBound.IsQuantity() && range.RightBound.IsQuantity())
            {
                // With two quantity bounds, the range takes the right bound's quantity type, and
                // LessThan compares the two Quantity values.
                range.DataType = range.RightBound.DataType;

                if ((bool)OperationExecutor.Do(Operation.LessThan, (Quantity)range.LeftBound.Value, (Quantity)range.RightBound.Value) == true)
                {
                    range.LowValue = range.LeftBound.Value;
                    range.HighValue = range.RightBound.Value;
                }
                else
                {
                    this.environment.ErrorLogger.AddInvalidRangeBoundsError(range.Bounds, range.LeftBound.Value, range.RightBound.Value);
                    range.DataType = "Error";
                    return null;
                }
            }
            else
            {
                // Mixed bounds, e.g. a number with a quantity, or any non-numeric bound, log
                // RangeBoundType with both types.
                this.environment.ErrorLogger.AddRangeBoundTypeError(range.Bounds, range.LeftBound.DataType, range.RightBound.DataType);
                range.DataType = "Error";
                return null;
            }

            return null;
        }

        public object VisitSet(Set set, object argument)
        {
            return null;
        }

        public object VisitSetElement(SetElement element, object argument)
        {
            return null;
        }

        public object VisitVariableStructure(VariableStructure variableStructure, object argument)
        {
            return null;
        }

        public object VisitCycleBody(CycleBody body, object argument)
        {
            // The cycle body's declarations, if any, are visited before its statements so the
            // statements can resolve them.
            if (body.DeclarationSection != null)
            {
                body.DeclarationSection.Visit(this, null);
            }

            body.StatementBody.Visit(this, null);

            return null;
        }

        public object VisitTypeDeclaration(TypeDeclaration declaration, object argument)
        {
            return null;
        }

        public object VisitConstantDeclarationSection(ConstantDeclarationSection declaration, object argument)
        {
            // Constants are declared in order, so an initializer can use constants declared before
            // it.
            foreach (ConstantDeclaration constantDeclaration in declaration.ConstantDeclarations.List)
            {
                constantDeclaration.Visit(this, null);
            }

            return null;
        }

        public object VisitConstantDeclaration(ConstantDeclaration declaration, object argument)
        {
            // Constant names are expected in PascalCase; an initial lower-case letter is a warning
            // only.
            if (Char.IsLower(declaration.Name.Token.String[0]))
            {
                this.environment.ErrorLogger.AddPascalCaseWarning(declaration.Name.Bounds, declaration.Name.Token.String);
            }

            declaration.TypeDenoter.Visit(this, null);
            if (declaration.TypeDenoter.DataType == "Error")
            {
                return null;
            }

            // A constant named with its own type text is rejected the same way as for parameters.
            if (declaration.Name.String == declaration.TypeDenoter.String)
            {
                this.environment.ErrorLogger.AddIdentifierExpectedError(declaration.Name.Bounds);
                declaration.DataType = "Error";
                return null;
            }

            // A duplicate constant is marked "Error" so expressions that use it stop without
            // further messages.
            if (this.environment.IdentificationTable.TryEnter(declaration.Name.Token.String, declaration) == false)
            {
                this.environment.ErrorLogger.AddAlreadyDeclaredError(declaration.Name.Bounds, declaration.Name.Token.String);
                declaration.DataType = "Error";
                return null;
            }

            // TypeDenoter must be visited before the container level type was assigned to the current statement
            declaration.DataType = declaration.TypeDenoter.DataType;

            // The initializer is visited after the name is entered, so a constant that refers to
            // itself resolves to its own declaration, which has no Value yet.
            declaration.Initializer.Visit(this, null);
            if (declaration.Initializer.DataType == "Error")
            {
                declaration.DataType = "Error";
                return null;
            }

            // An incompatible initializer is reported and the method returns before Value is
            // stored, so identifiers that use this constant get no folded value.
            if (OperationTypeChecker.IsAssignCompatible(declaration.TypeDenoter.DataType, declaration.Initializer.DataType) == false)
            {
                this.environment.ErrorLogger.AddIncompatibleTypesError(declaration.Initializer.Bounds, declaration.TypeDenoter.DataType, declaration.Initializer.DataType);
                return null;
            }

            if (declaration.Initializer.IsConstantValue == false)
            {
                // A non-constant initializer is reported, but the (possibly null) value is still
                // copied below.
                this.environment.ErrorLogger.AddInitializerNotConstantError(declaration.Initializer.Bounds);
            }

            // VisitIdentifierExpression copies this Value into every expression that names the
            // constant, which is how constant folding reaches later expressions.
            declaration.Value = declaration.Initializer.Value;
            declaration.QualifiedName = this.GetQualifiedName(declaration);

            return null;
        }

        public object VisitVariableDeclarationSection(VariableDeclarationSection declaration, object argument)
        {
            foreach (VariableDeclarationGroup item in declaration.VariableDeclarations.List)
            {
                item.Visit(this, null);
            }

            return null;
        }

        public object VisitVariableDeclarationGroup(VariableDeclarationGroup declarationGroup, object argument)
        {
            // One type denoter serves the whole group, e.g. "Integer a, b, c"; if it is unknown,
            // none of the names is declared.
            declarationGroup.TypeDenoter.Visit(this, null);
            if (declarationGroup.TypeDenoter.DataType == "Error")
            {
                return null;
            }

            // Then enter all defined variables into the identification table
            foreach (Identifier variableName in declarationGroup.Variables.List)
            {
                // A name equal to the type text is skipped with an error; the other names in the
                // group are still processed.
                if (variableName.String == declarationGroup.TypeDenoter.String)
                {
                    this.environment.ErrorLogger.AddIdentifierExpectedError(variableName.Bounds);
                    continue;
                }

                // Variable names are expected in camelCase; an upper-case first letter is a
                // warning only.
                if (char.IsUpper(variableName.Token.String[0]))
                {
                    environment.ErrorLogger.AddCamelCaseWarning(variableName.Bounds, variableName.Token.String);
                }

                // Create the variable in the Identificationtable
                VariableDeclaration variableDeclaration = new VariableDeclaration(variableName, declarationGroup.TypeDenoter, variableName.Bounds);

                // On a duplicate the method returns, so names after it in the same group are not
                // declared.
                if (this.environment.IdentificationTable.TryEnter(variableName.Token.String, variableDeclaration) == false)
                {
                    this.environment.ErrorLogger.AddAlreadyDeclaredError(variableName.Bounds, variableName.Token.String);
                    return null;
                }

                // Must take the current variables dataType because the typeDenoter may be another variable, which has systems dataType
                // which would lead to miss detection of wrongtype errors.
                variableDeclaration.DataType = declarationGroup.TypeDenoter.DataType;

                // The qualified name includes the current scope chain and becomes the
                // description's name in the environment.
                variableDeclaration.QualifiedName = this.GetQualifiedName(variableDeclaration);
                this.CreateVariableInEnvironment(variableDeclaration);
            }

            return null;
        }

        public object VisitVariableDeclaration(VariableDeclaration declaration, object argument)
        {
            if (Char.IsUpper(declaration.Name.Token.String[0]))
            {
                this.environment.ErrorLogger.AddCamelCaseWarning(declaration.Name.Bounds, declaration.Name.Token.String);
            }

            // The type denoter must resolve before the name is entered; unknown types were already
            // reported by VisitTypeDenoter.
            declaration.TypeDenoter.Visit(this, null);
            if (declaration.TypeDenoter.DataType == "Error")
            {
                return null;
            }

            // Create the variable in the Identificationtable
            if (this.environment.IdentificationTable.TryEnter(declaration.Name.Token.String, declaration) == false)
            {
                this.environment.ErrorLogger.AddAlreadyDeclaredError(declaration.Name.Bounds, declaration.Name.Token.String);
                return null;
            }

            // Must take the current variables dataType because the typeDenoter may be another variable, which has systems dataType
            // which would lead to miss detection of wrongtype errors.
            declaration.DataType = declaration.TypeDenoter.DataType;

            // No QualifiedName is stored on the declaration here; CreateVariableDescription<T>
            // works out the qualified name itself when it builds the description.
            this.CreateVariableInEnvironment(declaration);

            return null;
        }

        public object VisitDeclarationSection(DeclarationSection declaration, object argument)
        {
            // The fixed order is constants, variables, procedures, scheduler directives. Variables
            // can then use constants, procedure bodies can read both, and scheduler directives can
            // refer to any of them.
            if (declaration.OptionalConstantSection != null)
            {
                declaration.OptionalConstantSection.Visit(this, null);
            }

            if (declaration.OptionalVariableSection != null)
            {
                declaration.OptionalVariableSection.Visit(this, null);
            }

            if (declaration.OptionalProcedureSection != null)
            {
                declaration.OptionalProcedureSection.Visit(this, null);
            }

            if (declaration.OptionalSchedulerSection != null)
            {
                declaration.OptionalSchedulerSection.Visit(this, null);
            }

            return null;
        }

        public object VisitSchedulerDeclaration(SchedulerDirectiveDeclaration declaration, object argument)
        {
            string name = declaration.Name.Token.String;

            ISchedulerDirective schedulerDirective;
            // An unknown directive name draws only a warning, and the declaration is otherwise
            // ignored.
            if (SchedulerDeclarations.SupportedSchedulerDirectives.TryGetValue(name, out schedulerDirective) == false)
            {
                this.environment.ErrorLogger.AddSchedulerDeclarationNotSupportedWarning(declaration.Bounds, name);
            }
            else
            {
                string assignedType = declaration.TypeDenoter.DataType;
                // valueType is the .NET type name of the directive's value, compared below as a
                // script type name.
                string valueType = schedulerDirective.ValueType.Name;

                // Type "Dummy" must referr to a declared identifier which was assigned the scheduler parameter beforehand
                if (assignedType.Equals("Dummy") && declaration.Initializer is IdentifierExpression)
                {
                    // For a Dummy type, the initializer identifier's declared type replaces
                    // assignedType; if the identifier is not found, "Dummy" itself goes into the
                    // compatibility check.
                    string identifier = ((IdentifierExpression)declaration.Initializer).Literal.Token.String;
                    Declaration identifierDeclaration = this.environment.IdentificationTable.Retrieve(identifier);
                    if (identifierDeclaration != null)
                    {
                        assignedType = identifierDeclaration.TypeDenoter.DataType;
                    }
                }

                // The directive's value type must be assignable to the declared type; otherwise
                // the directive is reported and not recorded.
                if (!OperationTypeChecker.IsAssignCompatible(assignedType, valueType))
                {
                    this.environment.ErrorLogger.AddIncompatibleTypesError(declaration.Bounds, valueType, assignedType, name);
                }
                else
                {
                    declaration.DataType = assignedType;
                    // The declaration is passed as the visit argument, so
                    // VisitIdentifierExpression can store a referenced constant's declaration in
                    // AssignedParameter.
                    declaration.Initializer.Visit(this, declaration);
                    declaration.Value = declaration.Initializer.Value;
                    declaration.QualifiedName = this.GetQualifiedName(declaration);

                    // When the initializer did not fold to a value, the assigned parameter's
                    // declaration is stored in its place.
                    object newValue = declaration.Value ?? declaration.AssignedParameter;

                    // always add new entry with name (name is unique), even if value is null (will be determined during runtime)
                    if (this.environment.SchedulerDeclarations.IsDefined(name) == false)
                    {
                        // The first directive with a given name is added, even with a null value.
                        this.environment.SchedulerDeclarations.Add(name, newValue);
                    }
                    else
                    {
                        // A repeated directive bound to a storage location updates the value only
                        // when that parameter exists both in the description container and among
                        // the environment parameters. It then reads the current value as bool.
                        StorageLocationDeclaration parameter = declaration.AssignedParameter as StorageLocationDeclaration;
                        if (parameter != null)
                        {
                            // Scheduler values can only be assigned in the module. Therefore, parameters assigned to 
                            // scheduler values in the module must exist.
                            if (this.environment.DescriptionContainer.HasParameter(parameter.QualifiedName) && 
                                this.environment.Parameters.Any(p => p.Name == parameter.QualifiedName))
                            {
                                bool value = this.environment.GetValue<bool>(parameter.QualifiedName);
                                this.environment.SchedulerDeclarations.AddOrUpdate(name, value);
                            }
                        }
                        else
                        {
                            // A repeated directive given a plain value overwrites the earlier one
                            // and draws an already-defined warning.
                            this.environment.SchedulerDeclarations.AddOrUpdate(name, declaration.Value);
                            this.environment.ErrorLogger.AddSchedulerDeclarationAlreadyDefinedWarning(declaration.Bounds, name);
                        }
                    }
                }
            }

            return null;
        }

        public object VisitSchedulerDeclarationSection(SchedulerDeclarationSection declaration, object argument)
        {
            foreach (SchedulerDirectiveDeclaration item in declaration.SchedulerDeclarations.List)
            {
                item.Visit(this, null);
            }

            return null;
        }
        
        public object VisitSingleCallStatementBody(SingleCallStatementBody body, object argument)
        {
            return null;
        }

        public object VisitStatementBody(StatementBody body, object argument)
        {
            // Each statement is visited, and a call left with the Function flag at statement level
            // draws an unused-return-value warning. Allocate is flagged BuiltIn|Function in
            // VisitCall, so a bare Allocate statement gets this warning too.
            foreach (Statement statement in body.Statements.List)
            {
                statement.Visit(this, null);
                if (statement is Call)
                {
                    var call = (Call)statement;
                    if (call.Type.HasFlag(CallType.Function))
                    {
                        this.environment.ErrorLogger.AddReturnValueUnusedWarning(call.Bounds, call.Identifier.String);
                    }
                }
            }

            return null;
        }

        public object VisitCall(Call call, object argument)
        {
            // Built-in names are matched by exact text before any table lookup, so a user
            // procedure with one of these names is never resolved as a procedure.
            if (call.Identifier.Token.String == "SetStatus")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitSetStatus(call, argument);
            }

            // IsDo goes through the same argument checks as SetStatus.
            if (call.Identifier.Token.String == "IsDo")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitSetStatus(call, argument);
            }

            if (call.Identifier.Token.String == "WaitOverlap")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitWaitoverlap(call, argument);
            }

            if (call.Identifier.Token.String == "SetBusy")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitSetbusy(call, argument);
            }

            if (call.Identifier.Token.String == "Allocate")
            {
                // Allocate is both built-in and function. Its return type is "Integer" when
                // VisitAllocate returns true and "Error" otherwise; VisitFunctionCall copies that
                // type into an enclosing expression.
                call.Type = CallType.BuiltIn | CallType.Function;
                if ((bool)this.VisitAllocate(call, argument))
                {
                    call.ReturnDataType = "Integer";
                }
                else
                {
                    call.ReturnDataType = "Error";
                }

                return null;
            }

            if (call.Identifier.Token.String == "Release")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitRelease(call, argument);
            }

            if (call.Identifier.Token.String == "WaitForCdsReady")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitWaitForCdsReady(call, argument);
            }

            if (call.Identifier.Token.String == "ChangeLiquid")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitChangeLiquid(call, argument);
            }

            if (call.Identifier.Token.String == "Invoke")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitInvoke(call, argument);
            }

            if (call.Identifier.Token.String == "CompareStr")
            {
                call.Type = CallType.BuiltIn;
                // CompareStr's return type is set before its arguments are checked, so it stays
                // "Integer" even when they are invalid.
                call.ReturnDataType = "Integer";
                return this.VisitCompareStr(call, argument);
            }

            // Any name that resolves to a declaration other than a procedure, such as a variable
            // or constant, cannot be called and is reported as needing a statement.
            Declaration declaration = this.environment.IdentificationTable.Retrieve(call.Identifier.Token.String);
            if (declaration != null && declaration is ProcedureDeclaration == false)
            {
                this.environment.ErrorLogger.AddStatementRequiredError(call.Identifier.Bounds);
                return null;
            }

            // The cast succeeds because declaration is null or passed the ProcedureDeclaration
            // test above; a Program also passes it and is rejected further down.
            call.ProcedureDeclaration = (ProcedureDeclaration)declaration;
            // The lookup with true is checked first for existence. The lookup without it further
            // down decides the availability warning, and a call that gets that warning is still
            // validated as an activity.
            call.ActivityDescription = this.environment.MachineAccess.GetActivityDescription(call.Identifier.Token.String, true);

            // A name that is neither a procedure nor an activity is unresolved; a name that is
            // both is rejected as ambiguous.
            if (call.ActivityDescription == null && declaration == null)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(call.Identifier.Bounds, call.Identifier.Token.String);
                return null;
            }

            if (call.ActivityDescription != null && declaration != null)
            {
                this.environment.ErrorLogger.AddActivityAndProcedureExistError(call.Identifier.Bounds);
                return null;
            }

            if (call.IsActivity && this.environment.MachineAccess.GetActivityDescription(call.Identifier.Token.String) == null)
            {
                this.environment.ErrorLogger.AddActivityUnavailableWarning(call.Identifier.Bounds, call.Identifier.Token.String);
            }

            if (declaration is Program)
            {
                this.environment.ErrorLogger.AddProgramNotCallableError(call.Identifier.Bounds);
                return null;
            }

            if (declaration != null)
            {
                // The call kind is fixed before the arguments are checked. VisitFunctionCall may
                // later add the Function flag when the call is used in an expression.
                call.Type = call.IsFunctionProcedure ? CallType.FunctionProcedure : CallType.Procedure;
                this.CallProcedure(call);
            }
            else
            {
                call.Type = call.IsFunctionActivity ? CallType.FunctionActivity : CallType.Activity;
                this.CallActivity(call);
            }

            return null;
        }

        public object VisitForStatement(ForStatement forStatement, object argument)
        {
            // Visiting the start assignment also marks the loop variable as assigned, so the loop
            // body may read it.
            forStatement.Assignement.Visit(this, null);
            // The start value must be assignable to Integer; an operand already marked "Error" is
            // not reported again.
            if (OperationTypeChecker.IsAssignCompatible("Integer", forStatement.Assignement.Expression.DataType) == false &&
                forStatement.Assignement.Expression.DataType != "Error")
            {
                this.environment.ErrorLogger.AddWrongTypeError(
                    forStatement.Assignement.Expression.Bounds,
                    forStatement.Assignement.Expression.DataType,
                    "Integer");
            }

            forStatement.HighExpression.Visit(this, null);
            if (OperationTypeChecker.IsAssignCompatible("Integer", forStatement.HighExpression.DataType) == false &&
                forStatement.HighExpression.DataType != "Error")
            {
                this.environment.ErrorLogger.AddWrongTypeError(forStatement.HighExpression.Bounds, forStatement.HighExpression.DataType, "Integer");
            }

            if (forStatement.OptionalStepExpression != null)
            {
                forStatement.OptionalStepExpression.Visit(this, null);
                // The step must be a constant Integer. A constant 0 is an error, and a
                // non-constant step is rejected as needing a constant.
                if (forStatement.OptionalStepExpression.DataType == "Integer")
                {
                    if (forStatement.OptionalStepExpression.IsConstantValue)
                    {
                        if (forStatement.OptionalStepExpression.Value != null && (int)forStatement.OptionalStepExpression.Value == 0)
                        {
                            this.environment.ErrorLogger.AddForLoopStepValueZeroError(forStatement.OptionalStepExpression.Bounds);
                        }
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddConstantValueExpectedError(forStatement.OptionalStepExpression.Bounds);
                    }
                }
                else if (forStatement.OptionalStepExpression.DataType != "Error")
                {
                    this.environment.ErrorLogger.AddWrongTypeError(forStatement.OptionalStepExpression.Bounds, forStatement.OptionalStepExpression.DataType, "Integer");
                }
            }

            // The non-execution check needs folded start and end values. With step 1 by default,
            // "for i := 10 to 1" warns because 10 > 1; with step -1, "for i := 1 to 10" warns
            // because 1 < 10. A step with no folded value leaves step null and skips the check.
            if (forStatement.Assignement.Expression.DataType == "Integer" &&
                forStatement.HighExpression.DataType == "Integer" &&
                forStatement.Assignement.Expression.Value != null && forStatement.HighExpression.Value != null)
            {
                int low = (int)forStatement.Assignement.Expression.Value;
                int high = (int)forStatement.HighExpression.Value;

                int? step = null;
                if (forStatement.OptionalStepExpression == null)
                {
                    step = 1;
                }
                else if (forStatement.OptionalStepExpression.Value != null)
                {
                    step = (int)forStatement.OptionalStepExpression.Value;
                }

                if (step.HasValue)
                {
                    if (step > 0)
                    {
                        // count-to statement
                        if (low > high)
                        {
                            this.environment.ErrorLogger.AddForLoopNonExecutionWarning(
                                forStatement.Assignement.Variable.Bounds,
                                forStatement.LowLiteral,
                                forStatement.HighLiteral,
                                forStatement.StepLiteral);
                        }
                    }
                    else if (step < 0)
                    {
                        if (low < high)
                        {
                            this.environment.ErrorLogger.AddForLoopNonExecutionWarning(
                                forStatement.Assignement.Variable.Bounds,
                                forStatement.LowLiteral,
                                forStatement.HighLiteral,
                                forStatement.StepLiteral);
                        }
                    }
                }
            }
            
            if (forStatement.Statements != null)
            {
                // Loop statements are visited one by one rather than through VisitStatementBody,
                // so a function call used as a statement inside a loop gets no unused-return-value
                // warning.
                foreach (Statement statement in forStatement.Statements.List)
                {
                    statement.Visit(this, null);
                }
            }

            return null;
        }

        public object VisitIfStatement(IfStatement ifStatement, object argument)
        {
            ifStatement.GuardExpression.Visit(this, null);
            // A guard that is not Boolean ends the check, so neither branch is visited and errors
            // in them are not reported until the guard is fixed.
            if (ifStatement.GuardExpression.DataType != "Boolean" && ifStatement.GuardExpression.DataType != "Error")
            {
                this.environment.ErrorLogger.AddIncompatibleTypesError(ifStatement.GuardExpression.Bounds, "Boolean", ifStatement.GuardExpression.DataType);
                return null;
            }

            ifStatement.ThenStatements.Visit(this, null);
            if (ifStatement.OptionalElseStatements != null)
            {
                ifStatement.OptionalElseStatements.Visit(this, null);
            }

            return null;
        }

        public object VisitAssignement(Assignment assignment, object argument)
        {
            // The assignment target is resolved by plain name lookup through the scope chain.
            Declaration identifierOfAssignee = this.environment.IdentificationTable.Retrieve(assignment.Variable.Name.Token.String);
            if (identifierOfAssignee == null)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(assignment.Variable.Name.Bounds, assignment.Variable.Name.Token.String);
                return null;
            }

            // Read-only declarations cannot be assignment targets; the right-hand side is not
            // visited in that case.
            if (identifierOfAssignee.IsReadOnly)
            {
                this.environment.ErrorLogger.AddCannotBeUsedAsAnAssignmentTargetError(assignment.Variable.Name.Bounds, assignment.Variable.Name.Token.String);
                return null;
            }

            // The target is marked assigned before the right side is visited. For "x := x + 1"
            // with x a local not yet assigned, the read of x finds IsAssigned already true and
            // draws no error.
            assignment.Variable.Declaration = (VariableDeclaration)identifierOfAssignee;
            assignment.Variable.Declaration.IsAssigned = true;

            assignment.Expression.Visit(this, null);
            // A failed expression has its Value cleared so no stale folded value reaches later
            // checks.
            if (assignment.Expression.DataType == "Error")
            {
                assignment.Expression.Value = null;
                return null;
            }

            if (HelperMethods.AreAssignmentMembersCompatible(assignment) == false)
            {
                this.environment.ErrorLogger.AddIncompatibleTypesError(
                    assignment.Expression.Bounds,
                    assignment.Variable.Declaration.TypeDenoter.DataType,
                    assignment.Expression.DataType);
            }

            if (assignment.Variable.Declaration.TypeDenoter.DataType == "IVial")
            {
                assignment.Variable.Declaration.IsAssigned = true;
            }

            // Variables read on the right side that are declared in the current scope must already
            // be assigned. Names from enclosing scopes are passed up in the assignment's
            // GlobalVariables for the procedure-level check in VisitProcedureDeclaration.
            foreach (string globalVariable in assignment.Expression.GlobalVariables)
            {
                if (this.environment.IdentificationTable.IsInCurrentScope(globalVariable))
                {
                    if (((VariableDeclaration)this.environment.IdentificationTable.Retrieve(globalVariable)).IsAssigned)
                    {
                        ((VariableDeclaration)identifierOfAssignee).IsAssigned = true;
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddUseOfUnassignedVariableError(assignment.Bounds, globalVariable);
                    }
                }
                else
                {
                    assignment.GlobalVariables.Add(globalVariable);
                }
            }

            return null;
        }

        public object VisitReturnStatement(ReturnStatement returnStatement, object argument)
        {
            // Only the expression is visited here; its type is compared with the declared return
            // type in CheckReturnStatement.
            returnStatement.Expression.Visit(this, null);
            return null;
        }

        public object VisitRaiseStatement(RaiseStatement raiseStatement, object argument)
        {
            // Only the names in catchableExceptions can be raised; any other name is reported as
            // unresolved.
            if (this.catchableExceptions.Contains(raiseStatement.Identifier.String) == false)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(raiseStatement.Identifier.Bounds, raiseStatement.Identifier.String);
            }

            return null;
        }

        public object VisitEmptyStatement(EmptyStatement emptyStatement, object argument)
        {
            return null;
        }

        public object VisitArgument(Argument singleArgument, object arguement)
        {
            return null;
        }

        public object VisitVariable(Variable variable, object arguement)
        {
            // The variable's type is looked up in the environment's parameter store by qualified
            // name and written into its declaration's type denoter; the method also returns that
            // type.
            variable.Declaration.TypeDenoter.DataType = this.GetTypeOfVariable(variable.Name);

            return variable.Declaration.TypeDenoter.DataType;
        }

        public object VisitBlockStatement(BlockStatement blockStatement, object arguement)
        {
            // Statements are checked before the exception handlers, and the common handler, if
            // present, comes last.
            foreach (Statement statement in blockStatement.Statements.List)
            {
                statement.Visit(this, null);
            }

            blockStatement.ExceptionHandlers.Visit(this, null);

            if (blockStatement.CommonExceptionHandler != null)
            {
                blockStatement.CommonExceptionHandler.Visit(this, null);
            }

            return null;
        }

        public object VisitExceptionHandler(ExceptionHandler handler, object arguement)
        {
            if (handler.IsCommonExceptionHandler)
            {
                // A common handler's statements are visited once.
                foreach (Statement statement in handler.Statements.List)
                {
                    statement.Visit(this, null);
                }

                return null;
            }

            var identifiers = handler.Identifiers;
            // For a named handler, each listed exception name must be catchable, and the handler's
            // statements are visited once per name. A handler for two exceptions therefore logs
            // any error in its body twice.
            foreach (Identifier identifier in identifiers.List)
            {
                if (this.catchableExceptions.Contains(identifier.String) == false)
                {
                    this.environment.ErrorLogger.AddCannotResolveSymbolError(identifier.Bounds, identifier.String);
                }

                foreach (Statement statement in handler.Statements.List)
                {
                    statement.Visit(this, null);
                }
            }

            return null;
        }

        public object VisitIdentifierExpression(IdentifierExpression expression, object argument)
        {
            // The literal is resolved through the current scope chain.
            expression.Declaration = this.environment.IdentificationTable.Retrieve(expression.Literal.Token.String);

            if (expression.Declaration == null)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(expression.Bounds, expression.Literal.Token.String);
                expression.DataType = "Error";
                return null;
            }

            // Constants pass their folded Value on for constant folding. When visited from a
            // scheduler directive, the constant's declaration is also recorded as the directive's
            // assigned parameter.
            if (expression.Declaration.IsConstantValue)
            {
                var schedulerDirectiveDeclaration = argument as SchedulerDirectiveDeclaration;
                if (schedulerDirectiveDeclaration != null)
                {
                    schedulerDirectiveDeclaration.AssignedParameter = expression.Declaration;
                }

                expression.Value = expression.Declaration.Value;
            }

            if (expression.Declaration is VariableDeclaration)
            {
                // Reads of variables are collected so assignments, procedures and calls can check
                // whether they were assigned first.
                expression.GlobalVariables.Add(expression.Literal.Token.String);
            }

            expression.IsConstantValue = expression.Declaration.IsConstantValue;
            // A name bound to a TypeDeclaration, such as "Integer", gets the pseudo type
            // "DataType", which the Is operator expects on its right side.
            expression.DataType = expression.Declaration is TypeDeclaration ? "DataType" : expression.Declaration.TypeDenoter.DataType;

            return null;
        }

        public object VisitQualifiedIdentifierExpression(QualifiedIdentifierExpression expression, object argument)
        {
            // The first identifier has to be a machine object, which the system knows.

            // Try to get the declaration of the first identifier
            expression.Declaration = this.environment.IdentificationTable.Retrieve(expression.IdentifierList.List[0].Token.String);

            if (expression.Declaration == null)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(
                    expression.Bounds,
                    expression.IdentifierList.List[0].Token.String);

                expression.DataType = "Error";
                return null;
            }

            // A storage location already marked "Error" yields "Error" without another message.
            if (expression.Declaration is StorageLocationDeclaration && ((StorageLocationDeclaration)expression.Declaration).DataType == "Error")
            {
                expression.DataType = "Error";
                return null;
            }

            if (expression.Declaration is StorageLocationDeclaration)
            {
                // single indentifier: return type is varaible type
                if (((StorageLocationDeclaration)expression.Declaration).Description is ScriptParameterDescription<MachineObjectReference>)
                {
                    expression.DataType = "Polymorphic";
                    return null;
                }
                
                if (((StorageLocationDeclaration)expression.Declaration).Description is ScriptParameterDescription<Vector>)
                {
                    // if we forbid nested structures, i.e. vectors in vectors, a relationship between the return and
                    // last member type would not be necessary and we should remove that check here; in fact could always return UnKnown...

                    if (Type.IsVectorMember(expression.IdentifierList.List[1].Token.String) == false)
                    {
                        this.environment.ErrorLogger.AddCannotResolveSymbolError(
                            expression.IdentifierList.List[1].Bounds,
                            expression.IdentifierList.List[1].Token.String);
                        expression.DataType = "Error";
                        return null;
                    }

                    if (expression.IdentifierList.List.Count > 2)
                    {
                        this.environment.ErrorLogger.AddCannotResolveSymbolError(
                            expression.IdentifierList.List[2].Bounds,
                            expression.IdentifierList.List[2].Token.String);
                        expression.DataType = "Error";
                        return null;
                    }

                    expression.DataType = "Unknown";
                    return null;
                }

                // we don't know after the first member; the type of the addressed identifier is unknown and cannot be
                // determined at runtime because the access is not defined at validation.
                expression.DataType = "Unknown";
                return null;
            }

            // Get the data type and value of the declaration
            if (expression.Declaration.Value is MachineObjectReference)
            {
                MachineObjectReference mo = ((MachineObjectReference)expression.Declaration.Value);

                if (mo.IsObjectReference)
                {
                    MachineObjectReference child = this.environment.MachineAccess.GetMachineObject(mo).Children.FirstOrDefault(c => c.ObjectName == expression.IdentifierList.List[1].Token.String);
                    if (child != null)
                    {
                        expression.DataType = Type.GetScriptObjectTypeDenoter(child.DescriptionName);
                        // The child reference is written back into the declaration's Value, so
                        // later uses of that same declaration see the child.
                        expression.Declaration.Value = child;
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddCannotResolveSymbolError(
                            expression.IdentifierList.List[1].Bounds,
                            expression.IdentifierList.List[1].Token.String);

                        expression.DataType = "Error";
                        return null;
                    }
                }

                return null;
            }

            // Any other kind of first identifier throws instead of logging a script error.
            throw new NotImplementedException("Type not implemented");
        }

        public object VisitIntegerLiteralExpression(IntegerLiteralExpression expression, object argument)
        {
            try
            {
                // The literal is parsed with invariant culture; an overflow is logged and leaves
                // Value unset.
                expression.Value = int.Parse(expression.Literal.String, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                // The allowed range shown in the message is int.MinValue + 1 to int.MaxValue.
                this.environment.ErrorLogger.AddOverflowError(
                    expression.Bounds,
                    expression.Literal.String,
                    int.MinValue + 1,
                    int.MaxValue);
            }

            return null;
        }

        public object VisitFloatLiteralExpression(FloatLiteralExpression expression, object argument)
        {
            try
            {
                // Float literals are parsed with invariant culture, so the decimal separator is
                // always '.'.
                expression.Value = double.Parse(expression.Literal.String, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                this.environment.ErrorLogger.AddOverflowError(expression.Bounds, expression.Literal.String, double.MinValue, double.MaxValue);
            }

            return null;
        }

        public object VisitBooleanLiteralExpression(BooleanLiteralExpression expression, object argument)
        {
            try
            {
                // bool.Parse accepts "true" and "false" in any letter case and leading or trailing
                // white space; any other text is logged as an internal error.
                expression.Value = bool.Parse(expression.Literal.String);
            }
            catch (FormatException)
            {
                this.environment.ErrorLogger.AddInternalError(
                    string.Format(CultureInfo.InvariantCulture, "Boolean literal '{0}' not parsable", expression.Literal));
            }

            return null;
        }

        public object VisitStringLiteralExpression(StringLiteralExpression expression, object argument)
        {
            string literal = expression.Literal.String;

            // Remove '"' from start and end.
            expression.Value = new StringBuilder().Append(literal).ToString(1, literal.Length - 2).Replace("\\\"", "\"");

            return null;
        }

        public object VisitEnumerationLiteralExpression(EnumerationLiteralExpression expression, object argument)
        {
            string literal = expression.Literal.String;

            // Remove '<' from start and '>' from end.
            expression.Value = new StringBuilder().Append(literal).ToString(1, literal.Length - 2);

            return null;
        }

        public object VisitQuantityLiteralExpression(QuantityLiteralExpression expression, object argument)
        {
            // literal = [+|-]integer 'digit and any number of non-whitespace characters
            // Example: "1unit": too big, "23.1m", "-0.4m"

            try
            {
                // The literal's number text is parsed with invariant culture; the unit comes from
                // the separate PhysicalUnit node.
                double value = double.Parse(expression.Literal.String, CultureInfo.InvariantCulture);
                expression.Value = new Quantity((double)OperationTypeChecker.ToSuperSetValue(typeof(double), value), expression.PhysicalUnit.String);
            }
            catch (OverflowException)
            {
                this.environment.ErrorLogger.AddOverflowError(expression.Bounds, expression.Literal.String, double.MinValue, double.MaxValue);
            }

            return null;
        }

        public object VisitVectorLiteralExpression(VectorLiteralExpression expression, object argument)
        {
            // Each member is visited so its value and unit exist before the Vector is built from
            // them.
            expression.Member1LiteralExpression.Visit(this, null);
            expression.Member2LiteralExpression.Visit(this, null);
            expression.Member3LiteralExpression.Visit(this, null);

            expression.Value = new Vector(
                expression.Member1Value,
                expression.Member2Value,
                expression.Member3Value,
                expression.Member1Unit,
                expression.Member2Unit,
                expression.Member3Unit);
            expression.DataType = "Vector";

            return null;
        }

        public object VisitObjectLiteralExpression(ObjectLiteralExpression expression, object argument)
        {
            // The None literal gets its own pseudo type "None", which CallProcedure and
            // CheckObjectTypeCompatibility treat specially.
            if (expression.IsNone)
            {
                expression.DataType = "None";
                return null;
            }

            ////// determination of first object in the ObjectLiteralExpression:

            // get the first mod, first element in the expression.Literal list (e.g.: CDS)
            IMachineObjectData mod = this.GetUniqueObject(expression.Literal[0]);
            if (mod == null)
            {
                expression.DataType = "Error";
                return null;
            }

            // After the first element the expression already refers to that object and has its
            // script type; each later element refines both.
            expression.Value = mod.GetReference();
            expression.DataType = Type.GetScriptObjectTypeDenoter(mod.MachineObjectDescription.Name);

            ////// fetch childeren

            foreach (Identifier childReference in expression.Literal.Skip(1))
            {
                // Get unique machine object, mod (that is currently the parent) is used to get children with childReference's name.
                IMachineObjectData childMod = this.GetUniqueObject(mod, childReference);
                if (childMod == null)
                {
                    // Check if the child reference is an axis and store ParameterDescription
                    expression.ObjectParameterDescription = GetParameterDescription(mod, childReference);
                    if (expression.ObjectParameterDescription == null)
                    {
                        expression.DataType = "Error";
                        return null;
                    }

                    expression.Value = null;
                    expression.IsObjectParameter = true;
                    expression.ObjectData = mod;
                    expression.DataType = Type.ToDataType(expression.ObjectParameterDescription);
                }
                else
                {
                    expression.IsObjectParameter = false;
                    expression.Value = childMod.GetReference();
                    expression.DataType = Type.GetScriptObjectTypeDenoter(childMod.MachineObjectDescription.Name);
                    mod = childMod;
                }
            }

            // check tool object identifier for absolute path, allowed are relative paths "<.Mtp1.Oh>" only
            if (mod.MachineObjectDescription.Capabilities.Contains("ITool") && expression.Literal.Count > 1)
            {
                this.environment.ErrorLogger.AddAbsolutePathForToolsNotAllowedError(expression.Bounds);
            }

            return null;
        }

        public object VisitBinaryExpression(BinaryExpression expression, object argument)
        {
            expression.LeftOperand.Visit(this, null);
            expression.RightOperand.Visit(this, null);

            // When either operand failed, the result is "Error" without a second message.
            if (expression.LeftOperand.DataType == "Error" || expression.RightOperand.DataType == "Error")
            {
                expression.DataType = "Error";
                return null;
            }

            // A type name used as an operand becomes "DataType", so "x is Integer" reaches the Is
            // rule in the type table.
            string rightDataType = expression.RightOperand is IdentifierExpression && ((IdentifierExpression)expression.RightOperand).Declaration is TypeDeclaration
                ? "DataType"
                : expression.RightOperand.DataType;
            string leftDataType = expression.LeftOperand is IdentifierExpression && ((IdentifierExpression)expression.LeftOperand).Declaration is TypeDeclaration
                ? "DataType"
                : expression.LeftOperand.DataType;

            // This is a special case for the equals operation, if the right side is an enumeration target type has to be determined
            // and if the left side is an identifier, which can be an enumeration function parameter with list of enum values (sets)
            if (expression.LeftOperand is IdentifierExpression && expression.RightOperand.DataType == "Enumeration")
            {
                Declaration declarationFromLeftHand = ((IdentifierExpression)expression.LeftOperand).Declaration;
                if (declarationFromLeftHand is FormalParameterDeclaration)
                {
                    // A function parameter with method calls validating parameters must have been implemented to use named enums
                    FormalParameterDeclaration formalParameterDeclaration = (FormalParameterDeclaration)declarationFromLeftHand;
                    if ((formalParameterDeclaration).OptionalSet != null)
                    {
                        // Find the enum value, which is equal to the rightOperand, and use the dataType of that set element.
                        SetElement setElement = formalParameterDeclaration.OptionalSet.Elements.List.Find(
                            s => s.OptionalName != null && (string)s.OptionalName.Value == (string)expression.RightOperand.Value);
                        if (setElement != null)
                        {
                            rightDataType = setElement.Expression.DataType;
                        }
                    }
                }
            }
            
            // The operator table gives the result type; "Error" means the operator does not apply
            // to these operand types.
            expression.DataType = OperationTypeChecker.GetExpectedResultType(expression.Operation, leftDataType, rightDataType);
            if (expression.DataType == "Error")
            {
                // For Is, a type on the left is reported as needing an expression, and anything
                // but a type on the right as needing a type. Both messages can appear for one
                // expression.
                if (expression.Operation == Operation.Is)
                {
                    if (leftDataType == "DataType")
                    {
                        this.environment.ErrorLogger.AddExpressionExpectedError(expression.Bounds);
                    }
                    
                    if (rightDataType != "DataType")
                    {
                        this.environment.ErrorLogger.AddTypeExpectedError(expression.Bounds);
                    }
                }
                else
                {
                    this.environment.ErrorLogger.AddOperatorNotApplicableError(
                        expression.Bounds,
                        expression.OperatorLiteral,
                        expression.LeftOperand.DataType,
                        rightDataType);
                }

                return null;
            }

            // Variable reads from both sides are passed up so the enclosing assignment or
            // statement can check them.
            expression.GlobalVariables.AddRange(expression.LeftOperand.GlobalVariables);
            expression.GlobalVariables.AddRange(expression.RightOperand.GlobalVariables);

            expression.IsConstantValue = expression.LeftOperand.IsConstantValue && expression.RightOperand.IsConstantValue;

            // Folding needs both sides constant and with values; a constant whose Value is null
            // (e.g. from a failed initializer) is not folded.
            if (expression.IsConstantValue && expression.LeftOperand.Value != null && expression.RightOperand.Value != null)
            {
                this.EvaluateExpression(expression);
            }

            return null;
        }

        public object VisitUnaryExpression(UnaryExpression expression, object argument)
        {
            expression.Operand.Visit(this, null);

            // A failed operand makes the unary result "Error" without another message.
            if (expression.Operand.DataType == "Error")
            {
                expression.DataType = "Error";
                return null;
            }

            expression.DataType = OperationTypeChecker.GetExpectedResultType(expression.Operation, expression.Operand.DataType);
            if (expression.DataType == "Error")
            {
                this.environment.ErrorLogger.AddOperatorNotApplicableError(expression.Bounds, expression.OperatorLiteral, expression.Operand.DataType);
                return null;
            }

            expression.GlobalVariables.AddRange(expression.Operand.GlobalVariables);

            expression.IsConstantValue = expression.Operand.IsConstantValue;

            // A constant operand with a value is folded at once, e.g. negating a constant.
            if (expression.IsConstantValue && expression.Operand.Value != null)
            {
                this.EvaluateExpression(expression);
            }

            return null;
        }

        public object VisitPrimaryExpression(PrimaryExpression expression, object argument)
        {
            // The inner expression's type, value and constancy are copied up unchanged.
            expression.Expression.Visit(this, null);

            expression.DataType = expression.Expression.DataType;
            expression.Value = expression.Expression.Value;
            expression.IsConstantValue = expression.Expression.IsConstantValue;

            return null;
        }

        public object VisitVariableExpression(VariableExpression expression, object argument)
        {
            return null;
        }

        public object VisitArrayElementExpression(ArrayElementExpression expression, object argument)
        {
            // The index is visited first. A constant Integer index is remembered for the range
            // check at the end; a non-Integer index is reported but the array part is still
            // checked.
            expression.IndexExpression.Visit(this, null);
            int? indexExpressionValue = null;
            if (expression.IndexExpression.DataType == "Integer")
            {
                if (expression.IndexExpression.Value != null)
                {
                    indexExpressionValue = (int)expression.IndexExpression.Value;
                }
            }
            else if (expression.IndexExpression.DataType != "Error")
            {
                this.environment.ErrorLogger.AddIncompatibleTypesError(expression.IndexExpression.Bounds, "Integer", expression.IndexExpression.DataType);
            }

            expression.Array.Visit(this, null);

            // Determine description of the object
            MachineObjectReference objectReference = null;
            // The indexed part may be an object literal or an identifier naming a declaration;
            // anything else cannot be indexed.
            if (expression.Array is ObjectLiteralExpression)
            {
                ObjectLiteralExpression objectLiteral = (ObjectLiteralExpression)expression.Array;
                objectReference = (MachineObjectReference)objectLiteral.Value;
                expression.DataType = objectLiteral.DataType;
            }
            else if (expression.Array is Identifier)
            {
                Identifier arrayIdentifier = (Identifier)expression.Array;
                expression.ArrayDeclaration = this.environment.IdentificationTable.Retrieve(arrayIdentifier.Token.String);
                if (expression.ArrayDeclaration != null)
                {
                    // An identifier must be object-typed to be indexed; other types log
                    // WrongIndexingType.
                    if (Type.IsObjectType(expression.ArrayDeclaration.TypeDenoter.DataType))
                    {
                        objectReference = (MachineObjectReference)expression.ArrayDeclaration.Value;
                        expression.DataType = expression.ArrayDeclaration.TypeDenoter.DataType;
                    }
                    else
                    {
                        expression.DataType = "Error";
                        this.environment.ErrorLogger.AddWrongIndexingType(expression.Array.Bounds, expression.ArrayDeclaration.TypeDenoter.DataType);
                    }
                }
                else
                {
                    expression.DataType = "Error";
                    this.environment.ErrorLogger.AddCannotResolveSymbolError(arrayIdentifier.Bounds, arrayIdentifier.Token.String);
                }
            }
            else
            {
                this.environment.ErrorLogger.AddWrongIndexingType(expression.Array.Bounds, expression.DataType);
                expression.DataType = "Error";
                return null;
            }

            // Skip, error occured
            if (expression.DataType == "Error")
            {
                return null;
            }

            // Arrays are only allowed with machine object types
            if (Type.IsObjectType(expression.DataType) == false)
            {
                return null;
            }
            
            // Determine type of object by values description
            object dotNetType = Type.ToDotNetType(expression.DataType);

            MachineObjectReference q = null;
            if (dotNetType is CapabilityDescriptionData)
            {
                q = ((CapabilityDescriptionData)dotNetType).GetReference();
            }
            else if (dotNetType is MachineObjectDescriptionData)
            {
                q = ((MachineObjectDescriptionData)dotNetType).GetReference();
            }
            
            if (q.IsCapabilityReference)
            {
                ICapabilityDescriptionData capability = this.environment.MachineAccess.GetCapabilityDescription(q.CapabilityName);
                // A capability counts as indexable when it implements IIndexableComposite,
                // IVolatileVialFactory or IVolatileObjectFactory, and an element of it has type
                // "Vial".
                if (capability.Implements("IIndexableComposite") || capability.Implements("IVolatileVialFactory") || capability.Implements("IVolatileObjectFactory"))
                {
                    expression.DataType = "Vial";
                }
                else
                {
                    this.environment.ErrorLogger.AddNotAnIndexableType(expression.Bounds, expression.DataType);
                    expression.DataType = "Error";
                    return null;
                }
            }
            else
            {
                IMachineObjectDescriptionData mod = this.environment.MachineAccess.GetMachineObjectDescription(q.DescriptionName);
                // For a concrete description, the same three capabilities decide indexability.
                if (mod.HasCapability("IIndexableComposite") || mod.HasCapability("IVolatileVialFactory") || mod.HasCapability("IVolatileObjectFactory"))
                {
                    expression.DataType = "Vial";
                }
                else
                {
                    this.environment.ErrorLogger.AddNotAnIndexableType(expression.Bounds, expression.DataType);
                    expression.DataType = "Error";
                    return null;
                }
            }

            // The index range is checked only when both the index and the object are known. For
            // example, index 0 or 10001 logs ArrayIndexOutOfRange with the range 1 to 10000.
            if (indexExpressionValue != null && objectReference != null)
            {
                if (indexExpressionValue < MinArrayIndex || indexExpressionValue > MaxArrayIndex)
                {
                    this.environment.ErrorLogger.AddArrayIndexOutOfRangeError(
                        expression.Bounds,
                        indexExpressionValue.ToString(),
                        MinArrayIndex,
                        MaxArrayIndex);
                }
            }

            return null;
        }

        public object VisitFunctionCall(FunctionCallExpression expression, object argument)
        {
            // The call is visited first, which sets its Type from built-in, activity or procedure
            // resolution.
            expression.Call.Visit(this, null);
            if (expression.Call.Type == CallType.Error)
            {
                expression.DataType = "Error";
                return null;
            }

            if (expression.Call.Type.HasFlag(CallType.Activity))
            {
                // The number of output parameters decides the result: 0 gives no value, 1 makes
                // the call a function, and more than 1 is not supported.
                int outputParameterCount = expression.Call.ActivityDescription.OutputParameterDescriptions.Count();
                switch (outputParameterCount)
                {
                    case 0:
                        expression.DataType = "Error";
                        this.environment.ErrorLogger.AddDoesNotReturnAValue(expression.Call.Bounds);
                        break;
                    case 1:
                        expression.Call.Type |= CallType.Function;

                        // check enum too; enums only Float, Integer, and boolean
                        IParameterDescription returnParameter =
                            expression.Call.ActivityDescription.OutputParameterDescriptions.First();
                        // A double output with a unit becomes the quantity type of that unit
                        // symbol; any other output maps through ToDataType.
                        expression.DataType = returnParameter.HasUnit && returnParameter.ValueType == typeof(double)
                            ? Type.GetQuantityDataType(returnParameter.Unit.UnitSymbol)
                            : Type.ToDataType(returnParameter.ValueType);

                        if (expression.DataType == "Error")
                        {
                            this.environment.ErrorLogger.AddNotImplementedError(
                                expression.Call.Bounds,
                                returnParameter.HasUnit ? returnParameter.Unit.UnitSymbol : returnParameter.ValueType.ToString());
                        }

                        break;
                    default:
                        expression.DataType = "Error";
                        this.environment.ErrorLogger.AddNotImplementedError(expression.Call.Bounds, "Too many return values");
                        break;
                }

                return null;
            }

            if (expression.Call.Type.HasFlag(CallType.BuiltIn))
            {
                // Built-ins that return something already set ReturnDataType (and possibly
                // ReturnValue) in VisitCall.
                expression.Value = expression.Call.ReturnValue;
                expression.DataType = expression.Call.ReturnDataType;
                return null;
            }

            if (expression.Call.Type.HasFlag(CallType.Procedure))
            {
                // A procedure used in an expression must declare a return type; if it does, the
                // call is flagged Function and takes that type.
                if (expression.Call.ProcedureDeclaration.Heading.FormalParameterSection.OptionalReturnType == null)
                {
                    expression.DataType = "Error";
                    this.environment.ErrorLogger.AddDoesNotReturnAValue(expression.Call.Bounds);
                }
                else
                {
                    expression.Call.Type |= CallType.Function;
                    expression.DataType = expression.Call.ProcedureDeclaration.Heading.FormalParameterSection.OptionalReturnType.DataType;
                }

                return null;
            }

            return null;
        }

        public object VisitSchedulerDirectiveLiteralExpression(SchedulerDirectiveLiteralExpression expression, object argument)
        {
            // A directive literal without a name stands for None.
            if (expression.Literal == null)
            {
                expression.DataType = "None";
                return null;
            }

            string name = expression.Literal[0].String;

            // Check if scheduler directive is supported
            ISchedulerDirective schedulerDirective;
            if (SchedulerDeclarations.SupportedSchedulerDirectives.TryGetValue(name, out schedulerDirective) == false)
            {
                expression.DataType = "Error";
                this.environment.ErrorLogger.AddSchedulerLiteralExpressionNotSupportedError(expression.Bounds, name);
                return null;
            }
            else
            {
                // The literal takes the directive's value type name as its DataType and starts
                // with the directive's default value.
                expression.DataType = schedulerDirective.ValueType.Name;
                expression.Value = schedulerDirective.DefaultValue;

                ISchedulerDeclaration schedulerDeclaration;
                // A directive already declared earlier in the walk overrides the default value, so
                // the result depends on the order of declarations.
                if (this.environment.SchedulerDeclarations.TryGet(name, out schedulerDeclaration))
                {
                    expression.Value = schedulerDeclaration.Value;
                }
            }

            return null;
        }

        public object VisitIdentifier(Identifier literal, object argument)
        {
            return null;
        }

        public object VisitEnumerationLiteral(EnumerationLiteral literal, object argument)
        {
            return null;
        }

        public object VisitPhysicalUnit(PhysicalUnit literal, object argument)
        {
            return null;
        }

        public object VisitTypeDenoter(TypeDenoter type, object argument)
        {
            // Only the first identifier of the denoter is mapped to a type; an unknown name is
            // logged with the full denoter text.
            type.DataType = Type.ToDataType(type.Denoter.List[0].Token.String);
            if (type.DataType == "Error")
            {
                this.environment.ErrorLogger.AddUnknownDataTypeError(type.Bounds, type.String);
            }

            return null;
        }

        /// <summary>
        /// Unescapes the identifier string of the identifier object.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>Returns the unescaped string.</returns>
        private static string UnescapeIdentifier(Identifier identifier)
        {
            // Escaped spaces become real spaces and single quotes are trimmed from both ends, e.g.
            // 'Rack%20A' becomes Rack A.
            return identifier.String.Replace(ValidationVisitor.EscapedSpaceCharacter, " ").Trim('\'');
        }

        #region Activity and procedure calls

        /// <summary>
        /// Calls an activity
        /// </summary>
        private void CallActivity(Call call)
        {
            // .NET consistency
            if (call.ActivityDescription == null)
            {
                // VisitCall only calls this method once an activity description was found, so a
                // null here is a programming error and throws.
                throw new InvalidOperationException("call.ActivityDescription");
            }

            // Running a utility activity will result in a runtime error, it has to be updated manually in ActivityRepository.json
            if (call.ActivityDescription.HasCapability("IUtilityActivity"))
            {
                // Utility activities are rejected before any argument is checked.
                this.environment.ErrorLogger.AddUtilityActivityError(call.Identifier.Bounds);
                return;
            }

            // Get parameters from parameterDescriptions
            List<string> allParameters = new List<string>();
            foreach (IParameterDescription paramDesc in call.ActivityDescription.ParameterDescriptions)
            {
                // Parameter names are compared with the first letter lowered, e.g. a parameter
                // "Volume" must be passed as "volume"; the match is otherwise exact.
                allParameters.Add(paramDesc.Name.ToLowerFirstLetter());
            }

            List<string> checkedParameters = new List<string>();

            // Validate activity
            foreach (Argument argument in call.Arguments.List)
            {
                // check if argument is named
                if (argument.IsNamedArgument() == false)
                {
                    this.environment.ErrorLogger.AddNamedArgumentExpectedError(argument.Bounds);
                    continue;
                }

                // Test for camelcase
                if (Char.IsUpper(argument.ParameterName.Token.String[0]))
                {
                    this.environment.ErrorLogger.AddCamelCaseWarning(argument.ParameterName.Bounds, argument.ParameterName.Token.String);
                }

                // Search for a paramter with this name
                if (allParameters.Contains(argument.ParameterName.Token.String))
                {
                    // A matched name moves from allParameters to checkedParameters, so a second
                    // argument with that name falls into the duplicate branch.
                    allParameters.Remove(argument.ParameterName.Token.String);
                    checkedParameters.Add(argument.ParameterName.Token.String);
                }
                else if (checkedParameters.Contains(argument.ParameterName.Token.String))
                {
                    this.environment.ErrorLogger.AddMultipleUsedParameterError(
                        argument.ParameterName.Bounds,
                        argument.ParameterName.Token.String);
                    continue;
                }
                else
                {
                    this.environment.ErrorLogger.AddNoSuchParameterError(
                        argument.ParameterName.Bounds,
                        call.Identifier.Token.String,
                        argument.ParameterName.Token.String);
                    continue;
                }

                // Select of the argument's parameterDescription
                IParameterDescription argDescription = call.ActivityDescription.GetParameterDescription(
                    argument.ParameterName.Token.String);

                // Output parameters cannot be passed as arguments; they are reported as if no such
                // parameter existed.
                if (argDescription.Direction != ParameterDirection.In)
                {
                    this.environment.ErrorLogger.AddNoSuchParameterError(
                        argument.ParameterName.Bounds,
                        call.Identifier.Token.String,
                        argument.ParameterName.Token.String);
                    continue;
                }

                // Visit inner expression, skip if an error occured.
                argument.ArgumentExpression.Visit(this, null);
                if (argument.ArgumentExpression.DataType == "Error")
                {
                    continue;
                }
                
                // A bare type name as an argument is marked "Error" so later checks skip it.
                if (argument.ArgumentExpression is IdentifierExpression && ((IdentifierExpression)argument.ArgumentExpression).Declaration is TypeDeclaration)
                {
                    this.environment.ErrorLogger.AddExpressionExpectedError(argument.ArgumentExpression.Bounds);
                    argument.ArgumentExpression.DataType = "Error";
                    continue;
                }

                // Determine toTypeName to compare with data type of inner expression (fromTypeName).
                string fromTypeName = argument.ArgumentExpression.DataType;
                // Arguments whose type is only known at run time are not compared here.
                if (fromTypeName == "Error" || fromTypeName == "Polymorphic" || fromTypeName == "Unknown")
                {
                    continue;
                }

                string toTypeName = Type.ToDataType(argDescription);
                if (toTypeName == "Error")
                {
                    this.environment.ErrorLogger.AddNotImplementedError(argument.ParameterName.Bounds, argument.ParameterName.Token.String);
                    continue;
                }

                if (toTypeName == "Polymorphic")
                {
                    // Object parameters are checked against their accepted references by
                    // CheckObjectTypeCompatibility, with no range check after.
                    this.CheckObjectTypeCompatibility(argDescription, argument);
                    continue;
                }

                // In case of a different types, special checks are done here for compatibility
                if (toTypeName != fromTypeName)
                {
                    // Having a unit as toTypeName type is questionable, find out if any parameters in the ActivityRepository
                    // may actually hold scalars and quantities, in order to avoid misuse of the guard.
                    if (argDescription.HasUnit && Type.IsQuantityType(fromTypeName))
                    {
                        // compare quantities of different units
                        toTypeName = Type.GetQuantityDataType(argDescription.Unit.UnitSymbol);
                        if (argDescription.Unit.IsUnitCompatible(Type.GetSIUnit(fromTypeName)) == false)
                        {
                            this.environment.ErrorLogger.AddIncompatibleTypesError(argument.Bounds, toTypeName, fromTypeName);
                            continue;
                        }
                    }
                    else if (argDescription.HasUnit && Type.IsNumericType(fromTypeName))
                    {
                        // a numeric value for a quantity parameter is OK
                    }
                    else if (toTypeName == "Float" && toTypeName == OperationTypeChecker.GetSuperSetType(fromTypeName))
                    {
                        // compare with super set (i.e. Float with Integer or Boolean) is OK
                        fromTypeName = toTypeName;
                    }
                    else if (toTypeName == "Set")
                    {
                        try
                        {
                            if (argDescription.ValueType == typeof(int) || argDescription.ValueType == typeof(double) || argDescription.ValueType == typeof(bool))
                            {
                                // Value if contained in set checked by visitor
                                if (argument.ArgumentExpression.Value is string)
                                {
                                    argDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                                }
                                else
                                {
                                    string targetType = Type.ToDataType(argDescription.ValueType);
                                    if (argument.ArgumentExpression.DataType != targetType)
                                    {
                                        this.environment.ErrorLogger.AddIncompatibleTypesError(argument.Bounds, targetType, argument.ArgumentExpression.DataType);
                                        continue;
                                    }

                                    if (argument.ArgumentExpression.Value != null && argDescription.EnumValues.EnumValues.Contains(argument.ArgumentExpression.Value) == false)
                                    {
                                        this.environment.ErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
                                        continue;
                                    }
                                }
                            }
                            else if (argDescription.ValueType == typeof(string))
                            {
                                // Value if contained in set checked by visitor
                                argDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                        }
                        catch (ArgumentException)
                        {
                            this.environment.ErrorLogger.AddNotInSetError(argument.Bounds, (string)argument.ArgumentExpression.Value);
                        }

                        continue;
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddIncompatibleTypesError(argument.Bounds, toTypeName, fromTypeName);
                        continue;
                    }
                }

                // For Integer parameters with options, only a constant String argument is looked
                // up by option name; others pass unchecked. Without options the value is
                // range-checked.
                if (toTypeName == "Integer")
                {
                    if (argument.ArgumentExpression.Value == null)
                    {
                        continue;
                    }

                    // Check if value is constant and check if value is contained in enum
                    // Invalid enum values will result in an runtime error
                    if (argDescription.EnumValues != null)
                    {
                        if (argument.ArgumentExpression.IsConstantValue == false)
                        {
                            continue;
                        }
                        
                        try
                        {
                            if (argument.ArgumentExpression.DataType == "String")
                            {
                                argDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                        }
                        catch (ArgumentException)
                        {
                            this.environment.ErrorLogger.AddNotInSetError(argument.Bounds, (string)argument.ArgumentExpression.Value);
                        }
                    }
                    else
                    {
                        int value = Convert.ToInt32(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture);
                        this.CheckParameterRange(
                            true,
                            call.Identifier.Token.String,
                            argument.ParameterName.Token.String,
                            toTypeName,
                            argDescription,
                            argument.ArgumentExpression.Bounds,
                            value);
                    }
                }
                else if (toTypeName == "Float")
                {
                    // Both int and double values are range-checked against Float bounds.
                    if (argument.ArgumentExpression.Value != null)
                    {
                        if (argument.ArgumentExpression.Value is int)
                        {
                            var value = (int)argument.ArgumentExpression.Value;
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                argument.ParameterName.Token.String,
                                toTypeName,
                                argDescription,
                                argument.ArgumentExpression.Bounds,
                                value);
                        }

                        if (argument.ArgumentExpression.Value is double)
                        {
                            var value = (double)argument.ArgumentExpression.Value;
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                argument.ParameterName.Token.String,
                                argDescription,
                                argument.ArgumentExpression.Bounds,
                                value);
                        }
                    }
                }
                else if (Type.IsQuantityType(toTypeName))
                {
                    // Numbers are compared as SI values and quantities through their ValueSI, both
                    // against the parameter's bounds.
                    if (argument.ArgumentExpression.Value != null)
                    {
                        if (argument.ArgumentExpression.Value is int || argument.ArgumentExpression.Value is double)
                        {
                            double value = (double)OperationTypeChecker.ToSuperSetValue(typeof(double), argument.ArgumentExpression.Value);
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                argument.ParameterName.Token.String,
                                argDescription,
                                argument.ArgumentExpression.Bounds,
                                value);
                        }
                        else if (argument.ArgumentExpression.Value is Quantity)
                        {
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                argument.ParameterName.Token.String,
                                argDescription,
                                argument.ArgumentExpression.Bounds,
                                (Quantity)argument.ArgumentExpression.Value);
                        }
                    }
                }
                else if (toTypeName == "Polymorphic")
                {
                    if (argument.ArgumentExpression.Value != null)
                    {
                        string descriptionName = ((MachineObjectReference)argument.ArgumentExpression.Value).DescriptionName;
                        IMachineObjectDescriptionData value = this.environment.MachineAccess.GetMachineObjectDescription(descriptionName);
                        if (IsObjectOrObjectTypeCompatible(call.ActivityDescription.GetParameterDescription<MachineObjectReference>(argument.ParameterName.Token.String), value) == false)
                        {
                            this.environment.ErrorLogger.AddIncompatibleObjectError(
                                argument.ArgumentExpression.Bounds,
                                call.Identifier.Token.String,
                                argument.ArgumentExpression.String);
                        }
                    }
                }
            }

            // raise errors for not specified and mandatory parameters
            foreach (IParameterDescription missing in call.ActivityDescription.ParameterDescriptions)
            {
                string missingParam = missing.Name.ToLowerFirstLetter();
                if (missing.Direction == ParameterDirection.In && missing.IsMandatory && checkedParameters.Contains(missingParam) == false)
                {
                    this.environment.ErrorLogger.AddNoArgumentForMandatoryParameterError(
                        call.Identifier.Bounds,
                        call.Identifier.Token.String,
                        missingParam);
                }
            }
        }

        private void CallProcedure(Call call)
        {
            // Procedure parameter names are compared exactly as declared, with no case change.
            var parameters = call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters;
            var allParameters = new List<string>();
            foreach (var item in parameters.List)
            {
                allParameters.Add(item.Name.Token.String);
            }

            List<string> checkedParameters = new List<string>();

            foreach (Argument argument in call.Arguments.List)
            {
                // check if argument is named
                if (argument.IsNamedArgument() == false)
                {
                    this.environment.ErrorLogger.AddNamedArgumentExpectedError(argument.Bounds);
                    continue;
                }

                if (Char.IsUpper(argument.ParameterName.Token.String[0]))
                {
                    this.environment.ErrorLogger.AddCamelCaseWarning(argument.ParameterName.Bounds, argument.ParameterName.Token.String);
                }

                if (allParameters.Contains(argument.ParameterName.Token.String))
                {
                    allParameters.Remove(argument.ParameterName.Token.String);
                    checkedParameters.Add(argument.ParameterName.Token.String);
                }
                else if (checkedParameters.Contains(argument.ParameterName.Token.String))
                {
                    this.environment.ErrorLogger.AddMultipleUsedParameterError(
                        argument.ParameterName.Bounds,
                        argument.ParameterName.Token.String);
                    continue;
                }
                else
                {
                    this.environment.ErrorLogger.AddNoSuchParameterError(
                        argument.ParameterName.Bounds,
                        call.Identifier.Token.String,
                        argument.ParameterName.Token.String);

                    continue;
                }

                // First cannot throw here, because the name was found in the parameter list a few
                // lines above.
                argument.Parameter =
                    call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List.First(
                        p => p.Name.Token.String == argument.ParameterName.Token.String);

                if (argument.Parameter != null)
                {
                    argument.ArgumentExpression.Visit(this, null);
                    // Parameters or arguments already marked "Error", and Polymorphic arguments,
                    // skip the type checks.
                    if (argument.Parameter.DataType != "Error" && argument.ArgumentExpression.DataType != "Error"
                        && argument.ArgumentExpression.DataType != "Polymorphic" /*visitor does not know at this point; in the polymorphic case, the visitor will run at validation time*/)
                    {
                        if (argument.ArgumentExpression is IdentifierExpression && ((IdentifierExpression)argument.ArgumentExpression).Declaration is TypeDeclaration)
                        {
                            this.environment.ErrorLogger.AddExpressionExpectedError(argument.ArgumentExpression.Bounds);
                            argument.ArgumentExpression.DataType = "Error";
                        }
                        else
                        {
                            // Incompatible types have three outcomes. An enumeration literal is
                            // accepted when it names an element of the parameter's set. A number
                            // passed to a quantity parameter draws an implicit-unit warning naming
                            // the SI unit. Anything else is an error.
                            if (OperationTypeChecker.IsAssignCompatible(argument.Parameter.DataType, argument.ArgumentExpression.DataType) == false)
                            {
                                // special case enumeration and set enumerators
                                if (argument.ArgumentExpression.DataType == "Enumeration" && argument.Parameter.OptionalSet != null)
                                {
                                    if (argument.Parameter.OptionalSet.Elements.List.Find(
                                        s => s.OptionalName != null && (string)s.OptionalName.Value == (string)argument.ArgumentExpression.Value) == null)
                                    {
                                        this.environment.ErrorLogger.AddIncompatibleTypesError(
                                            argument.ArgumentExpression.Bounds,
                                            argument.Parameter.DataType,
                                            argument.ArgumentExpression.DataType);
                                    }
                                }
                                else if (Type.IsQuantityType(argument.Parameter.DataType) && Type.IsNumericType(argument.ArgumentExpression.DataType))
                                {
                                    // special case: unit used implicitly
                                    this.environment.ErrorLogger.AddUnitUsedImplicitlyWarning(
                                        argument.ArgumentExpression.Bounds,
                                        Type.GetSIUnit(argument.Parameter.DataType).UnitSymbol);
                                }
                                else
                                {
                                    this.environment.ErrorLogger.AddIncompatibleTypesError(
                                        argument.ArgumentExpression.Bounds,
                                        argument.Parameter.DataType,
                                        argument.ArgumentExpression.DataType);
                                    continue;
                                }
                            }

                            // null is not allowed as a parameter value except if the parameter is of type set.
                            if (argument.ArgumentExpression.DataType == "None" && argument.ArgumentExpression.IsConstantValue && argument.Parameter.OptionalSet == null)
                            {
                                this.environment.ErrorLogger.AddValueNoneNotAllowed(argument.Bounds, argument.ParameterName.String);
                                continue;
                            }
                            
                            if (argument.ArgumentExpression.DataType == "None" && argument.ArgumentExpression.IsConstantValue && argument.Parameter.OptionalSet != null)
                            {
                                // If a ValueNone is allowed the parameters enumvalues must contain at least one ValueNone (a type null MachineObjectReference).
                                if (argument.Parameter.OptionalSet.Elements.List.Count(p => p.IsExpression && p.Expression.DataType == "None") == 0)
                                {
                                    this.environment.ErrorLogger.AddValueNoneNotAllowed(argument.Bounds, argument.ParameterName.String);
                                    continue;
                                }
                            }

                            if (argument.Parameter == null)
                            {
                                this.environment.ErrorLogger.AddNoSuchParameterError(
                                    argument.ParameterName.Bounds,
                                    call.Identifier.Token.String,
                                    argument.ParameterName.Token.String);
                            }
                            else
                            {
                                // If type is not error (which will break all validation stuff), check if arg is coord of the parameter.
                                if (argument.Parameter.DataType != "Error")
                                {
                                    // A constant argument is checked against the parameter's range
                                    // or set; the result is only used for its logged errors.
                                    this.IsArgumentInProcedureParameterSubset(argument, call.Identifier.String);
                                }
                                
                                // update scheduler outsourced parameters
                                var schedulerDeclarations = this.environment.SchedulerDeclarations.Where(declaration => declaration.ParameterName == argument.Parameter.Description.QualifiedName);
                                foreach (var declaration in schedulerDeclarations)
                                {
                                    this.environment.SchedulerDeclarations.AddOrUpdate(declaration.Name, argument.ArgumentExpression.Value);
                                }
                            }
                        }
                    }
                }
            }

            // Globals read inside the procedure body must be assigned by the time of this call;
            // each unassigned one is reported at the call site.
            foreach (string accessedGlobalVariable in call.ProcedureDeclaration.GlobalVariables)
            {
                var variable = (VariableDeclaration)this.environment.IdentificationTable.Retrieve(accessedGlobalVariable);
                if (variable.IsAssigned == false)
                {
                    this.environment.ErrorLogger.AddUseOfUnassignedVariableError(call.Bounds, variable.Name.Token.String);
                }
            }

            foreach (FormalParameterDeclaration parameter in call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List)
            {
                // Mandatory parameters not passed are reported once each.
                if (parameter.IsMandatory && checkedParameters.Contains(parameter.Name.Token.String) == false)
                {
                    this.environment.ErrorLogger.AddNoArgumentForMandatoryParameterError(
                        call.Identifier.Bounds,
                        call.Identifier.Token.String,
                        parameter.Name.Token.String);
                }
            }
        }

        #endregion

        #region Builtin Activities

        private object VisitAllocate(Call call, object statement)
        {
            // OverlapInfo
            call.OverlapInfo = new OverlapInfo();
            call.OverlapInfo.OverlapToken = OverlapToken.Allocate;
            // Depth grows before any argument check, so even a failing Allocate counts toward the
            // balance checked by Release and VisitProgram.
            this.overlapInformation.AllocationDepth++;

            Argument resourceArgument = null;
            // The resource argument is required. It must name a known object with
            // IOverlappingTarget, and that object's name is remembered so a later Release can be
            // matched to it.
            if (this.DetermineStringParameterValue(call, "resource", true, out resourceArgument))
            {
                if (resourceArgument.ArgumentExpression.Value == null)
                {
                    // A non-constant resource makes Allocate's return type "Error"; a missing
                    // resource only logs an error and still returns true.
                    return false;
                }
                MachineObjectReference resourceMo = (MachineObjectReference)resourceArgument.ArgumentExpression.Value;
                IMachineObjectData resourceData = this.environment.MachineAccess.GetMachineObject(resourceMo);
                if (resourceData == null)
                {
                    return false;
                }

                if (resourceData.MachineObjectDescription.HasCapability("IOverlappingTarget") == false)
                {
                    this.environment.ErrorLogger.AddIncompatibleTypesError(
                        resourceArgument.Bounds,
                        "IOverlappingTarget",
                        Type.GetScriptObjectTypeDenoter(resourceData.MachineObjectDescription.Name));
                    return false;
                }

                this.overlapInformation.InvolvedIncubators.Add(resourceData.Name);
            }

            return true;
        }

        private object VisitWaitoverlap(Call call, object statement)
        {
            // OverlapInfo
            call.OverlapInfo = new OverlapInfo();
            call.OverlapInfo.OverlapToken = OverlapToken.WaitOverlap;
            // Each WaitOverlap is counted. Any count of one or more makes the script overlappable
            // in DetermineOverlapping.
            this.overlapInformation.WaitOverlapCount++;

            // Exactly one time argument is expected. A plain Integer, Float or Time literal yields
            // no variable name; an identifier yields its name, which is stored for run-time
            // lookup.
            if (this.CheckTimeArgument(call, "time", out string variableName) == false)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(call.Bounds, "time");
                variableName = null;
            }

            call.OverlapInfo.TimeVariableName = variableName;

            // maxTime is optional, so a missing or invalid maxTime only leaves its name null.
            if (this.CheckTimeArgument(call, "maxTime", out string maxVariableName) == false)
            {
                maxVariableName = null;
            }

            call.OverlapInfo.MaxTimeVariableName = maxVariableName;
            return null;
        }

        private object VisitRelease(Call call, object statement)
        {
            // OverlapInfo
            call.OverlapInfo = new OverlapInfo();
            call.OverlapInfo.OverlapToken = OverlapToken.Release;
            // Depth falls before any argument check, so every Release counts against earlier
            // Allocates.
            this.overlapInformation.AllocationDepth--;

            foreach (Argument argument in call.Arguments.List)
            {
                // All arguments are visited up front; the first argument that failed ends the
                // checks.
                argument.ArgumentExpression.Visit(this, null);
                if (argument.ArgumentExpression.DataType == "Error")
                {
                    return null;
                }
            }

            // Exactly one argument named position is required.
            int positionCount = call.Arguments.List.Where(p => p.ParameterName.Token.String == "position").Count();
            if (positionCount != 1)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(call.Bounds, "position");
                return false;
            }

            Argument resourceArgument = null;
            if (this.DetermineStringParameterValue(call, "resource", true, out resourceArgument))
            {
                if (resourceArgument.ArgumentExpression.Value == null)
                {
                    return null;
                }

                MachineObjectReference resourceMo = (MachineObjectReference)resourceArgument.ArgumentExpression.Value;
                IMachineObjectData overlappingTarget = this.environment.MachineAccess.GetMachineObject(resourceMo);
                if (overlappingTarget == null)
                {
                    return null;
                }

                if (overlappingTarget.MachineObjectDescription.HasCapability("IOverlappingTarget") == false)
                {
                    this.environment.ErrorLogger.AddIncompatibleTypesError(
                        resourceArgument.Bounds,
                        "IOverlappingTarget",
                        Type.GetScriptObjectTypeDenoter(overlappingTarget.MachineObjectDescription.Name));
                    return false;
                }

                // The resource must have been named by an earlier Allocate. The list of allocated
                // names is never shortened, so one resource can be released more than once.
                if (this.overlapInformation.InvolvedIncubators.FirstOrDefault(p => p == overlappingTarget.Name) == null)
                {
                    this.environment.ErrorLogger.AddOverlapWrongIncubator(resourceArgument.Bounds, overlappingTarget.Name);
                    return null;
                }
            }

            // A negative depth means more Release than Allocate so far, e.g. a Release before any
            // Allocate gives -1.
            if (this.overlapInformation.AllocationDepth < 0)
            {
                this.environment.ErrorLogger.AddOverlapMissingAllocationError(call.Bounds);
            }

            return null;
        }

        private object VisitSetbusy(Call call, object statement)
        {
            // OverlapInfo
            call.OverlapInfo = new OverlapInfo();
            call.OverlapInfo.OverlapToken = OverlapToken.SetBusy;
            // More than one SetBusy in the walk is an error, and exactly one makes the script
            // overlappable.
            this.overlapInformation.SetbusyCount++;

            // SetBusy requires a single valid time argument, otherwise nothing else is checked.
            if (this.CheckTimeArgument(call, "time", out string variableName) == false)
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(call.Bounds, "time");
                return null;
            }

            call.OverlapInfo.TimeVariableName = variableName;

            Argument resourceArgument;
            // The resource argument is required and must be a known object with the IInjector
            // capability.
            if (this.DetermineStringParameterValue(call, "resource", true, out resourceArgument))
            {
                if (resourceArgument.ArgumentExpression.Value == null)
                {
                    return null;
                }

                MachineObjectReference resourceMo = (MachineObjectReference)resourceArgument.ArgumentExpression.Value;
                IMachineObjectData value = this.environment.MachineAccess.GetMachineObject(resourceMo);
                if (value == null)
                {
                    return null;
                }

                if (value.MachineObjectDescription.HasCapability("IInjector") == false)
                {
                    this.environment.ErrorLogger.AddIncompatibleTypesError(
                        resourceArgument.ArgumentExpression.Bounds,
                        "IInjector",
                        Type.GetScriptObjectTypeDenoter(value.MachineObjectDescription.Name));
                    return false;
                }
            }

            Argument readySignalArgument;
            // readySignal is optional; when given as a constant object, its description must be
            // InputSignalDescription.
            if (this.DetermineStringParameterValue(call, "readySignal", false, out readySignalArgument))
            {
                if (readySignalArgument.ArgumentExpression.Value == null)
                {
                    return null;
                }

                MachineObjectReference readySignalMo = (MachineObjectReference)readySignalArgument.ArgumentExpression.Value;
                IMachineObjectData readySignalData = this.environment.MachineAccess.GetMachineObject(readySignalMo);
                if (readySignalData == null)
                {
                    return null;
                }
                
                if (readySignalData.MachineObjectDescription.Name != "InputSignalDescription")
                {
                    this.environment.ErrorLogger.AddIncompatibleObjectError(readySignalArgument.ArgumentExpression.Bounds, call.Identifier.Token.String, readySignalData.Name);
                }
            }

            if (this.overlapInformation.SetbusyCount > 1)
            {
                this.environment.ErrorLogger.AddOverlapTooManySetBusy(call.Bounds);
            }

            // While an allocation is open, a WaitOverlap must come before SetBusy. For example,
            // Allocate then SetBusy with no WaitOverlap so far gives depth 1 and wait count 0,
            // which logs the missing WaitOverlap.
            if (this.overlapInformation.AllocationDepth != 0 || this.overlapInformation.WaitOverlapCount != 0)
            {
                if (this.overlapInformation.WaitOverlapCount == 0)
                {
                    this.environment.ErrorLogger.AddOverlapMissingWaitOverlapError(call.Bounds);
                }
            }

            return null;
        }

        private object VisitSetStatus(Call call, object statement)
        {
            // SetStatus and IsDo can be either handled as statements and to express
            this.CheckSetStatus(call);
            return null;
        }

        private void CheckSetStatus(Call call)
        {
            // required argument: key
            Argument keyArgument;
            int keyIndex;
            // The key argument is required, must be named "key" and must be a String.
            if (this.IsArgumentValid(call, "key", "String", true, false, out keyArgument, out keyIndex) == false)
            {
                return;
            }

            // optional argument: duration
            Argument durationArgument;
            int durationIndex;
            // duration is optional but, when given, must be named and of type Time.
            if (this.IsArgumentValid(call, "duration", "Time", false, false, out durationArgument, out durationIndex) == false)
            {
                return;
            }

            // arguments with names must be passed positional, first the required argument key, then the optional argument duration
            if (keyIndex != 0 && durationIndex != 0)
            {
                this.environment.ErrorLogger.AddNamedArgumentExpectedError(keyArgument.Bounds);
                return;
            }

            // check remaining arguments
            for (int i = 0; i < call.Arguments.List.Count; i++)
            {
                Argument argument = call.Arguments.List[i];
                // Every other argument is an extra value. It must be passed without a name and
                // have a scalar, machine object or quantity type; the first wrong type ends the
                // check.
                if (i != keyIndex && i != durationIndex)
                {
                    // positional arguments in correct datatype are not allowed
                    if (argument.IsNamedArgument())
                    {
                        this.environment.ErrorLogger.AddPositionalArgumentExpectedError(argument.Bounds);
                    }

                    // arguments must exist in any correct type
                    argument.ArgumentExpression.Visit(this, null);
                    if (argument.ArgumentExpression.DataType != "Integer" &&
                        argument.ArgumentExpression.DataType != "Float" &&
                        argument.ArgumentExpression.DataType != "Boolean" &&
                        argument.ArgumentExpression.DataType != "String" &&
                        Type.IsValidMachineObject(argument.ArgumentExpression.DataType) == false &&
                        Type.IsQuantityType(argument.ArgumentExpression.DataType) == false)
                    {
                        this.environment.ErrorLogger.AddWrongTypeError(
                            argument.ArgumentExpression.Bounds,
                            argument.ArgumentExpression.DataType,
                            "Integer",
                            "Float",
                            "Boolean",
                            "String");
                        return;
                    }
                }
            }

            // All arguments are visited again at the end, including key and duration, which
            // IsArgumentValid already visited.
            foreach (Argument argument in call.Arguments.List)
            {
                argument.ArgumentExpression.Visit(this, null);
            }
        }
        
        private bool IsArgumentValid(Call call, string parameterName, string expectedType, bool mandatory, bool polymorphicAllowed, out Argument argument, out int index)
        {
            index = -1;
            argument = null;

            // Only named arguments with this exact name count, and the index of the first such
            // argument is returned.
            List<Argument> arguments = call.Arguments.List.FindAll(p => p.IsNamedArgument() && p.ParameterName.String == parameterName);
            if (arguments.Count > 0)
            {
                index = call.Arguments.List.IndexOf(arguments[0]);
            }
            
            if (mandatory && arguments.Count == 0)
            {
                this.environment.ErrorLogger.AddNoArgumentForMandatoryParameterError(call.Identifier.Bounds, call.Identifier.String, parameterName);
                return false;
            }

            // Every argument with this name after the first is reported as a duplicate, and
            // validation fails.
            if (arguments.Count > 1)
            {
                for (int i = 1; i < arguments.Count; i++)
                {
                    this.environment.ErrorLogger.AddDuplicateNamedArgumentError(arguments[i].Bounds);
                }

                return false;
            }
            
            if (index >= 0)
            {
                argument = arguments[0];
                argument.ArgumentExpression.Visit(this, null);
                // Types must match exactly as strings, so an Integer passed where Float is
                // expected fails. Polymorphic is accepted only when polymorphicAllowed is set.
                if (argument.ArgumentExpression.DataType != expectedType)
                {
                    if (!(polymorphicAllowed && argument.ArgumentExpression.DataType == "Polymorphic"))
                    {
                        this.environment.ErrorLogger.AddWrongTypeError(argument.Bounds, argument.ArgumentExpression.DataType, expectedType);
                        return false;
                    }
                }
            }

            return true;
        }

        private object VisitWaitForCdsReady(Call call, object statement)
        {
            // Mandatory
            if (call.Arguments.List.Count != 0)
            {
                this.environment.ErrorLogger.AddActivityContextError(call.Bounds, call.Identifier.Token.String, "No parameters defined for this activity");
            }

            return null;
        }

        private object VisitChangeLiquid(Call call, object statement)
        {
            // ChangeLiquid accepts only "name", and that argument is required; its value is not
            // checked here.
            var mandatoryParameters = new List<string> { "name" };
            this.CheckArguments(call, mandatoryParameters, mandatoryParameters);

            return null;
        }

        private object VisitInvoke(Call call, object statement)
        {
            // Check parameters
            List<string> parameters = new List<string> { "activity", "signal", "time" };
            List<string> mandatoryParameters = new List<string> { "activity" };
            // Invoke accepts activity, signal and time, and activity is required. Argument errors
            // end the check early.
            if (!this.CheckArguments(call, parameters, mandatoryParameters))
            {
                return null;
            }

            // First finds the argument here because CheckArguments already confirmed an "activity"
            // argument exists.
            var functionCallExpression = call.Arguments.List.First(arg => arg.ParameterName.String == "activity").ArgumentExpression;
            if (functionCallExpression == null)
            {
                this.environment.ErrorLogger.AddInvokeInvalidArgumentError(call.Identifier.Bounds, "activity");
                return null;
            }

            Argument signalArgument = call.Arguments.List.FirstOrDefault(arg => arg.ParameterName.String == "signal");
            if (signalArgument != null)
            {
                signalArgument.ArgumentExpression.Visit(this, null);
                Expression signal = signalArgument.ArgumentExpression;
                // A signal argument must evaluate to a machine object type.
                if (!Type.IsObjectType(signal.DataType))
                {
                    this.environment.ErrorLogger.AddInvokeInvalidSignalArgumentError(signal.Bounds, signal.Value);
                }
            }

            Argument timeArgument = call.Arguments.List.FirstOrDefault(arg => arg.ParameterName.String == "time");
            if (timeArgument != null)
            {
                timeArgument.ArgumentExpression.Visit(this, null);
                Expression time = timeArgument.ArgumentExpression;
                // A constant time must be a quantity whose value is a Quantity; non-constant times
                // are left to run time.
                if (time.Value != null)
                {
                    // check StatusOrTime-dataType
                    if (!Type.IsQuantityType(time.DataType) || !(time.Value is Quantity))
                    {
                        this.environment.ErrorLogger.AddInvokeInvalidTimeArgumentError(time.Bounds, time.Value);
                    }
                }
            }

            // The activity must be written as a call. When it is a bare identifier, that name
            // appears in the error message; otherwise the name is empty.
            FunctionCallExpression argument = call.Arguments.List.First(arg => arg.ParameterName.String == "activity").ArgumentExpression as FunctionCallExpression;
            if (argument == null)
            {
                string callName = string.Empty;
                var expression = functionCallExpression as IdentifierExpression;
                if (expression != null)
                {
                    callName = expression.Literal.Token.String;
                }

                this.environment.ErrorLogger.AddInvokeInvalidActivityCallError(call.Identifier.Bounds, callName);
                return null;
            }

            // An invoked SetStatus is validated as SetStatus and the Invoke call is marked
            // built-in.
            if (argument.Call.Identifier.Token.String == "SetStatus")
            {
                call.Type = CallType.BuiltIn;
                this.CheckSetStatus(argument.Call);
                return null;
            }

            // The invoked activity must exist and carry the Invokable characteristic.
            call.ActivityDescription = this.environment.MachineAccess.GetActivityDescription(argument.Call.Identifier.Token.String, true);
            if (call.ActivityDescription == null)
            {
                this.environment.ErrorLogger.AddInvokeInvalidActivityCallError(call.Identifier.Bounds, argument.Call.Identifier.Token.String);
                return null;
            }

            // invokable activities have characteristic ActivityCharacteristics.Invokable
            if (!call.ActivityDescription.HasCharacteristic(ActivityCharacteristics.Invokable))
            {
                this.environment.ErrorLogger.AddInvokeActivityNotInvokableError(call.Identifier.Bounds, argument.Call.Identifier.Token.String);
                return null;
            }

            List<IParameterDescription> allParameters = new List<IParameterDescription>();
            var checkedParameters = new List<string>();
            var activityArguments = new StringBuilder();

            // collect parameters of this activity
            foreach (IParameterDescription paramDesc in call.ActivityDescription.ParameterDescriptions)
            {
                allParameters.Add(paramDesc);
            }

            // similar code is executed in CallActivity method
            foreach (Argument singleArgument in argument.Call.Arguments.List)
            {
                singleArgument.Visit(this, null);
            }

            // validate activity types
            foreach (Argument singleArgument in argument.Call.Arguments.List)
            {
                if (activityArguments.Length > 0)
                {
                    activityArguments.Append(", ");
                }

                // check if argument is named
                if (singleArgument.IsNamedArgument() == false)
                {
                    this.environment.ErrorLogger.AddNamedArgumentExpectedError(singleArgument.Bounds);
                    continue;
                }

                // Test for camelcase
                if (Char.IsUpper(singleArgument.ParameterName.Token.String[0]))
                {
                    this.environment.ErrorLogger.AddCamelCaseWarning(singleArgument.ParameterName.Bounds, singleArgument.ParameterName.Token.String);
                }

                // Search for a paramter with this name
                if (allParameters.Count(param => param.Name.Equals(singleArgument.ParameterName.Token.String, StringComparison.InvariantCultureIgnoreCase)) > 0)
                {
                    checkedParameters.Add(singleArgument.ParameterName.Token.String);
                }
                else
                {
                    this.environment.ErrorLogger.AddNoSuchParameterError(singleArgument.ParameterName.Bounds, argument.Call.Identifier.Token.String, singleArgument.ParameterName.Token.String);
                    continue;
                }

                // Select of the argument's parameterDescription
                IParameterDescription argDescription = call.ActivityDescription.GetParameterDescription(singleArgument.ParameterName.Token.String);

                if (argDescription.Direction != ParameterDirection.In)
                {
                    this.environment.ErrorLogger.AddNoSuchParameterError(
                        singleArgument.ParameterName.Bounds,
                        argument.Call.Identifier.Token.String,
                        singleArgument.ParameterName.Token.String);
                    continue;
                }

                // The argument expression is visited a second time, after the loop above visited
                // each argument node.
                singleArgument.ArgumentExpression.Visit(this, null);
                if (singleArgument.ArgumentExpression.DataType == "Error")
                {
                    continue;
                }

                if (singleArgument.ArgumentExpression is IdentifierExpression && ((IdentifierExpression)singleArgument.ArgumentExpression).Declaration is TypeDeclaration)
                {
                    this.environment.ErrorLogger.AddExpressionExpectedError(singleArgument.ArgumentExpression.Bounds);
                    singleArgument.ArgumentExpression.DataType = "Error";
                    continue;
                }

                // Determine toTypeName to compare with data type of inner expression (fromTypeName).
                string fromTypeName = singleArgument.ArgumentExpression.DataType;
                if (fromTypeName == "Error" || fromTypeName == "Polymorphic" || fromTypeName == "Unknown")
                {
                    continue;
                }

                string toTypeName = Type.ToDataType(argDescription);
                if (toTypeName == "Error")
                {
                    this.environment.ErrorLogger.AddNotImplementedError(
                        singleArgument.ParameterName.Bounds,
                        singleArgument.ParameterName.Token.String);
                    continue;
                }

                if (toTypeName == "Polymorphic")
                {
                    this.CheckObjectTypeCompatibility(argDescription, singleArgument);
                    continue;
                }

                // In case of a different types, special checks are done here for compatibility
                if (toTypeName != fromTypeName)
                {
                    if (argDescription.HasUnit && Type.IsQuantityType(fromTypeName))
                    {
                        // compare quantities of different units
                        toTypeName = Type.GetQuantityDataType(argDescription.Unit.UnitSymbol);
                        if (argDescription.Unit.IsUnitCompatible(Type.GetSIUnit(fromTypeName)) == false)
                        {
                            this.environment.ErrorLogger.AddIncompatibleTypesError(singleArgument.Bounds, toTypeName, fromTypeName);
                        }
                    }
                    else if (toTypeName == "Set")
                    {
                        try
                        {
                            if (argDescription.ValueType == typeof(int) || argDescription.ValueType == typeof(double) || argDescription.ValueType == typeof(bool))
                            {
                                string targetType = Type.ToDataType(argDescription.ValueType);
                                if (singleArgument.ArgumentExpression.DataType != targetType)
                                {
                                    this.environment.ErrorLogger.AddIncompatibleTypesError(singleArgument.Bounds, targetType, singleArgument.ArgumentExpression.DataType);
                                    continue;
                                }

                                if (singleArgument.ArgumentExpression.Value != null && argDescription.EnumValues.EnumValues.Contains(singleArgument.ArgumentExpression.Value) == false)
                                {
                                    this.environment.ErrorLogger.AddNotInSetError(singleArgument.Bounds, singleArgument.ArgumentExpression.Value.ToString());
                                    continue;
                                }
                            }
                        }
                        catch (ArgumentException)
                        {
                            this.environment.ErrorLogger.AddNotInSetError(singleArgument.Bounds, (string)singleArgument.ArgumentExpression.Value);
                        }
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddIncompatibleTypesError(singleArgument.Bounds, toTypeName, fromTypeName);
                    }

                    continue;
                }

                // Arguments whose types match follow the same option and range checks as in
                // CallActivity.
                if (toTypeName == "Integer")
                {
                    if (singleArgument.ArgumentExpression.Value == null)
                    {
                        continue;
                    }

                    // Check if value is constant and check if value is contained in enum
                    // Invalid enum values will result in an runtime error
                    if (argDescription.EnumValues != null)
                    {
                        if (singleArgument.ArgumentExpression.IsConstantValue == false)
                        {
                            continue;
                        }

                        try
                        {
                            if (singleArgument.ArgumentExpression.DataType == "String")
                            {
                                argDescription.EnumValues.GetValueByOptionName((string)singleArgument.ArgumentExpression.Value);
                            }
                        }
                        catch (ArgumentException)
                        {
                            this.environment.ErrorLogger.AddNotInSetError(singleArgument.Bounds, (string)singleArgument.ArgumentExpression.Value);
                        }
                    }
                    else
                    {
                        int value = Convert.ToInt32(singleArgument.ArgumentExpression.Value, CultureInfo.InvariantCulture);
                        this.CheckParameterRange(
                            true,
                            call.Identifier.Token.String,
                            singleArgument.ParameterName.Token.String,
                            toTypeName,
                            argDescription,
                            singleArgument.ArgumentExpression.Bounds,
                            value);
                    }
                }
                else if (toTypeName == "Float")
                {
                    if (singleArgument.ArgumentExpression.Value != null)
                    {
                        if (singleArgument.ArgumentExpression.Value is int)
                        {
                            var value = (int)singleArgument.ArgumentExpression.Value;
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                singleArgument.ParameterName.Token.String,
                                toTypeName,
                                argDescription,
                                singleArgument.ArgumentExpression.Bounds,
                                value);
                        }

                        if (singleArgument.ArgumentExpression.Value is double)
                        {
                            var value = (double)singleArgument.ArgumentExpression.Value;
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                singleArgument.ParameterName.Token.String,
                                argDescription,
                                singleArgument.ArgumentExpression.Bounds,
                                value);
                        }
                    }
                }
                else if (Type.IsQuantityType(toTypeName))
                {
                    if (singleArgument.ArgumentExpression.Value != null)
                    {
                        if (singleArgument.ArgumentExpression.Value is int || singleArgument.ArgumentExpression.Value is double)
                        {
                            double value = (double)OperationTypeChecker.ToSuperSetValue(typeof(double), singleArgument.ArgumentExpression.Value);
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                singleArgument.ParameterName.Token.String,
                                argDescription,
                                singleArgument.ArgumentExpression.Bounds,
                                value);
                        }
                        else if (singleArgument.ArgumentExpression.Value is Quantity)
                        {
                            this.CheckParameterRange(
                                true,
                                call.Identifier.Token.String,
                                singleArgument.ParameterName.Token.String,
                                argDescription,
                                singleArgument.ArgumentExpression.Bounds,
                                (Quantity)singleArgument.ArgumentExpression.Value);
                        }
                    }
                }
                else if (toTypeName == "Polymorphic")
                {
                    if (singleArgument.ArgumentExpression.Value != null)
                    {
                        string descriptionName = ((MachineObjectReference)singleArgument.ArgumentExpression.Value).DescriptionName;
                        IMachineObjectDescriptionData value = this.environment.MachineAccess.GetMachineObjectDescription(descriptionName);
                        if (IsObjectOrObjectTypeCompatible(call.ActivityDescription.GetParameterDescription<MachineObjectReference>(singleArgument.ParameterName.Token.String), value) == false)
                        {
                            this.environment.ErrorLogger.AddIncompatibleObjectError(
                                singleArgument.ArgumentExpression.Bounds,
                                call.Identifier.Token.String,
                                singleArgument.ArgumentExpression.String);
                        }
                    }
                }
            }

            // raise errors for not specified and mandatory parameters
            foreach (IParameterDescription missing in call.ActivityDescription.ParameterDescriptions)
            {
                string missingParam = missing.Name.ToLowerFirstLetter();
                if (missing.Direction == ParameterDirection.In && missing.IsMandatory && checkedParameters.Contains(missingParam) == false)
                {
                    this.environment.ErrorLogger.AddNoArgumentForMandatoryParameterError(
                        call.Identifier.Bounds,
                        call.ActivityDescription.ActivityName,
                        missingParam);
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Creates for a <see cref="FormalParameterDeclaration"/> a <see cref="ParameterDescription{T}"/> depending on the
        /// datatype of the <see cref="FormalParameterDeclaration"/>.
        /// </summary>
        private void CreateFormalParameterInEnvironment(FormalParameterDeclaration declaration)
        {
            // Integer and Set parameters share an int description, and each created description is
            // added to the environment.
            if (declaration.DataType == "Integer" || declaration.DataType == "Set")
            {
                // With withQualifiedName true the description name carries the scope chain, so a
                // parameter in an inner procedure can shadow an outer one.
                declaration.Description = this.CreateFormalParameterDescription<int>(declaration, true);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (declaration.DataType == "Float")
            {
                declaration.Description = this.CreateFormalParameterDescription<double>(declaration, true);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (declaration.DataType == "Boolean")
            {
                declaration.Description = this.CreateFormalParameterDescription<bool>(declaration, true);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (declaration.DataType == "String")
            {
                declaration.Description = this.CreateFormalParameterDescription<string>(declaration, true);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (Type.IsQuantityType(declaration.DataType))
            {
                declaration.Description = this.CreateFormalParameterDescription<double>(declaration, true);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (Type.IsVectorType(declaration.DataType))
            {
                declaration.Description = this.CreateFormalParameterDescription<Vector>(declaration, true);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (Type.IsObjectType(declaration.DataType))
            {
                declaration.Description = CreateMachineObjectParameterDescription(declaration, true);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else
            {
                // Types without a mapping are reported and get no description.
                this.environment.ErrorLogger.AddNotImplementedError(declaration.TypeDenoter.Bounds, "Type not supported");
            }
        }

        /// <summary>
        /// Creates a parameter description from a <see cref="FormalParameterDeclaration"/>.
        /// </summary>
        /// <typeparam name="T">Type of the parameter</typeparam>
        /// <param name="declaration">Script declaration of the parameter.</param>
        /// <param name="withQualifiedName">
        /// Append qualifier to description name, required to distinguish between parameters from different modules
        /// or sub-procedures, enabling local variables to shadow outer variables.
        /// </param>
        private ScriptParameterDescription<T> CreateFormalParameterDescription<T>(FormalParameterDeclaration declaration, bool withQualifiedName) where T : IComparable<T>, IEquatable<T>
        {
            // The name is either the scope-qualified name or the plain parameter name, as chosen
            // by the caller.
            string fullQualifiedName = withQualifiedName ? this.GetQualifiedName(declaration) : declaration.Name.Token.String;

            // Start from the declaration's type with unit settings for quantities. Options already
            // present on an existing description are taken over.
            ScriptParameterFactory<T> paramFactory = new ScriptParameterFactory<T>
            {
                BaseType = declaration.DataType,
                Attributes = ParameterAttributes.Editable,
                DisplayName = declaration.Name.Token.String,
                UnitFamily = Type.IsQuantityType(declaration.DataType) ? declaration.DataType : string.Empty,
                Unit = Type.IsQuantityType(declaration.DataType) ? Type.GetSIUnit(declaration.DataType) : null,
                QualifiedName = declaration.QualifiedName,
                Enumeration = declaration.Description == null ? null : (Enumeration<T>)declaration.Description.EnumValues
            };

            // Get Unit from initializer
            if (declaration.OptionalInitializer != null && Type.IsQuantityType(declaration.OptionalInitializer.DataType) &&
                declaration.OptionalInitializer.Value is Quantity)
            {
                // A quantity default written in another unit replaces the SI unit, so the
                // parameter keeps the unit the script author used.
                paramFactory.Unit = ((Quantity)declaration.OptionalInitializer.Value).Unit;
            }

            // Range bounds become MinValue and MaxValue, with MinValue as the default. Quantity
            // bounds are stored in SI and rounded to OperationExecutor.FloatPrecision digits,
            // matching the precision used when values are compared.
            if (declaration.OptionalRange != null)
            {
                if (declaration.IsQuantityType())
                {
                    // OptionalRange of a quantity - Range is either type of numeric or quantity.
                    if (Type.IsNumericType(declaration.OptionalRange.DataType))
                    {
                        // Numeric type of the quantity
                        paramFactory.MinValue = (T)OperationTypeChecker.ToSuperSetValue(typeof(T), declaration.OptionalRange.LowValue);
                        paramFactory.MaxValue = (T)OperationTypeChecker.ToSuperSetValue(typeof(T), declaration.OptionalRange.HighValue);
                        paramFactory.DefaultValue = paramFactory.MinValue;
                    }
                    else
                    {
                        // Quantity
                        double lowValue = ((Quantity)declaration.OptionalRange.LowValue).ValueSI;
                        double highValue = ((Quantity)declaration.OptionalRange.HighValue).ValueSI;

                        // Round value to doubles precision used in the operation executor.
                        paramFactory.MinValue = (T)Convert.ChangeType(Math.Round(lowValue, OperationExecutor.FloatPrecision), typeof(T));
                        paramFactory.MaxValue = (T)Convert.ChangeType(Math.Round(highValue, OperationExecutor.FloatPrecision), typeof(T));
                        paramFactory.DefaultValue = paramFactory.MinValue;
                    }
                }
                else
                {
                    // OptionalRange of an numeric type
                    paramFactory.MinValue = (T)OperationTypeChecker.ToSuperSetValue(typeof(T), declaration.OptionalRange.LowValue);
                    paramFactory.MaxValue = (T)OperationTypeChecker.ToSuperSetValue(typeof(T), declaration.OptionalRange.HighValue);
                    paramFactory.DefaultValue = paramFactory.MinValue;
                }
            }

            // Each set element becomes an option named by its enumeration name, or "" when
            // unnamed. Quantity elements are stored in SI and switch the unit to SI. The first
            // option becomes the default.
            if (declaration.OptionalSet != null)
            {
                // Create enum
                Set set = declaration.OptionalSet;
                paramFactory.Enumeration = new Enumeration<T>();

                foreach (SetElement setElement in set.Elements.List)
                {
                    string name = setElement.OptionalName == null ? "" : (string)setElement.OptionalName.Value;

                    if (Type.IsQuantityType(declaration.DataType))
                    {
                        paramFactory.Unit = ((Quantity)setElement.Expression.Value).Unit.SIUnit;
                        paramFactory.Enumeration.AddOption(
                            (T)OperationTypeChecker.ToSuperSetValue(typeof(T), ((Quantity)setElement.Expression.Value).ValueSI),
                            name);
                    }
                    else
                    {
                        paramFactory.Enumeration.AddOption(
                            (T)OperationTypeChecker.ToSuperSetValue(typeof(T), setElement.Expression.Value),
                            name);
                    }
                }

                // Take a default value out of the options
                paramFactory.DefaultValue = paramFactory.Enumeration.EnumValues.FirstOrDefault();
            }

            // An initializer replaces any default from the range or set; quantity initializers are
            // stored as SI values.
            if (declaration.OptionalInitializer != null)
            {
                if (declaration.IsQuantityType())
                {
                    if (declaration.IsNumericType())
                    {
                        // Unit was assigned already in previous block, here set initial value
                        paramFactory.DefaultValue = (T)OperationTypeChecker.ToSuperSetValue(
                            typeof(T),
                            declaration.OptionalInitializer.Value);
                    }
                    else
                    {
                        // set value in base unit (SI unit) - ValueSI property.
                        paramFactory.DefaultValue =
                            (T)Convert.ChangeType(((Quantity)declaration.OptionalInitializer.Value).ValueSI, typeof(T));
                    }
                }
                else if (declaration.OptionalInitializer.DataType == "Enumeration")
                {
                    // Find enum values in set and handle default value
                    var setElements = declaration.OptionalSet.FindAll(declaration.OptionalInitializer);
                    int setElementsCount = setElements.Count;
                    if (setElementsCount == 1)
                    {
                        // Setting name of enumerator
                        paramFactory.DefaultValue = (T)setElements[0].Expression.Value;
                    }
                }
                else
                {
                    paramFactory.DefaultValue = (T)OperationTypeChecker.ToSuperSetValue(typeof(T), declaration.OptionalInitializer.Value);
                }
            }

            // The factory creates the description under the chosen name.
            return paramFactory.Create(fullQualifiedName);
        }

        private void CreateVariableInEnvironment(VariableDeclaration declaration)
        {
            // The branches mirror CreateFormalParameterInEnvironment, but variables get
            // descriptions without range, set or default.
            if (declaration.DataType == "Integer")
            {
                this.CreateVariableDescription<int>(declaration);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (declaration.DataType == "Float")
            {
                this.CreateVariableDescription<double>(declaration);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (declaration.DataType == "Boolean")
            {
                this.CreateVariableDescription<bool>(declaration);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (declaration.DataType == "String")
            {
                this.CreateVariableDescription<string>(declaration);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (Type.IsQuantityType(declaration.DataType))
            {
                this.CreateVariableDescription<double>(declaration);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (Type.IsVectorType(declaration.DataType))
            {
                this.CreateVariableDescription<Vector>(declaration);
                if (declaration.Description != null)
                {
                    this.environment.AddVariableDescription(declaration.Description);
                }
            }
            else if (declaration.DataType == "Error")
            {
                // A variable whose type already failed is reported again here as an unknown type.
                this.environment.ErrorLogger.AddUnknownDataTypeError(declaration.TypeDenoter.Bounds, declaration.TypeDenoter.String);
            }
            else if (Type.IsObjectType(declaration.DataType))
            {
                // Only a single-identifier object type is supported; its capability or description
                // reference fixes the kind of object the variable accepts.
                if (declaration.TypeDenoter.Denoter.List.Count == 1)
                {
                    // Simple identifier (no qualified)
                    object temp = Type.ToDotNetType(declaration.TypeDenoter.Denoter.List[0].Token.String);
                    if (temp is CapabilityDescriptionData)
                    {
                        MachineObjectReference capabilityDescriptionData = ((CapabilityDescriptionData)temp).GetReference();
                        this.CreateVariableDescription(declaration, capabilityDescriptionData);
                        if (declaration.Description != null)
                        {
                            this.environment.AddVariableDescription(declaration.Description);
                        }
                    }
                    else if (temp is MachineObjectDescriptionData)
                    {
                        MachineObjectReference machineObjectDescriptionData = ((MachineObjectDescriptionData)temp).GetReference();
                        this.CreateVariableDescription(declaration, machineObjectDescriptionData);
                        if (declaration.Description != null)
                        {
                            this.environment.AddVariableDescription(declaration.Description);
                        }
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddUnknownDataTypeError(
                            declaration.TypeDenoter.Bounds,
                            declaration.TypeDenoter.String);
                    }
                }
                else
                {
                    this.environment.ErrorLogger.AddNotImplementedError(declaration.TypeDenoter.Bounds, "Qualified type");
                }
            }
            else
            {
                this.environment.ErrorLogger.AddNotImplementedError(declaration.TypeDenoter.Bounds, declaration.DataType);
            }
        }

        /// <summary>
        /// Creates a parameter description from a <see cref="VariableDeclaration"/> and assigns it to the declaration.
        /// </summary>
        /// <typeparam name="T">Type of the parameter</typeparam>
        /// <param name="declaration">Script declaration of the parameter.</param>
        private void CreateVariableDescription<T>(StorageLocationDeclaration declaration) where T : IComparable<T>, IEquatable<T>
        {
            // Variables are always named by the full scope-qualified name.
            string fullQualifiedName = this.GetQualifiedName(declaration);

            ScriptParameterDescription<T> description = new ScriptParameterFactory<T>
            {
                BaseType = declaration.DataType,
                Attributes = ParameterAttributes.Editable,
                DisplayName = declaration.Name.Token.String,
                QualifiedName = fullQualifiedName,
                UnitFamily = Type.IsQuantityType(declaration.DataType) ? declaration.DataType : string.Empty,
                Unit = Type.IsQuantityType(declaration.DataType) ? Type.GetSIUnit(declaration.DataType) : null              
            }.Create(fullQualifiedName);

            declaration.Description = description;
        }

        private void CreateVariableDescription(VariableDeclaration declaration, MachineObjectReference mo)
        {
            string fullQualifiedName = this.GetQualifiedName(declaration);

            // An object variable has exactly two options: null, listed as "none", and the
            // reference for its declared type, listed under its description name.
            var models = new MachineObjectReference[]
            {
                null,
                mo
            };

            var descriptionNames = new string[]
            {
                "none",
                mo.DescriptionName
            };

            ScriptParameterDescription<MachineObjectReference> description = new ScriptParameterFactory<MachineObjectReference>
            {
                BaseType = declaration.DataType,
                Attributes = ParameterAttributes.Editable,
                DisplayName = declaration.Name.Token.String,
                QualifiedName = fullQualifiedName,
                Enumeration = new Enumeration<MachineObjectReference>(models, descriptionNames)
            }.Create(fullQualifiedName);

            declaration.Description = description;
        }

        private ScriptParameterDescription<MachineObjectReference> CreateMachineObjectParameterDescription(FormalParameterDeclaration declaration, bool withQualifiedName)
        {
            // The naming rule matches CreateFormalParameterDescription, so module entry parameters
            // get plain names.
            string fullQualifiedName = withQualifiedName ? this.GetQualifiedName(declaration) : declaration.Name.Token.String;

            ScriptMachineObjectParameterFactory paramFactoryObject = new ScriptMachineObjectParameterFactory
            {
                BaseType = declaration.DataType,
                Attributes = ParameterAttributes.Required | ParameterAttributes.Editable
            };

            if (declaration.TypeDenoter.Denoter.List.Count == 1)
            {
                if (Type.IsObjectType(declaration.TypeDenoter.Denoter.List[0].Token.String) &&
                    declaration.OptionalSet != null)
                {
                    var references = new List<MachineObjectReference>();

                    // iterate enum and collect all identifier strings literals (Flasks, Needles, Vial)
                    foreach (SetElement setElement in declaration.OptionalSet.Elements.List)
                    {
                        if (setElement.IsType)
                        {
                            object dotNetType = Type.ToDotNetType(setElement.Type.String);
                            if (dotNetType is CapabilityDescriptionData)
                            {
                                references.Add(MachineObjectReference.FromCapability(((CapabilityDescriptionData)dotNetType).Name));
                            }
                            else if (dotNetType is MachineObjectDescriptionData)
                            {
                                references.Add(MachineObjectReference.FromDescription(((MachineObjectDescriptionData)dotNetType).Name));
                            }
                            else
                            {
                                this.environment.ErrorLogger.AddInternalError("Script parameter cannot be created, unknown descriptionType ");
                            }
                        }
                        else
                        {
                            // parameter value ValueNone is allowed
                            paramFactoryObject.Attributes &= ~ParameterAttributes.Required;
                        }
                    }

                    paramFactoryObject.Accept(references.ToArray());
                }
                else
                {
                    // Without a set, the declared type alone is accepted.
                    object temp = Type.ToDotNetType(declaration.TypeDenoter.Denoter.List[0].Token.String);
                    if (temp is CapabilityDescriptionData)
                    {
                        paramFactoryObject.Accept(MachineObjectReference.FromCapability(((CapabilityDescriptionData)temp).Name));
                    }
                    else if (temp is MachineObjectDescriptionData)
                    {
                        paramFactoryObject.Accept(MachineObjectReference.FromDescription(((MachineObjectDescriptionData)temp).Name));
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddInternalError("Script parameter cannot be created, unknown descriptionType ");
                    }
                }
            }

            return paramFactoryObject.Create(fullQualifiedName);
        }

        private string GetQualifiedName(StorageLocationDeclaration declaration)
        {
            // The scope chain comes from the identification table. A scope name "Main" and
            // variable x give "Main.x"; an empty scope name gives just "x".
            string scopeName = this.environment.IdentificationTable.GetQualifiedScopeName();

            StringBuilder builder = new StringBuilder();
            if (scopeName.Length > 0)
            {
                builder.Append(scopeName);
                builder.Append('.');
            }

            builder.Append(declaration.Name.Token.String);
            return builder.ToString();
        }

        private IMachineObjectData GetUniqueObject(Identifier identifier)
        {
            string moName = UnescapeIdentifier(identifier);

            IMachineObjectData mod;
            try
            {
                // The lookup is by unescaped name across the whole machine; an ambiguous name
                // raises PalAmbiguousResourceException, which is turned into an error here.
                mod = this.environment.MachineAccess.GetMachineObjectByName(moName);
            }
            catch (PalAmbiguousResourceException)
            {
                this.environment.ErrorLogger.AddAmbiguousMachineObjectError(identifier.Bounds, moName);
                return null;
            }

            if (mod == null)
            {
                this.environment.ErrorLogger.AddNoSuchMachineObjectError(identifier.Bounds, moName);
                return null;
            }

            return mod;
        }

        private IMachineObjectData GetUniqueObject(
            IMachineObjectData mod,
            Identifier identifier)
        {
            string moName = UnescapeIdentifier(identifier);

            // Only children that are object references with a matching object name count.
            IEnumerable<MachineObjectReference> children = mod.Children.Where(p => p.IsObjectReference && p.ObjectName == moName);

            if (children.Count() == 0)
            {
                // do not check empty children list if parent has no children at all, in order to avoid
                // redundant error messages if identifier was unkown for previous statements
                if (mod.Children.Any())
                {
                    this.environment.ErrorLogger.AddNoSuchMachineObjectError(identifier.Bounds, moName);
                }

                return null;
            }

            if (children.Count() == 1)
            {
                // A single match is resolved to its full object data through the machine access.
                return this.environment.MachineAccess.GetMachineObject(children.FirstOrDefault());
            }

            // Several children with the same name are reported as ambiguous.
            this.environment.ErrorLogger.AddAmbiguousMachineObjectError(identifier.Bounds, moName);
            return null;
        }

        private string GetTypeOfVariable(Identifier name)
        {
            string validationType;
            // The name is qualified with Scope.CreateQualified before the parameter store is
            // queried.
            string qualifiedName = Scope.CreateQualified(name.Token.String);
            if (this.environment.HasParameter(qualifiedName))
            {
                IParameterDescription description = this.environment.GetParameterDescription(qualifiedName);
                validationType = Type.ToDataType(description);
                if (validationType == "Error")
                {
                    this.environment.ErrorLogger.AddNotImplementedError(name.Bounds, description.Name);
                }
            }
            else
            {
                this.environment.ErrorLogger.AddCannotResolveSymbolError(name.Bounds, name.Token.String);
                // "Unresolvable" is a different string from "Error", so checks that skip "Error"
                // do not skip this result.
                validationType = "Unresolvable";
            }

            return validationType;
        }

        private static IParameterDescription GetParameterDescription(IMachineObjectData mod, Identifier identifier)
        {
            string moName = UnescapeIdentifier(identifier);

            // Parameter names must match exactly after unescaping; zero or several matches give
            // null.
            IEnumerable<IParameterDescription> children = mod.MachineObjectDescription.ParameterDescriptions.Where(p => p.Name == moName);

            if (children.Count() == 0)
            {
                return null;
            }

            if (children.Count() == 1)
            {
                return children.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Checks validity of a set, e.g. does not contain duplicates of the same value,
        /// is none if any set element doesn't name a value or visa versa, etc.
        /// </summary>
        private void CheckSet(FormalParameterDeclaration declaration)
        {
            // The set must support the declaration's base type; otherwise InvalidSetBaseType marks
            // the parameter "Error".
            if (declaration.OptionalSet.Supports(declaration.DataType))
            {
                // Visit all set elements
                foreach (SetElement element in declaration.OptionalSet.Elements.List)
                {
                    // No need to run further check if an error occured
                    if (declaration.DataType != "Error")
                    {
                        this.CheckSetElement(element, declaration);
                    }
                }

                if (declaration.DataType == "Error")
                {
                    return;
                }

                var dataTypeCorrection = declaration.DataType;
                // The set style is decided from the element kinds, and a mixed set turns
                // dataTypeCorrection into "Error".
                this.CheckSetStyle(declaration.OptionalSet, declaration.OptionalSet.Bounds, ref dataTypeCorrection);

                if (dataTypeCorrection != "Error")
                {
                    // Uniqueness rules depend on the style: values for constant sets, values and
                    // names for named sets, and type names for type sets.
                    switch (declaration.OptionalSet.SetStyle)
                    {
                        case Set.Style.Constant:
                            this.CheckSetConstantStyleUniqueness(declaration.OptionalSet, ref dataTypeCorrection);
                            this.CheckNoneWithoutType(declaration.OptionalSet, ref dataTypeCorrection);
                            break;

                        case Set.Style.NamedConstant:
                            this.CheckSetConstantStyleUniqueness(declaration.OptionalSet, ref dataTypeCorrection);
                            this.CheckSetNamedConstantStyleUniqueness(declaration.OptionalSet, ref dataTypeCorrection);
                            break;

                        case Set.Style.Type:
                            this.CheckSetTypeStyleUniqueness(declaration.OptionalSet, ref dataTypeCorrection);
                            break;

                        default:
                            this.environment.ErrorLogger.AddInternalError(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        "'{0}' not supported",
                                        declaration.OptionalSet.SetStyle));
                            break;
                    }
                }

                // The corrected type, possibly "Error", replaces the declaration's DataType.
                declaration.DataType = dataTypeCorrection;
                return;
            }

            this.environment.ErrorLogger.AddInvalidSetBaseType(declaration.TypeDenoter.Bounds, declaration.TypeDenoter.String);
            declaration.DataType = "Error";
        }

        private void CheckSetStyle(Set set, SourceBounds setBounds, ref string dataTypeCorrection)
        {
            var setMembersWithExpression = set.Elements.List.Where(p => p.OptionalName != null);
            // With no named elements, a set with no type elements is constant style and a set of
            // type elements is type style. With names present, every element must be named. For
            // example, {1 = <a>, 2} has one named element out of two and is rejected.
            if (setMembersWithExpression.Count() == 0)
            {
                // No one of the elements referrs to an enum, check if all are types
                var setMembersWithType = set.Elements.List.Where(p => p.IsType);
                if (setMembersWithType.Count() == 0)
                {
                    // "constant" style means pure set with no name assignment and no types.
                    set.SetStyle = Set.Style.Constant;
                    return;
                }

                if (setMembersWithType.Count() == set.Elements.List.Where(p => p.IsType).Count())
                {
                    // "type" style means all elements have preceding type identifier
                    set.SetStyle = Set.Style.Type;
                    return;
                }

                // No other type of set supported.
                this.environment.ErrorLogger.AddNoneOrAllSetMembersWithIdentifierError(setBounds);
                set.SetStyle = Set.Style.Erroneous;
                dataTypeCorrection = "Error";
                return;
            }

            if (setMembersWithExpression.Count() == set.Elements.List.Count)
            {
                // "named constant" style requires all elements to be named constants.
                set.SetStyle = Set.Style.NamedConstant;
                return;
            }

            // No other type of set supported.
            this.environment.ErrorLogger.AddNoneOrAllSetMembersWithIdentifierError(setBounds);
            set.SetStyle = Set.Style.Erroneous;
            dataTypeCorrection = "Error";
        }

        private void CheckSetConstantStyleUniqueness(Set set, ref string dataTypeCorrection)
        {
            // do not inspect '==' ('value == value' is not allowed)
            foreach (IEnumerable<SetElement> duplicates in
                from p in set.Elements.List.GroupBy(p => p.Expression.Value) where p.Count() > 1 select p.Skip(1))
            {
                foreach (SetElement element in duplicates)
                {
                    this.environment.ErrorLogger.AddDuplicateSetElementError(element.Expression.Bounds);
                    dataTypeCorrection = "Error";
                }
            }
        }

        private void CheckNoneWithoutType(Set set, ref string dataTypeCorrection)
        {
            // A set whose only element is None has nothing to give None a type and is reported;
            // dataTypeCorrection is left unchanged.
            if (set.Elements.List.Count == 1 && set.Elements.List[0].IsExpression && set.Elements.List[0].Expression.DataType == "None")
            {
                this.environment.ErrorLogger.AddNoneWithoutTypeError(set.Bounds);
            }
        }

        private void CheckSetNamedConstantStyleUniqueness(Set set, ref string dataTypeCorrection)
        {
            // do not inspect '==' ('value == value' is not allowed)
            foreach (IEnumerable<SetElement> duplicates in
                from p in set.Elements.List.Where(p => p.OptionalName != null).GroupBy(p => p.OptionalName.Value) where p.Count() > 1 select p.Skip(1))
            {
                foreach (SetElement element in duplicates)
                {
                    this.environment.ErrorLogger.AddDuplicateSetElementError(element.OptionalName.Bounds);
                    dataTypeCorrection = "Error";
                }
            }
        }

        private void CheckSetTypeStyleUniqueness(Set set, ref string dataTypeCorrection)
        {
            foreach (IEnumerable<SetElement> duplicates in
                from p in set.Elements.List.Where(p => p.IsType).GroupBy(p => p.Type.String) where p.Count() > 1 select p.Skip(1))
            {
                foreach (SetElement element in duplicates)
                {
                    this.environment.ErrorLogger.AddDuplicateSetElementError(element.Type.Bounds);
                    dataTypeCorrection = "Error";
                }
            }
        }

        public void CheckSetElement(SetElement element, StorageLocationDeclaration declaration)
        {
            if (element.IsExpression)
            {
                // either ObjectLiteralExpression or some kind of literal expression (e.g. Quantity, Numeric)
                element.Expression.Visit(this, null);

                // Identifiers are no valid set element expressions, because all set elements are constant.
                if (element.Expression.Value is Declaration)
                {
                    this.environment.ErrorLogger.AddPrecedingKeywordExpectedError(element.Expression.Bounds);
                    declaration.DataType = "Error";
                    return;
                }

                // An element of an object-typed set written as an object expression, not a type,
                // is rejected.
                if (Type.IsObjectType(declaration.DataType) && Type.IsObjectType(element.Expression.DataType))
                {
                    this.environment.ErrorLogger.AddIncompatibleTypesError(element.OptionalName.Bounds, declaration.DataType, element.Expression.DataType);
                    declaration.DataType = "Error";
                    return;
                }

                // A non-constant element marks the declaration "Error" but keeps checking this
                // element.
                if (!element.Expression.IsConstantValue)
                {
                    this.environment.ErrorLogger.AddConstantValueExpectedError(element.Expression.Bounds);
                    declaration.DataType = "Error";
                }

                if (element.OptionalName != null)
                {
                    // visit left hand identifier and check for Error:
                    element.OptionalName.Visit(this, null);

                    if (element.OptionalName.DataType != "Enumeration" && element.OptionalName.DataType != "Error")
                    {
                        this.environment.ErrorLogger.AddIncompatibleTypesError(
                            element.OptionalName.Bounds,
                            "Enumeration",
                            element.OptionalName.DataType);

                        declaration.DataType = "Error";
                    }
                }

                // Test for enum value value still in current applicable range.
                if (declaration.DataType != OperationTypeChecker.DetermineSuperSetType(element.Expression.DataType, declaration.DataType))
                {
                    this.environment.ErrorLogger.AddIncompatibleTypesError(element.Expression.Bounds, declaration.DataType, element.Expression.DataType);
                    declaration.DataType = "Error";
                    return;
                }
            }
            else if (element.IsType)
            {
                // (must be an machine object type or capability)
                if (Type.IsValidType(element.Type.String) == false)
                {
                    this.environment.ErrorLogger.AddUnknownDataTypeError(element.Type.Bounds, element.Type.String);
                    declaration.DataType = "Error";
                    return;
                }

                if (Type.IsValidType(declaration.DataType) == false)
                {
                    this.environment.ErrorLogger.AddUnknownDataTypeError(declaration.TypeDenoter.Bounds, declaration.DataType);
                    declaration.DataType = "Error";
                    return;
                }

                if (Type.IsObjectTypeCompatible(declaration.DataType, element.Type.String) == false)
                {
                    this.environment.ErrorLogger.AddTypeIncompatibleWithTypeError(element.Bounds, declaration.DataType, element.Type.String);
                    declaration.DataType = "Error";
                    return;
                }
            }
            else
            {
                this.environment.ErrorLogger.AddInternalError("Unknown type of SetElement");
                return;
            }
        }

        private string SetToString(List<SetElement> elements)
        {
            var builder = new StringBuilder();

            builder.Append("{ ");
            // Elements are joined with ", " inside braces, and named elements add " = <name>",
            // e.g. "{ 1 = <a>, 2 }".
            int count = elements.Count();
            for (int i = 0; i < count; i++)
            {
                builder.Append(elements[i].Expression.ValueToString());
                if (elements[i].OptionalName != null)
                {
                    builder.Append(string.Format(" = <{0}>", elements[i].OptionalName.ValueToString()));
                }

                if (i < count - 1)
                {
                    builder.Append(", ");
                }
            }
            builder.Append(" }");
            return builder.ToString();
        }

        private void CheckObjectTypeCompatibility(IParameterDescription parameterDescription, Argument source)
        {
            string sourceTypeName = source.ArgumentExpression.DataType;

            // predefined exceptions
            if (sourceTypeName == "None")
            {
                return;
            }

            // hotfix LEGACY-20: Allow polymorphic objects of type Unknown to be used as argument, runtime warnings will
            // be created on creation of the class scrip parameter in the executor.
            if (sourceTypeName == "Unknown")
            {
                return;
            }

            // hotfix LEGACY-106: Script parameter is declared Polymorphic and could be any script object at first; runtime errors
            // on incompatible object parameter was created on creation of the class scrip parameter in the executor.
            if (sourceTypeName == "Polymorphic")
            {
                return;
            }

            // Detect type incompatibilities
            foreach (MachineObjectReference mr in parameterDescription.EnumValues.EnumValues)
            {
                if (mr != null)
                {
                    // A capability reference matches when the argument's type is a capability
                    // implementing it. Failing that, the description named by the type plus
                    // "Description" is looked up.
                    if (mr.IsCapabilityReference)
                    {
                        // Capability check, first try to obtain a CapabilityDescription
                        ICapabilityDescriptionData capabilityDescriptionData = this.environment.MachineAccess.GetCapabilityDescription(sourceTypeName);
                        if (capabilityDescriptionData != null)
                        {
                            if (capabilityDescriptionData.Implements(mr.CapabilityName))
                            {
                                return;
                            }

                            continue;
                        }

                        // No success, try to obtain a machine object description, which might have the capability
                        IMachineObjectDescriptionData mod =
                            this.environment.MachineAccess.GetMachineObjectDescription(sourceTypeName + "Description");
                        if (mod != null && mod.HasCapability(mr.DescriptionName))
                        {
                            return;
                        }
                    }
                    else if (this.environment.MachineAccess.GetCapabilityDescription(sourceTypeName) == null)
                    {
                        // description check, check if the mo which was passed is the same as the description name
                        if (Type.GetScriptObjectTypeDenoter(mr.DescriptionName) == sourceTypeName)
                        {
                            return;
                        }
                    }
                }
            }

            // Apparently no type was found, cancel.
            this.environment.ErrorLogger.AddIncompatibleTypesError(
                source.Bounds,
                HelperMethods.ExtractTypes(parameterDescription.EnumValues.EnumValues),
                sourceTypeName);
        }

        private void CheckReturnStatement(ProcedureDeclaration procedure)
        {
            List<ReturnStatement> returnStatements = new List<ReturnStatement>();
            // Return statements are gathered from top-level statements and from both branches of
            // if statements, at any depth of nested ifs.
            CollectReturnStatements(procedure.StatementBody.Statements.List, returnStatements);

            // Check for return type in procedure declaration
            if (procedure.IsFunctionProcedure)
            {
                // Visit the returnType
                procedure.Heading.FormalParameterSection.OptionalReturnType.Visit(this, null);
                string procedureReturnType = procedure.Heading.FormalParameterSection.OptionalReturnType.DataType;

                // Function/Procedure requires return value
                if (returnStatements.Count == 0)
                {
                    this.environment.ErrorLogger.AddMandatoryReturnStatementMissingError(procedure.StatementBody.Bounds);
                    return;
                }

                // Return value only allowed once
                if (returnStatements.Count > 1)
                {
                    this.ComplainExcessReturnStatements(returnStatements, 1, true);
                }

                // Return statement as the last statement of the body
                var statementsWithoutEmptyStatements = procedure.StatementBody.Statements.List.Where(s => !(s is EmptyStatement));
                if (!(statementsWithoutEmptyStatements.Last() is ReturnStatement))
                {
                    this.environment.ErrorLogger.AddLastStatementIsNotAReturnStatementError(statementsWithoutEmptyStatements.Last().Bounds);
                    return;
                }

                // Types of return statement and return type in decl. have to match (super set type is OK)
                Expression returnExpression = returnStatements.Last().Expression;
                // Only the last return's expression is compared with the declared return type; a
                // super-set type such as Float for Integer is accepted.
                if (returnExpression.DataType != "Error" && !OperationTypeChecker.IsAssignCompatible(procedureReturnType, returnExpression.DataType))
                {
                    this.environment.ErrorLogger.AddIncompatibleTypesError(returnExpression.Bounds, procedureReturnType, returnExpression.DataType);
                    return;
                }
            }
            else
            {
                // Return statements not allowed for actions
                if (returnStatements.Count > 0)
                {
                    this.ComplainExcessReturnStatements(returnStatements, 0, false);
                }
            }
        }

        private static void CollectReturnStatements(IEnumerable<Statement> list, List<ReturnStatement> returnList)
        {
            foreach (Statement statement in list)
            {
                if (statement is IfStatement)
                {
                    // Only if statements are searched; return statements inside other statements
                    // such as loops or blocks are not collected.
                    var ifStatement = (IfStatement)statement;
                    CollectReturnStatements(ifStatement.ThenStatements.List, returnList);
                    if (ifStatement.OptionalElseStatements != null)
                    {
                        CollectReturnStatements(ifStatement.OptionalElseStatements.List, returnList);
                    }
                }
                else if (statement is ReturnStatement)
                {
                    var returnStatement = (ReturnStatement)statement;
                    returnList.Add(returnStatement);
                }
            }
        }

        private void ComplainExcessReturnStatements(List<ReturnStatement> list, int allowedReturnStatementsCount, bool returnStatementsAllowed)
        {
            // The first Count minus allowed entries are reported. For a function with three return
            // statements, the first two are reported and the last is kept.
            for (int i = 0; i < list.Count - allowedReturnStatementsCount; i++)
            {
                if (returnStatementsAllowed)
                {
                    this.environment.ErrorLogger.AddExcessReturnStatementFoundError(list[i].Bounds);
                }
                else
                {
                    this.environment.ErrorLogger.AddReturnStatementNotAllowedError(list[i].Bounds);
                }
            }
        }

        private bool IsArgumentInProcedureParameterSubset(Argument argument, string procedureName)
        {
            // check argument against parameter of a procedure
            if (argument.Parameter.OptionalRange == null && argument.Parameter.OptionalSet == null ||
                argument.ArgumentExpression.Value == null)
            {
                return true;
            }

            if (argument.Parameter.OptionalRange != null)
            {
                // Range
                Range range = argument.Parameter.OptionalRange;
                // A value below the low bound or above the high bound is an error for numeric and
                // quantity parameters. For example, 12 against the range 1..10 is reported.
                if ((bool)OperationExecutor.Do(Operation.LessThan, argument.ArgumentExpression.Value, range.LowValue) ||
                    (bool)OperationExecutor.Do(Operation.GreaterThan, argument.ArgumentExpression.Value, range.HighValue))
                {
                    // Throw warning for errors on numeric and quantities
                    if (Type.IsNumericType(argument.Parameter.DataType) || Type.IsQuantityType(argument.Parameter.DataType))
                    {
                        this.environment.ErrorLogger.AddArgumentOutOfRangeError(
                            argument.ArgumentExpression.Bounds,
                            false,
                            procedureName,
                            argument.ParameterName.String,
                            argument.ArgumentExpression.Value,
                            range.LowValue,
                            range.HighValue);
                        return false;
                    }
                }
            }

            if (argument.Parameter.OptionalSet != null)
            {
                // Set
                Set set = argument.Parameter.OptionalSet;
                // Set membership uses Set.FindAll on the argument expression; no match is an error
                // for numeric and quantity parameters.
                var match = set.FindAll(argument.ArgumentExpression);
                if (match.Count == 0)
                {
                    if (Type.IsNumericType(argument.Parameter.DataType) || Type.IsQuantityType(argument.Parameter.DataType))
                    {
                        this.environment.ErrorLogger.AddValueNotInSetError(
                            argument.ArgumentExpression.Bounds,
                            argument.ArgumentExpression.ValueToString(),
                            this.SetToString(set.Elements.List));
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool IsObjectOrObjectTypeCompatible(IParameterDescription<MachineObjectReference> parameterDescription, IMachineObjectDescriptionData candidate)
        {
            // A null option, as used for "none", matches nothing here.
            IEnumerable<MachineObjectReference> enumValues = parameterDescription.EnumValues.EnumValues;
            foreach (MachineObjectReference model in enumValues)
            {
                if (model != null)
                {
                    // A capability reference matches when the candidate has that capability; a
                    // description reference needs an exactly equal description name.
                    if (model.IsCapabilityReference)
                    {
                        // Check for capability (modelname holds the capability name)
                        if (candidate.HasCapability(model.CapabilityName))
                        {
                            return true;
                        }
                    }
                    else if (model.IsDescriptionReference)
                    {
                        // Check for description (modelname holds the name of the description)
                        if (candidate.Name == model.DescriptionName)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool CheckArguments(Call call, IEnumerable<string> allParameters, IEnumerable<string> mandatoryParameters)
        {
            bool validationSuccess = true;

            List<string> checkedParameters = new List<string>();
            // Each named argument must be in allParameters and appear once. Positional, duplicate
            // and unknown arguments are logged and make the result false.
            foreach (Argument argument in call.Arguments.List)
            {
                // check if argument is named
                if (argument.IsNamedArgument() == false)
                {
                    this.environment.ErrorLogger.AddNamedArgumentExpectedError(argument.Bounds);
                    validationSuccess = false;
                }
                else
                {
                    // Search for a paramter with this name
                    if (allParameters.Contains(argument.ParameterName.Token.String))
                    {
                        if (checkedParameters.Contains(argument.ParameterName.Token.String))
                        {
                            this.environment.ErrorLogger.AddMultipleUsedParameterError(
                                argument.ParameterName.Bounds,
                                argument.ParameterName.Token.String);
                            validationSuccess = false;
                            continue;
                        }
                        else
                        {
                            checkedParameters.Add(argument.ParameterName.Token.String);
                        }
                    }
                    else
                    {
                        this.environment.ErrorLogger.AddNoSuchParameterError(
                            argument.ParameterName.Bounds,
                            call.Identifier.Token.String,
                            argument.ParameterName.Token.String);
                        validationSuccess = false;
                        continue;
                    }
                }
            }

            // Every mandatory name without an argument is reported, and the result becomes false.
            foreach (string param in mandatoryParameters)
            {
                if (checkedParameters.Contains(param) == false)
                {
                    this.environment.ErrorLogger.AddNoArgumentForMandatoryParameterError(
                        call.Identifier.Bounds,
                        call.Identifier.Token.String,
                        param);

                    validationSuccess = false;
                    continue;
                }
            }

            return validationSuccess;
        }

        #region Overlap checks

        /// <summary>
        /// Holds counters and names shared by the overlap built-ins during one validation walk.
        /// </summary>
        internal class OverlapContextInformation
        {
            /// <summary>
            /// Counts WaitOverlap calls; DetermineOverlapping treats one or more as overlappable.
            /// </summary>
            public int WaitOverlapCount { get; set; }

            /// <summary>
            /// Counts SetBusy calls; VisitSetbusy reports any count above one.
            /// </summary>
            public int SetbusyCount { get; set; }

            /// <summary>
            /// Allocate increments and Release decrements; a negative value means a Release without
            /// an Allocate.
            /// </summary>
            public int AllocationDepth { get; set; }

            /// <summary>
            /// Resource names from Allocate calls, checked by Release.
            /// </summary>
            public IList<string> InvolvedIncubators { get; private set; }

            internal OverlapContextInformation()
            {
                this.InvolvedIncubators = new List<string>();
            }
        }

        private bool CheckTimeArgument(Call call, string parameterName, out string variableName)
        {
            // predefined default return value
            variableName = null;

            // Exactly one argument with this name is required; none or several returns false.
            IEnumerable<Argument> timeArguments = call.Arguments.List.Where(p => p.ParameterName.Token.String == parameterName);
            if (timeArguments.Count() != 1)
            {
                return false;
            }

            // if time parameter is identfier used as assignment, environment.Declaration of identifier must exist, identifier must be of type int or float
            Expression parameterValue = timeArguments.ElementAt(0).ArgumentExpression;
            parameterValue.Visit(this, null);
            // A literal time must be Integer, Float or a Time quantity, and then needs no variable
            // name. Any other non-identifier expression, such as a sum, ends with a null name and
            // an error.
            if (parameterValue is IdentifierExpression == false)
            {
                // plain number or quantity as time
                if (parameterValue.DataType == "Integer" || parameterValue.DataType == "Float" || (parameterValue.IsQuantity() && parameterValue.DataType == "Time"))
                {
                    return true;
                }
            }
            else
            {
                // An identifier's name is kept so the time value can be read at run time.
                IdentifierExpression expression = timeArguments.ElementAt(0).ArgumentExpression as IdentifierExpression;

                // Relation between a parameter set in a polymorph signal attribute
                // and a time value has to be validated at runtime.
                expression.Visit(this, null);
                variableName = expression.Literal.Token.String;
            }

            // if is literal, it must have a constant value (check in runtime)
            if (variableName == null)
            {
                this.environment.ErrorLogger.AddOverlapParameterIsExpression(
                    timeArguments.ElementAt(0).ArgumentExpression.Bounds,
                    call.Identifier.Token.String);
                return false;
            }

            return true;
        }

        #endregion

        private void CheckParameterRange(bool isActivity, string activityName, string parameterName, string parameterType, IParameterDescription parameterDescription, SourceBounds bounds, int currentValue)
        {
            // Parameters without bounds are not range-checked.
            if (parameterDescription.HasBounds == false)
            {
                return;
            }

            switch (parameterType)
            {
                // Bounds are read as int for Integer and double for Float. For example, 12 against
                // 0..10 is reported.
                case "Integer":
                {
                    int minValue = (int)parameterDescription.MinValue;
                    int maxValue = (int)parameterDescription.MaxValue;
                    if (currentValue < minValue || currentValue > maxValue)
                    {
                        this.environment.ErrorLogger.AddArgumentOutOfRangeError(bounds, isActivity, activityName, parameterName, currentValue, minValue, maxValue);
                    }
                }
                break;
                
                case "Float":
                {
                    double minValue = (double)parameterDescription.MinValue;
                    double maxValue = (double)parameterDescription.MaxValue;
                    if (currentValue < minValue || currentValue > maxValue)
                    {
                        this.environment.ErrorLogger.AddArgumentOutOfRangeError(bounds, isActivity, activityName, parameterName, currentValue, minValue, maxValue);
                    }
                }
                break;

                // Other parameter types are reported as not supported.
                default:
                {
                    this.environment.ErrorLogger.AddNotImplementedError(bounds, "Type not supported");
                }
                break;
            }
        }

        private void CheckParameterRange(
            bool isActivity,
            string activityOrProcedureName,
            string parameterName,
            IParameterDescription parameterDescription,
            SourceBounds bounds,
            double currentValue)
        {
            if (parameterDescription.HasBounds == false)
            {
                return;
            }

            // Bounds are compared as doubles, inclusive at both ends.
            double minValue = (double)parameterDescription.MinValue;
            double maxValue = (double)parameterDescription.MaxValue;
            if (currentValue < minValue || currentValue > maxValue)
            {
                this.environment.ErrorLogger.AddArgumentOutOfRangeError(
                    bounds,
                    isActivity,
                    activityOrProcedureName,
                    parameterName,
                    currentValue,
                    minValue,
                    maxValue);
            }
        }

        private void CheckParameterRange(
            bool isActivity,
            string activityOrProcedureName,
            string parameterName,
            IParameterDescription parameterDescription,
            SourceBounds bounds,
            Quantity currentValue)
        {
            if (parameterDescription.HasBounds == false)
            {
                return;
            }

            // Quantities are compared in SI, since the description's bounds are SI values.
            double minValue = (double)parameterDescription.MinValue;
            double maxValue = (double)parameterDescription.MaxValue;

            // The bounds are converted from SI into the argument's unit so the message shows them
            // in the unit the script used.
            var min = new Quantity(UnitPool.GetUnit(currentValue.Unit.UnitSymbol).ConvertFromSI((double)parameterDescription.MinValue), currentValue.Unit.UnitSymbol);
            var max = new Quantity(UnitPool.GetUnit(currentValue.Unit.UnitSymbol).ConvertFromSI((double)parameterDescription.MaxValue), currentValue.Unit.UnitSymbol);

            if (currentValue.ValueSI < minValue || currentValue.ValueSI > maxValue)
            {
                this.environment.ErrorLogger.AddArgumentOutOfRangeError(
                    bounds,
                    isActivity,
                    activityOrProcedureName,
                    parameterName,
                    currentValue,
                    min,
                    max);
            }
        }

        private bool DetermineStringParameterValue(Call call, string argumentName, bool parameterIsMandatory, out Argument argumentToDetermine)
        {
            argumentToDetermine = null;

            // The first argument with that name is used; further ones are ignored here.
            Argument argument = call.Arguments.List.FirstOrDefault(p => p.ParameterName.Token.String == argumentName);
            if (argument == null)
            {
                if (parameterIsMandatory)
                {
                    // A missing argument is an error only when mandatory, and in both cases the
                    // method returns false.
                    this.environment.ErrorLogger.AddNoArgumentForMandatoryParameterError(call.Bounds, call.Identifier.Token.String, argumentName);
                }

                return false;
            }

            argument.ArgumentExpression.Visit(this, null);
            if (argument.ArgumentExpression.DataType == "Error")
            {
                return false;
            }

            // A typed argument without a folded value cannot be checked now; it draws a warning
            // and returns false.
            if (Type.IsValidType(argument.ArgumentExpression.DataType))
            {
                if (argument.ArgumentExpression.Value == null)
                {
                    this.environment.ErrorLogger.AddValidatingNodeWarning(
                        argument.ArgumentExpression.Bounds,
                        "Not a constant: No check possible at validation time, errors may result in run time failure.");
                    return false;
                }
            }

            argumentToDetermine = argument;
            return true;
        }

        private void EvaluateExpression(Expression expression)
        {
            // Only IEvaluable expressions can fold; others keep Value unset.
            if ((expression is IEvaluable) == false)
            {
                return;
            }

            try
            {
                ((IEvaluable)expression).EvaluateValue();
            }
            catch (DivideByZeroException)
            {
                // Integer division by a constant zero throws during folding and is reported here.
                this.environment.ErrorLogger.AddDivisionByConstantZeroError(expression.Bounds);
                return;
            }
            catch (OverflowException)
            {
                this.environment.ErrorLogger.AddOperationOverflowsAtValidationTimeError(expression.Bounds);
                return;
            }

            // Detect infinity values, because this is a valid result of some operations like 1.7E308 + 1.7E308
            if ((expression.Value is double && double.IsInfinity((double)expression.Value)) ||
                (expression.Value is Quantity && double.IsInfinity(((Quantity)expression.Value).ValueSI)))
            {
                // An infinite result is reported with the division-by-zero message and its value
                // is dropped, so it is not folded into enclosing expressions.
                this.environment.ErrorLogger.AddDivisionByConstantZeroError(expression.Bounds);

                // Do not use the results other operations
                expression.Value = null;
            }

            return;
        }

        private static bool DetermineOverlapping(OverlapContextInformation overlapInformation)
        {
            if (overlapInformation == null) {
                // Callers pass the visitor's own counter object, which Initialize creates.
                throw new ArgumentNullException("overlapInformation");
            }

            // every possible occurence of wait overlap means current scrip is overlapable
            if (overlapInformation.WaitOverlapCount >= 1) {
                return true;
            }

            // one single SetBusy means current script might be overlap in some cases, but not in any case
            if (overlapInformation.SetbusyCount == 1) {
                // One SetBusy alone also counts; two SetBusy calls without WaitOverlap give false.
                return true;
            }

            // else
            return false;
        }

        /// <summary>
        /// Checks the CompareStr Built-in function
        /// </summary>
        private object VisitCompareStr(Call call, object statement)
        {
            // The return value of CheckCompareStr's checks is not used; the call result type was
            // already set to Integer in VisitCall.
            CheckCompareStr(call);
            return null;
        }

        /// <summary>
        /// Checks the built-in CompareStr function
        /// </summary>
        private void CheckCompareStr(Call call)
        {
            // required argument: string1
            Argument string1Argument;
            int string1Index;
            // string1 and string2 are required and must be String, or Polymorphic.
            if (IsArgumentValid(call, "string1", "String", true, true, out string1Argument, out string1Index) == false)
            {
                return;
            }

            // required argument: string2
            Argument string2Argument;
            int string2Index;
            if (IsArgumentValid(call, "string2", "String", true, true, out string2Argument, out string2Index) == false)
            {
                return;
            }

            // optional argument: caseSensitive
            Argument caseSensitiveArgument;
            int caseSensitiveIndex;
            // caseSensitive and trimBlanks are optional Booleans; the first failing check ends
            // validation.
            if (IsArgumentValid(call, "caseSensitive", "Boolean", false, false, out caseSensitiveArgument, out caseSensitiveIndex) == false)
            {
                return;
            }

            // optional argument: trimBlanks
            Argument trimBlanksArgument;
            int trimBlanksIndex;
            if (IsArgumentValid(call, "trimBlanks", "Boolean", false, false, out trimBlanksArgument, out trimBlanksIndex) == false)
            {
                return;
            }

            List<string> allParameters = new List<string>();
            allParameters.Add("string1");
            allParameters.Add("string2");
            allParameters.Add("caseSensitive");
            allParameters.Add("trimBlanks");

            foreach (Argument argument in call.Arguments.List)
            {
                // Any argument whose name is not one of the four known names is reported as no
                // such parameter.
                if (allParameters.FirstOrDefault(e => e == argument.ParameterName.String) == null)
                {
                    // unkown parameter name
                    this.environment.ErrorLogger.AddNoSuchParameterError(argument.ParameterName.Bounds, call.Identifier.Token.String, argument.ParameterName.Token.String);
                }
            }
        }
    }
}
