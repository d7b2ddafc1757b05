/*
 * Tracks declarations in nested, named scopes for context analysis. Each identifier maps to a
 * stack of declarations across all open scopes. Each scope level keeps its own name-to-declaration
 * map, so closing a scope pops exactly the entries it added. OpenScope and CloseScope must be
 * called in pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    internal class IdentificationTable
    {
        /// <summary>
        /// Per identifier, declarations ordered from outer to inner scope; the last element is the
        /// one currently visible.
        /// </summary>
        private readonly SortedList<string, List<Declaration>> identifiers;
        /// <summary>
        /// Index 0 is the unnamed global scope, so this list holds one more entry than
        /// scopeLevelNames.
        /// </summary>
        private readonly List<SortedList<string, Declaration>> scopeLevels;
        private readonly List<string> scopeLevelNames;

        public IdentificationTable()
        {
            identifiers = new SortedList<string, List<Declaration>>();
            scopeLevels = new List<SortedList<string, Declaration>>();
            scopeLevelNames = new List<string>();
            SortedList<string, Declaration> sl = new SortedList<string, Declaration>();
            scopeLevels.Add(sl);
        }

        public void OpenScope(string levelName)
        {
            SortedList<string, Declaration> sl = new SortedList<string, Declaration>();
            scopeLevels.Add(sl);
            scopeLevelNames.Add(levelName);
        }

        public void CloseScope()
        {
            // Each name declared in the closing scope pops its innermost declaration, exposing any
            // outer one; an emptied stack is removed so IsInAnyScope turns false.
            foreach (KeyValuePair<string, Declaration> kvp in scopeLevels.Last())
            {
                List<Declaration> decls = identifiers[kvp.Key];
                if (decls.Count > 0)
                {
                    decls.RemoveAt(decls.Count - 1);
                }

                if (decls.Count == 0)
                {
                    int index = identifiers.IndexOfKey(kvp.Key);
                    identifiers.RemoveAt(index);
                }
            }

            scopeLevels.RemoveAt(scopeLevels.Count - 1);
            // Runs after the removal above, so scopeLevels.Count - 1 is the last name's index;
            // e.g. names [A, B] with three levels leave two levels, and index 1 is removed.
            scopeLevelNames.RemoveAt(scopeLevels.Count - 1);
        }

        public bool TryEnter(string identifier, Declaration entry)
        {
            if (identifiers.IndexOfKey(identifier) < 0)
            {
                List<Declaration> newItem = new List<Declaration> { entry };
                identifiers.Add(identifier, newItem);
                scopeLevels.Last().Add(identifier, entry);
            }
            else
            {
                SortedList<string, Declaration> curlevel = scopeLevels.Last();

                // Shadowing an outer declaration is allowed; a repeat in the same scope returns
                // false and changes nothing.
                if (curlevel.IndexOfKey(identifier) < 0)
                {
                    curlevel.Add(identifier, entry);
                    identifiers[identifier].Add(entry);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public Declaration Retrieve(string identifier)
        {
            int index;
            if ((index = identifiers.IndexOfKey(identifier)) < 0)
            {
                return null;
            }

            return identifiers.ElementAt(index).Value.Last();
        }

        public bool IsInAnyScope(string identifier)
        {
            return (identifiers.IndexOfKey(identifier) >= 0);
        }

        public bool IsInCurrentScope(string identifier)
        {
            return scopeLevels.Last().ContainsKey(identifier);
        }

        /// <summary>
        /// Joins the open scope names with dots, e.g. [Main, Loop] gives "Main.Loop"; with no scope
        /// open the result is empty.
        /// </summary>
        public string GetQualifiedScopeName()
        {
            StringBuilder strbld = new StringBuilder();
            int count = scopeLevelNames.Count;

            for (int i = 0; i < count; i++)
            {
                strbld.Append(scopeLevelNames[i]);
                if (i < (count - 1))
                {
                    strbld.Append('.');
                }
            }

            return (strbld.ToString());
        }

        /// <summary>
        /// Restores the constructor state: one empty global scope and no names.
        /// </summary>
        public void Reset()
        {
            identifiers.Clear();
            scopeLevels.Clear();
            scopeLevelNames.Clear();
            SortedList<string, Declaration> sl = new SortedList<string, Declaration>();
            scopeLevels.Add(sl);
        }
    }
}
