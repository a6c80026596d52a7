/*
 * Registers AutoMapper maps that turn content contract types (article wrappers, body elements,
 * images, media links, agent and focus listings, code components, staff entries) into the UI view
 * models. All maps go into the static Mapper configuration, so they must be created before any Map
 * call that relies on them. A page view is built by mapping an ArticleWrapper to ViewBase. That
 * map's Article member maps the same wrapper through the Article map. The Article map in turn uses
 * the ByLine, Image, MediaLink, ReadMoreLink, CodeComponent and polymorphic BodyElement maps for
 * its nested members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using EVVEVAN.Web.UI.Model;
using WebActivator;
using AutoMapper;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using EVVEVAN.Web.UI.Model.MediaLinks;
using EVVEVAN.WCMS.Web.Mvc.Routing;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.WCMS.Web.UIBindings.Model;
using EVVIVANRedesign.Contracts;
using CodeComponent = EVVIVANRedesign.Contracts.CodeComponent;
using MediaType = EVVEVAN.Web.UI.Model.MediaLinks.MediaType;

namespace EVVEVAN.WCMS.Web.UIBindings.App_Start
{
    public static partial class AutoMapperInit
    {
        /// <summary>
        /// Creates every article-related map. Order between the CreateMap calls is not significant
        /// here, because AutoMapper resolves nested maps when it maps, not when it registers. The
        /// BodyElement map lists each concrete element and view-model pair with Include. A body
        /// collection typed as BodyElement is therefore mapped per runtime type: a QuoteElement
        /// becomes a Quote, and a LinkElement becomes an ArticleLinkInfo with its text and trumpet
        /// URL-decoded. BodyPlayerContent also includes ExtendedBodyPlayerContent, so extended
        /// players keep their chart and vote fields.
        /// </summary>
        private static void CreateArticleMaps()
        {
            //Viewbase

            Mapper.CreateMap<ArticleWrapper, ViewBase>()
                .BeforeMap((a, b) =>
                {
                    // Front pages get no urn meta tag; every other page gets one built from its
                    // posting GUID.
                    if (a.IsFrontPage())
                    {
                        // This only leaves the hook early. The ForMember mappings below still run
                        // for front pages, with MetaTags copied unchanged.
                        return;
                    }

                    // BeforeMap changes the source wrapper's own MetaTags list. Mapping the same
                    // wrapper twice therefore appends a second identical urn entry.
                    var dict = new Dictionary<string, string>();
                    // The entry is a name/content pair, matching the attributes of an HTML meta
                    // element.
                    dict["name"] = "urn";
                    // The braces and hyphens are removed and the result is lower-cased. For
                    // example, "{AB12-CD34}" becomes "urn:dr:webcms:ab12cd34". A null PostingGuid
                    // makes the first Replace call throw a NullReferenceException.
                    dict["content"] = "urn:dr:webcms:" + a.PostingGuid.Replace("{", string.Empty).Replace("}", string.Empty).Replace("-", string.Empty).ToLower();
                    // The tag is added before the member mappings run, so the MetaTags member
                    // below picks it up along with the wrapper's existing tags.
                    a.MetaTags.Add(dict);
                })
                .ForMember(b => b.MetaTags, b => b.MapFrom(c => c.MetaTags))
                .ForMember(b => b.IsFrontPage, b => b.MapFrom(c => c.IsFrontPage()))
                .ForMember(b => b.PageTitle, b => b.MapFrom(c => c.Title))
                .ForMember(b => b.EditorialStaff, b => b.MapFrom(c => c.NewsroomOnDutyStaff))
                .ForMember(b => b.IsEditMode, b => b.MapFrom(c => c.IsEditMode))
                .ForMember(b => b.Article, b => b.MapFrom(c => c))
                .ForMember(b => b.PostingGuid, b => b.MapFrom(c => c.PostingGuid))
                .ForMember(b => b.CanonicalLink, b => b.MapFrom(c => GetCanonicalLink(c)))
                .ForMember(b => b.EnableWebStats, b => b.UseValue(System.Configuration.ConfigurationManager.AppSettings["enable-web-stats"]));
            
            //Article
            Mapper.CreateMap<ArticleWrapper, ArticleBase>();

            // Publish and modified times are only relabelled as UTC by DateTime.SpecifyKind; the
            // clock value is not converted. A 10:00 Unspecified value stays 10:00, now marked Utc.
            // Author comes from the ByLine map, which supplies "Skrevet af:" when GuidingText is
            // null. Both commentary IDs are read from the wrapper's code components by helper
            // methods. CodeComponents are passed through GetNonFilteredCodeComponents before
            // mapping. Every article receives the same fixed FacebookConfiguration literals.
            // ReviewPath takes the wrapper's Path.
            Mapper.CreateMap<ArticleWrapper, Article>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, Article>()
                .ForMember(b => b.Title, b => b.MapFrom(c => c.Title))
                .ForMember(b => b.ArticleSummary, b => b.MapFrom(c => c.Description))
                .ForMember(b => b.ArticleBodyComponents, b => b.MapFrom(c => c.Body))
                .ForMember(b => b.LargeWideAspectImage, b => b.MapFrom(c => c.Images.GetWideFormatImageOrDefault()))
                .ForMember(b => b.CodeComponents, b => b.MapFrom(a => GetNonFilteredCodeComponents(a.CodeComponents)))
                .ForMember(b => b.Author, b => b.MapFrom(c => c.ByLine))
                .ForMember(b => b.ReadMoreLinks, b => b.MapFrom(c => c.ReadMoreLinks))
                .ForMember(b => b.ExternalLinks, b => b.MapFrom(c => c.ExternalLinks))
                .ForMember(b => b.EmbeddedMediaLink, b => b.MapFrom(c => c.MediaLinks.GetEmbeddedMediaLinkOrDefault()))
                .ForMember(b => b.PublishTime, b => b.MapFrom(c => DateTime.SpecifyKind(c.PublishTime, DateTimeKind.Utc)))
                .ForMember(b => b.ModifiedTime, b => b.MapFrom(c => DateTime.SpecifyKind(c.LastModifiedTime, DateTimeKind.Utc)))
                .ForMember(b => b.CommentaryModuleTemplateID, b => b.MapFrom(c => GetCommentaryModuleTemplateId(c.CodeComponents)))
                .ForMember(b => b.CommentaryModuleThreadID, b => b.MapFrom(c => GetCommentaryModuleThreadId(c.CodeComponents)))
                .ForMember(b => b.FacebookConfiguration, b => b.MapFrom(c => new FacebookConfiguration{ FacebookPageId = "FACEBOOK_PAGE_ID", FacebookPageUsername = "FACEBOOK_PAGE_USERNAME" }))
                .ForMember(b => b.ReviewPath, b => b.MapFrom(c => c.Path));
            
            //ByLine
            Mapper.CreateMap<ByLine, Author>()
                .ForMember(b => b.Email, b => b.MapFrom(c => c.Email))
                .ForMember(b => b.AuthoringType, b => b.MapFrom(c => c.GuidingText ?? "Skrevet af:"))
                .ForMember(b => b.Name, b => b.MapFrom(c => c.Name));

            //Agent
            Mapper.CreateMap<Agent, ArticleList>()
                .ForMember(a => a.Headline, a => a.MapFrom(m => m.Headline))
                .ForMember(a => a.Items, a => a.MapFrom(m => m.Postings));

            //AgentPosting
            Mapper.CreateMap<AgentPosting, ArticleListItem>()
                .ForMember(b => b.Headline, b => b.MapFrom(c => c.Title))
                .ForMember(b => b.PostingGuid, b => b.MapFrom(c => c.PostingGuid ?? string.Empty))
                .ForMember(b => b.Published, b => b.MapFrom(c => c.PublishTime))
                .ForMember(b => b.Url, b => b.MapFrom(c => c.Url))
                .ForMember(b => b.ReviewPath, b => b.MapFrom(c => c.Url))
                .ForMember(b => b.Priority, b => b.MapFrom(c => c.Priority))
                .ForMember(b => b.TeaserText, b => b.MapFrom(c => c.TeaserText))
                .ForMember(b => b.WideAspectImage, b => b.MapFrom(c => c.Images.GetWideFormatImageOrDefault()))
                .ForMember(b => b.MediaLinks, b => b.MapFrom(c => c.MediaLinks));

            //Image
            Mapper.CreateMap<Image, ImageInfo>()
                .ForMember(b => b.AltText, b => b.MapFrom(c => c.AltTexts != null ? String.Join(" ",c.AltTexts) : string.Empty))
                .ForMember(b => b.Height, b => b.MapFrom(c => c.Height))
                .ForMember(b => b.Width, b => b.MapFrom(c => c.Width))
                .ForMember(b => b.ImageText, b => b.MapFrom(c => c.ImageText))
                .ForMember(b => b.CopyrightNotice, b => b.MapFrom(c => c.Copyright))
                .ForMember(b => b.Photographer, b => b.MapFrom(c => c.Photographer))
                .ForMember(b => b.ImageUrl, b => b.MapFrom(c => c.ImageUrl));

            //ArticleImageInfo
            Mapper.CreateMap<Image, ArticleImageInfo>()
                .ForMember(b => b.AltText, b => b.MapFrom(c => c.AltTexts != null ? String.Join(" ", c.AltTexts) : string.Empty))
                .ForMember(b => b.Height, b => b.MapFrom(c => c.Height))
                .ForMember(b => b.Width, b => b.MapFrom(c => c.Width))
                .ForMember(b => b.ImageText, b => b.MapFrom(c => c.ImageText))
                .ForMember(b => b.CopyrightNotice, b => b.MapFrom(c => c.Copyright))
                .ForMember(b => b.Photographer, b => b.MapFrom(c => c.Photographer))
                .ForMember(b => b.ImageUrl, b => b.MapFrom(c => c.ImageUrl));

            //MediaLink
            Mapper.CreateMap<EVVIVANRedesign.Contracts.MediaLink, EVVEVAN.Web.UI.Model.MediaLink>()
                .ForMember(b => b.IsEmbedded, b => b.MapFrom(c => c.IsEmbedded))
                .ForMember(b => b.MediaType, b => b.MapFrom(c => c.MediaType))
                .ForMember(b => b.ProductionNumber, b => b.MapFrom(c => c.ProductionNumber))
                .ForMember(b => b.Image, b => b.MapFrom(c => c.ImageInformation))
                .ForMember(b => b.Url, b => b.MapFrom(c => c.ResourceUri));

            //ExtendedMediaLink
            Mapper.CreateMap<ExtendedMediaLink, EVVEVAN.Web.UI.Model.MediaLink>()
                .ForMember(b => b.Title, b => b.MapFrom(c => c.Title))
                .ForMember(b => b.ShowTitle, b => b.MapFrom(c => c.ShowTitle))
                .ForMember(b => b.Url, b => b.MapFrom(c => c.ResourceUri))
                .InheritMappingFromDestinationBaseType<ExtendedMediaLink, EVVEVAN.Web.UI.Model.MediaLink>();

            //ExtendedBodyPlayerContent
            Mapper.CreateMap<ExtendedBodyPlayerContent, EmbeddedPlayer>()
                .ForMember(b => b.ChartId, b => b.MapFrom(c => c.ChartId))
                .ForMember(b => b.VoteCount, b => b.MapFrom(c => c.VoteCount))
                .ForMember(b => b.ShowVote, b => b.MapFrom(c => c.ShowVote))
                .ForMember(b => b.ChartDate, b => b.MapFrom(c => c.ChartDate))
                .ForMember(b => b.MediaLinks, b => b.MapFrom(c => c.MediaLinks));

            //ReadMoreLink
            Mapper.CreateMap<ReadMoreLink, Link>()
                .ForMember(b => b.LinkText, b => b.MapFrom(c => string.IsNullOrEmpty(c.LinkText) ? c.DisplayName : c.LinkText))
                .ForMember(b => b.AltText, b => b.MapFrom(c => c.AltText))
                .ForMember(b => b.Url, b => b.MapFrom(c => c.Path));

            //MediaImage
            Mapper.CreateMap<MediaImage, EVVEVAN.Web.UI.Model.MediaLinkImage>()
                .ForMember(b => b.AlternateText, b => b.MapFrom(c => c.AlternateText))
                .ForMember(b => b.Uri, b => b.MapFrom(c => c.Uri));

            //BodyElement
            Mapper.CreateMap<BodyElement, ArticleComponentBase>()
                .Include<ParagraphElement, Paragraph>()
                .Include<BodyPlayerContent, EmbeddedPlayer>()
                .Include<BulletPoints, BulletPointList>()
                .Include<OrderedBulletPoints, OrderedBulletPointList>()
                .Include<FactboxElement, FactBox>()
                .Include<PictureElement, ArticleImageInfo>()
                .Include<QuoteElement, Quote>()
                .Include<LinkElement, ArticleLinkInfo>()
                .Include<SlideshowElement, SlideShow>()
                .Include<HeaderElement, Header>();

            //ParagraphElement
            Mapper.CreateMap<ParagraphElement, Paragraph>()
                .ForMember(a => a.Content, a => a.MapFrom(m => m.Text));

            //BodyPlayerContent
            Mapper.CreateMap<BodyPlayerContent, EmbeddedPlayer>()
                .ForMember(b => b.MediaLinks, b => b.MapFrom(c => c.MediaLinks))
                .Include<ExtendedBodyPlayerContent, EmbeddedPlayer>();

            // Module for point bullets
            Mapper.CreateMap<BulletPoints, BulletPointList>()
                .ForMember(a => a.Points, a => a.MapFrom(m => m.Items));

            // Module for ordered bullets
            Mapper.CreateMap<OrderedBulletPoints, OrderedBulletPointList>()
                .ForMember(a => a.Points, a => a.MapFrom(m => m.Items));

            // Module for factbox.
            Mapper.CreateMap<FactboxElement, FactBox>()
                .ForMember(a => a.Header, a => a.MapFrom(m => m.Header))
                .ForMember(a => a.Picture, a => a.MapFrom(m => m.FactBoxPicture))
                .ForMember(a => a.ContentElements, a => a.MapFrom(m => m.Text));

            // Module for images.
            Mapper.CreateMap<PictureElement, ArticleImageInfo>()
                .ForMember(b => b.AltText, b => b.MapFrom(c => c.AltText))
                .ForMember(b => b.CopyrightNotice, b => b.MapFrom(c => string.IsNullOrEmpty(c.Copyright) ? string.Empty : c.Copyright ))
                .ForMember(b => b.ImageText, b => b.MapFrom(c => c.Description))
                .ForMember(b => b.ImageUrl, b => b.MapFrom(c => c.Uri));

            //Module for quote
            Mapper.CreateMap<QuoteElement, Quote>()
                .ForMember(b => b.Author, b => b.MapFrom(c => c.Author))
                .ForMember(b => b.Text, b => b.MapFrom(c => c.Text));

            //Module for link
            Mapper.CreateMap<LinkElement, ArticleLinkInfo>()
                .ForMember(b => b.LinkText, b => b.MapFrom(c => System.Web.HttpUtility.UrlDecode(c.Text)))
                .ForMember(b => b.Trumpet, b => b.MapFrom(c => System.Web.HttpUtility.UrlDecode(c.Trumpet)))
                .ForMember(b => b.Url, b => b.MapFrom(c => c.Uri));

            //Module for slideshow
            Mapper.CreateMap<SlideshowElement, SlideShow>()
                .ForMember(b => b.AuthorName, b => b.MapFrom(c => c.ByLine))
                .ForMember(b => b.AuthorEmail, b => b.MapFrom(c => c.ByLineEmail))
                .ForMember(b => b.AuthoringType, b => b.MapFrom(c => c.ByLineGuidingText))
                .ForMember(b => b.Content, b => b.MapFrom(c => c.Content))
                .ForMember(b => b.Headline, b => b.MapFrom(c => c.Header))
                .ForMember(b => b.Teaser, b => b.MapFrom(c => c.TeaserText))
                .ForMember(b => b.Images, b => b.MapFrom(c => c.Slides));

            //Module for header

            Mapper.CreateMap<HeaderElement, Header>()
                .ForMember(a => a.Headline, a => a.MapFrom(m => m.Headline));

            //CodeComponents
            Mapper.CreateMap<CodeComponent, EVVEVAN.Web.UI.Model.ArticleComponents.CodeComponent>()
                .ForMember(b => b.CodeContent, b => b.MapFrom(c => c.CodeComponentContent))
                .ForMember(b => b.Position, b => b.MapFrom(c => c.Position));

            // Module for editorial staff
            Mapper.CreateMap<Person, EditorialStaffEntity>()
                .ForMember(b => b.Name, b => b.MapFrom(c => c.Name))
                .ForMember(b => b.Email, b => b.MapFrom(c => c.Email))
                .ForMember(b => b.Role, b => b.MapFrom(c => c.Role))
                .ForMember(b => b.ImageUrl, b => b.MapFrom(c => c.Image));

            // Module for listing multiple teasers
            Mapper.CreateMap<FocusElement, FocusBox>()
                .ForMember(a => a.Header, a => a.MapFrom(m => m.Header))
                .ForMember(a => a.Items, a => a.MapFrom(m => m.FocusItems));
            
            // Focus box items reuse the ArticleListItem view model also used for agent listings.
            // Unlike the AgentPosting map, this map sets no ReviewPath, Priority or MediaLinks. A
            // null PostingGuid is mapped to an empty string, and the wide image comes from
            // GetWideFormatImageOrDefault on the item's images.
            Mapper.CreateMap<FocusItem, ArticleListItem>()
                .ForMember(b => b.Headline, b => b.MapFrom(c => c.Title))
                .ForMember(b => b.PostingGuid, b => b.MapFrom(c => c.PostingGuid ?? string.Empty))
                .ForMember(b => b.Published, b => b.MapFrom(c => c.PublishTime))
                .ForMember(b => b.Url, b => b.MapFrom(c => c.Url))
                .ForMember(b => b.TeaserText, b => b.MapFrom(c => c.TeaserText))
                .ForMember(b => b.WideAspectImage, b => b.MapFrom(c => c.Images.GetWideFormatImageOrDefault()));
        }

    }
}
