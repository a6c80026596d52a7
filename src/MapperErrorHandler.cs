using System;
using System.Diagnostics;

namespace EVVEVAN.WCMS.Web.UIBindings {
    public static class MapperErrorHandler {

        /// <summary>
        /// Reports a mapping exception caught while the maps are configured.
        /// </summary>
        public static void OnMappingException(Exception exception) {
            Trace.TraceError(exception.ToString());
        }
    }
}
