/*
 * Supplies AutoMapper with the source value for single destination members of postings, images,
 * media links, player content and redesign article elements such as paragraphs, lists, factboxes,
 * pictures, quotes, links, slideshows and headers. Each private static method receives the
 * configuration for one destination member and calls MapFrom with a lambda over the source object.
 * The lambda is evaluated each time a map runs, not when the method is called, and no state is
 * shared between methods. Most rules copy one property, while a few replace nulls, filter entries,
 * pick a fallback or URL-decode text. Nested values such as media links, media images, factbox
 * pictures and slides have their own rule methods here for their source types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using AutoMapper;

using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.WCMS.Web.UIBindings.Model;

using EVVIVANRedesign.Contracts;

using RedesignHeaderElement = EVVIVANRedesign.Contracts.HeaderElement;
using RedesignSlideshowElement = EVVIVANRedesign.Contracts.SlideshowElement;
using RedesignLinkElement = EVVIVANRedesign.Contracts.LinkElement;
using RedesignQuoteElement = EVVIVANRedesign.Contracts.QuoteElement;
using RedesignPictureElement = EVVIVANRedesign.Contracts.PictureElement;
using RedesignFactboxElement = EVVIVANRedesign.Contracts.FactboxElement;
using RedesignOrderedBulletPoints = EVVIVANRedesign.Contracts.OrderedBulletPoints;
using RedesignBulletPoints = EVVIVANRedesign.Contracts.BulletPoints;
using RedesignBodyPlayerContent = EVVIVANRedesign.Contracts.BodyPlayerContent;
using RedesignParagraphElement = EVVIVANRedesign.Contracts.ParagraphElement;
using RedesignMediaImage = EVVIVANRedesign.Contracts.MediaImage;
using RedesignReadMoreLink = EVVIVANRedesign.Contracts.ReadMoreLink;

namespace EVVEVAN.WCMS.Web.UIBindings.App_Start {
	public static partial class AutoMapperInit {
		/// <summary>
		/// The Where filter is deferred, so entries are checked when AutoMapper enumerates the
		/// result; for example MediaLinks [a, null, b] yields [a, b], and a null list yields an
		/// empty list rather than null.
		/// </summary>
		private static void MapPostingMediaLinks(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			//Media links can be null
			memberconfiguration.MapFrom<IEnumerable<MediaLink>>(c => c.MediaLinks == null ? new List<MediaLink>() : c.MediaLinks.Where(a => a != null));
		}

		/// <summary>
		/// Get the wide image from images.
		/// </summary>
		private static void MapPostingWideAspectImage(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			// Which image counts as wide, and what is returned when none qualifies, is decided by
			// GetWideFormatImageOrDefault, not here; Images is passed to it unchanged, null
			// included.
			memberconfiguration.MapFrom<Image>(c => c.Images.GetWideFormatImageOrDefault());
		}

		/// <summary>
		/// The teaser text is copied as is, with no null or empty handling.
		/// </summary>
		private static void MapPostingTeaserText(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.TeaserText);
		}

		/// <summary>
		/// Priority is an int on both sides, so the value is copied directly and can never be null.
		/// </summary>
		private static void MapPostingPriority(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Priority);
		}

		/// <summary>
		/// Same source as MapPostingUrl; two destination members both receive the posting Url.
		/// </summary>
		private static void MapPostingReviewPath(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			// This rule and MapPostingUrl must read the same property so that both destinations
			// stay equal; changing one without the other makes them diverge.
			memberconfiguration.MapFrom<string>(c => c.Url);
		}

		private static void MapPostingUrl(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Url);
		}

		/// <summary>
		/// The nullable type is kept, so a posting without a publish time maps to null rather than
		/// to DateTime.MinValue.
		/// </summary>
		private static void MapPostingPublished(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<DateTime?>(c => c.PublishTime);
		}

		/// <summary>
		/// Only null is replaced; an empty or whitespace GUID string passes through unchanged.
		/// </summary>
		private static void MapPostingGuid(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			//Will stop AutoMapper from failing with exception due to null
			memberconfiguration.MapFrom<string>(c => c.PostingGuid ?? string.Empty);
		}

		/// <summary>
		/// The destination headline comes from the posting Title, not from a headline property on
		/// the source.
		/// </summary>
		private static void MapPostingHeadline(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Title);
		}

		private static void MapImageUrl(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ImageUrl);
		}

		private static void MapImagePhotographer(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Photographer);
		}

		private static void MapImageCopyrightNotice(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Copyright);
		}

		private static void MapImageText(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ImageText);
		}

		/// <summary>
		/// Width and Height are ints copied without range checks, so a zero or negative size
		/// reaches the destination as is.
		/// </summary>
		private static void MapImageWidth(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Width);
		}

		private static void MapImageHeight(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Height);
		}

		/// <summary>
		/// A null AltTexts gives an empty string; otherwise ["red", "car"] becomes "red car", an
		/// empty collection gives an empty string, and null entries count as empty, so ["a", null,
		/// "b"] gives "a  b" with two spaces.
		/// </summary>
		private static void MapImageAltText(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.AltTexts == null ? string.Empty : string.Join(" ", c.AltTexts));
		}

		private static void MapArticleImageUrl(IMemberConfigurationExpression<Image> memberconfiguration) {
			// Same fields as MapImageUrl to MapImageHeight, for a second image destination; keep both sets
			// in step when changing one.
			memberconfiguration.MapFrom<string>(c => c.ImageUrl);
		}

		private static void MapArticleImagePhotographer(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Photographer);
		}

		private static void MapArticleImageCopyrightNotice(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Copyright);
		}

		private static void MapArticleImageText(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ImageText);
		}

		/// <summary>
		/// Width and height for the second image destination are copied unchanged, just like
		/// MapImageWidth and MapImageHeight.
		/// </summary>
		private static void MapArticleImageWidth(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Width);
		}

		private static void MapArticleImageHeight(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Height);
		}

		private static void MapArticleImageAltText(IMemberConfigurationExpression<Image> memberconfiguration) {
			// Same rule as MapImageAltText: null AltTexts becomes an empty string, otherwise the entries
			// are joined with single spaces.
			memberconfiguration.MapFrom<string>(c => c.AltTexts == null ? string.Empty : string.Join(" ", c.AltTexts));
		}

		/// <summary>
		/// The destination Url is taken from ResourceUri; MapExtendedMediaLinkUrl repeats the same
		/// rule for ExtendedMediaLink.
		/// </summary>
		private static void MapMediaLinkUrl(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ResourceUri);
		}

		private static void MapMediaLinkImage(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			// A missing media image is replaced by a new empty RedesignMediaImage, so the
			// destination always receives an object and the image-level maps (MapMediaImageUri, MapMediaImageAlternateText)
			// have a source to read from.
			memberconfiguration.MapFrom<RedesignMediaImage>(c => c.ImageInformation ?? new RedesignMediaImage());
		}

		/// <summary>
		/// Production number and media type are copied as strings without checks, so null values
		/// stay null.
		/// </summary>
		private static void MapMediaLinkProductionNumber(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ProductionNumber);
		}

		private static void MapMediaLinkMediaType(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.MediaType);
		}

		/// <summary>
		/// IsEmbedded is a bool on both sides and maps directly.
		/// </summary>
		private static void MapMediaLinkIsEmbedded(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<bool>(c => c.IsEmbedded);
		}

		private static void MapExtendedMediaLinkUrl(IMemberConfigurationExpression<ExtendedMediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ResourceUri);
		}

		/// <summary>
		/// ShowTitle and Title are mapped separately, so a title is still copied when ShowTitle is
		/// false.
		/// </summary>
		private static void MapExtendedMediaLinkShowTitle(IMemberConfigurationExpression<ExtendedMediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<bool>(c => c.ShowTitle);
		}

		private static void MapExtendedMediaLinkTitle(IMemberConfigurationExpression<ExtendedMediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Title);
		}

		private static void MapExtendedPlayerMediaLinks(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			// Unlike the posting mapping in MapPostingMediaLinks, this list is not null-checked or filtered,
			// so a null list or null entries reach the destination as they are.
			memberconfiguration.MapFrom<List<MediaLink>>(c => c.MediaLinks);
		}

		/// <summary>
		/// ChartDate is a non-nullable DateTime, so an unset source date arrives as
		/// DateTime.MinValue rather than null.
		/// </summary>
		private static void MapExtendedPlayerChartDate(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<DateTime>(c => c.ChartDate);
		}

		private static void MapExtendedPlayerShowVote(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<bool>(c => c.ShowVote);
		}

		/// <summary>
		/// The vote count is copied whether or not ShowVote is set.
		/// </summary>
		private static void MapExtendedPlayerVoteCount(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.VoteCount);
		}

		private static void MapExtendedPlayerChartId(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ChartId);
		}

		/// <summary>
		/// The destination Url comes from the link's Path property.
		/// </summary>
		private static void MapReadMoreLinkUrl(IMemberConfigurationExpression<RedesignReadMoreLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Path);
		}

		private static void MapReadMoreLinkAltText(IMemberConfigurationExpression<RedesignReadMoreLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.AltText);
		}

		/// <summary>
		/// LinkText is used unless it is null or empty, in which case DisplayName is used; for
		/// example LinkText "" with DisplayName "Sports" gives "Sports", while LinkText "  " is
		/// kept because whitespace is not empty, and a null DisplayName can still produce null.
		/// </summary>
		private static void MapReadMoreLinkText(IMemberConfigurationExpression<RedesignReadMoreLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => string.IsNullOrEmpty(c.LinkText) ? c.DisplayName : c.LinkText);
		}

		/// <summary>
		/// These two rules read the RedesignMediaImage that MapMediaLinkImage supplies; for a
		/// replacement empty image both values are that object's defaults.
		/// </summary>
		private static void MapMediaImageUri(IMemberConfigurationExpression<RedesignMediaImage> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Uri);
		}

		private static void MapMediaImageAlternateText(IMemberConfigurationExpression<RedesignMediaImage> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.AlternateText);
		}

		private static void MapParagraphContent(IMemberConfigurationExpression<RedesignParagraphElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Text);
		}

		/// <summary>
		/// Like MapExtendedPlayerMediaLinks, the list is passed without a null check or filtering.
		/// </summary>
		private static void MapPlayerMediaLinks(IMemberConfigurationExpression<RedesignBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<List<MediaLink>>(c => c.MediaLinks);
		}

		/// <summary>
		/// Ordered and unordered bullet points both map their Items list unchanged, and item order
		/// is kept.
		/// </summary>
		private static void MapBulletPoints(IMemberConfigurationExpression<RedesignBulletPoints> memberconfiguration) {
			memberconfiguration.MapFrom<List<string>>(c => c.Items);
		}

		private static void MapOrderedBulletPoints(IMemberConfigurationExpression<RedesignOrderedBulletPoints> memberconfiguration) {
			memberconfiguration.MapFrom<List<string>>(c => c.Items);
		}

		/// <summary>
		/// The factbox Text property holds a list of IMappedRedesignObject, not a string, and it
		/// becomes the destination's content elements.
		/// </summary>
		private static void MapFactboxContentElements(IMemberConfigurationExpression<RedesignFactboxElement> memberconfiguration) {
			memberconfiguration.MapFrom<List<IMappedRedesignObject>>(c => c.Text);
		}

		private static void MapFactboxPicture(IMemberConfigurationExpression<RedesignFactboxElement> memberconfiguration) {
			// The factbox picture is not null-checked; it maps through the RedesignPictureElement
			// rules (MapPictureImageUrl to MapPictureAltText).
			memberconfiguration.MapFrom<RedesignPictureElement>(c => c.FactBoxPicture);
		}

		private static void MapFactboxHeader(IMemberConfigurationExpression<RedesignFactboxElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Header);
		}

		/// <summary>
		/// The picture Uri becomes the image URL and the Description becomes the image text.
		/// </summary>
		private static void MapPictureImageUrl(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Uri);
		}

		private static void MapPictureImageText(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Description);
		}

		private static void MapPictureCopyrightNotice(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => string.IsNullOrEmpty(c.Copyright) ? string.Empty : c.Copyright);
		}

		private static void MapPictureAltText(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.AltText);
		}

		/// <summary>
		/// Quote text and author are copied as is.
		/// </summary>
		private static void MapQuoteText(IMemberConfigurationExpression<RedesignQuoteElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Text);
		}

		private static void MapQuoteAuthor(IMemberConfigurationExpression<RedesignQuoteElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Author);
		}

		/// <summary>
		/// The Uri is copied unchanged and is not decoded.
		/// </summary>
		private static void MapLinkUrl(IMemberConfigurationExpression<RedesignLinkElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Uri);
		}

		/// <summary>
		/// The trumpet is URL-decoded, so "Breaking+news%21" becomes "Breaking news!"; a null
		/// trumpet comes back as null.
		/// </summary>
		private static void MapLinkTrumpet(IMemberConfigurationExpression<RedesignLinkElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => HttpUtility.UrlDecode(c.Trumpet));
		}

		private static void MapLinkText(IMemberConfigurationExpression<RedesignLinkElement> memberconfiguration) {
			// Link text is URL-decoded for the same reason as the trumpet; the Uri in MapLinkUrl is
			// passed through without decoding.
			memberconfiguration.MapFrom<string>(c => HttpUtility.UrlDecode(c.Text));
		}

		/// <summary>
		/// Slides is a list of Image, so each slide is mapped by the Image rules in this class.
		/// </summary>
		private static void MapSlideshowImages(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<List<Image>>(c => c.Slides);
		}

		private static void MapSlideshowTeaser(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.TeaserText);
		}

		private static void MapSlideshowHeadline(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Header);
		}

		/// <summary>
		/// Teaser, headline and content are copied without null handling.
		/// </summary>
		private static void MapSlideshowContent(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Content);
		}

		/// <summary>
		/// The byline guiding text is what fills the destination authoring type.
		/// </summary>
		private static void MapSlideshowAuthoringType(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ByLineGuidingText);
		}

		/// <summary>
		/// The byline email and the byline name are mapped separately, and neither one falls back
		/// to the other.
		/// </summary>
		private static void MapSlideshowAuthorEmail(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ByLineEmail);
		}

		private static void MapSlideshowAuthorName(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ByLine);
		}

		/// <summary>
		/// The header element's Headline is copied unchanged.
		/// </summary>
		private static void MapHeaderHeadline(IMemberConfigurationExpression<RedesignHeaderElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Headline);
		}
	}
}
