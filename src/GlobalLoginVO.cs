namespace LanleVex
{
    /// <summary>
    /// The store that is signed in. A sign-in would fill these; sign-in is not rebuilt, so MainForm
    /// fills them from the settings at start.
    /// </summary>
    public static class GlobalLoginVO
    {
        public static string StoreSeqs = "";
        public static string StoreNames = "";
        public static int HeloFriendCounts = 0;
        /// <summary>
        /// Base URL of the shop's web service, ending in "/". Method names are appended to it.
        /// </summary>
        public static string urlStrs = "";
    }
}
