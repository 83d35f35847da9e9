namespace WorshipTime
{
    public static class StringExtensions
    {
        /// <summary>The text after the last occurrence of the separator, or the whole text without one.</summary>
        public static string AfterLast(this string text, string separator)
        {
            int index = text.LastIndexOf(separator);
            return index < 0 ? text : text.Substring(index + separator.Length);
        }

        /// <summary>The text before the last occurrence of the separator, or the whole text without one.</summary>
        public static string BeforeLast(this string text, string separator)
        {
            int index = text.LastIndexOf(separator);
            return index < 0 ? text : text.Substring(0, index);
        }
    }
}
