/// <summary>
/// Shared helpers as the push handler names them: Tools.WSTools and Tools.Language.
/// </summary>
public static class Tools
{
    /// <summary>
    /// Forwards to the global WSTools class; global:: is needed because inside Tools the name
    /// WSTools would resolve to this nested class itself.
    /// </summary>
    public static class WSTools
    {
        public static System.DateTime DateTimeSince1970AddMilliseconds(long milliseconds)
        {
            return global::WSTools.DateTimeSince1970AddMilliseconds(milliseconds);
        }

        public static string GetDateStr(long milliseconds, bool withTime)
        {
            return global::WSTools.GetDateStr(milliseconds, withTime);
        }
    }

    public static class Language
    {
        /// <summary>
        /// Passes args on as the same params array, so the global Language.Get sees the caller's
        /// format arguments unchanged.
        /// </summary>
        public static string Get(string key, params object[] args)
        {
            return global::Language.Get(key, args);
        }
    }
}
