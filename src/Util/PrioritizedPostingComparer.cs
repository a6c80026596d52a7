/*
 * Orders agent postings by priority band, then by ascending priority within a band; Limit uses it
 * to choose which postings survive truncation.
 */
using System;
using System.Collections.Generic;
using EVVIVANRedesign.Contracts;

namespace EVVEVAN.WCMS.Web.UIBindings.Util {
    public class PrioritizedPostingComparer : IComparer<AgentPosting> {
        /// <summary>
        /// FindIndex takes the first matching predicate, so list order sets rank: 80 to 89 first,
        /// then 90 and up, then other positives, then zero or below; the last entry matches
        /// everything.
        /// </summary>
        public static List<Func<AgentPosting, bool>> GroupPriorities =
            new List<Func<AgentPosting, bool>>() {
                x => x.Priority >= 80 && x.Priority < 90,
                x => x.Priority >= 90,
                x => x.Priority > 0,
                x => true
            };

        public int Compare(AgentPosting x, AgentPosting y) {
            var xindex = GroupPriorities.FindIndex(a => a(x));
            var yindex = GroupPriorities.FindIndex(a => a(y));

            if (xindex > yindex) return 1;
            if (xindex < yindex) return -1;
            // Example: priorities 95, 85, 10, 0 sort as 85, 95, 10, 0; within one band 81 comes
            // before 88.
            return x.Priority - y.Priority;
        }
    }
}
