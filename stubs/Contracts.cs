// Stand-in for the CMS's contract assembly (EVVIVANRedesign.Contracts): plain classes with the members the library reads.
using System;
using System.Collections.Generic;

namespace EVVIVANRedesign.Contracts
{
    public interface IMappedRedesignObject
    {
    }

    public class ArticleWrapper
    {
        public string PostingGuid { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public string TemplateName { get; set; }
        public bool IsEditMode { get; set; }
        public DateTime PublishTime { get; set; }
        public DateTime LastModifiedTime { get; set; }
        public ByLine ByLine { get; set; }
        public List<Dictionary<string, string>> MetaTags { get; set; } = new List<Dictionary<string, string>>();
        public List<CodeComponent> CodeComponents { get; set; } = new List<CodeComponent>();
        public List<Person> NewsroomOnDutyStaff { get; set; }
        public List<BodyElement> Body { get; set; }
        public List<Image> Images { get; set; }
        public List<ReadMoreLink> ReadMoreLinks { get; set; }
        public List<ReadMoreLink> ExternalLinks { get; set; }
        public List<MediaLink> MediaLinks { get; set; }
        public List<Agent> Agents { get; set; }
    }

    public class Image
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public List<string> AltTexts { get; set; }
        public string ImageText { get; set; }
        public string Copyright { get; set; }
        public string Photographer { get; set; }
        public string ImageUrl { get; set; }
    }

    public class MediaLink
    {
        public bool IsEmbedded { get; set; }
        public string MediaType { get; set; }
        public string ProductionNumber { get; set; }
        public string ResourceUri { get; set; }
        public MediaImage ImageInformation { get; set; }
    }

    public class MediaImage
    {
        public string Uri { get; set; }
        public string AlternateText { get; set; }
    }

    public class Agent
    {
        public string Name { get; set; }
        public string Headline { get; set; }
        public string PriorityListGuid { get; set; }
        public List<AgentPosting> Postings { get; set; } = new List<AgentPosting>();
    }

    public class AgentPosting
    {
        public string Title { get; set; }
        public string PostingGuid { get; set; }
        public DateTime? PublishTime { get; set; }
        public string Url { get; set; }
        public int Priority { get; set; }
        public string TeaserText { get; set; }
        public List<Image> Images { get; set; }
        public List<MediaLink> MediaLinks { get; set; }
    }

    public class ByLine
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string GuidingText { get; set; }
    }

    public class ReadMoreLink
    {
        public string LinkText { get; set; }
        public string DisplayName { get; set; }
        public string AltText { get; set; }
        public string Path { get; set; }
    }

    public class CodeComponent
    {
        public string CodeComponentContent { get; set; }
        public int Position { get; set; }
    }

    public class Person
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Role { get; set; }
        public string Image { get; set; }
    }

    public class FocusElement
    {
        public string Header { get; set; }
        public List<FocusItem> FocusItems { get; set; }
    }

    public class FocusItem
    {
        public string Title { get; set; }
        public string PostingGuid { get; set; }
        public DateTime? PublishTime { get; set; }
        public string Url { get; set; }
        public string TeaserText { get; set; }
        public List<Image> Images { get; set; }
    }

    public class BodyElement : IMappedRedesignObject
    {
    }

    public class ParagraphElement : BodyElement
    {
        public string Text { get; set; }
    }

    public class BodyPlayerContent : BodyElement
    {
        public List<MediaLink> MediaLinks { get; set; }
    }

    public class BulletPoints : BodyElement
    {
        public List<string> Items { get; set; }
    }

    public class OrderedBulletPoints : BodyElement
    {
        public List<string> Items { get; set; }
    }

    public class FactboxElement : BodyElement
    {
        public string Header { get; set; }
        public PictureElement FactBoxPicture { get; set; }
        public List<IMappedRedesignObject> Text { get; set; }
    }

    public class PictureElement : BodyElement
    {
        public string Uri { get; set; }
        public string Description { get; set; }
        public string Copyright { get; set; }
        public string AltText { get; set; }
    }

    public class QuoteElement : BodyElement
    {
        public string Text { get; set; }
        public string Author { get; set; }
    }

    public class LinkElement : BodyElement
    {
        public string Uri { get; set; }
        public string Text { get; set; }
        public string Trumpet { get; set; }
    }

    public class SlideshowElement : BodyElement
    {
        public string Header { get; set; }
        public string Content { get; set; }
        public string TeaserText { get; set; }
        public string ByLine { get; set; }
        public string ByLineEmail { get; set; }
        public string ByLineGuidingText { get; set; }
        public List<Image> Slides { get; set; }
    }

    public class HeaderElement : BodyElement
    {
        public string Headline { get; set; }
    }
}
