// Stand-in for the UI's view-model assembly (EVVEVAN.Web.UI.Model and its ArticleComponents and MediaLinks parts):
// plain classes with the members the library's maps write.
using System;
using System.Collections.Generic;
using EVVEVAN.Web.UI.Model.ArticleComponents;

namespace EVVEVAN.Web.UI.Model.MediaLinks
{
    public enum MediaType
    {
        Unknown,
        Audio,
        Video
    }
}

namespace EVVEVAN.Web.UI.Model
{
    public class ViewBase
    {
        public string PageTitle { get; set; }
        public string PostingGuid { get; set; }
        public string CanonicalLink { get; set; }
        public string EnableWebStats { get; set; }
        public bool IsFrontPage { get; set; }
        public bool IsEditMode { get; set; }
        public List<Dictionary<string, string>> MetaTags { get; set; }
        public List<EditorialStaffEntity> EditorialStaff { get; set; }
        public Article Article { get; set; }
    }

    public class ArticleBase
    {
        public string Title { get; set; }
        public string PostingGuid { get; set; }
    }

    public class Article : ArticleBase
    {
        public string ArticleSummary { get; set; }
        public string ReviewPath { get; set; }
        public DateTime PublishTime { get; set; }
        public DateTime ModifiedTime { get; set; }
        public int CommentaryModuleTemplateID { get; set; }
        public int CommentaryModuleThreadID { get; set; }
        public Author Author { get; set; }
        public ArticleImageInfo LargeWideAspectImage { get; set; }
        public MediaLink EmbeddedMediaLink { get; set; }
        public FacebookConfiguration FacebookConfiguration { get; set; }
        public List<ArticleComponentBase> ArticleBodyComponents { get; set; }
        public List<ArticleComponents.CodeComponent> CodeComponents { get; set; }
        public List<Link> ReadMoreLinks { get; set; }
        public List<Link> ExternalLinks { get; set; }
    }

    public class FacebookConfiguration
    {
        public string FacebookPageId { get; set; }
        public string FacebookPageUsername { get; set; }
        public bool IsActive { get; set; }
        public string PageUrl { get; set; }
    }

    public class Author
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string AuthoringType { get; set; }
    }

    public class ArticleList
    {
        public string Headline { get; set; }
        public List<ArticleListItem> Items { get; set; }
    }

    public class ArticleListItem
    {
        public string Headline { get; set; }
        public string PostingGuid { get; set; }
        public DateTime? Published { get; set; }
        public string Url { get; set; }
        public string ReviewPath { get; set; }
        public int Priority { get; set; }
        public string TeaserText { get; set; }
        public ImageInfo WideAspectImage { get; set; }
        public List<MediaLink> MediaLinks { get; set; }
    }

    public class ImageInfo : ArticleComponentBase
    {
        public string AltText { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public string ImageText { get; set; }
        public string CopyrightNotice { get; set; }
        public string Photographer { get; set; }
        public string ImageUrl { get; set; }
    }

    public class MediaLink
    {
        public bool IsEmbedded { get; set; }
        public MediaLinks.MediaType MediaType { get; set; }
        public string ProductionNumber { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public bool ShowTitle { get; set; }
        public MediaLinkImage Image { get; set; }
    }

    public class MediaLinkImage
    {
        public string Uri { get; set; }
        public string AlternateText { get; set; }
    }

    public class Link
    {
        public string LinkText { get; set; }
        public string AltText { get; set; }
        public string Url { get; set; }
    }

    public class EditorialStaffEntity
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Role { get; set; }
        public string ImageUrl { get; set; }
    }

    public class FocusBox
    {
        public string Header { get; set; }
        public List<ArticleListItem> Items { get; set; }
    }
}

namespace EVVEVAN.Web.UI.Model.ArticleComponents
{
    public class ArticleComponentBase
    {
    }

    public class Paragraph : ArticleComponentBase
    {
        public string Content { get; set; }
    }

    public class EmbeddedPlayer : ArticleComponentBase
    {
        public string ChartId { get; set; }
        public int VoteCount { get; set; }
        public bool ShowVote { get; set; }
        public DateTime ChartDate { get; set; }
        public List<MediaLink> MediaLinks { get; set; }
    }

    public class BulletPointList : ArticleComponentBase
    {
        public List<string> Points { get; set; }
    }

    public class OrderedBulletPointList : ArticleComponentBase
    {
        public List<string> Points { get; set; }
    }

    public class FactBox : ArticleComponentBase
    {
        public string Header { get; set; }
        public ArticleImageInfo Picture { get; set; }
        public List<ArticleComponentBase> ContentElements { get; set; }
    }

    public class ArticleImageInfo : ImageInfo
    {
    }

    public class Quote : ArticleComponentBase
    {
        public string Author { get; set; }
        public string Text { get; set; }
    }

    public class ArticleLinkInfo : ArticleComponentBase
    {
        public string LinkText { get; set; }
        public string Trumpet { get; set; }
        public string Url { get; set; }
    }

    public class SlideShow : ArticleComponentBase
    {
        public string Headline { get; set; }
        public string Teaser { get; set; }
        public string Content { get; set; }
        public string AuthorName { get; set; }
        public string AuthorEmail { get; set; }
        public string AuthoringType { get; set; }
        public List<ImageInfo> Images { get; set; }
    }

    public class Header : ArticleComponentBase
    {
        public string Headline { get; set; }
    }

    public class CodeComponent : ArticleComponentBase
    {
        public string CodeContent { get; set; }
        public int Position { get; set; }
    }
}
