/*
 * Picks a preferred image or media link from a content item's collections, returning null when the
 * collection is null or nothing qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVVIVANRedesign.Contracts;

namespace EVVEVAN.WCMS.Web.UIBindings.Extensions {
    public static class ArticleWrapperExtensions {
        public static Image GetWideFormatImageOrDefault(this IEnumerable<Image> images) {
            if (images == null) return null;

            return images
                .Where(a => a.Height > 0 && a.Width > 0)
                .Where(a => Math.Abs(a.Width*1d/a.Height*1d - 16d/9d) < 0.1d)
                .OrderByDescending(a => a.Width*a.Height).FirstOrDefault();

        }

        public static MediaLink GetEmbeddedMediaLinkOrDefault(this IEnumerable<MediaLink> mediaLinkCollection) {
            if (mediaLinkCollection == null) return null;

            return mediaLinkCollection.FirstOrDefault(a => a.IsEmbedded);
        }
    }
}
