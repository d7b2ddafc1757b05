/*
 * The syntax tree's node classes, from program and module level through declarations, statements
 * and expressions down to literals, units and type denoters, each get exactly one method here.
 * Results and arguments are untyped objects, so each implementation casts its own context and its
 * own child results. Adding a node class means adding a method here and in every implementing
 * visitor, or the code will not compile.
 */
namespace Telbezo.Palplus.SampleLibrary.Visitors
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

    /// <summary>
    /// Visitor over the syntax tree: one method per node class, called by the node's
    /// <see cref="Node.Visit(IVisitor, object)"/>. The argument is passed down unchanged and the
    /// result is whatever the visitor computes for the node.
    /// </summary>
    internal interface IVisitor
    {
        /// <summary>
        /// The interface does not walk child nodes itself; whether and in what order they are
        /// visited is up to each implementation.
        /// </summary>
        object VisitProgram(Program program, object argument);
        object VisitModule(Module module, object argument);
        object VisitHeading(Heading heading, object argument);
        object VisitProcedureDeclarationSection(ProcedureDeclarationSection declaration, object argument);
        object VisitProcedureDeclaration(ProcedureDeclaration procedure, object argument);
        object VisitFormalParameterSection(FormalParameterSection parameterSection, object argument);
        object VisitFormalParameterDeclaration(FormalParameterDeclaration declaration, object argument);
        /// <summary>
        /// The only generic method. One implementation serves lists of every element type, and the
        /// Node constraint ensures each element can be sent back through the same visitor.
        /// </summary>
        object VisitListNode<TElement>(ListNode<TElement> list, object argument) where TElement : Node;
        object VisitScriptSample(ScriptSample sample, object argument);
        object VisitScriptMethod(ScriptMethod method, object argument);
        object VisitScriptCycle(ScriptCycle cycle, object argument);
        object VisitRange(Range range, object argument);
        object VisitSet(Set set, object argument);
        object VisitSetElement(SetElement element, object argument);
        object VisitVariableStructure(VariableStructure variableStructure, object argument);
        object VisitCycleBody(CycleBody body, object argument);
        object VisitTypeDeclaration(TypeDeclaration declaration, object argument);
        object VisitConstantDeclarationSection(ConstantDeclarationSection declaration, object argument);
        object VisitConstantDeclaration(ConstantDeclaration declaration, object argument);
        object VisitVariableDeclarationSection(VariableDeclarationSection declaration, object argument);
        object VisitVariableDeclarationGroup(VariableDeclarationGroup declarationGroup, object argument);
        object VisitVariableDeclaration(VariableDeclaration declaration, object argument);
        object VisitDeclarationSection(DeclarationSection declaration, object argument);
        /// <summary>
        /// The parameter type is SchedulerDirectiveDeclaration, while the section method below
        /// takes a SchedulerDeclarationSection; an implementation dispatches on the parameter
        /// types.
        /// </summary>
        object VisitSchedulerDeclaration(SchedulerDirectiveDeclaration declaration, object argument);
        object VisitSchedulerDeclarationSection(SchedulerDeclarationSection declaration, object argument);
        /// <summary>
        /// Each body class has its own method, so handling one body kind does not cover the other.
        /// </summary>
        object VisitSingleCallStatementBody(SingleCallStatementBody body, object argument);
        object VisitStatementBody(StatementBody body, object argument);
        object VisitCall(Call call, object argument);
        object VisitForStatement(ForStatement forStatement, object argument);
        object VisitIfStatement(IfStatement ifStatement, object argument);
        object VisitAssignement(Assignment assignment, object argument);
        object VisitReturnStatement(ReturnStatement returnStatement, object argument);
        object VisitRaiseStatement(RaiseStatement raiseStatement, object argument);
        object VisitEmptyStatement(EmptyStatement emptyStatement, object argument);
        object VisitArgument(Argument singleArgument, object arguement);
        object VisitVariable(Variable variable, object arguement);
        object VisitBlockStatement(BlockStatement blockStatement, object arguement);
        object VisitExceptionHandler(ExceptionHandler handler, object arguement);
        /// <summary>
        /// Expressions are split by concrete class; each literal kind, from integer to object
        /// literals, needs its own case in every visitor.
        /// </summary>
        object VisitIdentifierExpression(IdentifierExpression expression, object argument);
        object VisitQualifiedIdentifierExpression(QualifiedIdentifierExpression expression, object argument);
        object VisitIntegerLiteralExpression(IntegerLiteralExpression expression, object argument);
        object VisitFloatLiteralExpression(FloatLiteralExpression expression, object argument);
        object VisitBooleanLiteralExpression(BooleanLiteralExpression expression, object argument);
        object VisitStringLiteralExpression(StringLiteralExpression expression, object argument);
        object VisitEnumerationLiteralExpression(EnumerationLiteralExpression expression, object argument);
        object VisitQuantityLiteralExpression(QuantityLiteralExpression expression, object argument);
        object VisitVectorLiteralExpression(VectorLiteralExpression expression, object argument);
        object VisitObjectLiteralExpression(ObjectLiteralExpression expression, object argument);
        object VisitBinaryExpression(BinaryExpression expression, object argument);
        object VisitUnaryExpression(UnaryExpression expression, object argument);
        object VisitPrimaryExpression(PrimaryExpression expression, object argument);
        object VisitVariableExpression(VariableExpression expression, object argument);
        object VisitArrayElementExpression(ArrayElementExpression expression, object argument);
        object VisitFunctionCall(FunctionCallExpression expression, object argument);
        object VisitSchedulerDirectiveLiteralExpression(SchedulerDirectiveLiteralExpression expression, object argument);
        /// <summary>
        /// Leaf-level elements that appear inside expressions and declarations rather than standing
        /// alone.
        /// </summary>
        object VisitIdentifier(Identifier literal, object argument);
        object VisitEnumerationLiteral(EnumerationLiteral literal, object argument);
        object VisitPhysicalUnit(PhysicalUnit literal, object argument);
        object VisitTypeDenoter(TypeDenoter type, object argument);
    }
}
