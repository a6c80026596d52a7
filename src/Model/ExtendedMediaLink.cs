/*
 * Extends MediaLink with title, playlist slug, clip and weeks-on-list values, plus title and vote
 * display flags that default to false.
 */
using EVVIVANRedesign.Contracts;

namespace EVVEVAN.WCMS.Web.UIBindings.Model {
    public class ExtendedMediaLink : MediaLink {
        public string Title { get; set; }
        public string PlaylistSlug { get; set; }
        public string ClipUrn { get; set; }
        public int WeeksOnList { get; set; }
        public bool ShowTitle = false;
        public bool ShowVote = false;
    }
}
