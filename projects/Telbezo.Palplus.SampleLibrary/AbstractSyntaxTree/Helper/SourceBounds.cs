/*
 * Describes a stretch of source text as a start and an end SourcePosition. The constructors take
 * these from nodes, tokens or other bounds. In each two-argument form, the start comes from the
 * first argument and the end from the second. The line and column accessors read the stored
 * positions.
 */
using System;
using GoldParser;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    internal sealed class SourceBounds : ISourceBounds
    {
        public SourcePosition Start { get; private set; }

        public SourcePosition End { get; private set; }

        public static SourceBounds ZeroBounds = new SourceBounds(new SourcePosition(-1, 0), new SourcePosition(0, 0));

        /// <summary>
        /// Leaves Start and End null. The setters are private, so StartLine and the other accessors
        /// then throw NullReferenceException.
        /// </summary>
        public SourceBounds()
        {
        }

        private SourceBounds(SourcePosition start, SourcePosition end)
        {
            Start = start;
            End = end;
        }

        public SourceBounds(Node startEnd)
        {
            Start = startEnd.Bounds.Start;
            End = startEnd.Bounds.End;
        }

        /// <summary>
        /// Token ends come from Token.EndLine and EndColumn; the end column is the start column
        /// plus the length.
        /// </summary>
        public SourceBounds(Token startEnd)
        {
            Start = new SourcePosition(startEnd.StartLine, startEnd.StartColumn);
            End = new SourcePosition(startEnd.EndLine, startEnd.EndColumn);
        }

        /// <summary>
        /// In this file, only this overload checks its arguments for null. The span runs from the
        /// start of the first node to the end of the second.
        /// </summary>
        public SourceBounds(Node start, Node end)
        {
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }

            if (end == null)
            {
                throw new ArgumentNullException("end");
            }

            Start = start.Bounds.Start;
            End = end.Bounds.End;
        }

        public SourceBounds(Token start, Node end)
        {
            Start = new SourcePosition(start.StartLine, start.StartColumn);
            End = end.Bounds.End;
        }

        public SourceBounds(Node start, Token end)
        {
            Start = start.Bounds.Start;
            End = new SourcePosition(end.EndLine, end.EndColumn);
        }

        public SourceBounds(Token start, Token end)
        {
            Start = new SourcePosition(start.StartLine, start.StartColumn);
            End = new SourcePosition(end.EndLine, end.EndColumn);
        }

        /// <summary>
        /// Joins two bounds: the start of the first and the end of the second.
        /// </summary>
        public SourceBounds(SourceBounds start, SourceBounds end)
        {
            Start = start.Start;
            End = end.End;
        }

        public int StartLine
        {
            get { return Start.Line; }
        }

        public int StartColumn
        {
            get { return Start.Column; }
        }

        public int EndLine
        {
            get { return End.Line; }
        }

        public int EndColumn
        {
            get { return End.Column; }
        }
    }
}
