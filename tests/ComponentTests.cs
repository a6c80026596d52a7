/*
 * Checks the AutoMapper maps and helpers that exist once the library has been started through the
 * Site base class: the mapping error handler, media links, code components, commentary threads,
 * people and a URL helper extension. Each test maps a small contract object through the static
 * Mapper and compares chosen fields of the result with literal values. The tests share the static
 * Mapper configuration and AutoMapperContext.MappingExceptionThrown, so the test that swaps the
 * handler puts it back in a finally block, and Site's assembly attribute stops tests from running
 * in parallel.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using AutoMapper;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.WCMS.Web.UIBindings.Model;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.MediaLinks;
using EVVIVANRedesign.Contracts;
using Xunit;
using CodeComponent = EVVIVANRedesign.Contracts.CodeComponent;
using MediaLink = EVVIVANRedesign.Contracts.MediaLink;

namespace EVVEVAN.WCMS.Web.UIBindings.Tests
{
    /// <summary>
    /// Deriving from Site makes its static constructor run before the first test instance is built,
    /// so the library's maps are registered before any Mapper call.
    /// </summary>
    public class ComponentTests : Site
    {
        [Fact]
        public void Start_SetsTheErrorHandler()
        {
            // Delegate equality compares target and method, so this passes only if startup set the
            // handler to exactly MapperErrorHandler.OnMappingException.
            Assert.Equal((Action<Exception>)MapperErrorHandler.OnMappingException, AutoMapperContext.MappingExceptionThrown);
        }

        [Fact]
        public void TryMap_SendsABadMemberToTheHandlerInsteadOfThrowing()
        {
            Exception caught = null;
            // A capturing lambda replaces the default handler, so a reported failure is recorded
            // here instead of being handled by the library.
            AutoMapperContext.MappingExceptionThrown = e => caught = e;
            try
            {
                // b.Name.Length is a chained member path rather than a direct member of the
                // destination; the test expects TryMap to pass the failure this causes to the
                // handler instead of letting it escape.
                Mapper.CreateMap<ByLine, ByLine>().TryMap(b => b.Name.Length, o => o.Ignore());
            }
            finally
            {
                // The handler is restored in finally so that later tests, which share this static
                // context, see the default even if the mapping call throws.
                AutoMapperContext.MappingExceptionThrown = MapperErrorHandler.OnMappingException;
            }
            // A null here means TryMap swallowed the error without reporting it.
            Assert.NotNull(caught);
        }

        [Fact]
        public void MediaLinks_MapWithTheirMediaTypeByName()
        {
            // The string "Video" must become the MediaType.Video enum value, ResourceUri must land
            // in Url and ImageInformation in Image.
            var link = Mapper.Map<MediaLink, EVVEVAN.Web.UI.Model.MediaLink>(new MediaLink { MediaType = "Video", ResourceUri = "u", ImageInformation = new MediaImage { Uri = "i" } });
            // An ExtendedMediaLink is mapped through the base MediaLink map, and its Title and
            // ShowTitle are still expected to arrive, so that map must handle the derived type.
            var extended = Mapper.Map<MediaLink, EVVEVAN.Web.UI.Model.MediaLink>(new ExtendedMediaLink { MediaType = "Audio", Title = "t", ShowTitle = true });

            Assert.Equal(MediaType.Video, link.MediaType);
            Assert.Equal("u", link.Url);
            Assert.Equal("i", link.Image.Uri);
            Assert.Equal(MediaType.Audio, extended.MediaType);
            Assert.Equal("t", extended.Title);
            Assert.True(extended.ShowTitle);
        }

        [Fact]
        public void CodeComponent_MapsToCodeComponentAndCodeWrapper()
        {
            var component = new CodeComponent { CodeComponentContent = "<p/>", Position = 2 };

            // CodeComponentContent goes to CodeContent here and to Html on the wrapper view model;
            // Position 2 is carried only to the wrapper.
            Assert.Equal("<p/>", Mapper.Map<CodeComponent, EVVEVAN.Web.UI.Model.ArticleComponents.CodeComponent>(component).CodeContent);
            Assert.Equal("<p/>", Mapper.Map<CodeComponent, CodeWrapperModuleViewModel>(component).Html);
            Assert.Equal(2, Mapper.Map<CodeComponent, CodeWrapperModuleViewModel>(component).Position);
        }

        [Fact]
        public void CommentaryModule_Thread1GetsItsHtmlAndPlusState_OtherThreadsNone()
        {
            // The variants below change the "idx=1" query value to 2 and then remove "?idx=1"
            // altogether.
            var first = Mapper.Map<CodeComponent, CommentaryModuleViewModel>(new CodeComponent { CodeComponentContent = ArticleTests.Commentary, Position = 3 });
            var second = Mapper.Map<CodeComponent, CommentaryModuleViewModel>(new CodeComponent { CodeComponentContent = ArticleTests.Commentary.Replace("idx=1", "idx=2") });
            var noIndex = Mapper.Map<CodeComponent, CommentaryModuleViewModel>(new CodeComponent { CodeComponentContent = ArticleTests.Commentary.Replace("?idx=1", string.Empty) });

            // For thread 1 the expected values are position 3, posting id 1234 and index 1 read
            // from the content, the whole content as the html, and the state "_plus".
            Assert.Equal(new object[] { 3, 1234, 1, ArticleTests.Commentary, "_plus" }, new object[] { first.Position, first.PostingId, first.ThreadIdx, first.CommentaryThreadHtml, first.State });
            // Index 2 is still parsed, but the html and the state come back empty, because only
            // thread 1 gets them.
            Assert.Equal(new object[] { 2, string.Empty, string.Empty }, new object[] { second.ThreadIdx, second.CommentaryThreadHtml, second.State });
            // Without the query the posting id is still found, the thread index falls to 0 and the
            // html is empty.
            Assert.Equal(new object[] { 1234, 0, string.Empty }, new object[] { noIndex.PostingId, noIndex.ThreadIdx, noIndex.CommentaryThreadHtml });
        }

        [Fact]
        public void Person_MapsToEditorialStaffAndAboutMenuItem()
        {
            var person = new Person { Name = "Bo", Email = "bo@example.org", Role = "Editor", Image = "bo.jpg" };

            // The same person feeds two targets: Image becomes ImageUrl on the staff entity but
            // stays Image on the menu item.
            var staff = Mapper.Map<Person, EditorialStaffEntity>(person);
            var item = Mapper.Map<Person, AboutMenuItemView>(person);

            Assert.Equal(new[] { "Bo", "bo@example.org", "Editor", "bo.jpg" }, new[] { staff.Name, staff.Email, staff.Role, staff.ImageUrl });
            Assert.Equal(new[] { "Bo", "bo@example.org", "Editor", "bo.jpg" }, new[] { item.Name, item.Email, item.Role, item.Image });
        }

        /// <summary>
        /// Stub that answers with application path "/Site", the root as the executing path, no path
        /// info, and a new empty ServerVariables on every read.
        /// </summary>
        private class Request : HttpRequestBase
        {
            public override string ApplicationPath { get { return "/Site"; } }
            public override string AppRelativeCurrentExecutionFilePath { get { return "~/"; } }
            public override string PathInfo { get { return string.Empty; } }
            public override NameValueCollection ServerVariables { get { return new NameValueCollection(); } }
        }

        private class Response : HttpResponseBase
        {
            /// <summary>
            /// Returns the path unchanged, so the generated URL gets no rewriting from the
            /// response.
            /// </summary>
            public override string ApplyAppPathModifier(string virtualPath) { return virtualPath; }
        }

        private class Context : HttpContextBase
        {
            /// <summary>
            /// A new stub is returned on each access; the stubs hold no state, so each one gives
            /// the same answers.
            /// </summary>
            public override HttpRequestBase Request { get { return new Request(); } }
            public override HttpResponseBase Response { get { return new Response(); } }
        }

        [Fact]
        public void ActionRemapped_PutsTheCmsPathInPlaceOfTheAppRoot()
        {
            var routes = new RouteCollection();
            // With this route and the application path "/Site", plain route generation would yield
            // "/Site/Article/Show".
            routes.MapRoute("Default", "{controller}/{action}");
            var helper = new UrlHelper(new RequestContext(new Context(), new RouteData()), routes);

            // ActionRemapped is expected to put "/cms/webui" in place of the "/Site" application
            // root.
            Assert.Equal("/cms/webui/Article/Show", helper.ActionRemapped("Show", "Article"));
        }
    }
}
