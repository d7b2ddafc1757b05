/*
 * Holds a call statement: an identifier, its argument list and, once assigned, what the call
 * resolves to. The kind of call follows from which target is set, a procedure declaration or an
 * activity description. ToExpression lets the same call appear where a value is needed.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.Visitors;


using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class Call : Statement, IExpressionConvertible {

        public OverlapInfo OverlapInfo { get; set; }  

        public Identifier Identifier { get; private set; }


        public ProcedureDeclaration ProcedureDeclaration { get; set; }
        public IActivityDescriptionData ActivityDescription { get; set; }
        public object ReturnValue { get; set; }
        public string ReturnDataType { get; set; }
        public CallType Type { get; set; }

        /// <summary>
        /// A function procedure needs both a resolved declaration and that declaration flagged as a
        /// function.
        /// </summary>
        public bool IsFunctionProcedure {
            get {
                return ProcedureDeclaration != null && ProcedureDeclaration.IsFunctionProcedure;
            }
        }
        public bool IsProcedure {
            get {
                return ProcedureDeclaration != null;
            }
        }

        public bool IsActivity {
            get {
                return ActivityDescription != null;
            }
        }
        /// <summary>
        /// An activity counts as a function only when it has exactly one output parameter; zero or
        /// two outputs do not count.
        /// </summary>
        public bool IsFunctionActivity {
            get {
                return IsActivity
                    && System.Linq.Enumerable.Count(ActivityDescription.OutputParameterDescriptions) == 1;
            }
        }

        public ListNode<Argument> Arguments { get; private set; }

        public Call(Identifier identifier, Node optionalElementOrList, SourceBounds bounds)
            : base(bounds) {
            Identifier = identifier;
            // optionalElementOrList may be a single argument node or a list; CreateList gives one
            // list either way.
            Arguments = ListNode<Argument>.CreateList(optionalElementOrList);
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitCall(this, argument);
        }

        public Expression ToExpression() {
            return new FunctionCallExpression(this);
        }

        /// <summary>
        /// Shows parameter names but never values, so two arguments bound to a and b give Call f(a:
        /// ?, b: ?). Each argument's Parameter must be set, or reading its Name throws.
        /// </summary>
        public override string ToString() {
            StringBuilder param = new StringBuilder();
            int size = Arguments.List.Count;
            for (int i = 0; i < size; i++) {
                Argument argument = Arguments.List[i];

                param.AppendFormat(CultureInfo.InvariantCulture, "{0}: ?", argument.Parameter.Name);
                if (i < size - 1) {
                    param.Append(", ");
                }
            }

            return string.Format(CultureInfo.InvariantCulture, "Call {0}({1})", Identifier, param);
        }
    }
}
