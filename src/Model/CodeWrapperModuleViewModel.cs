/*
 * Holds a code block's raw HTML and its position.
 */
namespace EVVEVAN.WCMS.Web.UIBindings.Model {
    public class CodeWrapperModuleViewModel {
        public int Position { get; set; }
        public string Html { get; set; }
    }
}
