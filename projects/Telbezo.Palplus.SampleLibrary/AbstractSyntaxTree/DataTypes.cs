namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Type names that expressions start with before the checker assigns their real type; the
    /// same strings as in <see cref="Type"/>.
    /// </summary>
    internal static class DataTypes
    {
        public const string Dummy = Type.Dummy;
        public const string Boolean = Type.Boolean;
        public const string Enumeration = Type.Enumeration;
        public const string Object = Type.Object;
        public const string Polymorphic = Type.Polymorphic;
    }
}
