/*
 * Turns each grammar reduction reported by the GoldParser Parser into an abstract syntax tree
 * node. Each Handle override reads the reduced rule's children by position through
 * Parser.GetReductionSyntaxNode and returns a node built from them, or null for rules that build
 * nothing. Children are tokens or nodes that earlier reductions returned, so the slot indexes in
 * each handler follow the order of symbols in its rule. Repeated constructs grow left to right
 * through CreateOrUpdateList, which turns a first element into a list and appends to that same
 * list on each later reduction. CreateExpression, CreateTypeDenoter and CreateArgument turn the
 * varied child shapes (identifiers, dotted-name lists, calls, expressions) into the types the node
 * constructors take.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using GoldParser;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal class ReductionHandler : ReductionHandlerTemplate {
        public ReductionHandler(Parser parser) : base(parser) { }
        
        /// <summary>
        /// Neither semicolon alternative builds a node; both return null.
        /// </summary>
        protected override Node HandleSemicolonoptSemi() {
            return null;
        }

        protected override Node HandleSemicolonopt() {
            return null;
        }

        /// <summary>
        /// A lone positional argument arrives as a bare node (an Expression, or an identifier, a
        /// dotted name or a call from a pass-through rule) and is wrapped in an Argument here. A
        /// named argument or an argument list is passed through as it is, so Call always receives
        /// Argument or ListNode&lt;Argument&gt;, or null when there are no arguments.
        /// </summary>
        protected override Node HandleCallIdentifierLparanRparan() {
            var identifier = new Identifier(Get<Token>(0));
            var inputArguments = Get<Node>(2);
            var rparan = Get<Token>(3);

            // CreateArgument(2) rereads slot 2 instead of using inputArguments. It then converts
            // an identifier, a dotted list or a call through CreateExpression before wrapping it.
            Node arguments = inputArguments == null || inputArguments is Argument || inputArguments is ListNode<Argument>
                ? inputArguments
                : CreateArgument(2);
            // The span runs from the callee name to the closing parenthesis, so an argument-less
            // call still covers both parentheses.
            return new Call(identifier, arguments, new SourceBounds(identifier, rparan));
        }

        /// <summary>
        /// The lone and optional argument alternatives, Argument, Argument2 and Positionalargument
        /// all return null and build nothing here. Wrapping into Argument happens in the call and
        /// comma handlers instead.
        /// </summary>
        protected override Node HandleArgumentloneorlistopt() {
            return null;
        }


        /// <summary>
        /// Builds argument lists left to right: slot 0 holds everything so far (a bare node on the
        /// first comma, a list afterwards) and slot 2 the newest argument. For f(a, b, c), the
        /// first reduction wraps a and b into Arguments and makes [a, b]. The second finds a
        /// ListNode&lt;Argument&gt; in slot 0, keeps it and appends c, giving that same list [a, b,
        /// c].
        /// </summary>
        protected override Node HandleArgumentloneorlistoptComma() {
            var leftArgument = Get<Node>(0);
            var rightArgument = Get<Node>(2);

            leftArgument = leftArgument is Argument || leftArgument is ListNode<Argument>
                ? leftArgument
                : CreateArgument(0);
            // Only the left side can already be a list. The right side is a single argument,
            // either a named Argument or a bare node wrapped here.
            rightArgument = rightArgument is Argument ? rightArgument : CreateArgument(2);

            return CreateOrUpdateList<Argument>(leftArgument, rightArgument);
        }


        protected override Node HandleArgumentloneorlistopt2() {
            return null;
        }


        protected override Node HandleArgument() {
            return null;
        }

        protected override Node HandleArgument2() {
            return null;
        }


        /// <summary>
        /// For a named argument, the name token is at slot 0 and slot 1 is not read. The value at
        /// slot 2 is converted by CreateExpression, and the Argument spans from name to value.
        /// </summary>
        protected override Node HandleNamedargumentIdentifierEq() {
            var identifier = CreateIdentifier(0);
            var expression = CreateExpression(2);
            var bounds = new SourceBounds(identifier, expression);
            return new Argument(identifier, expression, bounds);
        }
        protected override Node HandlePositionalargument() {
            return null;
        }


        /// <summary>
        /// The script alternatives build no node of their own.
        /// </summary>
        protected override Node HandleScript() {
            return null;
        }


        protected override Node HandleScript2() {
            return null;
        }


        /// <summary>
        /// Reads the keyword token at slot 0, the name at 1, an optional procedure section at 2 and
        /// the closing token at 3. The span runs from keyword to closing token whether or not the
        /// procedure section is null.
        /// </summary>
        protected override Node HandleModuleModuleIdentifierEnd() {
            var start = Get<Token>(0);
            var name = CreateIdentifier(1);
            var declarationsOrEmpty = Get<ProcedureDeclarationSection>(2);
            var end = Get<Token>(3);
            var bounds = new SourceBounds(start, end);
            return new Module(name, declarationsOrEmpty, bounds);
        }


        /// <summary>
        /// Heading, declarations and body come from earlier reductions; the span runs from heading
        /// to body. The declaration slot may hold null when HandleDeclarationsection found no
        /// sections.
        /// </summary>
        protected override Node HandleProgram() {
            var heading = Get<Heading>(0);
            var declarations = Get<DeclarationSection>(1);
            var statementBody = Get<StatementBody>(2);
            var bounds = new SourceBounds(heading, statementBody);
            return new Program(heading, declarations, statementBody, bounds);
        }


        /// <summary>
        /// The program heading builds a FormalParameterSection with null parameters, holding only
        /// the optional return type from slot 4. Both spans end at the return type when present and
        /// at the closing parenthesis otherwise. The parameter section starts at the opening
        /// parenthesis, the heading at the keyword token in slot 0.
        /// </summary>
        protected override Node HandleProgramheadingProgramIdentifierLparanRparan() {
            var start = Get<Token>(0);
            var name = CreateIdentifier(1);
            var lparen = Get<Token>(2);
            var rparen = Get<Token>(3);
            var returnTypeOrEmpty = Get<TypeDenoter>(4);

            var bounds = returnTypeOrEmpty == null
                ? new SourceBounds(lparen, rparen)
                : new SourceBounds(lparen, returnTypeOrEmpty);
            var formalParameters = new FormalParameterSection(null, returnTypeOrEmpty, bounds);

            bounds = returnTypeOrEmpty == null
                ? new SourceBounds(start, rparen)
                : new SourceBounds(start, returnTypeOrEmpty);
            return new Heading(name, formalParameters, bounds);
        }


        /// <summary>
        /// Combines four optional sections and returns null when all four are null, so an empty
        /// declaration part produces no DeclarationSection at all.
        /// </summary>
        protected override Node HandleDeclarationsection() {
            var constantsOrEmpty = Get<ConstantDeclarationSection>(0);
            var variablesOrEmpty = Get<VariableDeclarationSection>(1);
            var schedulerOrEmpty = Get<SchedulerDeclarationSection>(2);
            var proceduresOrEmpty = Get<ProcedureDeclarationSection>(3);
            if(constantsOrEmpty == null && variablesOrEmpty == null && schedulerOrEmpty == null &&
               proceduresOrEmpty == null) {
                return null;
            }
            // The span is taken only from the constant, variable and scheduler sections, from the
            // first present to the last present; the procedure section never widens it. For
            // example, with constants and variables present and no scheduler, the last case
            // applies and the span covers constants through variables. With only the procedure
            // section present, no case matches and bounds stays null.
            SourceBounds bounds = null;
            if(constantsOrEmpty == null && variablesOrEmpty == null && schedulerOrEmpty != null) {
                bounds = new SourceBounds(schedulerOrEmpty);
            }
            if(constantsOrEmpty == null && variablesOrEmpty != null && schedulerOrEmpty == null) {
                bounds = new SourceBounds(variablesOrEmpty);
            }
            if(constantsOrEmpty == null && variablesOrEmpty != null && schedulerOrEmpty != null) {
                bounds = new SourceBounds(variablesOrEmpty, schedulerOrEmpty);
            }
            if(constantsOrEmpty != null && variablesOrEmpty == null && schedulerOrEmpty == null) {
                bounds = new SourceBounds(constantsOrEmpty);
            }
            // This case does not test variables. Slot order puts the variable section between
            // constants and scheduler, so the span constants..scheduler covers it either way.
            if(constantsOrEmpty != null && schedulerOrEmpty != null) {
                bounds = new SourceBounds(constantsOrEmpty, schedulerOrEmpty);
            }
            if(constantsOrEmpty != null && variablesOrEmpty != null && schedulerOrEmpty == null) {
                bounds = new SourceBounds(constantsOrEmpty, variablesOrEmpty);
            }
            return new DeclarationSection(constantsOrEmpty, variablesOrEmpty, schedulerOrEmpty, proceduresOrEmpty,
                bounds);
        }

        /// <summary>
        /// Slot 1 holds the list built by HandleConstantdeclarationlistopt, or null when no
        /// declarations follow. In that case the span is the keyword alone.
        /// </summary>
        protected override Node HandleConstantdeclarationsectionoptConst() {
            var keyword = Get<Token>(0);
            var declarations = Get<ListNode<ConstantDeclaration>>(1);
            var bounds = declarations == null
                ? new SourceBounds(keyword)
                : new SourceBounds(keyword, declarations);
            return new ConstantDeclarationSection(declarations, bounds);
        }

        protected override Node HandleConstantdeclarationsectionopt() {
            return null;
        }

        /// <summary>
        /// Slot 0 is the list so far or null, and slot 1 the new declaration. A null in slot 0
        /// starts a fresh list, so three declarations give one list of three after three
        /// reductions.
        /// </summary>
        protected override Node HandleConstantdeclarationlistopt() {
            var declarations = Get<Node>(0);
            var declaration = Get<ConstantDeclaration>(1);
            return CreateOrUpdateList<ConstantDeclaration>(declarations, declaration);
        }

        protected override Node HandleConstantdeclarationlistopt2() {
            return null;
        }

        /// <summary>
        /// The type sits at slot 2 and the initializer at slot 4. The span ends at the initializer.
        /// </summary>
        protected override Node HandleConstantdeclarationIdentifierColonEq() {
            var identifier = CreateIdentifier(0);
            var type = CreateTypeDenoter(2);
            var initializer = CreateExpression(4);
            return new ConstantDeclaration(identifier, type, initializer, new SourceBounds(identifier, initializer));
        }

        /// <summary>
        /// Slot 1 is the list of VariableDeclarationGroup built by
        /// HandleVariabledeclarationlistopt, kept as a Node. When it is null, the span is the
        /// keyword alone.
        /// </summary>
        protected override Node HandleVariabledeclarationsectionoptVar() {
            var keyword = Get<Token>(0);
            var declarationGroup = Get<Node>(1);
            var bounds = declarationGroup == null
                ? new SourceBounds(keyword)
                : new SourceBounds(keyword, declarationGroup);
            return new VariableDeclarationSection(declarationGroup, bounds);
        }

        protected override Node HandleVariabledeclarationsectionopt() {
            return null;
        }

        protected override Node HandleVariabledeclarationlistopt() {
            var groups = Get<Node>(0);
            var group = Get<VariableDeclarationGroup>(1);
            return CreateOrUpdateList<VariableDeclarationGroup>(groups, group);
        }

        protected override Node HandleVariabledeclarationlistopt2() {
            return null;
        }


        /// <summary>
        /// Slot 0 is one Identifier when the group names a single variable, or a
        /// ListNode&lt;Identifier&gt; for several, so it is kept as a Node. The span ends at the
        /// optional token in slot 3 when present, otherwise at the type.
        /// </summary>
        protected override Node HandleVariabledeclarationgroupColon() {
            var identifierList = Get<Node>(0);
            var type = CreateTypeDenoter(2);
            var semiOrEmpty = Get<Token>(3);

            var bounds = semiOrEmpty == null
                ? new SourceBounds(identifierList, type)
                : new SourceBounds(identifierList, semiOrEmpty);
            return new VariableDeclarationGroup(identifierList, type, bounds);
        }

        protected override Node HandleIdentifierlistIdentifier() {
            return CreateIdentifier(0);
        }

        /// <summary>
        /// For x, y, z, the first comma reduction wraps x into a new list and adds y. The second
        /// appends z to that same list.
        /// </summary>
        protected override Node HandleIdentifierlistCommaIdentifier() {
            var identifierList = Get<Node>(0);
            var identifier = CreateIdentifier(2);
            return CreateOrUpdateList<Identifier>(identifierList, identifier);
        }

        /// <summary>
        /// Same pattern as the constant section: the span shrinks to the keyword when slot 1 holds
        /// no declarations.
        /// </summary>
        protected override Node HandleSchedulerdirectivedeclarationsectionoptScheduler() {
            var keyword = Get<Token>(0);
            var declarations = Get<ListNode<SchedulerDirectiveDeclaration>>(1);
            var bounds = declarations == null
                ? new SourceBounds(keyword)
                : new SourceBounds(keyword, declarations);
            return new SchedulerDeclarationSection(declarations, bounds);
        }

        protected override Node HandleSchedulerdirectivedeclarationsectionopt() {
            return null;
        }

        protected override Node HandleSchedulerdirectivedeclarationlistopt() {
            var declarations = Get<Node>(0);
            var declaration = Get<SchedulerDirectiveDeclaration>(1);
            return CreateOrUpdateList<SchedulerDirectiveDeclaration>(declarations, declaration);
        }

        protected override Node HandleSchedulerdirectivedeclarationlistopt2() {
            return null;
        }


        /// <summary>
        /// The directive value goes through CreateExpression, so an identifier or dotted name there
        /// also becomes an expression.
        /// </summary>
        protected override Node HandleSchedulerdirectivedeclarationIdentifierEq() {
            var identifier = CreateIdentifier(0);
            var literal = CreateExpression(2);
            return new SchedulerDirectiveDeclaration(identifier, literal, new SourceBounds(identifier, literal));
        }

        /// <summary>
        /// Slot 0 is a lone ProcedureDeclaration or a list from
        /// HandleProceduredeclarationloneorlist2. Calling CreateOrUpdateList with a null element
        /// only wraps a lone declaration into a one-item list and returns an existing list
        /// unchanged, so the section always holds a list. The span ends at the token in slot 1 when
        /// present.
        /// </summary>
        protected override Node HandleProceduredeclarationsectionopt() {
            var declaration = Get<Node>(0);
            var end = Get<Token>(1);

            var bounds = end == null ? new SourceBounds(declaration) : new SourceBounds(declaration, end);
            return new ProcedureDeclarationSection(CreateOrUpdateList<ProcedureDeclaration>(declaration, null), bounds);
        }

        protected override Node HandleProceduredeclarationsectionopt2() {
            return null;
        }

        protected override Node HandleProceduredeclarationloneorlist() {
            return null;
        }

        /// <summary>
        /// The separator at slot 1 is not read; the declaration at slot 2 is appended to the list
        /// or lone declaration in slot 0.
        /// </summary>
        protected override Node HandleProceduredeclarationloneorlist2() {
            var declarations = Get<Node>(0);
            var declaration = Get<ProcedureDeclaration>(2);
            return CreateOrUpdateList<ProcedureDeclaration>(declarations, declaration);
        }

        /// <summary>
        /// Same shape as HandleProgram, but the result is a ProcedureDeclaration whose heading
        /// comes from HandleProcedureheadingProcedureIdentifier.
        /// </summary>
        protected override Node HandleProceduredeclaration() {
            var heading = Get<Heading>(0);
            var declarations = Get<DeclarationSection>(1);
            var statementBody = Get<StatementBody>(2);
            var bounds = new SourceBounds(heading, statementBody);
            return new ProcedureDeclaration(heading, declarations, statementBody, bounds);
        }


        /// <summary>
        /// Unlike the program heading, the parameter section comes whole from slot 2, and the span
        /// ends at it.
        /// </summary>
        protected override Node HandleProcedureheadingProcedureIdentifier() {
            var procedure = Get<Token>(0);
            var name = CreateIdentifier(1);
            var formalParameters = Get<FormalParameterSection>(2);
            var bounds = new SourceBounds(procedure, formalParameters);
            return new Heading(name, formalParameters, bounds);
        }


        /// <summary>
        /// Slot 1 is a single FormalParameterDeclaration, a list of them, or null for empty
        /// parentheses, so it stays a Node. The span stretches to the return type in slot 3 when
        /// present, else to the closing parenthesis.
        /// </summary>
        protected override Node HandleFormalparametersectionLparanRparan() {
            var lparan = Get<Token>(0);
            var parameters = Get<Node>(1);
            var rparan = Get<Token>(2);
            var typeOrEmpty = Get<TypeDenoter>(3);

            var bounds = typeOrEmpty == null ? new SourceBounds(lparan, rparan) : new SourceBounds(lparan, typeOrEmpty);

            return new FormalParameterSection(parameters, typeOrEmpty, bounds);
        }


        protected override Node HandleFormalparameterlistopt() {
            return null;
        }


        /// <summary>
        /// Appends the parameter at slot 2 to what slot 0 holds; the separator at slot 1 is not
        /// read.
        /// </summary>
        protected override Node HandleFormalparameterlistoptComma() {
            var parameters = Get<Node>(0);
            var parameter = Get<FormalParameterDeclaration>(2);
            return CreateOrUpdateList<FormalParameterDeclaration>(parameters, parameter);
        }


        protected override Node HandleFormalparameterlistopt2() {
            return null;
        }


        /// <summary>
        /// The end of the span is picked by priority: default value, then subset, then type. With a
        /// subset but no default value, the span runs from the name to the subset.
        /// CreateTypeDenoter throws for a type slot it cannot map.
        /// </summary>
        protected override Node HandleFormalparameterIdentifierColon() {
            var identifier = CreateIdentifier(0);
            var type = CreateTypeDenoter(2);
            var subset = Get<Subset>(3);
            var defaultValue = Get<Expression>(4);

            var bounds = defaultValue == null
                ? subset == null ? new SourceBounds(identifier, type) : new SourceBounds(identifier, subset)
                : new SourceBounds(identifier, defaultValue);

            return new FormalParameterDeclaration(identifier, type, subset, defaultValue, bounds);
        }


        protected override Node HandleSubsetopt() {
            return null;
        }


        protected override Node HandleSubsetopt2() {
            return null;
        }


        protected override Node HandleSubsetopt3() {
            return null;
        }


        /// <summary>
        /// Both ends go through CreateExpression. The span covers the brackets rather than only the
        /// two expressions.
        /// </summary>
        protected override Node HandleRangeLbracketDotdotRbracket() {
            var lbracket = Get<Token>(0);
            var start = CreateExpression(1);
            var end = CreateExpression(3);
            var rbracket = Get<Token>(4);

            var bounds = new SourceBounds(lbracket, rbracket);
            return new Range(start, end, bounds);
        }

        /// <summary>
        /// Slot 1 may be one SetElement or a list of them, so it is kept as a Node.
        /// </summary>
        protected override Node HandleSetLbraceRbrace() {
            var lbrace = Get<Token>(0);
            var elements = Get<Node>(1);
            var rbrace = Get<Token>(2);

            var bounds = new SourceBounds(lbrace, rbrace);
            return new Set(elements, bounds);
        }

        protected override Node HandleSetelementloneorlist() {
            return null;
        }

        protected override Node HandleSetelementloneorlistComma() {
            var elements = Get<Node>(0);
            var element = Get<SetElement>(2);
            return CreateOrUpdateList<SetElement>(elements, element);
        }

        /// <summary>
        /// A set element is one expression plus an optional second one produced by
        /// HandleSetelementnameoptEq. The span reaches that second expression when it is present.
        /// </summary>
        protected override Node HandleSetelement() {
            var input = CreateExpression(0);
            var endOrEmpty = Get<Expression>(1);
            var bounds = endOrEmpty == null
                ? new SourceBounds(input)
                : new SourceBounds(input, endOrEmpty);
            return new SetElement(input, endOrEmpty, bounds);
        }

        /// <summary>
        /// Slot 1 is read through Get&lt;Identifier&gt; rather than CreateIdentifier, so it must
        /// already hold an Identifier node; any other type makes the cast in Get throw
        /// InvalidCastException.
        /// </summary>
        protected override Node HandleSetelementAll() {
            var keyword = Get<Token>(0);
            var input = Get<Identifier>(1);
            return new SetElement(input, new SourceBounds(keyword, input));
        }

        /// <summary>
        /// Skips the token at slot 0 and yields only the expression after it, which
        /// HandleSetelement reads as its optional second value.
        /// </summary>
        protected override Node HandleSetelementnameoptEq() {
            return CreateExpression(1);
        }

        protected override Node HandleSetelementnameopt() {
            return null;
        }

        /// <summary>
        /// Yields only the expression after the token at slot 0, or null through the empty
        /// alternative below.
        /// </summary>
        protected override Node HandleInitializerexpressionoptEq() {
            return CreateExpression(1);
        }

        protected override Node HandleInitializerexpressionopt() {
            return null;
        }

        /// <summary>
        /// Yields just the type after the token at slot 0. This is how headings and parameter
        /// sections get a TypeDenoter or null in their return-type slot.
        /// </summary>
        protected override Node HandleReturntypeoptColon() {
            return CreateTypeDenoter(1);
        }

        protected override Node HandleReturntypeopt() {
            return null;
        }

        /// <summary>
        /// The span runs from the begin token to the end token, so it is defined even when the
        /// statement list in slot 1 is null.
        /// </summary>
        protected override Node HandleStatementbodyBeginEnd() {
            var begin = Get<Token>(0);
            var statements = Get<ListNode<Statement>>(1);
            var end = Get<Token>(2);
            var bounds = new SourceBounds(begin, end);
            return new StatementBody(statements, bounds);
        }


        /// <summary>
        /// Grows the statement list one statement per reduction, starting a fresh list when slot 0
        /// is null.
        /// </summary>
        protected override Node HandleStatementlistopt() {
            var statements = Get<Node>(0);
            var statement = Get<Statement>(1);
            return CreateOrUpdateList<Statement>(statements, statement);
        }


        protected override Node HandleStatementlistopt2() {
            return null;
        }


        /// <summary>
        /// The statement alternatives here and Callstatement return null rather than building
        /// wrapper nodes.
        /// </summary>
        protected override Node HandleStatement() {
            return null;
        }

        protected override Node HandleStatement2() {
            return null;
        }

        protected override Node HandleStatement3() {
            return null;
        }

        protected override Node HandleStatement4() {
            return null;
        }

        protected override Node HandleStatement5() {
            return null;
        }

        protected override Node HandleStatement6() {
            return null;
        }

        protected override Node HandleStatement7() {
            return null;
        }

        protected override Node HandleStatement8() {
            return null;
        }

        protected override Node HandleStatement9() {
            return null;
        }

        protected override Node HandleCallstatement() {
            return null;
        }

        /// <summary>
        /// The for token is at slot 0, the loop assignment at 1, the limit at 3, the statements at
        /// 5 and the closing token at 6. Slots 2 and 4 are not read. Without a step clause, null is
        /// passed as the step.
        /// </summary>
        protected override Node HandleForstatementForToDoEnd() {
            var start = Get<Token>(0);
            var assignment = Get<Assignment>(1);
            var end = CreateExpression(3);
            var body = Get<ListNode<Statement>>(5);
            var stop = Get<Token>(6);

            var bounds = new SourceBounds(start, stop);
            return new ForStatement(assignment, end, null, body, bounds);
        }

        /// <summary>
        /// Same as the form without a step, but with the step expression at 5. The statements and
        /// closing token shift two slots, to 7 and 8.
        /// </summary>
        protected override Node HandleForstatementForToStepDoEnd() {
            var start = Get<Token>(0);
            var assignment = Get<Assignment>(1);
            var end = CreateExpression(3);
            var step = CreateExpression(5);
            var statements = Get<ListNode<Statement>>(7);
            var lastToken = Get<Token>(8);
            var bounds = new SourceBounds(start, lastToken);
            return new ForStatement(assignment, end, step, statements, bounds);
        }

        /// <summary>
        /// The then-branch statements are at slot 3. This IfStatement constructor takes no else
        /// branch.
        /// </summary>
        protected override Node HandleIfstatementIfThenEnd() {
            var ifToken = Get<Token>(0);
            var condition = CreateExpression(1);
            var statementList = Get<ListNode<Statement>>(3);
            var endToken = Get<Token>(4);
            return new IfStatement(condition, statementList, new SourceBounds(ifToken, endToken));
        }

        /// <summary>
        /// The else-branch statements sit at slot 5, between the then branch and the closing token.
        /// </summary>
        protected override Node HandleIfstatementIfThenElseEnd() {
            var ifToken = Get<Token>(0);
            var condition = CreateExpression(1);
            var ifStatements = Get<ListNode<Statement>>(3);
            var elseStatements = Get<ListNode<Statement>>(5);
            var endToken = Get<Token>(6);
            return new IfStatement(condition, ifStatements, elseStatements, new SourceBounds(ifToken, endToken));
        }


        /// <summary>
        /// Slot 0 is the Variable built by HandleVariableIdentifier; the assigned value at slot 2
        /// is converted by CreateExpression. The for-statement handlers read this Assignment from
        /// their slot 1.
        /// </summary>
        protected override Node HandleAssignementEq() {
            var variable = Get<Variable>(0);
            var value = CreateExpression(2);
            return new Assignment(variable, value, new SourceBounds(variable, value));
        }

        /// <summary>
        /// A variable is a bare identifier and reuses that identifier's bounds.
        /// </summary>
        protected override Node HandleVariableIdentifier() {
            var identifier = CreateIdentifier(0);
            return new Variable(identifier, identifier.Bounds);
        }

        /// <summary>
        /// The span runs from the return token to the returned value.
        /// </summary>
        protected override Node HandleReturnstatementReturn() {
            var returnToken = Get<Token>(0);
            var value = CreateExpression(1);
            return new ReturnStatement(value, new SourceBounds(returnToken, value));
        }

        /// <summary>
        /// Slot 1 is the BlockStatement already built by one of the four do handlers. It is flagged
        /// and returned as the same instance, so its span still starts at the do token, not at the
        /// keyword before it.
        /// </summary>
        protected override Node HandleCriticalblockstatementCritical() {
            var block = Get<BlockStatement>(1);
            block.Critical = true;
            return block;
        }

        /// <summary>
        /// The four block forms differ only in whether an error variable and an exception handler
        /// follow the statements. Absent parts are passed as null, and the slots of the later parts
        /// shift accordingly. This form has neither.
        /// </summary>
        protected override Node HandleBlockstatementDoEnd() {
            var doToken = Get<Token>(0);
            var statements = Get<ListNode<Statement>>(1);
            var endToken = Get<Token>(2);
            return new BlockStatement(statements, null, null, new SourceBounds(doToken, endToken));
        }

        /// <summary>
        /// This form has an error variable at slot 2 and no handler.
        /// </summary>
        protected override Node HandleBlockstatementDoEnd2() {
            var doToken = Get<Token>(0);
            var statements = Get<ListNode<Statement>>(1);
            var errorVariable = Get<Node>(2);
            var endToken = Get<Token>(3);
            return new BlockStatement(statements, errorVariable, null, new SourceBounds(doToken, endToken));
        }

        /// <summary>
        /// This form has a handler at slot 2 and no error variable.
        /// </summary>
        protected override Node HandleBlockstatementDoEnd3() {
            var doToken = Get<Token>(0);
            var statements = Get<ListNode<Statement>>(1);
            var handler = Get<ExceptionHandler>(2);
            var endToken = Get<Token>(3);
            return new BlockStatement(statements, null, handler, new SourceBounds(doToken, endToken));
        }

        /// <summary>
        /// This form has both: the error variable at slot 2 and the handler at slot 3, pushing the
        /// closing token to slot 4.
        /// </summary>
        protected override Node HandleBlockstatementDoEnd4() {
            var doToken = Get<Token>(0);
            var statements = Get<ListNode<Statement>>(1);
            var errorVariable = Get<Node>(2);
            var handler = Get<ExceptionHandler>(3);
            var endToken = Get<Token>(4);
            return new BlockStatement(statements, errorVariable, handler, new SourceBounds(doToken, endToken));
        }

        protected override Node HandleExceptionhandlerloneorlist() {
            return null;
        }

        /// <summary>
        /// Appends each new handler at slot 1 to the handlers so far in slot 0.
        /// </summary>
        protected override Node HandleExceptionhandlerloneorlist2() {
            var handlers = Get<Node>(0);
            var handler = Get<ExceptionHandler>(1);
            return CreateOrUpdateList<ExceptionHandler>(handlers, handler);
        }


        /// <summary>
        /// Slot 1 is one Identifier or a comma list from the Exceptionloneorlist rules. The span
        /// ends at the statements when there are any, otherwise at the do token.
        /// </summary>
        protected override Node HandleExceptionhandlerOnDo() {
            var onToken = Get<Token>(0);
            var identifiers = Get<Node>(1);
            var doToken = Get<Token>(2);
            var statements = Get<ListNode<Statement>>(3);

            var bounds = statements == null
                ? new SourceBounds(onToken, doToken)
                : new SourceBounds(onToken, statements);

            return new ExceptionHandler(identifiers, statements, bounds);
        }


        protected override Node HandleExceptionloneorlistIdentifier() {
            return CreateIdentifier(0);
        }

        protected override Node HandleExceptionloneorlistCommaIdentifier() {
            var identifiers = Get<Node>(0);
            var identifier = CreateIdentifier(2);
            return CreateOrUpdateList<Identifier>(identifiers, identifier);
        }

        /// <summary>
        /// In this catch-all form, slot 1 is not read and the handler is built without identifiers.
        /// The span rule is the same as for named handlers.
        /// </summary>
        protected override Node HandleCommonexceptionhandlerOnExceptionDo() {
            var onToken = Get<Token>(0);
            var doToken = Get<Token>(2);
            var statements = Get<ListNode<Statement>>(3);

            var bounds = statements == null
                ? new SourceBounds(onToken, doToken)
                : new SourceBounds(onToken, statements);

            return new ExceptionHandler(statements, bounds);
        }
        /// <summary>
        /// The message at slot 2 is the StringLiteralExpression from
        /// HandleExceptionmessageoptWithStringliteral, or null. The span ends at the message when
        /// present, else at the exception name.
        /// </summary>
        protected override Node HandleRaisestatementRaiseIdentifier() {
            var raiseToken = Get<Token>(0);
            var exceptionIdentifier = CreateIdentifier(1);
            var message = Get<StringLiteralExpression>(2);

            var bounds = message == null
                ? new SourceBounds(raiseToken, exceptionIdentifier)
                : new SourceBounds(raiseToken, message);

            return new RaiseStatement(exceptionIdentifier, message, bounds);
        }

        /// <summary>
        /// Builds the message from the token at slot 1, the second symbol of the rule; slot 0 is
        /// not read.
        /// </summary>
        protected override Node HandleExceptionmessageoptWithStringliteral() {
            var withToken = Get<Token>(1);
            return new StringLiteralExpression(withToken);
        }

        protected override Node HandleExceptionmessageopt() {
            return null;
        }

        protected override Node HandleEmptystatementSemi() {
            var semiToken = Get<Token>(0);
            return new EmptyStatement(new SourceBounds(semiToken));
        }

        /// <summary>
        /// Expression levels with a single child return null and build nothing. Only the operator
        /// alternatives create nodes.
        /// </summary>
        protected override Node HandleExpression() {
            return null;
        }

        /// <summary>
        /// Each operator alternative passes its matching Operation to CreateBinaryExpression. Which
        /// rule reduced decides precedence; this code does not.
        /// </summary>
        protected override Node HandleInclusiveorexpressionOr() {
            return CreateBinaryExpression(Operation.LogicalOr);
        }

        protected override Node HandleInclusiveorexpression() {
            return null;
        }

        protected override Node HandleExclusiveorexpressionXor() {
            return CreateBinaryExpression(Operation.LogicalXor);
        }

        protected override Node HandleExclusiveorexpression() {
            return null;
        }

        protected override Node HandleAndexpressionAnd() {
            return CreateBinaryExpression(Operation.LogicalAnd);
        }

        protected override Node HandleAndexpression() {
            return null;
        }

        protected override Node HandleEqualityexpressionEqeq() {
            return CreateBinaryExpression(Operation.Equal);
        }

        protected override Node HandleEqualityexpressionLtgt() {
            return CreateBinaryExpression(Operation.NotEqual);
        }

        protected override Node HandleEqualityexpression() {
            return null;
        }

        protected override Node HandleRelationalexpressionLt() {
            return CreateBinaryExpression(Operation.LessThan);
        }

        protected override Node HandleRelationalexpressionLteq() {
            return CreateBinaryExpression(Operation.LessThanOrEqual);
        }

        protected override Node HandleRelationalexpressionGteq() {
            return CreateBinaryExpression(Operation.GreaterThanOrEqual);
        }

        protected override Node HandleRelationalexpressionGt() {
            return CreateBinaryExpression(Operation.GreaterThan);
        }

        protected override Node HandleRelationalexpressionIs() {
            return CreateBinaryExpression(Operation.Is);
        }

        protected override Node HandleRelationalexpression() {
            return null;
        }

        protected override Node HandleAdditiveexpressionPlus() {
            return CreateBinaryExpression(Operation.Addition);
        }

        protected override Node HandleAdditiveexpressionMinus() {
            return CreateBinaryExpression(Operation.Subtraction);
        }

        protected override Node HandleAdditiveexpression() {
            return null;
        }

        protected override Node HandleMultiplicativeexpressionTimes() {
            return CreateBinaryExpression(Operation.Multiplication);
        }

        protected override Node HandleMultiplicativeexpressionDiv() {
            return CreateBinaryExpression(Operation.Division);
        }

        protected override Node HandleMultiplicativeexpressionMod() {
            return CreateBinaryExpression(Operation.Modulo);
        }

        protected override Node HandleMultiplicativeexpression() {
            return null;
        }

        /// <summary>
        /// Unary operators pass their Operation to CreateUnaryExpression, which reads the operator
        /// token and operand.
        /// </summary>
        protected override Node HandleUnaryexpressionPlus() {
            return CreateUnaryExpression(Operation.UnaryPlus);
        }

        protected override Node HandleUnaryexpressionMinus() {
            return CreateUnaryExpression(Operation.UnaryMinus);
        }

        protected override Node HandleUnaryexpressionNot() {
            return CreateUnaryExpression(Operation.LogicalNot);
        }

        protected override Node HandleUnaryexpression() {
            return null;
        }


        /// <summary>
        /// The primary alternatives return null; only the parenthesized form below builds a wrapper
        /// node.
        /// </summary>
        protected override Node HandlePrimaryexpression() {
            return null;
        }

        /// <summary>
        /// Wraps the inner expression at slot 1 in a PrimaryExpression whose span includes both
        /// parentheses.
        /// </summary>
        protected override Node HandlePrimaryexpressionLparanRparan() {
            var element = CreateExpression(1);
            var bounds = new SourceBounds(Get<Token>(0), Get<Token>(2));
            return new PrimaryExpression(element, bounds);
        }

        protected override Node HandlePrimary() {
            return null;
        }

        protected override Node HandlePrimary2() {
            return null;
        }

        protected override Node HandlePrimary3() {
            return null;
        }

        protected override Node HandlePrimary4() {
            return null;
        }

        protected override Node HandlePrimary5() {
            return null;
        }

        protected override Node HandlePrimary6() {
            return null;
        }

        protected override Node HandlePrimary7() {
            return null;
        }

        protected override Node HandlePrimary8() {
            return null;
        }
        /// <summary>
        /// Pairs the number at slot 0 with the unit at slot 1. No SourceBounds is passed here.
        /// </summary>
        protected override Node HandleQuantityliteral() {
            return new QuantityLiteralExpression(Get<NumericLiteralExpression>(0), GetPhysicalUnit(1));
        }

        /// <summary>
        /// Vector members pass their child through unchanged, either a plain number or a quantity.
        /// </summary>
        protected override Node HandleVectormemberliteral() {
            return Get<NumericLiteralExpression>(0);
        }

        protected override Node HandleVectormemberliteral2() {
            return Get<QuantityLiteralExpression>(0);
        }

        /// <summary>
        /// The tokens at slots 0 and 6 bound the literal. The three members sit at 1, 3 and 5, and
        /// the separators at 2 and 4 are not read.
        /// </summary>
        protected override Node HandleVectorliteralLparanCommaCommaRparan() {
            var bounds = new SourceBounds(Get<Token>(0), Get<Token>(6));
            return new VectorLiteralExpression(Get<LiteralExpression>(1), Get<LiteralExpression>(3),
                Get<LiteralExpression>(5), bounds);
        }


        /// <summary>
        /// Slot 1 is not read. Slot 2 is one Identifier or a dotted ListNode&lt;Identifier&gt;,
        /// kept as a Node.
        /// </summary>
        protected override Node HandleObjectliteralPalDot() {
            var palToken = Get<Token>(0);
            var identifierList = Get<Node>(2);
            var bounds = new SourceBounds(palToken, identifierList);
            return new ObjectLiteralExpression(identifierList, bounds);
        }

        /// <summary>
        /// This literal carries a null identifier list and spans its single token.
        /// </summary>
        protected override Node HandleObjectliteralNone() {
            var noneToken = Get<Token>(0);
            var bounds = new SourceBounds(noneToken);
            return new ObjectLiteralExpression(null, bounds);
        }

        protected override Node HandleQualifiedidentifierIdentifier() {
            return CreateIdentifier(0);
        }

        /// <summary>
        /// For a.b.c, the first dot reduction wraps a and appends b, and the next appends c.
        /// CreateExpression later turns such a list into a QualifiedIdentifierExpression, and
        /// CreateTypeDenoter turns it into a TypeDenoter.
        /// </summary>
        protected override Node HandleQualifiedidentifierDotIdentifier() {
            var identifierList = Get<Node>(0);
            var identifier = CreateIdentifier(2);
            return CreateOrUpdateList<Identifier>(identifierList, identifier);
        }

        /// <summary>
        /// Slot 0 is the array, an Identifier when it comes from HandleArrayIdentifier. The index
        /// expression at slot 2 goes through CreateExpression, and the span runs from the array to
        /// the closing bracket.
        /// </summary>
        protected override Node HandleArrayelementLbracketRbracket() {
            var array = Get<Node>(0);
            var expression = CreateExpression(2);
            var rbracket = Get<Token>(3);
            return new ArrayElementExpression(array, expression, new SourceBounds(array, rbracket));
        }

        protected override Node HandleArrayIdentifier() {
            return CreateIdentifier(0);
        }

        protected override Node HandleArray() {
            return null;
        }

        protected override Node HandleFunctioncall() {
            return null;
        }

        /// <summary>
        /// Slot 1 is not read. The node in slot 2 is kept as is and closes the span.
        /// </summary>
        protected override Node HandleSchedulerdirectiveliteralSchedulerDot() {
            var schedToken = Get<Token>(0);
            var identifier = Get<Node>(2);
            var bounds = new SourceBounds(schedToken, identifier);
            return new SchedulerDirectiveLiteralExpression(identifier, bounds);
        }

        protected override Node HandleSimpleliteral() {
            return null;
        }

        /// <summary>
        /// Literal nodes are built straight from their single token.
        /// </summary>
        protected override Node HandleSimpleliteralBooleanliteral() {
            return new BooleanLiteralExpression(Get<Token>(0));
        }

        protected override Node HandleSimpleliteralStringliteral() {
            return new StringLiteralExpression(Get<Token>(0));
        }

        protected override Node HandleSimpleliteralEnumerationliteral() {
            return new EnumerationLiteralExpression(Get<Token>(0));
        }

        protected override Node HandleNumericliteralIntegerliteral() {
            return new IntegerLiteralExpression(Get<Token>(0));
        }

        protected override Node HandleNumericliteralFloatliteral() {
            return new FloatLiteralExpression(Get<Token>(0));
        }

        /// <summary>
        /// Each unit alternative tags its symbol token with a fixed category string; these handlers
        /// define the full set of categories.
        /// </summary>
        protected override Node HandleUnitsymbolTimeunitsymbol() {
            return new PhysicalUnit("Time", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolLengthunitsymbol() {
            return new PhysicalUnit("Length", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolSpeedunitsymbol() {
            return new PhysicalUnit("Speed", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolVolumeunitsymbol() {
            return new PhysicalUnit("Volume", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolFlowunitsymbol() {
            return new PhysicalUnit("Flow", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolMassunitsymbol() {
            return new PhysicalUnit("Mass", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolTemperatureunitsymbol() {
            return new PhysicalUnit("Temperature", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolDeltatemperatureunitsymbol() {
            return new PhysicalUnit("DeltaTemperature", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolFrequencyunitsymbol() {
            return new PhysicalUnit("Frequency", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolAngleunitsymbol() {
            return new PhysicalUnit("Angle", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolAngularspeedunitsymbol() {
            return new PhysicalUnit("AngularSpeed", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolAreaunitsymbol() {
            return new PhysicalUnit("Area", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolForceunitsymbol() {
            return new PhysicalUnit("Force", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolTorqueunitsymbol() {
            return new PhysicalUnit("Torque", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolPowerunitsymbol() {
            return new PhysicalUnit("Power", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolPressureunitsymbol() {
            return new PhysicalUnit("Pressure", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolCurrentunitsymbol() {
            return new PhysicalUnit("Current", Get<Token>(0));
        }

        protected override Node HandleUnitsymbolPercentageunitsymbol() {
            return new PhysicalUnit("Percentage", Get<Token>(0));
        }
        protected override Node HandleType() {
            return null;
        }


        /// <summary>
        /// A plain cast of the child at index. A null child comes back as null, and a child of
        /// another type throws InvalidCastException, so each index must match the handler's rule.
        /// </summary>
        private T Get<T>(int index) {
            return (T) Parser.GetReductionSyntaxNode(index);
        }

        /// <summary>
        /// Binary rules share one layout: left operand at slot 0, operator token at 1, right
        /// operand at 2. For a + b, HandleAdditiveexpressionPlus passes Addition. Both operands are
        /// converted, so identifiers and calls become expressions, and the span runs from a to b.
        /// </summary>
        private BinaryExpression CreateBinaryExpression(Operation operation) {
            var leftHandExpression = CreateExpression(0);
            var operationToken = Get<Token>(1);
            var rightHandExpression = CreateExpression(2);
            var bounds = new SourceBounds(leftHandExpression, rightHandExpression);
            return new BinaryExpression(leftHandExpression, operationToken, rightHandExpression, operation, bounds);
        }

        /// <summary>
        /// The operator token is at slot 0 and the operand at 1. The span starts at the operator,
        /// so -x covers both the sign and x.
        /// </summary>
        private UnaryExpression CreateUnaryExpression(Operation operation) {
            var operationToken = Get<Token>(0);
            Expression expression = CreateExpression(1);
            var bounds = new SourceBounds(operationToken, expression);
            return new UnaryExpression(operationToken, expression, operation, bounds);
        }

        private Identifier CreateIdentifier(int index) {
            var token = Get<Token>(index);
            return new Identifier(token);
        }

        /// <summary>
        /// Behaves the same as Get&lt;PhysicalUnit&gt;.
        /// </summary>
        private PhysicalUnit GetPhysicalUnit(int index) {
            return (PhysicalUnit) Parser.GetReductionSyntaxNode(index);
        }

        /// <summary>
        /// Turns any child that can stand as a value into an Expression, checking in order. Null
        /// stays null and an Expression is returned as is. A Call or an Identifier is converted
        /// with its ToExpression, and a dotted ListNode&lt;Identifier&gt; becomes a
        /// QualifiedIdentifierExpression. Anything else throws NotImplementedException.
        /// </summary>
        private Expression CreateExpression(int index) {
            object node = Parser.GetReductionSyntaxNode(index);
            if(node == null) {
                return null;
            }
            var expression = node as Expression;
            if(expression != null) {
                return expression;
            }
            var call = node as Call;
            if(call != null) {
                return call.ToExpression();
            }
            var identifier = node as Identifier;
            if(identifier != null) {
                return identifier.ToExpression();
            }
            var identifiers = node as ListNode<Identifier>;
            if(identifiers != null) {
                return new QualifiedIdentifierExpression(identifiers);
            }
            throw new System.NotImplementedException("Unknown input");
        }

        /// <summary>
        /// A single Identifier is wrapped in a one-element list, so every named type is held as a
        /// list. A dotted list is used directly, and a BooleanLiteralExpression becomes the named
        /// type Boolean. Any other node, null included, falls through every check and throws
        /// NotImplementedException.
        /// </summary>
        private TypeDenoter CreateTypeDenoter(int index) {
            var node = Parser.GetReductionSyntaxNode(index);
            var identifier = node as Identifier;
            if(identifier != null) {
                var identifiers = new ListNode<Identifier>();
                identifiers.Add(identifier);
                return new TypeDenoter(identifiers);
            }
            var qualifiedIdentifier = node as ListNode<Identifier>;
            if(qualifiedIdentifier != null) {
                return new TypeDenoter(qualifiedIdentifier);
            }
            var boolean = node as BooleanLiteralExpression;
            if(boolean != null) {
                return new TypeDenoter("Boolean");
            }
            throw new System.NotImplementedException("Type not supported");
        }

        /// <summary>
        /// An Expression is used directly; other shapes go through CreateExpression. The Argument
        /// takes the expression's own span.
        /// </summary>
        private Argument CreateArgument(int index) {
            var input = Parser.GetReductionSyntaxNode(index);
            var exp = input is Expression ? (Expression) input : CreateExpression(index);
            return new Argument(exp, exp.Bounds);
        }

        /// <summary>
        /// Every list rule relies on this. With a null list it starts an empty list and adds
        /// element if one is given, and a lone TElement becomes the first item of a new list. An
        /// existing ListNode&lt;TElement&gt; is reused and mutated, so the returned list is the
        /// instance passed in. A null element adds nothing, which lets
        /// HandleProceduredeclarationsectionopt turn a lone declaration into a list. A
        /// listOrElement of any other type fails the cast with InvalidCastException.
        /// </summary>
        private static ListNode<TElement> CreateOrUpdateList<TElement>(Node listOrElement, Node element) where TElement : Node {
            ListNode<TElement> list;
            if(listOrElement == null) {
                list = new ListNode<TElement>();
                if(element != null) {
                    list.Add((TElement) element);
                }
            } else {
                if(listOrElement is TElement) {
                    list = new ListNode<TElement>();
                    list.Add((TElement) listOrElement);
                } else {
                    list = (ListNode<TElement>) listOrElement;
                }
                if(element != null) {
                    list.Add((TElement) element);
                }
            }
            return list;
        }
    }
}
