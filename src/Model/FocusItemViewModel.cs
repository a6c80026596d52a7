/*
 * Holds one focus item's teaser data: image, text, link, title, posting guid and an optional
 * publish time that is null when unknown.
 */
using System;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.WCMS.Web.UIBindings.Model {
    public class FocusItemViewModel {
        public ImageInfo Image { get; set; }
        public string TeaserText { get; set; }
        public string Url { get; set; }
        public DateTime? PublishTime { get; set; }
        public string PostingGuid { get; set; }
        public string Title { get; set; }
    }
}
