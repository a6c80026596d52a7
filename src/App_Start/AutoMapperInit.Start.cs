/*
 * Registers AutoMapper maps from content contracts to view models at startup. Start first points
 * the mapping error hook at MapperErrorHandler, so a member configuration that throws inside
 * TryMap is reported there and the rest of each chain still registers. The commentary map reads a
 * posting id and thread index out of the component's markup with one shared pattern, which is used
 * in a member condition and again in an after-map step. Start must run before any mapping that
 * relies on these maps.
 */
using AutoMapper;
using EVVEVAN.WCMS.Web.UIBindings.MappingAttributes;
using System;
using EVVEVAN.WCMS.Web.UIBindings.Util;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using System.Text.RegularExpressions;
using EVVEVAN.WCMS.Web.UIBindings.Model;

// ReSharper disable once CheckNamespace
namespace EVVEVAN.WCMS.Web.UIBindings.App_Start {
    public static partial class AutoMapperInit {
        /// <summary>
        /// Group 1 is the digit run after a slash that follows 'Thread'; group 2 is the next digit
        /// run after any non-digits, and may be empty.
        /// </summary>
        private static string CommentaryModuleRegex = @"/Commentary.+Thread.+/(\d+)\D*(\d*)";

        public static void Start() {
            // Set before the CreateMap calls below so that configuration errors caught by TryMap
            // already reach the handler.
            AutoMapperContext.MappingExceptionThrown = MapperErrorHandler.OnMappingException;

            Mapper.CreateMap<EVVIVANRedesign.Contracts.CodeComponent, CodeWrapperModuleViewModel>()
                .TryMap(c => c.Position, b => b.MapFrom(c => c.Position))
                .TryMap(c => c.Html, b => b.MapFrom(c => c.CodeComponentContent));

            Mapper.CreateMap<EVVIVANRedesign.Contracts.Person, AboutMenuItemView>()
                .TryMap(c => c.Image, b => b.MapFrom(c => c.Image))
                .TryMap(c => c.Name, b => b.MapFrom(c => c.Name))
                .TryMap(c => c.Role, b => b.MapFrom(c => c.Role))
                .TryMap(c => c.Email, b => b.MapFrom(c => c.Email));

            Mapper.CreateMap<EVVIVANRedesign.Contracts.FocusElement, FocusElementViewModel>()
                .TryMap(c => c.FocusItems, b => b.MapFrom(c => c.FocusItems))
                .TryMap(c => c.Header, b => b.MapFrom(c => c.Header));

            Mapper.CreateMap<EVVIVANRedesign.Contracts.FocusItem, FocusItemViewModel>()
                .TryMap(c => c.Image, b => b.MapFrom(c => c.Images.GetWideFormatImageOrDefault()))
                .TryMap(c => c.TeaserText, b => b.MapFrom(c => c.TeaserText))
                .TryMap(c => c.Url, b => b.MapFrom(c => c.Url))
                .TryMap(c => c.PublishTime, b => b.MapFrom(c => c.PublishTime))
                .TryMap(c => c.PostingGuid, b => b.MapFrom(c => c.PostingGuid ?? string.Empty))
                .TryMap(c => c.Title, b => b.MapFrom(c => c.Title));
            
            // State is copied only when the content matches the pattern; the three ignored members
            // are filled in by AfterMap instead.
            Mapper.CreateMap<EVVIVANRedesign.Contracts.CodeComponent, CommentaryModuleViewModel>()
                .TryMap(c => c.Position, o => o.MapFrom(c => c.Position))
                .TryMap(c => c.State, o => o.Condition(ShouldShowCommentaryModule))
                .TryMap(c => c.ThreadIdx, o => o.Ignore())
                .TryMap(c => c.PostingId, o => o.Ignore())
                .TryMap(c => c.CommentaryThreadHtml, o => o.Ignore())
                .AfterMap((c, b) => {
                    Regex regex = new Regex(CommentaryModuleRegex);
                    // Line breaks are stripped first because '.' does not match a newline, so the
                    // pattern can span markup split across lines. Example:
                    // '/CommentaryModule/Thread/x/42?idx=1' gives PostingId 42 and ThreadIdx 1, so
                    // the content becomes CommentaryThreadHtml and '_plus' is appended to State.
                    Match m = regex.Match(c.CodeComponentContent.Replace("\r\n", string.Empty).Replace("\n", string.Empty));
                    if (m.Success) {
                        // Content with no second number (an empty group 2) gets thread index 0.
                        b.ThreadIdx = m.Groups[2].Value == string.Empty ? 0 : Convert.ToInt32(m.Groups[2].Value);
                        // A digit run too large for an int makes Convert.ToInt32 throw while
                        // mapping, outside the reach of TryMap.
                        b.PostingId = Convert.ToInt32(m.Groups[1].Value);
                        b.CommentaryThreadHtml = b.ThreadIdx == 1 ? c.CodeComponentContent : string.Empty;
                        b.State += b.ThreadIdx == 1 ? "_plus" : string.Empty;
                    }
                });

            CreateArticleMaps();
        }

        private static bool ShouldShowCommentaryModule(EVVIVANRedesign.Contracts.CodeComponent codeComponent) {
            return new Regex(CommentaryModuleRegex).IsMatch(codeComponent.CodeComponentContent);
        }
    }
}
