// Stand-in for the data system's driver kit: opens a topic of the data system's help.
using System;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// Opens the data system's help at a topic. The stand-in has no help viewer: it shows the
    /// request on the console, where the stand-in host prints what happens.
    /// </summary>
    public class HelpManager
    {
        public void CallHelpSystem(IntPtr ownerWindow, HelpTopics.TopicId topicId)
        {
            Console.Out.WriteLine("[help] topic {0} requested (owner window 0x{1:X})", topicId, ownerWindow.ToInt64());
        }
    }
}
