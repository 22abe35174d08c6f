namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>The text between start and end; an empty end means up to the end of the text.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            int startIndex = text.IndexOf(start);
            if (startIndex < 0)
                return "";
            startIndex += start.Length;
            if (end == "")
                return text.Substring(startIndex);
            int endIndex = text.IndexOf(end, startIndex);
            return endIndex < 0 ? "" : text.Substring(startIndex, endIndex - startIndex);
        }
    }
}
