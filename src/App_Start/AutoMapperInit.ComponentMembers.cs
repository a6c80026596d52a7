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
		/// Null MediaLinks becomes an empty list and null entries inside the list are dropped, so
		/// the destination collection never holds a null item.
		/// </summary>
		private static void Mapper47(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			//Media links can be null
			memberconfiguration.MapFrom<IEnumerable<MediaLink>>(c => c.MediaLinks == null ? (IEnumerable<MediaLink>)new List<MediaLink>() : c.MediaLinks.Where(a => a != null));
		}

		/// <summary>
		/// Get the wide image from images.
		/// </summary>
		private static void Mapper48(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			// Only the wide-format image is taken from the image set; which image that is and what
			// comes back when none fits is decided by GetWideFormatImageOrDefault.
			memberconfiguration.MapFrom<Image>(c => c.Images.GetWideFormatImageOrDefault());
		}

		private static void Mapper49(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.TeaserText);
		}

		private static void Mapper50(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Priority);
		}

		/// <summary>
		/// Same source as Mapper51; two destination members both receive the posting Url.
		/// </summary>
		private static void Mapper51(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Url);
		}

		private static void Mapper52(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Url);
		}

		private static void Mapper53(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<DateTime?>(c => c.PublishTime);
		}

		/// <summary>
		/// A null PostingGuid maps to an empty string instead.
		/// </summary>
		private static void Mapper54(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			//Will stop AutoMapper from failing with exception due to null
			memberconfiguration.MapFrom<string>(c => c.PostingGuid ?? string.Empty);
		}

		private static void Mapper55(IMemberConfigurationExpression<AgentPosting> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Title);
		}

		private static void Mapper56(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ImageUrl);
		}

		private static void Mapper57(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Photographer);
		}

		private static void Mapper58(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Copyright);
		}

		private static void Mapper59(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ImageText);
		}

		private static void Mapper60(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Width);
		}

		private static void Mapper61(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Height);
		}

		private static void Mapper62(IMemberConfigurationExpression<Image> memberconfiguration) {
			// A null AltTexts maps to an empty string rather than null; otherwise entries are
			// joined with single spaces, so ["red car", "street"] becomes "red car street". An
			// empty list also yields an empty string.
			memberconfiguration.MapFrom<string>(c => c.AltTexts == null ? string.Empty : string.Join(" ", c.AltTexts));
		}

		/// <summary>
		/// Passed through unchanged, unlike the decoded trumpet and text of the same element.
		/// </summary>
		private static void Mapper63(IMemberConfigurationExpression<Image> memberconfiguration) {
			// Same fields as Mapper56 to Mapper61, for a second image destination; keep both sets
			// in step when changing one.
			memberconfiguration.MapFrom<string>(c => c.ImageUrl);
		}

		private static void Mapper64(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Photographer);
		}

		private static void Mapper65(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Copyright);
		}

		private static void Mapper66(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ImageText);
		}

		private static void Mapper67(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Width);
		}

		private static void Mapper68(IMemberConfigurationExpression<Image> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.Height);
		}

		private static void Mapper69(IMemberConfigurationExpression<Image> memberconfiguration) {
			// Same rule as Mapper62: null AltTexts becomes an empty string, otherwise the entries
			// are joined with single spaces.
			memberconfiguration.MapFrom<string>(c => c.AltTexts == null ? string.Empty : string.Join(" ", c.AltTexts));
		}

		private static void Mapper70(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ResourceUri);
		}

		private static void Mapper71(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			// A missing media image is replaced by a new empty RedesignMediaImage, so the
			// destination always receives an object and the image-level maps (Mapper86, Mapper87)
			// have a source to read from.
			memberconfiguration.MapFrom<RedesignMediaImage>(c => c.ImageInformation ?? new RedesignMediaImage());
		}

		private static void Mapper72(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ProductionNumber);
		}

		private static void Mapper73(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.MediaType);
		}

		private static void Mapper74(IMemberConfigurationExpression<MediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<bool>(c => c.IsEmbedded);
		}

		private static void Mapper75(IMemberConfigurationExpression<ExtendedMediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ResourceUri);
		}

		private static void Mapper76(IMemberConfigurationExpression<ExtendedMediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<bool>(c => c.ShowTitle);
		}

		private static void Mapper77(IMemberConfigurationExpression<ExtendedMediaLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Title);
		}

		private static void Mapper78(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			// Unlike the posting mapping in Mapper47, this list is not null-checked or filtered,
			// so a null list or null entries reach the destination as they are.
			memberconfiguration.MapFrom<List<MediaLink>>(c => c.MediaLinks);
		}

		private static void Mapper79(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<DateTime>(c => c.ChartDate);
		}

		private static void Mapper80(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<bool>(c => c.ShowVote);
		}

		private static void Mapper81(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<int>(c => c.VoteCount);
		}

		private static void Mapper82(IMemberConfigurationExpression<ExtendedBodyPlayerContent> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ChartId);
		}

		private static void Mapper83(IMemberConfigurationExpression<RedesignReadMoreLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Path);
		}

		private static void Mapper84(IMemberConfigurationExpression<RedesignReadMoreLink> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.AltText);
		}

		private static void Mapper85(IMemberConfigurationExpression<RedesignReadMoreLink> memberconfiguration) {
			// LinkText wins when it has content; a null or empty LinkText falls back to
			// DisplayName, which may itself be null.
			memberconfiguration.MapFrom<string>(c => string.IsNullOrEmpty(c.LinkText) ? c.DisplayName : c.LinkText);
		}

		private static void Mapper86(IMemberConfigurationExpression<RedesignMediaImage> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Uri);
		}

		private static void Mapper87(IMemberConfigurationExpression<RedesignMediaImage> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.AlternateText);
		}

		private static void Mapper88(IMemberConfigurationExpression<RedesignParagraphElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Text);
		}

		private static void Mapper89(IMemberConfigurationExpression<RedesignBodyPlayerContent> memberconfiguration) {
			// No null handling here either; the list and its entries are passed as they come.
			memberconfiguration.MapFrom<List<MediaLink>>(c => c.MediaLinks);
		}

		private static void Mapper90(IMemberConfigurationExpression<RedesignBulletPoints> memberconfiguration) {
			memberconfiguration.MapFrom<List<string>>(c => c.Items);
		}

		private static void Mapper91(IMemberConfigurationExpression<RedesignOrderedBulletPoints> memberconfiguration) {
			memberconfiguration.MapFrom<List<string>>(c => c.Items);
		}

		private static void Mapper92(IMemberConfigurationExpression<RedesignFactboxElement> memberconfiguration) {
			// Factbox text is a list of already-mapped redesign objects, not a plain string.
			memberconfiguration.MapFrom<List<IMappedRedesignObject>>(c => c.Text);
		}

		private static void Mapper93(IMemberConfigurationExpression<RedesignFactboxElement> memberconfiguration) {
			// The factbox picture is not null-checked; it maps through the RedesignPictureElement
			// rules (Mapper95 to Mapper98).
			memberconfiguration.MapFrom<RedesignPictureElement>(c => c.FactBoxPicture);
		}

		private static void Mapper94(IMemberConfigurationExpression<RedesignFactboxElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Header);
		}

		private static void Mapper95(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Uri);
		}

		private static void Mapper96(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Description);
		}

		private static void Mapper97(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => string.IsNullOrEmpty(c.Copyright) ? string.Empty : c.Copyright);
		}

		private static void Mapper98(IMemberConfigurationExpression<RedesignPictureElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.AltText);
		}

		private static void Mapper99(IMemberConfigurationExpression<RedesignQuoteElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Text);
		}

		private static void Mapper100(IMemberConfigurationExpression<RedesignQuoteElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Author);
		}

		private static void Mapper101(IMemberConfigurationExpression<RedesignLinkElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Uri);
		}

		private static void Mapper102(IMemberConfigurationExpression<RedesignLinkElement> memberconfiguration) {
			// Trumpet arrives URL-encoded and is decoded here, so "%C3%A6" or "+" in the source
			// show as the character or a space on the page.
			memberconfiguration.MapFrom<string>(c => HttpUtility.UrlDecode(c.Trumpet));
		}

		private static void Mapper103(IMemberConfigurationExpression<RedesignLinkElement> memberconfiguration) {
			// Link text is URL-decoded for the same reason as the trumpet; the Uri in Mapper101 is
			// passed through without decoding.
			memberconfiguration.MapFrom<string>(c => HttpUtility.UrlDecode(c.Text));
		}

		private static void Mapper104(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			// Slides are mapped as Image objects, so each one goes through the image rules,
			// including the alt-text join.
			memberconfiguration.MapFrom<List<Image>>(c => c.Slides);
		}

		private static void Mapper105(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.TeaserText);
		}

		private static void Mapper106(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Header);
		}

		private static void Mapper107(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Content);
		}

		private static void Mapper108(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ByLineGuidingText);
		}

		private static void Mapper109(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ByLineEmail);
		}

		private static void Mapper110(IMemberConfigurationExpression<RedesignSlideshowElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.ByLine);
		}

		private static void Mapper111(IMemberConfigurationExpression<RedesignHeaderElement> memberconfiguration) {
			memberconfiguration.MapFrom<string>(c => c.Headline);
		}
	}
}
