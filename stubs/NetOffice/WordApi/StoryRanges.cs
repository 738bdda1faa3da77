// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.StoryRanges); Office is the host program, state is kept in memory.
using System.Runtime.InteropServices;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    /// <summary>Only the main text story exists; asking for another fails as Word does.</summary>
    public partial class StoryRanges : NetOffice.COMObject
    {
        private readonly _Document document;

        internal StoryRanges(_Document document)
        {
            this.document = document;
        }

        public Range this[WdStoryType index]
        {
            get
            {
                if (index != WdStoryType.wdMainTextStory)
                    throw new COMException("The requested member of the collection does not exist.");
                return document.Content;
            }
        }
    }
}
