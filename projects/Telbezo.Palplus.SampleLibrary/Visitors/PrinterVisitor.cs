/*
 * Turns a parsed script tree back into text on a TextWriter. Each Visit method writes the text of
 * its node and calls Print on its children, so the walk of the tree sets the output order; every
 * Visit method returns null and ignores its argument. All text goes through Write, NewLine and
 * WriteLine, which share two fields. The indentation field is the depth that Write puts before the
 * first text of a line, and atLineStart records that nothing has been written on the current line
 * yet. Block printers raise the depth before their inner lines and lower it after, so every
 * increment must stay paired with a decrement.
 */
namespace Telbezo.Palplus.SampleLibrary.Visitors
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

    /// <summary>
    /// Writes a parsed script back as script text, in a uniform layout: one statement or
    /// declaration per line, blocks indented by four spaces, binary operations in parentheses.
    /// Comments are not part of the tree and are not written.
    /// </summary>
    internal sealed class PrinterVisitor : IVisitor
    {
        /// <summary>
        /// One level of indentation; a line at depth 2 starts with eight spaces.
        /// </summary>
        private const string IndentUnit = "    ";

        private readonly TextWriter writer;
        /// <summary>
        /// Number of IndentUnit copies that Write puts in front of a line. It is raised and lowered
        /// in pairs around every indented block, so it is back to zero after a whole program.
        /// </summary>
        private int indentation;
        /// <summary>
        /// True when the last thing written was a line break, or nothing has been written yet.
        /// Write uses it to indent only once per line, and PrintStatements uses it to avoid ending
        /// a line twice.
        /// </summary>
        private bool atLineStart = true;

        public PrinterVisitor(TextWriter writer)
        {
            // A null writer is refused here, so every later Write can use the field without a
            // check.
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            this.writer = writer;
        }

        public object VisitProgram(Program program, object argument)
        {
            // The program's parameter list is never written, so the parentheses are always empty.
            // Only the return type of the heading's parameter section follows them, as in program
            // P() : T.
            Write("program ");
            Write(program.Heading.Identifier.String);
            Write("()");
            PrintReturnType(program.Heading.FormalParameterSection);
            NewLine();
            // Print skips null, so a program without declarations goes straight on to its body.
            Print(program.OptionalDeclarationSection);
            Print(program.StatementBody);
            return null;
        }

        public object VisitModule(Module module, object argument)
        {
            Write("module ");
            Write(module.Identifier.String);
            NewLine();
            // The procedures are written one after the other, each with its own heading line and
            // body, and the module is closed by a single end line.
            foreach (var procedure in Elements(module.ProcedureDeclarationList))
            {
                Print(procedure);
            }
            WriteLine("end");
            return null;
        }

        public object VisitHeading(Heading heading, object argument)
        {
            // Used for procedure headings: the name is followed directly by the parameter section,
            // with no keyword and no line break, which the caller adds.
            Write(heading.Identifier.String);
            Print(heading.FormalParameterSection);
            return null;
        }

        public object VisitProcedureDeclarationSection(ProcedureDeclarationSection declaration, object argument)
        {
            // Only the procedures are written; an empty or missing list gives no text at all.
            foreach (var procedure in Elements(declaration.ProcedureDeclarationList))
            {
                Print(procedure);
            }
            return null;
        }

        public object VisitProcedureDeclaration(ProcedureDeclaration procedure, object argument)
        {
            Write("procedure ");
            Print(procedure.Heading);
            // The heading ends its own line, so the declarations and the body start on fresh lines
            // at the current depth.
            NewLine();
            Print(procedure.OptionalDeclarationSection);
            Print(procedure.StatementBody);
            return null;
        }

        public object VisitFormalParameterSection(FormalParameterSection parameterSection, object argument)
        {
            Write("(");
            // Parameters are separated by a comma and a space, as in (a : T, b : U); an empty list
            // gives ().
            PrintList(Elements(parameterSection.FormalParameters), ", ");
            Write(")");
            // The return type follows the closing parenthesis, so this section writes it and the
            // heading does not.
            PrintReturnType(parameterSection);
            return null;
        }

        public object VisitFormalParameterDeclaration(FormalParameterDeclaration declaration, object argument)
        {
            Write(declaration.Name.String);
            Write(" : ");
            Print(declaration.TypeDenoter);
            // Optional parts follow the type in a fixed order: range, then set, then initializer.
            // An absent part writes nothing, not even its separator.
            if (declaration.OptionalRange != null)
            {
                Write(" ");
                Print(declaration.OptionalRange);
            }
            if (declaration.OptionalSet != null)
            {
                Write(" ");
                Print(declaration.OptionalSet);
            }
            if (declaration.OptionalInitializer != null)
            {
                Write(" = ");
                Print(declaration.OptionalInitializer);
            }
            return null;
        }

        public object VisitListNode<TElement>(ListNode<TElement> list, object argument) where TElement : Node
        {
            // Elements of a generic list are written back to back, with no separator or line
            // break; printers that need a separator use PrintList instead.
            foreach (var element in Elements(list))
            {
                Print(element);
            }
            return null;
        }

        public object VisitScriptSample(ScriptSample sample, object argument)
        {
            // Samples, methods and cycles are written alike: the heading on its own line, then the
            // body.
            Print(sample.Heading);
            NewLine();
            Print(sample.StatementBody);
            return null;
        }

        public object VisitScriptMethod(ScriptMethod method, object argument)
        {
            Print(method.Heading);
            NewLine();
            Print(method.StatementBody);
            return null;
        }

        public object VisitScriptCycle(ScriptCycle cycle, object argument)
        {
            Print(cycle.Heading);
            NewLine();
            Print(cycle.CycleBody);
            return null;
        }

        public object VisitRange(Range range, object argument)
        {
            // A range is written as [low .. high], with spaces around the two dots.
            Write("[");
            Print(range.LeftBound);
            Write(" .. ");
            Print(range.RightBound);
            Write("]");
            return null;
        }

        public object VisitSet(Set set, object argument)
        {
            Write("{");
            // Elements go in braces and are separated by commas, as in {a, b = c}.
            PrintList(Elements(set.Elements), ", ");
            Write("}");
            return null;
        }

        public object VisitSetElement(SetElement element, object argument)
        {
            // An element with a type stands for all values of that type and is written as all
            // followed by the type. Its expression and name are then not printed.
            if (element.Type != null)
            {
                Write("all ");
                Write(element.Type.String);
                return null;
            }

            Print(element.Expression);
            if (element.OptionalName != null)
            {
                Write(" = ");
                Print(element.OptionalName);
            }
            return null;
        }

        public object VisitVariableStructure(VariableStructure variableStructure, object argument)
        {
            // Uses the same layout as the type part of a parameter: the type, then the optional
            // subset after a space, then the optional initializer after =.
            Print(variableStructure.TypeDenoter);
            if (variableStructure.OptionalSubset != null)
            {
                Write(" ");
                Print(variableStructure.OptionalSubset);
            }
            if (variableStructure.OptionalInitializer != null)
            {
                Write(" = ");
                Print(variableStructure.OptionalInitializer);
            }
            return null;
        }

        public object VisitCycleBody(CycleBody body, object argument)
        {
            // Declarations come before the body, as in a procedure; null parts are skipped by
            // Print.
            Print(body.DeclarationSection);
            Print(body.StatementBody);
            return null;
        }

        public object VisitTypeDeclaration(TypeDeclaration declaration, object argument)
        {
            Print(declaration.TypeDenoter);
            return null;
        }

        public object VisitConstantDeclarationSection(ConstantDeclarationSection declaration, object argument)
        {
            // The list is copied first, so its emptiness is known before any text is written. An
            // empty section writes nothing, not even the const keyword.
            var constants = Elements(declaration.ConstantDeclarations).ToArray();
            if (constants.Length == 0)
            {
                return null;
            }

            // The keyword stands on its own line, and each constant is written on its own line one
            // level deeper. The depth is restored afterwards, so what follows lines up with the
            // keyword.
            WriteLine("const");
            indentation++;
            foreach (var constant in constants)
            {
                Print(constant);
            }
            indentation--;
            return null;
        }

        public object VisitConstantDeclaration(ConstantDeclaration declaration, object argument)
        {
            Write(declaration.Name.String);
            Write(" : ");
            Print(declaration.TypeDenoter);
            Write(" = ");
            Print(declaration.Initializer);
            // Every declaration line ends with a semicolon and a line break, so the next entry
            // starts on a freshly indented line.
            WriteLine(";");
            return null;
        }

        public object VisitVariableDeclarationSection(VariableDeclarationSection declaration, object argument)
        {
            var groups = Elements(declaration.VariableDeclarations).ToArray();
            if (groups.Length == 0)
            {
                return null;
            }

            WriteLine("var");
            indentation++;
            foreach (var group in groups)
            {
                Print(group);
            }
            indentation--;
            return null;
        }

        public object VisitVariableDeclarationGroup(VariableDeclarationGroup declarationGroup, object argument)
        {
            // A group writes several names for one type, with ", " passed as the separator. A null
            // name list leaves nothing before the colon.
            Write(declarationGroup.Variables == null ? string.Empty : declarationGroup.Variables.ToString(", "));
            Write(" : ");
            Print(declarationGroup.TypeDenoter);
            WriteLine(";");
            return null;
        }

        public object VisitVariableDeclaration(VariableDeclaration declaration, object argument)
        {
            Write(declaration.Name.String);
            Write(" : ");
            Print(declaration.TypeDenoter);
            WriteLine(";");
            return null;
        }

        public object VisitDeclarationSection(DeclarationSection declaration, object argument)
        {
            // Sections are always written in this order: constants, variables, scheduler
            // directives, procedures. Missing sections are skipped.
            Print(declaration.OptionalConstantSection);
            Print(declaration.OptionalVariableSection);
            Print(declaration.OptionalSchedulerSection);
            Print(declaration.OptionalProcedureSection);
            return null;
        }

        public object VisitSchedulerDeclaration(SchedulerDirectiveDeclaration declaration, object argument)
        {
            Write(declaration.Name.String);
            Write(" = ");
            Print(declaration.Initializer);
            WriteLine(";");
            return null;
        }

        public object VisitSchedulerDeclarationSection(SchedulerDeclarationSection declaration, object argument)
        {
            // Works like the const and var sections: an empty section writes nothing, otherwise
            // the scheduler keyword is followed by one indented directive per line.
            var declarations = Elements(declaration.SchedulerDeclarations).ToArray();
            if (declarations.Length == 0)
            {
                return null;
            }

            WriteLine("scheduler");
            indentation++;
            foreach (var directive in declarations)
            {
                Print(directive);
            }
            indentation--;
            return null;
        }

        public object VisitSingleCallStatementBody(SingleCallStatementBody body, object argument)
        {
            // A body made of a single call puts that call on its own indented line between begin
            // and end. The NewLine is needed because a call does not end its own line.
            WriteLine("begin");
            indentation++;
            Print(body.Call);
            NewLine();
            indentation--;
            WriteLine("end");
            return null;
        }

        public object VisitStatementBody(StatementBody body, object argument)
        {
            // PrintStatements indents the statements one level inside begin and end.
            WriteLine("begin");
            PrintStatements(body.Statements);
            WriteLine("end");
            return null;
        }

        public object VisitCall(Call call, object argument)
        {
            Write(call.Identifier.String);
            Write("(");
            // Arguments are separated by commas; named arguments appear as name = value through
            // VisitArgument.
            PrintList(Elements(call.Arguments), ", ");
            Write(")");
            return null;
        }

        public object VisitForStatement(ForStatement forStatement, object argument)
        {
            Write("for ");
            // The assignment supplies the start value, as in for i = 1 to n step 2 do; the step is
            // written only when present.
            Print(forStatement.Assignement);
            Write(" to ");
            Print(forStatement.HighExpression);
            if (forStatement.OptionalStepExpression != null)
            {
                Write(" step ");
                Print(forStatement.OptionalStepExpression);
            }
            WriteLine(" do");
            PrintStatements(forStatement.Statements);
            WriteLine("end");
            return null;
        }

        public object VisitIfStatement(IfStatement ifStatement, object argument)
        {
            Write("if ");
            Print(ifStatement.GuardExpression);
            WriteLine(" then");
            PrintStatements(ifStatement.ThenStatements);
            // An else list that is null or empty writes no else line, so the statement prints with
            // only its then branch before end.
            if (ifStatement.OptionalElseStatements != null && ifStatement.OptionalElseStatements.List.Count > 0)
            {
                WriteLine("else");
                PrintStatements(ifStatement.OptionalElseStatements);
            }
            WriteLine("end");
            return null;
        }

        public object VisitAssignement(Assignment assignment, object argument)
        {
            // An assignment is written without a semicolon or a line break; PrintStatements ends
            // the line.
            Write(assignment.Variable.Name.String);
            Write(" = ");
            Print(assignment.Expression);
            return null;
        }

        public object VisitReturnStatement(ReturnStatement returnStatement, object argument)
        {
            Write("return ");
            Print(returnStatement.Expression);
            return null;
        }

        public object VisitRaiseStatement(RaiseStatement raiseStatement, object argument)
        {
            Write("raise ");
            Write(raiseStatement.Identifier.String);
            // The message is written as its token string, with nothing added.
            if (raiseStatement.Message != null)
            {
                Write(" with ");
                Write(raiseStatement.Message.String);
            }
            return null;
        }

        public object VisitEmptyStatement(EmptyStatement emptyStatement, object argument)
        {
            // The empty statement is only a semicolon; PrintStatements then ends its line.
            Write(";");
            return null;
        }

        public object VisitArgument(Argument singleArgument, object arguement)
        {
            // Only a named argument gets the name = prefix; a positional argument is just its
            // expression.
            if (singleArgument.IsNamedArgument())
            {
                Write(singleArgument.ParameterName.String);
                Write(" = ");
            }
            Print(singleArgument.ArgumentExpression);
            return null;
        }

        public object VisitVariable(Variable variable, object arguement)
        {
            Write(variable.Name.String);
            return null;
        }

        public object VisitBlockStatement(BlockStatement blockStatement, object arguement)
        {
            // A critical block opens with critical do and any other block with do. The handlers
            // follow the statements inside the same block, and one end closes them all.
            WriteLine(blockStatement.Critical ? "critical do" : "do");
            PrintStatements(blockStatement.Statements);
            foreach (var handler in Elements(blockStatement.ExceptionHandlers))
            {
                Print(handler);
            }
            if (blockStatement.CommonExceptionHandler != null)
            {
                Print(blockStatement.CommonExceptionHandler);
            }
            WriteLine("end");
            return null;
        }

        public object VisitExceptionHandler(ExceptionHandler handler, object arguement)
        {
            Write("on ");
            // The common handler is written as on exception do, while other handlers list their
            // identifiers. A handler has no end of its own, so the enclosing block's end follows
            // the last one.
            Write(handler.IsCommonExceptionHandler ? "exception" : handler.Identifiers.ToString(", "));
            WriteLine(" do");
            PrintStatements(handler.Statements);
            return null;
        }

        public object VisitIdentifierExpression(IdentifierExpression expression, object argument)
        {
            Write(expression.Literal.String);
            return null;
        }

        public object VisitQualifiedIdentifierExpression(QualifiedIdentifierExpression expression, object argument)
        {
            // A qualified name is written with its parts joined by dots.
            Write(expression.IdentifierList.ToString("."));
            return null;
        }

        public object VisitIntegerLiteralExpression(IntegerLiteralExpression expression, object argument)
        {
            // Literals are written from their String value, with no formatting added here.
            Write(expression.String);
            return null;
        }

        public object VisitFloatLiteralExpression(FloatLiteralExpression expression, object argument)
        {
            Write(expression.String);
            return null;
        }

        public object VisitBooleanLiteralExpression(BooleanLiteralExpression expression, object argument)
        {
            Write(expression.String);
            return null;
        }

        public object VisitStringLiteralExpression(StringLiteralExpression expression, object argument)
        {
            Write(expression.String);
            return null;
        }

        public object VisitEnumerationLiteralExpression(EnumerationLiteralExpression expression, object argument)
        {
            Write(expression.String);
            return null;
        }

        public object VisitQuantityLiteralExpression(QuantityLiteralExpression expression, object argument)
        {
            Write(expression.String);
            return null;
        }

        public object VisitVectorLiteralExpression(VectorLiteralExpression expression, object argument)
        {
            // A vector literal always has three members and is written as (x, y, z).
            Write("(");
            Print(expression.Member1LiteralExpression);
            Write(", ");
            Print(expression.Member2LiteralExpression);
            Write(", ");
            Print(expression.Member3LiteralExpression);
            Write(")");
            return null;
        }

        public object VisitObjectLiteralExpression(ObjectLiteralExpression expression, object argument)
        {
            Write(expression.String);
            return null;
        }

        public object VisitBinaryExpression(BinaryExpression expression, object argument)
        {
            // Both operands go through PrintOperand, so a nested binary operation is wrapped. A
            // product whose left operand is a + b prints as (a + b) * c, and subtracting d from
            // that product prints as ((a + b) * c) - d.
            PrintOperand(expression.LeftOperand);
            Write(" ");
            Write(expression.OperatorLiteral);
            Write(" ");
            PrintOperand(expression.RightOperand);
            return null;
        }

        public object VisitUnaryExpression(UnaryExpression expression, object argument)
        {
            Write(expression.OperatorLiteral);
            // Only logical negation gets a space after its operator literal, which keeps the
            // operator and the operand apart. Other unary operators are written directly against
            // their operand.
            if (expression.Operation == Operation.LogicalNot)
            {
                Write(" ");
            }
            PrintOperand(expression.Operand);
            return null;
        }

        public object VisitPrimaryExpression(PrimaryExpression expression, object argument)
        {
            // A parenthesized expression from the tree keeps its own parentheses. PrintOperand
            // adds no second pair, because this node is not a BinaryExpression.
            Write("(");
            Print(expression.Expression);
            Write(")");
            return null;
        }

        public object VisitVariableExpression(VariableExpression expression, object argument)
        {
            Print(expression.Variable);
            return null;
        }

        public object VisitArrayElementExpression(ArrayElementExpression expression, object argument)
        {
            // The array is printed first, then the index in brackets, as in a[i + 1].
            Print(expression.Array);
            Write("[");
            Print(expression.IndexExpression);
            Write("]");
            return null;
        }

        public object VisitFunctionCall(FunctionCallExpression expression, object argument)
        {
            Print(expression.Call);
            return null;
        }

        public object VisitSchedulerDirectiveLiteralExpression(SchedulerDirectiveLiteralExpression expression, object argument)
        {
            Write(expression.String);
            return null;
        }

        public object VisitIdentifier(Identifier literal, object argument)
        {
            Write(literal.String);
            return null;
        }

        public object VisitEnumerationLiteral(EnumerationLiteral literal, object argument)
        {
            Write(literal.Token.String);
            return null;
        }

        public object VisitPhysicalUnit(PhysicalUnit literal, object argument)
        {
            Write(literal.Name.String);
            return null;
        }

        public object VisitTypeDenoter(TypeDenoter type, object argument)
        {
            Write(type.String);
            return null;
        }

        private void Print(Node node)
        {
            // Null children stand for absent optional parts and are skipped, so callers can pass
            // them without checks. Any other node calls back the Visit method for its own kind,
            // with a null argument.
            if (node != null)
            {
                node.Visit(this, null);
            }
        }

        /// <summary>
        /// A binary operation within another one is put in parentheses, so the text keeps the
        /// tree's order of evaluation.
        /// </summary>
        private void PrintOperand(Expression operand)
        {
            // Only binary operands are wrapped; literals, variables, calls and unary operations
            // are written without parentheses.
            var parenthesize = operand is BinaryExpression;
            if (parenthesize)
            {
                Write("(");
            }
            Print(operand);
            if (parenthesize)
            {
                Write(")");
            }
        }

        private void PrintReturnType(FormalParameterSection parameterSection)
        {
            // Writes nothing when there is no parameter section or no return type, so callers need
            // no checks.
            if (parameterSection != null && parameterSection.OptionalReturnType != null)
            {
                Write(" : ");
                Print(parameterSection.OptionalReturnType);
            }
        }

        private void PrintStatements(ListNode<Statement> statements)
        {
            // Each statement goes on its own line, one level deeper than the caller.
            indentation++;
            foreach (var statement in Elements(statements))
            {
                Print(statement);
                // Statements that end their own line, such as blocks that finish with end, leave
                // atLineStart true. Simple statements do not, and they get their line break here.
                // Without this test, every block statement would be followed by a blank line.
                if (!atLineStart)
                {
                    NewLine();
                }
            }
            indentation--;
        }

        private void PrintList(IEnumerable<Node> nodes, string separator)
        {
            // The separator goes before every node but the first, so a single node gets none and
            // an empty sequence writes nothing.
            var first = true;
            foreach (var node in nodes)
            {
                if (!first)
                {
                    Write(separator);
                }
                Print(node);
                first = false;
            }
        }

        private static IEnumerable<T> Elements<T>(ListNode<T> list) where T : Node
        {
            // A missing list node and a node without an inner list both count as empty, so loops
            // over optional lists need no null checks.
            return list == null || list.List == null ? Enumerable.Empty<T>() : list.List;
        }

        private void Write(string text)
        {
            // Null or empty text writes nothing, not even the indentation. A line is therefore
            // indented only once real text arrives, and WriteLine with empty text gives a bare
            // line break.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            if (atLineStart)
            {
                // Indentation is written once, before the first text of a line. At depth 2 the
                // line gets eight spaces, and later writes on the same line add none.
                for (var i = 0; i < indentation; i++)
                {
                    writer.Write(IndentUnit);
                }
                atLineStart = false;
            }
            writer.Write(text);
        }

        private void WriteLine(string text)
        {
            Write(text);
            NewLine();
        }

        private void NewLine()
        {
            // The next Write indents at whatever depth is current at that moment, so raising or
            // lowering the depth between lines takes effect on the next line.
            writer.WriteLine();
            atLineStart = true;
        }
    }
}
