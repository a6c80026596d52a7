using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;

namespace EVVEVAN.WCMS.Web.UIBindings.Extensions
{
    public static class UrlHelperExtensions
    {
        private static string[] _cmsPathSegments;

        /// <summary>
        /// Static CTOR.
        /// Parser #WebCmsUrl selv til stier.
        /// </summary>
        static UrlHelperExtensions()
        {
            //Brugere af pakken har sat URL til CMS et sted.
            string url = ConfigurationManager.AppSettings["WebCmsUrl"];
            // This runs in the static constructor, so a missing setting surfaces as a
            // TypeInitializationException on the first use of any method here.
            if( string.IsNullOrEmpty(url) )
                throw new ConfigurationErrorsException("WebCmsUrl appSetting is not present (or is empty) in your web.config. Fix plx!");

            //Get'er deres stier og smider dem i statisk felt.
            Uri cmsUri = new Uri(url);
            // Only the path of WebCmsUrl is kept; scheme, host and port are dropped, so results
            // are root-relative.
            _cmsPathSegments = cmsUri.AbsolutePath.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        public static string ActionRemapped(this UrlHelper helper, string action, string controller)
        {
            return ActionRemapped(helper, action, controller, null);
        }

        /// <summary>
        /// Skeleton:
        /// %WebCmsUrl%/{path-segments-from-action-without-application-root}
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="action"></param>
        /// <param name="controller"></param>
        /// <param name="routeValues"></param>
        /// <returns></returns>
        public static string ActionRemapped(this UrlHelper helper, string action, string controller, object routeValues)
        {
            //Kalder den nu meget ubrugelige helper-UrlHelper til at getter en relativ sti tilbage vi kan jonglære med.
            string actionResult = helper.Action(action, controller, routeValues);

            //Get'er applikationens sti. Typisk `<ROOT>` eller noget subsided, for eksempel et kundenavn.
            string[] appRoot = helper.RequestContext.HttpContext.Request.ApplicationPath.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            //Fjerner app-root fra `actionResult`.
            List<string> newPathSegments = actionResult.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            // Each app-root segment is compared, ignoring case, with the current first segment and
            // removed only on a match, so only a leading app root is stripped.
            foreach (string appRootPathSegment in appRoot)
                if (string.Equals(appRootPathSegment, newPathSegments.First(), StringComparison.InvariantCultureIgnoreCase))
                    //VIGTIGT: Fjerner gammel path-segment.
                    newPathSegments.RemoveAt(0);

            //Mergejuller cms-path (til mcd-webui) med resten af stien fra den nye `actionResult` nu hvor applikations-root er fjernet.
            List<string> mergedPaths = _cmsPathSegments.ToList();
            mergedPaths.AddRange(newPathSegments);
            // The leading empty entry makes Join start with "/", giving "/cms/webui/Home/Index".
            mergedPaths.Insert(0, string.Empty);

            //Joiner de kombinerede stier til den endelige skeleton-url.
            return string.Join("/", mergedPaths);
        }
    }
}
