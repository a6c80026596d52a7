/*
 * Checks, through the static Mapper, how an ArticleWrapper becomes a ViewBase page and an Article,
 * how each body element type becomes a component, and how the helpers pick the wide image, the
 * embedded media link and the commentary ids. Most tests start from Wrapper, which sets a title, a
 * braced posting guid, a template and a byline named Ann. The tests call Mapper directly, so the
 * maps must already exist when they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using EVVEVAN.WCMS.Web.UIBindings.App_Start;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using EVVIVANRedesign.Contracts;
using Xunit;
using CodeComponent = EVVIVANRedesign.Contracts.CodeComponent;
using MediaLink = EVVIVANRedesign.Contracts.MediaLink;

namespace EVVEVAN.WCMS.Web.UIBindings.Tests
{
    public class ArticleTests : Site
    {
        /// <summary>
        /// The tests expect the 1234 in this data-src path as the template id and idx=1 as the
        /// thread id.
        /// </summary>
        internal const string Commentary = "<div data-src=\"/CommentaryModule/Thread/Show/1234?idx=1\"></div>";

        /// <summary>
        /// The template defaults to Article, so the page is not a front page unless FrontPage is
        /// passed.
        /// </summary>
        private static ArticleWrapper Wrapper(string template = "Article")
        {
            return new ArticleWrapper { Title = "Title", PostingGuid = "{AB12-CD34}", TemplateName = template, ByLine = new ByLine { Name = "Ann" } };
        }

        [Fact]
        public void ArticlePage_GetsUrnCanonicalLinkTitleAndWebStats()
        {
            var wrapper = Wrapper();
            wrapper.MetaTags.Add(new Dictionary<string, string> { { "property", "og:url" }, { "content", "http://example.org/a" } });
            wrapper.NewsroomOnDutyStaff = new List<Person> { new Person { Name = "Bo", Image = "bo.jpg" } };

            var page = Mapper.Map<ArticleWrapper, ViewBase>(wrapper);

            // The urn tag is expected to hold the guid lowercased without braces or dash:
            // {AB12-CD34} gives ab12cd34 after the fixed prefix.
            Assert.Equal("urn:dr:webcms:ab12cd34", page.MetaTags.Single(t => t.ContainsValue("urn"))["content"]);
            // The canonical link is expected to come from the content of the og:url tag added
            // above.
            Assert.Equal("http://example.org/a", page.CanonicalLink);
            Assert.Equal("Title", page.PageTitle);
            // EnableWebStats is a string, expected to be the text false for this wrapper.
            Assert.Equal("false", page.EnableWebStats);
            // Person.Image is expected to land in EditorialStaffEntity.ImageUrl, whose name
            // differs.
            Assert.Equal("bo.jpg", page.EditorialStaff.Single().ImageUrl);
            Assert.Equal("Title", page.Article.Title);
        }

        [Fact]
        public void FrontPage_GetsNoUrnTag_AndNoOgUrlGivesNoCanonicalLink()
        {
            var page = Mapper.Map<ArticleWrapper, ViewBase>(Wrapper("FrontPage"));

            Assert.True(page.IsFrontPage);
            // A front page gets no urn tag, and with no og:url tag added the list ends up empty.
            Assert.Empty(page.MetaTags);
            // With no og:url tag the canonical link is expected to be an empty string, not null.
            Assert.Equal(string.Empty, page.CanonicalLink);
        }

        [Fact]
        public void Article_MapsItsMembers()
        {
            var wrapper = Wrapper();
            wrapper.Description = "Summary";
            wrapper.Path = "/review";
            wrapper.PublishTime = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Local);
            // 1280 by 720 is exactly 16:9, so this image is expected to be chosen as the large
            // wide image.
            wrapper.Images = new List<Image> { new Image { Width = 1280, Height = 720, ImageUrl = "wide.jpg" } };
            // The first link is not embedded, so EmbeddedMediaLink should be the second, its Url
            // taken from ResourceUri.
            wrapper.MediaLinks = new List<MediaLink> { new MediaLink(), new MediaLink { IsEmbedded = true, ResourceUri = "embedded" } };
            wrapper.CodeComponents = new List<CodeComponent> { new CodeComponent { CodeComponentContent = "<p>code</p>" }, new CodeComponent { CodeComponentContent = Commentary } };

            var article = Mapper.Map<ArticleWrapper, Article>(wrapper);

            Assert.Equal("{AB12-CD34}", article.PostingGuid);
            Assert.Equal("Summary", article.ArticleSummary);
            Assert.Equal("wide.jpg", article.LargeWideAspectImage.ImageUrl);
            // ByLine.GuidingText is null here, so the author gets the default authoring text.
            Assert.Equal("Skrevet af:", article.Author.AuthoringType);
            Assert.Equal("embedded", article.EmbeddedMediaLink.Url);
            // A local 03:04:05 is expected to come out marked UTC with the hour still 3, so the
            // kind is relabelled rather than shifted by the local offset.
            Assert.Equal(DateTimeKind.Utc, article.PublishTime.Kind);
            Assert.Equal(3, article.PublishTime.Hour);
            // The commentary block is expected to be dropped from CodeComponents, leaving only the
            // plain one.
            Assert.Equal("<p>code</p>", article.CodeComponents.Single().CodeContent);
            Assert.Equal(1234, article.CommentaryModuleTemplateID);
            Assert.Equal(1, article.CommentaryModuleThreadID);
            Assert.Equal("FACEBOOK_PAGE_ID", article.FacebookConfiguration.FacebookPageId);
            Assert.Equal("/review", article.ReviewPath);
        }

        [Fact]
        public void ByLine_GetsTheDefaultGuidingTextForNullOnly()
        {
            // Only a null GuidingText gets the default; an empty string is kept as it is.
            Assert.Equal("Skrevet af:", Mapper.Map<ByLine, Author>(new ByLine()).AuthoringType);
            Assert.Equal(string.Empty, Mapper.Map<ByLine, Author>(new ByLine { GuidingText = string.Empty }).AuthoringType);
        }

        [Fact]
        public void Body_MapsEachElementToItsModule()
        {
            var wrapper = Wrapper();
            // One element of each body type, in order; both the plain and the extended player
            // content are expected to become EmbeddedPlayer.
            wrapper.Body = new List<BodyElement>
            {
                new ParagraphElement { Text = "p" },
                new BulletPoints { Items = new List<string> { "a" } },
                new OrderedBulletPoints(),
                new FactboxElement { Text = new List<IMappedRedesignObject> { new ParagraphElement { Text = "in box" } } },
                new PictureElement { Uri = "pic.jpg" },
                new QuoteElement { Text = "q" },
                new LinkElement { Text = "a+b" },
                new SlideshowElement { Slides = new List<Image> { new Image() } },
                new HeaderElement { Headline = "h" },
                new BodyPlayerContent(),
                new Model.ExtendedBodyPlayerContent { ChartId = "chart" }
            };

            var body = Mapper.Map<ArticleWrapper, Article>(wrapper).ArticleBodyComponents;

            // The component order follows the body order, and a PictureElement is expected to
            // become an ArticleImageInfo.
            Assert.Equal(new[] { typeof(Paragraph), typeof(BulletPointList), typeof(OrderedBulletPointList), typeof(FactBox), typeof(ArticleImageInfo), typeof(Quote),
                typeof(ArticleLinkInfo), typeof(SlideShow), typeof(Header), typeof(EmbeddedPlayer), typeof(EmbeddedPlayer) }, body.Select(c => c.GetType()));
            Assert.Equal("p", ((Paragraph)body[0]).Content);
            // Elements inside a factbox's Text are expected to be mapped the same way, giving a
            // nested Paragraph.
            Assert.Equal("in box", ((Paragraph)((FactBox)body[3]).ContentElements.Single()).Content);
            // The plus sign in the link text is expected to become a space, so a+b gives a b.
            Assert.Equal("a b", ((ArticleLinkInfo)body[6]).LinkText);
            Assert.Equal("chart", ((EmbeddedPlayer)body[10]).ChartId);
        }

        [Fact]
        public void WideFormatImage_KeepsNear16To9AndTakesTheLargest()
        {
            // Ratios: 1024/768 is about 1.33, while 1280/720 and 1920/1080 are about 1.78; the
            // last image is 0 by 0. Of the two near 16:9, the 1920 one is the largest.
            var images = new[] { new Image { Width = 1024, Height = 768 }, new Image { Width = 1280, Height = 720 }, new Image { Width = 1920, Height = 1080 }, new Image() };

            Assert.Same(images[2], images.GetWideFormatImageOrDefault());
            // Only the 4:3 image is left, so no image qualifies and the result is null.
            Assert.Null(images.Take(1).GetWideFormatImageOrDefault());
            Assert.Null(((IEnumerable<Image>)null).GetWideFormatImageOrDefault());
        }

        [Fact]
        public void EmbeddedMediaLink_IsTheFirstEmbeddedOne()
        {
            var links = new[] { new MediaLink(), new MediaLink { IsEmbedded = true }, new MediaLink { IsEmbedded = true } };

            // Two links are embedded, and the first of them is expected.
            Assert.Same(links[1], links.GetEmbeddedMediaLinkOrDefault());
            Assert.Null(((IEnumerable<MediaLink>)null).GetEmbeddedMediaLinkOrDefault());
        }

        [Fact]
        public void CommentaryBlock_GivesTheIdsAndIsFilteredOut_NoneGivesZero()
        {
            var plain = new CodeComponent { CodeComponentContent = "<p>code</p>" };
            var components = new[] { plain, new CodeComponent { CodeComponentContent = Commentary } };

            // Both ids come from the commentary block's data-src, while the plain block is
            // skipped.
            Assert.Equal(1234, AutoMapperInit.GetCommentaryModuleTemplateId(components));
            Assert.Equal(1, AutoMapperInit.GetCommentaryModuleThreadId(components));
            Assert.Equal(new[] { plain }, AutoMapperInit.GetNonFilteredCodeComponents(components));
            // Without a commentary block both ids are expected to be 0.
            Assert.Equal(0, AutoMapperInit.GetCommentaryModuleTemplateId(new[] { plain }));
            Assert.Equal(0, AutoMapperInit.GetCommentaryModuleThreadId(new[] { plain }));
        }
    }
}
