/*
 * Holds a commentary module's position, state, thread index, posting id and the thread's rendered
 * HTML.
 */
namespace EVVEVAN.WCMS.Web.UIBindings.Model {
    public class CommentaryModuleViewModel {
        public int Position { get; set; }
        public string State { get; set; }
        public int ThreadIdx { get; set; }
        public int PostingId { get; set; }
        public string CommentaryThreadHtml { get; set; }
    }
}
