/*
 * Builds reusable AutoMapper member-configuration actions that copy or derive view-model values
 * from an ArticleWrapper, its ByLine and an Agent, plus one after-map action that adds a URN meta
 * tag to the article. The static helpers test each code component's content against
 * CommentaryModuleRegex: one drops the matching components, and the other two read the template id
 * and the thread id from capture groups 1 and 2 of the first match. GetCanonicalLink takes the
 * content of the og:url meta tag. The assembly attribute has WebActivator run AutoMapperInit.Start
 * before the application starts.
 */
using EVVEVAN.WCMS.Web.Mvc.Routing;
using EVVEVAN.WCMS.Web.UIBindings.Util;
using AutoMapper;
using EVVIVANRedesign.Contracts;
using CodeComponent = EVVIVANRedesign.Contracts.CodeComponent;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;

[assembly: WebActivator.PreApplicationStartMethod(typeof(EVVEVAN.WCMS.Web.UIBindings.App_Start.AutoMapperInit), "Start")]

namespace EVVEVAN.WCMS.Web.UIBindings.App_Start
{
    public static partial class AutoMapperInit
    {
        /// <summary>
        /// The setting is read when this action runs during map configuration, and UseValue keeps
        /// that one value for every later mapping; a missing key gives null.
        /// </summary>
        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _enableWebStats = cfg =>
            cfg.UseValue(ConfigurationManager.AppSettings["enable-web-stats"]);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _canonicalLink = cfg =>
            cfg.MapFrom(c => GetCanonicalLink(c));

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _postingGuid = cfg =>
            cfg.MapFrom(c => c.PostingGuid);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _article = cfg =>
            cfg.MapFrom(c => c);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _isEditMode = cfg =>
            cfg.MapFrom(c => c.IsEditMode);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _newsroomStaff = cfg =>
            cfg.MapFrom(c => c.NewsroomOnDutyStaff);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _pageTitle = cfg =>
            cfg.MapFrom(c => c.Title);

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "frontpage" does not count as a front
        /// page.
        /// </summary>
        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _isFrontPage =
            cfg => cfg.MapFrom(c => c.TemplateName == "FrontPage");

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _metaTags = cfg =>
            cfg.MapFrom(c => c.MetaTags);

        /// <summary>
        /// Front pages get no URN tag. For other articles, braces and hyphens are removed from
        /// PostingGuid and it is lower-cased, so "{12AB-34CD}" becomes "urn:dr:webcms:12ab34cd".
        /// The tag is appended to the source wrapper's MetaTags, which must not be null, and each
        /// run appends another tag.
        /// </summary>
        private static Action<ArticleWrapper, ViewBase> _urnTag = delegate(ArticleWrapper a, ViewBase b)
        {
            if (a.IsFrontPage())
            {
                return;
            }

            var urnTag = new Dictionary<string, string>
                {
                    {"name", "urn"},
                    {
                        "content",
                        String.Concat("urn:dr:webcms:",
                                      a.PostingGuid.Replace("{", String.Empty).Replace("}", String.Empty).Replace("-", String.Empty)
                                       .ToLower())
                        }
                };
            a.MetaTags.Add(urnTag);
        };

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _path = cfg =>
            cfg.MapFrom(c => c.Path);

        /// <summary>
        /// The source is ignored, so every mapped article gets an inactive configuration with an
        /// empty page URL.
        /// </summary>
        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _facebookConfig = cfg =>
            cfg.MapFrom(c => new FacebookConfiguration { IsActive = false, PageUrl = "" });

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _commentaryModuleThreadId = cfg =>
            cfg.MapFrom(c => GetCommentaryModuleThreadId(c.CodeComponents));

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _commentaryModuleTemplateId = cfg =>
            cfg.MapFrom(c => GetCommentaryModuleTemplateId(c.CodeComponents));

        /// <summary>
        /// SpecifyKind only changes the Kind flag and leaves the clock value as it is, so a source
        /// time that is not already UTC is labelled wrongly rather than converted.
        /// </summary>
        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _lastModifiedDate =
            cfg => cfg.MapFrom(c => DateTime.SpecifyKind(c.LastModifiedTime, DateTimeKind.Utc));

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _publishTime =
            cfg => cfg.MapFrom(c => DateTime.SpecifyKind(c.PublishTime, DateTimeKind.Utc));

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _embeddedMediaLink = cfg =>
            cfg.MapFrom(c => c.MediaLinks.GetEmbeddedMediaLinkOrDefault());

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _externalLinks =
            cfg => cfg.MapFrom(c => c.ExternalLinks);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _readMoreLinks =
            cfg => cfg.MapFrom(c => c.ReadMoreLinks);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _byLine =
            cfg => cfg.MapFrom(c => c.ByLine);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _codeComponents =
            cfg => cfg.MapFrom(a => GetNonFilteredCodeComponents(a.CodeComponents));

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _wideFormatImage = cfg =>
            cfg.MapFrom(c => c.Images.GetWideFormatImageOrDefault());

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _body =
            cfg => cfg.MapFrom(c => c.Body);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _description =
            cfg => cfg.MapFrom(c => c.Description);

