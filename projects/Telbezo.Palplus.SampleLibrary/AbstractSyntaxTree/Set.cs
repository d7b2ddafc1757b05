/*
 * Set node listing the allowed values of a parameter as SetElement entries. ListNode.CreateList
 * turns null into an empty list, wraps a single element and keeps a ready list as is. Contains,
 * used by FormalParameterDeclaration.IsInitializerValueInSet, is built on FindAll.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    internal sealed class Set : Subset
    {
        public enum Style
        {
            Erroneous,
            Constant,
            NamedConstant,
            Type
        }

        public Set(Node optionalElementOrList, SourceBounds bounds) : base(bounds)
        {
            Elements = ListNode<SetElement>.CreateList(optionalElementOrList);
        }

        public Style SetStyle { get; set; }

        public ListNode<SetElement> Elements { get; private set; }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitSet(this, argument);
        }

        /// <summary>
        /// True when the type name is simple, quantity or object according to the Type helpers.
        /// </summary>
        public bool Supports(string type)
        {
            return Type.IsSimpleType(type) ||
                   Type.IsQuantityType(type) ||
                   Type.IsObjectType(type);
        }

        /// <summary>
        /// Enumeration expressions are compared with element names, other expressions with element
        /// values whose DataType is not "None". Elements of the type form match neither branch.
        /// </summary>
        public List<SetElement> FindAll(Expression expression)
        {
            if (expression.DataType == "Enumeration")
            {
                return Elements.List.FindAll(e => e.OptionalName != null ? e.OptionalName.Value.Equals(expression.Value) : false);
            }
            else
            {
                return Elements.List.FindAll(e => e.IsExpression && e.Expression.DataType != "None" ? e.Expression.Value.Equals(expression.Value) : false);
            }
        }

        public bool Contains(Expression expression)
        {
            // True when at least one element matches; duplicate matches still count once.
            return FindAll(expression).Count > 0;
        }
    }
}
