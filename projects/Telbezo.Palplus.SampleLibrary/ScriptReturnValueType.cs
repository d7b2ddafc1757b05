namespace Telbezo.Palplus.SampleLibrary
{
    using System;

    /// <summary>
    /// The type of the value a script returns, by its name in the script language (e.g.
    /// "Integer", "Volume"); <see cref="None"/> when the script returns nothing.
    /// </summary>
    public sealed class ScriptReturnValueType
    {
        /// <summary>
        /// A script that returns no value.
        /// </summary>
        public static readonly ScriptReturnValueType None = new ScriptReturnValueType(string.Empty);

        private ScriptReturnValueType(string typeName)
        {
            this.TypeName = typeName;
        }

        /// <summary>
        /// The type name as written in the script; empty for <see cref="None"/>.
        /// </summary>
        public string TypeName { get; private set; }

        /// <summary>
        /// Returns the type of the given name; <see cref="None"/> for an empty name.
        /// </summary>
        public static ScriptReturnValueType Create(string typeName)
        {
            return string.IsNullOrEmpty(typeName) ? None : new ScriptReturnValueType(typeName.Trim());
        }

        public bool HasReturnValue()
        {
            return !string.IsNullOrEmpty(this.TypeName);
        }

        /// <summary>
        /// The text of the type in a script heading (after the colon).
        /// </summary>
        public string GetScriptText()
        {
            if (!this.HasReturnValue())
            {
                throw new InvalidOperationException("A script without return value has no return type text.");
            }

            return this.TypeName;
        }

        public override string ToString()
        {
            return this.HasReturnValue() ? this.TypeName : "None";
        }
    }
}
