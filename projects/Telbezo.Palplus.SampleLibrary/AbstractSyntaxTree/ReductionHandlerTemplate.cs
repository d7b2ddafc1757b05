
/*
 * Turns each grammar reduction reported by a GOLD parser into a Node by dispatching on the rule's
 * number. A subclass overrides one parameterless Handle method per Rule member. CreateObject reads
 * Parser.ReductionRule.Index, casts it to Rule and returns whatever the matching handler returns.
 * The Parser property, set by the constructor, is the only state this class shares with the
 * handlers, so a handler's inputs are that parser and the subclass's own fields. A number with no
 * matching case yields null instead of an exception, and the Symbol enum gives subclasses names
 * for symbol numbers 0 to 159.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// All 169 handlers are abstract, one per Rule member from 0 to 168, so a concrete subclass
    /// must override every one before it can be instantiated. The class has no access modifier,
    /// which makes it internal to its assembly. It cannot be created directly: construction goes
    /// through a subclass constructor that passes a parser to the protected base constructor.
    /// </summary>
    abstract class ReductionHandlerTemplate
    {
        /// <summary>
        /// Handlers are declared in the same order as the Rule members and the switch cases, so the
        /// Nth declaration here answers Rule value N-1: this one answers 0 and the next answers 1.
        /// None takes parameters, so a handler that needs data about the reduction has to read it
        /// through the Parser property.
        /// </summary>
        protected abstract Node HandleSemicolonoptSemi();
        protected abstract Node HandleSemicolonopt();
        /// <summary>
        /// Answers Rule value 2. This and every other handler is protected, so outside code can
        /// only reach it through CreateObject and cannot request a node for a chosen rule directly.
        /// </summary>
        protected abstract Node HandleCallIdentifierLparanRparan();
        /// <summary>
        /// Rules 3, 4 and 5 share the Argumentloneorlistopt prefix but are distinct indices, so
        /// each needs its own override. A subclass cannot cover all three with one method, although
        /// its three overrides may call a common helper.
        /// </summary>
        protected abstract Node HandleArgumentloneorlistopt();
        protected abstract Node HandleArgumentloneorlistoptComma();
        protected abstract Node HandleArgumentloneorlistopt2();
        /// <summary>
        /// Argument and Argument2 map to Rule values 6 and 7. A trailing digit in a handler name
        /// always matches the same digit on its Rule member, not the rule number itself.
        /// NamedargumentIdentifierEq and Positionalargument follow at 8 and 9.
        /// </summary>
        protected abstract Node HandleArgument();
        protected abstract Node HandleArgument2();
        protected abstract Node HandleNamedargumentIdentifierEq();
        protected abstract Node HandlePositionalargument();
        /// <summary>
        /// Values 10 to 14 are Script, Script2, the module rule, Program and the program heading.
        /// Nothing in this class links the node built for one reduction to the node built for
        /// another, so any joining of nodes into a tree has to happen inside the overrides.
        /// </summary>
        protected abstract Node HandleScript();
        protected abstract Node HandleScript2();
        protected abstract Node HandleModuleModuleIdentifierEnd();
        protected abstract Node HandleProgram();
        protected abstract Node HandleProgramheadingProgramIdentifierLparanRparan();
        /// <summary>
        /// Declarationsection is rule 15, and the constant-declaration rules occupy 16 to 20, with
        /// the two list rules at 18 and 19. If a handler returns null, CreateObject passes it back
        /// unchanged, and that is the same value it returns for an unmatched index, so a caller
        /// cannot tell the two cases apart from the result alone.
        /// </summary>
        protected abstract Node HandleDeclarationsection();
        protected abstract Node HandleConstantdeclarationsectionoptConst();
        protected abstract Node HandleConstantdeclarationsectionopt();
        protected abstract Node HandleConstantdeclarationlistopt();
        protected abstract Node HandleConstantdeclarationlistopt2();
        protected abstract Node HandleConstantdeclarationIdentifierColonEq();
        /// <summary>
        /// Variable-declaration rules take 21 to 25 and the two identifier-list rules take 26 and
        /// 27, so HandleIdentifierlistCommaIdentifier runs when the parser reports index 27.
        /// </summary>
        protected abstract Node HandleVariabledeclarationsectionoptVar();
        protected abstract Node HandleVariabledeclarationsectionopt();
        protected abstract Node HandleVariabledeclarationlistopt();
        protected abstract Node HandleVariabledeclarationlistopt2();
        protected abstract Node HandleVariabledeclarationgroupColon();
        protected abstract Node HandleIdentifierlistIdentifier();
        protected abstract Node HandleIdentifierlistCommaIdentifier();
        /// <summary>
        /// The scheduler-directive declaration rules form the consecutive block 28 to 32, and
        /// HandleSchedulerdirectivedeclarationIdentifierEq is the last of them at 32.
        /// </summary>
        protected abstract Node HandleSchedulerdirectivedeclarationsectionoptScheduler();
        protected abstract Node HandleSchedulerdirectivedeclarationsectionopt();
        protected abstract Node HandleSchedulerdirectivedeclarationlistopt();
        protected abstract Node HandleSchedulerdirectivedeclarationlistopt2();
        protected abstract Node HandleSchedulerdirectivedeclarationIdentifierEq();
        /// <summary>
        /// Procedure rules span 33 to 38: two section rules at 33 and 34, two lone-or-list rules at
        /// 35 and 36, the declaration at 37 and the heading at 38.
        /// </summary>
        protected abstract Node HandleProceduredeclarationsectionopt();
        protected abstract Node HandleProceduredeclarationsectionopt2();
        protected abstract Node HandleProceduredeclarationloneorlist();
        protected abstract Node HandleProceduredeclarationloneorlist2();
        protected abstract Node HandleProceduredeclaration();
        protected abstract Node HandleProcedureheadingProcedureIdentifier();
        /// <summary>
        /// Formal-parameter rules run from 39 to 43. HandleFormalparameterlistoptComma answers 41,
        /// which sits between the two plain list rules at 40 and 42, following the order of the
        /// Rule members.
        /// </summary>
        protected abstract Node HandleFormalparametersectionLparanRparan();
        protected abstract Node HandleFormalparameterlistopt();
        protected abstract Node HandleFormalparameterlistoptComma();
        protected abstract Node HandleFormalparameterlistopt2();
        protected abstract Node HandleFormalparameterIdentifierColon();
        /// <summary>
        /// Subsetopt, Subsetopt2 and Subsetopt3 take 44, 45 and 46. Range is 47, and the set rules
        /// fill 48 to 54, with SetelementAll at 52.
        /// </summary>
        protected abstract Node HandleSubsetopt();
        protected abstract Node HandleSubsetopt2();
        protected abstract Node HandleSubsetopt3();
        protected abstract Node HandleRangeLbracketDotdotRbracket();
        protected abstract Node HandleSetLbraceRbrace();
        protected abstract Node HandleSetelementloneorlist();
        protected abstract Node HandleSetelementloneorlistComma();
        protected abstract Node HandleSetelement();
        protected abstract Node HandleSetelementAll();
        protected abstract Node HandleSetelementnameoptEq();
        protected abstract Node HandleSetelementnameopt();
        /// <summary>
        /// Initializer rules are 55 and 56, and return-type rules are 57 and 58. Each member of
        /// these pairs has its own index and its own case, so the two forms are built by separate
        /// overrides.
        /// </summary>
        protected abstract Node HandleInitializerexpressionoptEq();
        protected abstract Node HandleInitializerexpressionopt();
        protected abstract Node HandleReturntypeoptColon();
        protected abstract Node HandleReturntypeopt();
        /// <summary>
        /// StatementbodyBeginEnd is 59 and the statement-list rules are 60 and 61. HandleStatement
        /// through HandleStatement9 answer 62 to 70, so HandleStatement5, for example, runs for
        /// index 66.
        /// </summary>
        protected abstract Node HandleStatementbodyBeginEnd();
        protected abstract Node HandleStatementlistopt();
        protected abstract Node HandleStatementlistopt2();
        protected abstract Node HandleStatement();
        protected abstract Node HandleStatement2();
        protected abstract Node HandleStatement3();
        protected abstract Node HandleStatement4();
        protected abstract Node HandleStatement5();
        protected abstract Node HandleStatement6();
        protected abstract Node HandleStatement7();
        protected abstract Node HandleStatement8();
        protected abstract Node HandleStatement9();
        /// <summary>
        /// The individual statement rules start at 71 with Callstatement. The two for rules are 72
        /// and 73 and the two if rules are 74 and 75, followed by assignment at 76, variable at 77
        /// and return at 78.
        /// </summary>
        protected abstract Node HandleCallstatement();
        protected abstract Node HandleForstatementForToDoEnd();
        protected abstract Node HandleForstatementForToStepDoEnd();
        protected abstract Node HandleIfstatementIfThenEnd();
        protected abstract Node HandleIfstatementIfThenElseEnd();
        protected abstract Node HandleAssignementEq();
        protected abstract Node HandleVariableIdentifier();
        protected abstract Node HandleReturnstatementReturn();
        /// <summary>
        /// The critical block is 79, and the four BlockstatementDoEnd variants take 80 to 83. Only
        /// their suffix and index tell them apart.
        /// </summary>
        protected abstract Node HandleCriticalblockstatementCritical();
        protected abstract Node HandleBlockstatementDoEnd();
        protected abstract Node HandleBlockstatementDoEnd2();
        protected abstract Node HandleBlockstatementDoEnd3();
        protected abstract Node HandleBlockstatementDoEnd4();
        /// <summary>
        /// Exception rules run from 84 to 92, covering handler lists, single handlers, exception
        /// name lists, the common handler, raise and the optional message. HandleEmptystatementSemi
        /// follows at 93.
        /// </summary>
        protected abstract Node HandleExceptionhandlerloneorlist();
        protected abstract Node HandleExceptionhandlerloneorlist2();
        protected abstract Node HandleExceptionhandlerOnDo();
        protected abstract Node HandleExceptionloneorlistIdentifier();
        protected abstract Node HandleExceptionloneorlistCommaIdentifier();
        protected abstract Node HandleCommonexceptionhandlerOnExceptionDo();
        protected abstract Node HandleRaisestatementRaiseIdentifier();
        protected abstract Node HandleExceptionmessageoptWithStringliteral();
        protected abstract Node HandleExceptionmessageopt();
        protected abstract Node HandleEmptystatementSemi();
        /// <summary>
        /// Expression rules span 94 to 120. Each level has an operator form and a plain form with
        /// separate indices, for example 95 for HandleInclusiveorexpressionOr and 96 for
        /// HandleInclusiveorexpression. The relational block alone holds six rules, 104 to 109, and
        /// the unary block holds four, 117 to 120.
        /// </summary>
        protected abstract Node HandleExpression();
        protected abstract Node HandleInclusiveorexpressionOr();
        protected abstract Node HandleInclusiveorexpression();
        protected abstract Node HandleExclusiveorexpressionXor();
        protected abstract Node HandleExclusiveorexpression();
        protected abstract Node HandleAndexpressionAnd();
        protected abstract Node HandleAndexpression();
        protected abstract Node HandleEqualityexpressionEqeq();
        protected abstract Node HandleEqualityexpressionLtgt();
        protected abstract Node HandleEqualityexpression();
        protected abstract Node HandleRelationalexpressionLt();
        protected abstract Node HandleRelationalexpressionLteq();
        protected abstract Node HandleRelationalexpressionGteq();
        protected abstract Node HandleRelationalexpressionGt();
        protected abstract Node HandleRelationalexpressionIs();
        protected abstract Node HandleRelationalexpression();
        protected abstract Node HandleAdditiveexpressionPlus();
        protected abstract Node HandleAdditiveexpressionMinus();
        protected abstract Node HandleAdditiveexpression();
        protected abstract Node HandleMultiplicativeexpressionTimes();
        protected abstract Node HandleMultiplicativeexpressionDiv();
        protected abstract Node HandleMultiplicativeexpressionMod();
        protected abstract Node HandleMultiplicativeexpression();
        protected abstract Node HandleUnaryexpressionPlus();
        protected abstract Node HandleUnaryexpressionMinus();
        protected abstract Node HandleUnaryexpressionNot();
        protected abstract Node HandleUnaryexpression();
        /// <summary>
        /// Primaryexpression and its LparanRparan form are 121 and 122, and HandlePrimary through
        /// HandlePrimary8 answer 123 to 130.
        /// </summary>
        protected abstract Node HandlePrimaryexpression();
        protected abstract Node HandlePrimaryexpressionLparanRparan();
        protected abstract Node HandlePrimary();
        protected abstract Node HandlePrimary2();
        protected abstract Node HandlePrimary3();
        protected abstract Node HandlePrimary4();
        protected abstract Node HandlePrimary5();
        protected abstract Node HandlePrimary6();
        protected abstract Node HandlePrimary7();
        protected abstract Node HandlePrimary8();
        /// <summary>
        /// Literal and identifier rules fill 131 to 149: quantity at 131, vector at 132 to 134,
        /// object at 135 and 136, qualified identifier at 137 and 138, array element and array at
        /// 139 to 141, function call at 142, scheduler literal at 143, simple literals at 144 to
        /// 147 and numeric literals at 148 and 149.
        /// </summary>
        protected abstract Node HandleQuantityliteral();
        protected abstract Node HandleVectormemberliteral();
        protected abstract Node HandleVectormemberliteral2();
        protected abstract Node HandleVectorliteralLparanCommaCommaRparan();
        protected abstract Node HandleObjectliteralPalDot();
        protected abstract Node HandleObjectliteralNone();
        protected abstract Node HandleQualifiedidentifierIdentifier();
        protected abstract Node HandleQualifiedidentifierDotIdentifier();
        protected abstract Node HandleArrayelementLbracketRbracket();
        protected abstract Node HandleArrayIdentifier();
        protected abstract Node HandleArray();
        protected abstract Node HandleFunctioncall();
        protected abstract Node HandleSchedulerdirectiveliteralSchedulerDot();
        protected abstract Node HandleSimpleliteral();
        protected abstract Node HandleSimpleliteralBooleanliteral();
        protected abstract Node HandleSimpleliteralStringliteral();
        protected abstract Node HandleSimpleliteralEnumerationliteral();
        protected abstract Node HandleNumericliteralIntegerliteral();
        protected abstract Node HandleNumericliteralFloatliteral();
        /// <summary>
        /// The eighteen unit-symbol handlers answer 150 to 167 in declaration order, with Time
        /// first at 150 and Percentage last at 167.
        /// </summary>
        protected abstract Node HandleUnitsymbolTimeunitsymbol();
        protected abstract Node HandleUnitsymbolLengthunitsymbol();
        protected abstract Node HandleUnitsymbolSpeedunitsymbol();
        protected abstract Node HandleUnitsymbolVolumeunitsymbol();
        protected abstract Node HandleUnitsymbolFlowunitsymbol();
        protected abstract Node HandleUnitsymbolMassunitsymbol();
        protected abstract Node HandleUnitsymbolTemperatureunitsymbol();
        protected abstract Node HandleUnitsymbolDeltatemperatureunitsymbol();
        protected abstract Node HandleUnitsymbolFrequencyunitsymbol();
        protected abstract Node HandleUnitsymbolAngleunitsymbol();
        protected abstract Node HandleUnitsymbolAngularspeedunitsymbol();
        protected abstract Node HandleUnitsymbolAreaunitsymbol();
        protected abstract Node HandleUnitsymbolForceunitsymbol();
        protected abstract Node HandleUnitsymbolTorqueunitsymbol();
        protected abstract Node HandleUnitsymbolPowerunitsymbol();
        protected abstract Node HandleUnitsymbolPressureunitsymbol();
        protected abstract Node HandleUnitsymbolCurrentunitsymbol();
        protected abstract Node HandleUnitsymbolPercentageunitsymbol();
        /// <summary>
        /// HandleType answers 168, the highest Rule value. Any larger index skips every case in
        /// CreateObject.
        /// </summary>
        protected abstract Node HandleType();

        /// <summary>
        /// This property is shared by CreateObject and every handler. The setter is protected, so a
        /// subclass can replace the parser after construction. CreateObject reads the property on
        /// every call, so a replacement takes effect at the next dispatch.
        /// </summary>
        protected GoldParser.Parser Parser { get; set; }

        /// <summary>
        /// Stores the parser without checking it. A null parser is accepted here and only shows up
        /// later as a NullReferenceException when CreateObject reads ReductionRule. The constructor
        /// is protected, so it is reached only from a subclass constructor through base(parser).
        /// </summary>
        protected ReductionHandlerTemplate(GoldParser.Parser parser)
        {
            Parser = parser;
        }

        /// <summary>
        /// Reads the rule number from the parser on every call, so it has to be called while the
        /// parser's ReductionRule refers to the reduction that needs a node. While ReductionRule
        /// stays the same, repeated calls reach the same handler again. For example, Index 94 casts
        /// to Rule.Expression and HandleExpression's node is returned, and Index 0 reaches
        /// HandleSemicolonoptSemi. Exceptions thrown by a handler are not caught here.
        /// </summary>
        public Node CreateObject()
        {
            // A C# cast from a number to Rule succeeds even when no member has that value, so an
            // index such as 169 or -1 does not throw here; it simply matches no case. The right
            // handler is reached only if Rule's numbering matches the rule table the parser was
            // built from.
            switch((Rule)Parser.ReductionRule.Index)
            {
                // Each case only calls its handler and returns the result. No case falls through
                // and nothing runs before or after the handler, so its return value, including
                // null, goes straight back to the caller.
                case Rule.SemicolonoptSemi :
                    return HandleSemicolonoptSemi();

                case Rule.Semicolonopt :
                    return HandleSemicolonopt();

                case Rule.CallIdentifierLparanRparan :
                    return HandleCallIdentifierLparanRparan();

                case Rule.Argumentloneorlistopt :
                    return HandleArgumentloneorlistopt();

                case Rule.ArgumentloneorlistoptComma :
                    return HandleArgumentloneorlistoptComma();

                case Rule.Argumentloneorlistopt2 :
                    return HandleArgumentloneorlistopt2();

                case Rule.Argument :
                    return HandleArgument();

                case Rule.Argument2 :
                    return HandleArgument2();

                case Rule.NamedargumentIdentifierEq :
                    return HandleNamedargumentIdentifierEq();

                case Rule.Positionalargument :
                    return HandlePositionalargument();

                case Rule.Script :
                    return HandleScript();

                case Rule.Script2 :
                    return HandleScript2();

                case Rule.ModuleModuleIdentifierEnd :
                    return HandleModuleModuleIdentifierEnd();

                case Rule.Program :
                    return HandleProgram();

                case Rule.ProgramheadingProgramIdentifierLparanRparan :
                    return HandleProgramheadingProgramIdentifierLparanRparan();

                case Rule.Declarationsection :
                    return HandleDeclarationsection();

                case Rule.ConstantdeclarationsectionoptConst :
                    return HandleConstantdeclarationsectionoptConst();

                case Rule.Constantdeclarationsectionopt :
                    return HandleConstantdeclarationsectionopt();

                case Rule.Constantdeclarationlistopt :
                    return HandleConstantdeclarationlistopt();

                case Rule.Constantdeclarationlistopt2 :
                    return HandleConstantdeclarationlistopt2();

                case Rule.ConstantdeclarationIdentifierColonEq :
                    return HandleConstantdeclarationIdentifierColonEq();

                case Rule.VariabledeclarationsectionoptVar :
                    return HandleVariabledeclarationsectionoptVar();

                case Rule.Variabledeclarationsectionopt :
                    return HandleVariabledeclarationsectionopt();

                case Rule.Variabledeclarationlistopt :
                    return HandleVariabledeclarationlistopt();

                case Rule.Variabledeclarationlistopt2 :
                    return HandleVariabledeclarationlistopt2();

                case Rule.VariabledeclarationgroupColon :
                    return HandleVariabledeclarationgroupColon();

                case Rule.IdentifierlistIdentifier :
                    return HandleIdentifierlistIdentifier();

                case Rule.IdentifierlistCommaIdentifier :
                    return HandleIdentifierlistCommaIdentifier();

                case Rule.SchedulerdirectivedeclarationsectionoptScheduler :
                    return HandleSchedulerdirectivedeclarationsectionoptScheduler();

                case Rule.Schedulerdirectivedeclarationsectionopt :
                    return HandleSchedulerdirectivedeclarationsectionopt();

                case Rule.Schedulerdirectivedeclarationlistopt :
                    return HandleSchedulerdirectivedeclarationlistopt();

                case Rule.Schedulerdirectivedeclarationlistopt2 :
                    return HandleSchedulerdirectivedeclarationlistopt2();

                case Rule.SchedulerdirectivedeclarationIdentifierEq :
                    return HandleSchedulerdirectivedeclarationIdentifierEq();

                case Rule.Proceduredeclarationsectionopt :
                    return HandleProceduredeclarationsectionopt();

                case Rule.Proceduredeclarationsectionopt2 :
                    return HandleProceduredeclarationsectionopt2();

                case Rule.Proceduredeclarationloneorlist :
                    return HandleProceduredeclarationloneorlist();

                case Rule.Proceduredeclarationloneorlist2 :
                    return HandleProceduredeclarationloneorlist2();

                case Rule.Proceduredeclaration :
                    return HandleProceduredeclaration();

                case Rule.ProcedureheadingProcedureIdentifier :
                    return HandleProcedureheadingProcedureIdentifier();

                case Rule.FormalparametersectionLparanRparan :
                    return HandleFormalparametersectionLparanRparan();

                case Rule.Formalparameterlistopt :
                    return HandleFormalparameterlistopt();

                case Rule.FormalparameterlistoptComma :
                    return HandleFormalparameterlistoptComma();

                case Rule.Formalparameterlistopt2 :
                    return HandleFormalparameterlistopt2();

                case Rule.FormalparameterIdentifierColon :
                    return HandleFormalparameterIdentifierColon();

                case Rule.Subsetopt :
                    return HandleSubsetopt();

                case Rule.Subsetopt2 :
                    return HandleSubsetopt2();

                case Rule.Subsetopt3 :
                    return HandleSubsetopt3();

                case Rule.RangeLbracketDotdotRbracket :
                    return HandleRangeLbracketDotdotRbracket();

                case Rule.SetLbraceRbrace :
                    return HandleSetLbraceRbrace();

                case Rule.Setelementloneorlist :
                    return HandleSetelementloneorlist();

                case Rule.SetelementloneorlistComma :
                    return HandleSetelementloneorlistComma();

                case Rule.Setelement :
                    return HandleSetelement();

                case Rule.SetelementAll :
                    return HandleSetelementAll();

                case Rule.SetelementnameoptEq :
                    return HandleSetelementnameoptEq();

                case Rule.Setelementnameopt :
                    return HandleSetelementnameopt();

                case Rule.InitializerexpressionoptEq :
                    return HandleInitializerexpressionoptEq();

                case Rule.Initializerexpressionopt :
                    return HandleInitializerexpressionopt();

                case Rule.ReturntypeoptColon :
                    return HandleReturntypeoptColon();

                case Rule.Returntypeopt :
                    return HandleReturntypeopt();

                case Rule.StatementbodyBeginEnd :
                    return HandleStatementbodyBeginEnd();

                case Rule.Statementlistopt :
                    return HandleStatementlistopt();

                case Rule.Statementlistopt2 :
                    return HandleStatementlistopt2();

                case Rule.Statement :
                    return HandleStatement();

                case Rule.Statement2 :
                    return HandleStatement2();

                case Rule.Statement3 :
                    return HandleStatement3();

                case Rule.Statement4 :
                    return HandleStatement4();

                case Rule.Statement5 :
                    return HandleStatement5();

                case Rule.Statement6 :
                    return HandleStatement6();

                case Rule.Statement7 :
                    return HandleStatement7();

                case Rule.Statement8 :
                    return HandleStatement8();

                case Rule.Statement9 :
                    return HandleStatement9();

                case Rule.Callstatement :
                    return HandleCallstatement();

                case Rule.ForstatementForToDoEnd :
                    return HandleForstatementForToDoEnd();

                case Rule.ForstatementForToStepDoEnd :
                    return HandleForstatementForToStepDoEnd();

                case Rule.IfstatementIfThenEnd :
                    return HandleIfstatementIfThenEnd();

                case Rule.IfstatementIfThenElseEnd :
                    return HandleIfstatementIfThenElseEnd();

                case Rule.AssignementEq :
                    return HandleAssignementEq();

                case Rule.VariableIdentifier :
                    return HandleVariableIdentifier();

                case Rule.ReturnstatementReturn :
                    return HandleReturnstatementReturn();

                case Rule.CriticalblockstatementCritical :
                    return HandleCriticalblockstatementCritical();

                case Rule.BlockstatementDoEnd :
                    return HandleBlockstatementDoEnd();

                case Rule.BlockstatementDoEnd2 :
                    return HandleBlockstatementDoEnd2();

                case Rule.BlockstatementDoEnd3 :
                    return HandleBlockstatementDoEnd3();

                case Rule.BlockstatementDoEnd4 :
                    return HandleBlockstatementDoEnd4();

                case Rule.Exceptionhandlerloneorlist :
                    return HandleExceptionhandlerloneorlist();

                case Rule.Exceptionhandlerloneorlist2 :
                    return HandleExceptionhandlerloneorlist2();

                case Rule.ExceptionhandlerOnDo :
                    return HandleExceptionhandlerOnDo();

                case Rule.ExceptionloneorlistIdentifier :
                    return HandleExceptionloneorlistIdentifier();

                case Rule.ExceptionloneorlistCommaIdentifier :
                    return HandleExceptionloneorlistCommaIdentifier();

                case Rule.CommonexceptionhandlerOnExceptionDo :
                    return HandleCommonexceptionhandlerOnExceptionDo();

                case Rule.RaisestatementRaiseIdentifier :
                    return HandleRaisestatementRaiseIdentifier();

                case Rule.ExceptionmessageoptWithStringliteral :
                    return HandleExceptionmessageoptWithStringliteral();

                case Rule.Exceptionmessageopt :
                    return HandleExceptionmessageopt();

                case Rule.EmptystatementSemi :
                    return HandleEmptystatementSemi();

                // Cases are listed in ascending Rule order, but a C# switch does not depend on
                // case order. Reordering them would not change which handler runs; only the enum
                // values decide that.
                case Rule.Expression :
                    return HandleExpression();

                case Rule.InclusiveorexpressionOr :
                    return HandleInclusiveorexpressionOr();

                case Rule.Inclusiveorexpression :
                    return HandleInclusiveorexpression();

                case Rule.ExclusiveorexpressionXor :
                    return HandleExclusiveorexpressionXor();

                case Rule.Exclusiveorexpression :
                    return HandleExclusiveorexpression();

                case Rule.AndexpressionAnd :
                    return HandleAndexpressionAnd();

                case Rule.Andexpression :
                    return HandleAndexpression();

                case Rule.EqualityexpressionEqeq :
                    return HandleEqualityexpressionEqeq();

                case Rule.EqualityexpressionLtgt :
                    return HandleEqualityexpressionLtgt();

                case Rule.Equalityexpression :
                    return HandleEqualityexpression();

                case Rule.RelationalexpressionLt :
                    return HandleRelationalexpressionLt();

                case Rule.RelationalexpressionLteq :
                    return HandleRelationalexpressionLteq();

                case Rule.RelationalexpressionGteq :
                    return HandleRelationalexpressionGteq();

                case Rule.RelationalexpressionGt :
                    return HandleRelationalexpressionGt();

                case Rule.RelationalexpressionIs :
                    return HandleRelationalexpressionIs();

                case Rule.Relationalexpression :
                    return HandleRelationalexpression();

                case Rule.AdditiveexpressionPlus :
                    return HandleAdditiveexpressionPlus();

                case Rule.AdditiveexpressionMinus :
                    return HandleAdditiveexpressionMinus();

                case Rule.Additiveexpression :
                    return HandleAdditiveexpression();

                case Rule.MultiplicativeexpressionTimes :
                    return HandleMultiplicativeexpressionTimes();

                case Rule.MultiplicativeexpressionDiv :
                    return HandleMultiplicativeexpressionDiv();

                case Rule.MultiplicativeexpressionMod :
                    return HandleMultiplicativeexpressionMod();

                case Rule.Multiplicativeexpression :
                    return HandleMultiplicativeexpression();

                case Rule.UnaryexpressionPlus :
                    return HandleUnaryexpressionPlus();

                case Rule.UnaryexpressionMinus :
                    return HandleUnaryexpressionMinus();

                case Rule.UnaryexpressionNot :
                    return HandleUnaryexpressionNot();

                case Rule.Unaryexpression :
                    return HandleUnaryexpression();

                case Rule.Primaryexpression :
                    return HandlePrimaryexpression();

                case Rule.PrimaryexpressionLparanRparan :
                    return HandlePrimaryexpressionLparanRparan();

                case Rule.Primary :
                    return HandlePrimary();

                case Rule.Primary2 :
                    return HandlePrimary2();

                case Rule.Primary3 :
                    return HandlePrimary3();

                case Rule.Primary4 :
                    return HandlePrimary4();

                case Rule.Primary5 :
                    return HandlePrimary5();

                case Rule.Primary6 :
                    return HandlePrimary6();

                case Rule.Primary7 :
                    return HandlePrimary7();

                case Rule.Primary8 :
                    return HandlePrimary8();

                case Rule.Quantityliteral :
                    return HandleQuantityliteral();

                case Rule.Vectormemberliteral :
                    return HandleVectormemberliteral();

                case Rule.Vectormemberliteral2 :
                    return HandleVectormemberliteral2();

                case Rule.VectorliteralLparanCommaCommaRparan :
                    return HandleVectorliteralLparanCommaCommaRparan();

                case Rule.ObjectliteralPalDot :
                    return HandleObjectliteralPalDot();

                case Rule.ObjectliteralNone :
                    return HandleObjectliteralNone();

                case Rule.QualifiedidentifierIdentifier :
                    return HandleQualifiedidentifierIdentifier();

                case Rule.QualifiedidentifierDotIdentifier :
                    return HandleQualifiedidentifierDotIdentifier();

                case Rule.ArrayelementLbracketRbracket :
                    return HandleArrayelementLbracketRbracket();

                case Rule.ArrayIdentifier :
                    return HandleArrayIdentifier();

                case Rule.Array :
                    return HandleArray();

                case Rule.Functioncall :
                    return HandleFunctioncall();

                case Rule.SchedulerdirectiveliteralSchedulerDot :
                    return HandleSchedulerdirectiveliteralSchedulerDot();

                case Rule.Simpleliteral :
                    return HandleSimpleliteral();

                case Rule.SimpleliteralBooleanliteral :
                    return HandleSimpleliteralBooleanliteral();

                case Rule.SimpleliteralStringliteral :
                    return HandleSimpleliteralStringliteral();

                case Rule.SimpleliteralEnumerationliteral :
                    return HandleSimpleliteralEnumerationliteral();

                case Rule.NumericliteralIntegerliteral :
                    return HandleNumericliteralIntegerliteral();

                case Rule.NumericliteralFloatliteral :
                    return HandleNumericliteralFloatliteral();

                case Rule.UnitsymbolTimeunitsymbol :
                    return HandleUnitsymbolTimeunitsymbol();

                case Rule.UnitsymbolLengthunitsymbol :
                    return HandleUnitsymbolLengthunitsymbol();

                case Rule.UnitsymbolSpeedunitsymbol :
                    return HandleUnitsymbolSpeedunitsymbol();

                case Rule.UnitsymbolVolumeunitsymbol :
                    return HandleUnitsymbolVolumeunitsymbol();

                case Rule.UnitsymbolFlowunitsymbol :
                    return HandleUnitsymbolFlowunitsymbol();

                case Rule.UnitsymbolMassunitsymbol :
                    return HandleUnitsymbolMassunitsymbol();

                case Rule.UnitsymbolTemperatureunitsymbol :
                    return HandleUnitsymbolTemperatureunitsymbol();

                case Rule.UnitsymbolDeltatemperatureunitsymbol :
                    return HandleUnitsymbolDeltatemperatureunitsymbol();

                case Rule.UnitsymbolFrequencyunitsymbol :
                    return HandleUnitsymbolFrequencyunitsymbol();

                case Rule.UnitsymbolAngleunitsymbol :
                    return HandleUnitsymbolAngleunitsymbol();

                case Rule.UnitsymbolAngularspeedunitsymbol :
                    return HandleUnitsymbolAngularspeedunitsymbol();

                case Rule.UnitsymbolAreaunitsymbol :
                    return HandleUnitsymbolAreaunitsymbol();

                case Rule.UnitsymbolForceunitsymbol :
                    return HandleUnitsymbolForceunitsymbol();

                case Rule.UnitsymbolTorqueunitsymbol :
                    return HandleUnitsymbolTorqueunitsymbol();

                case Rule.UnitsymbolPowerunitsymbol :
                    return HandleUnitsymbolPowerunitsymbol();

                case Rule.UnitsymbolPressureunitsymbol :
                    return HandleUnitsymbolPressureunitsymbol();

                case Rule.UnitsymbolCurrentunitsymbol :
                    return HandleUnitsymbolCurrentunitsymbol();

                case Rule.UnitsymbolPercentageunitsymbol :
                    return HandleUnitsymbolPercentageunitsymbol();

                // Type, at 168, is the final case. The switch has one case for each Rule member,
                // so it exits without returning only for numbers outside 0 to 168.
                case Rule.Type :
                    return HandleType();

            }
            // For such numbers the method returns null without logging or throwing. Code that uses
            // the result must check for null before dereferencing it.
            return null;
        }

        /// <summary>
        /// The values run from 0 to 168 with no gaps, in the same order as the handler declarations
        /// and the switch cases. CreateObject trusts the cast, so renumbering a member changes
        /// which handler a parser index reaches. Adding a rule needs three edits: a member with the
        /// parser's index, an abstract handler and a case. Without the case, the new index returns
        /// null.
        /// </summary>
        protected enum Rule : int
        {
            /// <summary>
            /// Numbering starts at 0 and each member is one more than the one before, so a member's
            /// value equals its position in the list. Its handler is the declaration at the same
            /// position among the abstract methods.
            /// </summary>
            SemicolonoptSemi = 0,
            Semicolonopt = 1,
            CallIdentifierLparanRparan = 2,
            Argumentloneorlistopt = 3,
            ArgumentloneorlistoptComma = 4,
            Argumentloneorlistopt2 = 5,
            Argument = 6,
            Argument2 = 7,
            NamedargumentIdentifierEq = 8,
            Positionalargument = 9,
            Script = 10,
            Script2 = 11,
            ModuleModuleIdentifierEnd = 12,
            Program = 13,
            ProgramheadingProgramIdentifierLparanRparan = 14,
            Declarationsection = 15,
            ConstantdeclarationsectionoptConst = 16,
            Constantdeclarationsectionopt = 17,
            Constantdeclarationlistopt = 18,
            Constantdeclarationlistopt2 = 19,
            ConstantdeclarationIdentifierColonEq = 20,
            VariabledeclarationsectionoptVar = 21,
            Variabledeclarationsectionopt = 22,
            Variabledeclarationlistopt = 23,
            Variabledeclarationlistopt2 = 24,
            VariabledeclarationgroupColon = 25,
            IdentifierlistIdentifier = 26,
            IdentifierlistCommaIdentifier = 27,
            SchedulerdirectivedeclarationsectionoptScheduler = 28,
            Schedulerdirectivedeclarationsectionopt = 29,
            Schedulerdirectivedeclarationlistopt = 30,
            Schedulerdirectivedeclarationlistopt2 = 31,
            SchedulerdirectivedeclarationIdentifierEq = 32,
            Proceduredeclarationsectionopt = 33,
            Proceduredeclarationsectionopt2 = 34,
            Proceduredeclarationloneorlist = 35,
            Proceduredeclarationloneorlist2 = 36,
            Proceduredeclaration = 37,
            ProcedureheadingProcedureIdentifier = 38,
            FormalparametersectionLparanRparan = 39,
            Formalparameterlistopt = 40,
            FormalparameterlistoptComma = 41,
            Formalparameterlistopt2 = 42,
            FormalparameterIdentifierColon = 43,
            Subsetopt = 44,
            Subsetopt2 = 45,
            Subsetopt3 = 46,
            RangeLbracketDotdotRbracket = 47,
            SetLbraceRbrace = 48,
            Setelementloneorlist = 49,
            SetelementloneorlistComma = 50,
            Setelement = 51,
            SetelementAll = 52,
            SetelementnameoptEq = 53,
            Setelementnameopt = 54,
            InitializerexpressionoptEq = 55,
            Initializerexpressionopt = 56,
            ReturntypeoptColon = 57,
            Returntypeopt = 58,
            StatementbodyBeginEnd = 59,
            Statementlistopt = 60,
            Statementlistopt2 = 61,
            /// <summary>
            /// Statement through Statement9 are 62 to 70. Each suffix matches the handler of the
            /// same name, so Statement9 = 70 routes to HandleStatement9.
            /// </summary>
            Statement = 62,
            Statement2 = 63,
            Statement3 = 64,
            Statement4 = 65,
            Statement5 = 66,
            Statement6 = 67,
            Statement7 = 68,
            Statement8 = 69,
            Statement9 = 70,
            Callstatement = 71,
            ForstatementForToDoEnd = 72,
            ForstatementForToStepDoEnd = 73,
            IfstatementIfThenEnd = 74,
            IfstatementIfThenElseEnd = 75,
            AssignementEq = 76,
            VariableIdentifier = 77,
            ReturnstatementReturn = 78,
            CriticalblockstatementCritical = 79,
            BlockstatementDoEnd = 80,
            BlockstatementDoEnd2 = 81,
            BlockstatementDoEnd3 = 82,
            BlockstatementDoEnd4 = 83,
            Exceptionhandlerloneorlist = 84,
            Exceptionhandlerloneorlist2 = 85,
            ExceptionhandlerOnDo = 86,
            ExceptionloneorlistIdentifier = 87,
            ExceptionloneorlistCommaIdentifier = 88,
            CommonexceptionhandlerOnExceptionDo = 89,
            RaisestatementRaiseIdentifier = 90,
            ExceptionmessageoptWithStringliteral = 91,
            Exceptionmessageopt = 92,
            EmptystatementSemi = 93,
            /// <summary>
            /// Expression is 94, and the 27 expression members from here to Unaryexpression at 120
            /// are contiguous. Code in a subclass can therefore test whether a number falls in this
            /// block by comparing it with 94 and 120.
            /// </summary>
            Expression = 94,
            InclusiveorexpressionOr = 95,
            Inclusiveorexpression = 96,
            ExclusiveorexpressionXor = 97,
            Exclusiveorexpression = 98,
            AndexpressionAnd = 99,
            Andexpression = 100,
            EqualityexpressionEqeq = 101,
            EqualityexpressionLtgt = 102,
            Equalityexpression = 103,
            RelationalexpressionLt = 104,
            RelationalexpressionLteq = 105,
            RelationalexpressionGteq = 106,
            RelationalexpressionGt = 107,
            RelationalexpressionIs = 108,
            Relationalexpression = 109,
            AdditiveexpressionPlus = 110,
            AdditiveexpressionMinus = 111,
            Additiveexpression = 112,
            MultiplicativeexpressionTimes = 113,
            MultiplicativeexpressionDiv = 114,
            MultiplicativeexpressionMod = 115,
            Multiplicativeexpression = 116,
            UnaryexpressionPlus = 117,
            UnaryexpressionMinus = 118,
            UnaryexpressionNot = 119,
            Unaryexpression = 120,
            Primaryexpression = 121,
            PrimaryexpressionLparanRparan = 122,
            Primary = 123,
            Primary2 = 124,
            Primary3 = 125,
            Primary4 = 126,
            Primary5 = 127,
            Primary6 = 128,
            Primary7 = 129,
            Primary8 = 130,
            Quantityliteral = 131,
            Vectormemberliteral = 132,
            Vectormemberliteral2 = 133,
            VectorliteralLparanCommaCommaRparan = 134,
            ObjectliteralPalDot = 135,
            ObjectliteralNone = 136,
            QualifiedidentifierIdentifier = 137,
            QualifiedidentifierDotIdentifier = 138,
            ArrayelementLbracketRbracket = 139,
            ArrayIdentifier = 140,
            Array = 141,
            Functioncall = 142,
            SchedulerdirectiveliteralSchedulerDot = 143,
            Simpleliteral = 144,
            SimpleliteralBooleanliteral = 145,
            SimpleliteralStringliteral = 146,
            SimpleliteralEnumerationliteral = 147,
            NumericliteralIntegerliteral = 148,
            NumericliteralFloatliteral = 149,
            /// <summary>
            /// The eighteen unit-symbol members occupy 150 to 167 without gaps, each dispatched to
            /// its own handler by a separate case.
            /// </summary>
            UnitsymbolTimeunitsymbol = 150,
            UnitsymbolLengthunitsymbol = 151,
            UnitsymbolSpeedunitsymbol = 152,
            UnitsymbolVolumeunitsymbol = 153,
            UnitsymbolFlowunitsymbol = 154,
            UnitsymbolMassunitsymbol = 155,
            UnitsymbolTemperatureunitsymbol = 156,
            UnitsymbolDeltatemperatureunitsymbol = 157,
            UnitsymbolFrequencyunitsymbol = 158,
            UnitsymbolAngleunitsymbol = 159,
            UnitsymbolAngularspeedunitsymbol = 160,
            UnitsymbolAreaunitsymbol = 161,
            UnitsymbolForceunitsymbol = 162,
            UnitsymbolTorqueunitsymbol = 163,
            UnitsymbolPowerunitsymbol = 164,
            UnitsymbolPressureunitsymbol = 165,
            UnitsymbolCurrentunitsymbol = 166,
            UnitsymbolPercentageunitsymbol = 167,
            /// <summary>
            /// Type is the last and largest Rule value. A rule appended after it would take 169,
            /// and it would reach a handler only once a case for it is added to CreateObject.
            /// </summary>
            Type = 168,
        }

        /// <summary>
        /// Numbers symbols rather than rules, from 0 to 159, so the same word can have different
        /// values in the two enums. For example, Expression is 94 in Rule but 105 here, and Array
        /// is 141 in Rule but 86 here. Comparing a symbol number against a Rule member, or the
        /// reverse, would pick the wrong entry without any error from the compiler once the values
        /// are cast to int.
        /// </summary>
        protected enum Symbol : int
        {
            /// <summary>
            /// Values 0 to 81 carry punctuation, keyword and literal names, such as Semi at 15 and
            /// Identifier at 49. Values 82 to 159 carry names that also begin Rule members, such as
            /// Statement at 147.
            /// </summary>
            Eof = 0,
            Error = 1,
            Whitespace = 2,
            Commentend = 3,
            Commentline = 4,
            Commentstart = 5,
            Minus = 6,
            Lparan = 7,
            Rparan = 8,
            Times = 9,
            Comma = 10,
            Dot = 11,
            Dotdot = 12,
            Div = 13,
            Colon = 14,
            Semi = 15,
            Lbracket = 16,
            Rbracket = 17,
            Lbrace = 18,
            Rbrace = 19,
            Plus = 20,
            Lt = 21,
            Lteq = 22,
            Ltgt = 23,
            Eq = 24,
            Eqeq = 25,
            Gt = 26,
            Gteq = 27,
            All = 28,
            And = 29,
            Angleunitsymbol = 30,
            Angularspeedunitsymbol = 31,
            Areaunitsymbol = 32,
            Begin = 33,
            Booleanliteral = 34,
            Const = 35,
            Critical = 36,
            Currentunitsymbol = 37,
            Deltatemperatureunitsymbol = 38,
            Do = 39,
            Else = 40,
            End = 41,
            Enumerationliteral = 42,
            Exception = 43,
            Floatliteral = 44,
            Flowunitsymbol = 45,
            For = 46,
            Forceunitsymbol = 47,
            Frequencyunitsymbol = 48,
            Identifier = 49,
            If = 50,
            Integerliteral = 51,
            Is = 52,
            Lengthunitsymbol = 53,
            Massunitsymbol = 54,
            Mod = 55,
            Module = 56,
            None = 57,
            Not = 58,
            On = 59,
            Or = 60,
            Pal = 61,
            Percentageunitsymbol = 62,
            Powerunitsymbol = 63,
            Pressureunitsymbol = 64,
            Procedure = 65,
            Program = 66,
            Raise = 67,
            Return = 68,
            Scheduler = 69,
            Speedunitsymbol = 70,
            Step = 71,
            Stringliteral = 72,
            Temperatureunitsymbol = 73,
            Then = 74,
            Timeunitsymbol = 75,
            To = 76,
            Torqueunitsymbol = 77,
            Var = 78,
            Volumeunitsymbol = 79,
            With = 80,
            Xor = 81,
            /// <summary>
            /// From Additiveexpression at 82 to Vectormemberliteral at 159 the members are in
            /// alphabetical order, not grouped by kind, so related names such as Expression (105)
            /// and Unaryexpression (152) sit far apart.
            /// </summary>
            Additiveexpression = 82,
            Andexpression = 83,
            Argument = 84,
            Argumentloneorlistopt = 85,
            Array = 86,
            Arrayelement = 87,
            Assignement = 88,
            Blockstatement = 89,
            Call = 90,
            Callstatement = 91,
            Commonexceptionhandler = 92,
            Constantdeclaration = 93,
            Constantdeclarationlistopt = 94,
            Constantdeclarationsectionopt = 95,
            Criticalblockstatement = 96,
            Declarationsection = 97,
            Emptystatement = 98,
            Equalityexpression = 99,
            Exceptionhandler = 100,
            Exceptionhandlerloneorlist = 101,
            Exceptionloneorlist = 102,
            Exceptionmessageopt = 103,
            Exclusiveorexpression = 104,
            Expression = 105,
            Formalparameter = 106,
            Formalparameterlistopt = 107,
            Formalparametersection = 108,
            Forstatement = 109,
            Functioncall = 110,
            Identifierlist = 111,
            Ifstatement = 112,
            Inclusiveorexpression = 113,
            Initializerexpressionopt = 114,
            /// <summary>
            /// Module2 and Program2 need names that differ from Module at 56 and Program at 66,
            /// because C# requires member names to be unique within one enum.
            /// </summary>
            Module2 = 115,
            Multiplicativeexpression = 116,
            Namedargument = 117,
            Numericliteral = 118,
            Objectliteral = 119,
            Positionalargument = 120,
            Primary = 121,
            Primaryexpression = 122,
            Proceduredeclaration = 123,
            Proceduredeclarationloneorlist = 124,
            Proceduredeclarationsectionopt = 125,
            Procedureheading = 126,
            Program2 = 127,
            Programheading = 128,
            Qualifiedidentifier = 129,
            Quantityliteral = 130,
            Raisestatement = 131,
            Range = 132,
            Relationalexpression = 133,
            Returnstatement = 134,
            Returntypeopt = 135,
            Schedulerdirectivedeclaration = 136,
            Schedulerdirectivedeclarationlistopt = 137,
            Schedulerdirectivedeclarationsectionopt = 138,
            Schedulerdirectiveliteral = 139,
            Script = 140,
            Semicolonopt = 141,
            Set = 142,
            Setelement = 143,
            Setelementloneorlist = 144,
            Setelementnameopt = 145,
            Simpleliteral = 146,
            Statement = 147,
            Statementbody = 148,
            Statementlistopt = 149,
            Subsetopt = 150,
            /// <summary>
            /// Type is 151 here and 168 in Rule. Both enums are nested and protected, so inside a
            /// subclass the qualifier Rule or Symbol is what distinguishes the two members.
            /// </summary>
            Type = 151,
            Unaryexpression = 152,
            Unitsymbol = 153,
            Variable = 154,
            Variabledeclarationgroup = 155,
            Variabledeclarationlistopt = 156,
            Variabledeclarationsectionopt = 157,
            Vectorliteral = 158,
            /// <summary>
            /// Vectormemberliteral closes the enum at 159, the highest symbol number named here.
            /// </summary>
            Vectormemberliteral = 159,
        }
    }
}
