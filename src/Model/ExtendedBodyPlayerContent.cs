/*
 * Extends the body player content contract with chart, vote, clip and weeks-on-list values for
 * views; it adds data only, no behavior.
 */
using System;
using EVVIVANRedesign.Contracts;

namespace EVVEVAN.WCMS.Web.UIBindings.Model {
    public class ExtendedBodyPlayerContent : BodyPlayerContent {
        public string ChartId { get; set; }
        public int VoteCount { get; set; }
        public bool ShowVote { get; set; }
        public string ClipUrn { get; set; }
        public int WeeksOnList { get; set; }
        public DateTime ChartDate { get; set; }
    }
}
