/*
 * Pairs a header with its list of focus items, which stays null unless set.
 */
using System.Collections.Generic;

namespace EVVEVAN.WCMS.Web.UIBindings.Model {
    public class FocusElementViewModel {
        public string Header { get; set; }
        public List<FocusItemViewModel> FocusItems { get; set; }
    }
}
