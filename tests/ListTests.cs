/*
 * Checks how agents and their prioritized postings become article lists. An Agent maps to an
 * ArticleList, and AutoMapAgents fills each field marked with AgentMapping from the agent of that
 * name, cutting it to an optional limit. Other tests cover a comparer that orders postings by
 * priority band, the agent lookup extensions and a focus element mapped to two targets. News()
 * builds the shared fixture, whose postings have priorities 95, 50 and 85 in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.WCMS.Web.UIBindings.MappingAttributes;
using EVVEVAN.WCMS.Web.UIBindings.Model;
using EVVEVAN.WCMS.Web.UIBindings.Util;
using EVVEVAN.Web.UI.Model;
using EVVIVANRedesign.Contracts;
using Xunit;

namespace EVVEVAN.WCMS.Web.UIBindings.Tests
{
    public class ListTests : Site
    {
        /// <summary>
        /// Destination for AutoMapAgents: both fields read the "news" agent, and Top also keeps at
        /// most 2 postings.
        /// </summary>
        public class Lists
        {
            [AgentMapping("news")] public ArticleList All;
            [AgentMapping("news", Limit = 2)] public ArticleList Top;
        }

        private static Agent News()
        {
            // The input order 95, 50, 85 differs from the sorted order, so the tests can tell
            // whether a list kept the input order or was sorted.
            return new Agent { Name = "news", Headline = "News", Postings = new[] { 95, 50, 85 }.Select(p => new AgentPosting { Priority = p, Title = "t" + p }).ToList() };
        }

        [Fact]
        public void Agent_MapsToArticleListWithItsPostings()
        {
            var list = Mapper.Map<Agent, ArticleList>(News());

            Assert.Equal("News", list.Headline);
            // Items keep the source order, and PostingGuid is expected to be an empty string
            // rather than null.
            Assert.Equal(new[] { "t95", "t50", "t85" }, list.Items.Select(i => i.Headline));
            Assert.Equal(string.Empty, list.Items[0].PostingGuid);
        }

        [Fact]
        public void AutoMapAgents_FillsAttributedFields_LimitKeepsTheTopInPriorityOrder()
        {
            Mapper.CreateMap<ArticleWrapper, Lists>().AutoMapAgents();

            var wrapper = new ArticleWrapper { Agents = new List<Agent> { News() } };
            // This first result is thrown away; checking the second shows that mapping the same
            // wrapper again still gives these lists.
            Mapper.Map<ArticleWrapper, Lists>(wrapper);
            var lists = Mapper.Map<ArticleWrapper, Lists>(wrapper);

            // All keeps the input order, while Top holds the top 2 by the comparer: 85 comes
            // before 95 because the 80s band ranks first, and 50 drops out.
            Assert.Equal(new[] { 95, 50, 85 }, lists.All.Items.Select(i => i.Priority));
            Assert.Equal(new[] { 85, 95 }, lists.Top.Items.Select(i => i.Priority));
        }

        [Fact]
        public void PrioritizedPostingComparer_Orders80sThen90sThenOtherPositivesThenTheRest()
        {
            var postings = new[] { 95, 0, 88, 50, 82, -1, 91, 20 }.Select(p => new AgentPosting { Priority = p });

            // Trace: the 80s come first (82, 88), then the 90s (91, 95), then the other positives
            // (20, 50), then the rest (-1, 0), ascending inside each band.
            Assert.Equal(new[] { 82, 88, 91, 95, 20, 50, -1, 0 }, postings.OrderBy(p => p, new PrioritizedPostingComparer()).Select(p => p.Priority));
        }

        [Fact]
        public void GetAgent_LookUps()
        {
            // One "News" and two "news" agents, so each lookup shows which case rule it uses and
            // which match it picks.
            var agents = new[] { new Agent { Name = "News", Headline = "Old" }, new Agent { Name = "news", Headline = "Fresh" }, new Agent { Name = "news" } };

            // GetAgent matches case exactly and returns the first match, agents[1], not agents[2].
            Assert.Same(agents[1], agents.GetAgent("news"));
            // When nothing matches, the lookup returns an agent whose Name is null rather than
            // null itself.
            Assert.Null(agents.GetAgent("sport").Name);
            Assert.Same(agents[0], agents.GetAgentInvariantCultureIgnoreCase("NEWS"));
            // Excluding "fresh" gives no match at all, so neither agents[1] nor agents[2] is
            // returned.
            Assert.Null(agents.GetAgentExcludeByHeadline("news", "fresh").Name);
            Assert.Same(agents[1], agents.GetAgentExcludeByHeadline("news", "old"));
        }

        [Fact]
        public void FocusElement_MapsToFocusBoxAndToItsViewModel()
        {
            // A single item whose 160x90 image, a 16:9 shape, is expected to end up as the
            // wide-aspect image.
            var element = new FocusElement
            {
                Header = "Focus",
                FocusItems = new List<FocusItem> { new FocusItem { Title = "i", PublishTime = new DateTime(2020, 1, 1), Images = new List<Image> { new Image { Width = 160, Height = 90, ImageUrl = "w.jpg" } } } }
            };

            var box = Mapper.Map<FocusElement, FocusBox>(element);
            var model = Mapper.Map<FocusElement, FocusElementViewModel>(element);

            Assert.Equal("Focus", box.Header);
            Assert.Equal("i", box.Items.Single().Headline);
            Assert.Equal("w.jpg", box.Items.Single().WideAspectImage.ImageUrl);
            Assert.Equal("Focus", model.Header);
            Assert.Equal("w.jpg", model.FocusItems.Single().Image.ImageUrl);
            // PostingGuid comes back empty, and the publish time is carried through unchanged.
            Assert.Equal(string.Empty, model.FocusItems.Single().PostingGuid);
            Assert.Equal(new DateTime(2020, 1, 1), model.FocusItems.Single().PublishTime);
        }
    }
}