        private static Action<IMemberConfigurationExpression<ArticleWrapper>> _articleMetaTitle =
            cfg => cfg.MapFrom(c => c.Title);

        private static Action<IMemberConfigurationExpression<ByLine>> _name =
            cfg => cfg.MapFrom(c => c.Name);

        /// <summary>
        /// Only null gets the default text; an empty string is kept as it is.
        /// </summary>
        private static Action<IMemberConfigurationExpression<ByLine>> _guidingText =
            cfg => cfg.MapFrom(c => c.GuidingText ?? "Skrevet af:");

        private static Action<IMemberConfigurationExpression<ByLine>> _email =
            cfg => cfg.MapFrom(c => c.Email);

        /// <summary>
        /// With a non-empty PriorityListGuid, postings are ordered by PrioritizedPostingComparer
        /// and ties go newest first by PublishTime. Otherwise the list is returned in its original
        /// order and is not copied.
        /// </summary>
        private static Action<IMemberConfigurationExpression<Agent>> _publicationList = cfg =>
            cfg.MapFrom(m => !string.IsNullOrEmpty(m.PriorityListGuid)
                                 ? m.Postings.OrderBy(p => p, new PrioritizedPostingComparer())
                                        .ThenByDescending(a => a.PublishTime).ToList()
                                 : m.Postings);

        private static Action<IMemberConfigurationExpression<Agent>> _headline = cfg =>
            cfg.MapFrom(m => m.Headline);

        /// <summary>
        /// Keeps only the components whose content does not match the commentary-module pattern.
        /// The filter is lazy, so the regex runs each time the result is enumerated.
        /// </summary>
        public static IEnumerable<CodeComponent> GetNonFilteredCodeComponents(IEnumerable<CodeComponent> origin)
        {
            var regex = new Regex(CommentaryModuleRegex);
            return origin.Where(c => !regex.IsMatch(c.CodeComponentContent));
        }

        public static int GetCommentaryModuleTemplateId(IEnumerable<CodeComponent> origin)
        {
            var regex = new Regex(CommentaryModuleRegex);
            // This projection is lazy, so Any and First below each run the regex again over the
            // components.
            var matches = origin.Select(c => regex.Match(c.CodeComponentContent));
            if (!matches.Any(a => a.Success))
            {
                return 0;
            }

            try
            {
                int id;
                var match = matches.First(a => a.Success);
                // The TryParse result is ignored; if group 1 is not a valid int, id is set to 0,
                // and that 0 is returned.
                Int32.TryParse(match.Groups[1].Value, out id);
                return id;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Works like GetCommentaryModuleTemplateId but reads capture group 2. It returns 0 when
        /// there is no match or when the group text does not parse as an int.
        /// </summary>
        public static int GetCommentaryModuleThreadId(IEnumerable<CodeComponent> origin)
        {
            var regex = new Regex(CommentaryModuleRegex);
            var matches = origin.Select(c => regex.Match(c.CodeComponentContent));
            if (!matches.Any(a => a.Success))
            {
                return 0;
            }

            try
            {
                int id;
                var match = matches.First(a => a.Success);
                Int32.TryParse(match.Groups[2].Value, out id);
                return id;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private static string GetCanonicalLink(ArticleWrapper c)
        {
            if (c == null)
            {
                return string.Empty;
            }

            if (c.MetaTags == null)
            {
                return string.Empty;
            }

            // Uses the first dictionary that has a "property" entry equal to "og:url"; any later
            // og:url tags are ignored.
            Dictionary<string, string> canonicalDict = c.MetaTags.Where(
                        x => x.Any(z => z.Key == "property" && z.Value == "og:url")).
                        FirstOrDefault();

            if (canonicalDict != null)
            {
                string url = string.Empty;
                // If the matching tag has no "content" key, TryGetValue sets url to null, so null
                // is returned instead of an empty string.
                canonicalDict.TryGetValue("content", out url);
                return url;
            }

            return string.Empty;
        }
    }
}
