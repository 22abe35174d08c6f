public static class Module1
{
    /// <summary>Returns the text unchanged: nothing is decoded.</summary>
    public static string SERT(string text, int key) => text;
}
