// Stand-in for the data system's driver kit: the data system's help topics a plug-in may open.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>Help topics of the data system's own help.</summary>
    public static class HelpTopics
    {
        public enum TopicId
        {
            /// <summary>The general page of an autosampler's instrument configuration.</summary>
            AS_GENERAL_INST_PAGE
        }
    }
}
