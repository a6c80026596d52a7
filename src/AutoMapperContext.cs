/*
 * Holds an optional process-wide callback for exceptions caught while configuring maps;
 * HandleMappingException does nothing when no callback is set.
 */
using System;

namespace EVVEVAN.WCMS.Web.UIBindings {
    public static class AutoMapperContext {

        public static Action<Exception> MappingExceptionThrown;

        internal static void HandleMappingException(Exception thrownException) {
            if(MappingExceptionThrown != null) {
                MappingExceptionThrown(thrownException);
            }
        }
    }
}
