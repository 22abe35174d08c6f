/*
 * The texts the tool shows and logs, with English defaults. BaseConfig gives one shared instance
 * through Current.
 */
using Sunny.UI;

namespace Obsalin
{
    public class TranslationTexts : BaseConfig<TranslationTexts>
    {
        /// <summary>
        /// The tests match these exact default texts in the session's log, so changing a default
        /// changes what they must find.
        /// </summary>
        public string NoResultStop { get; set; } = "No result found: the process stops.";
        public string ReachedLimitList { get; set; } = "Reached the end of the list.";
        public string ReachedLimitScroll { get; set; } = "Reached the scroll limit.";
        public string ReachedLimitTarget { get; set; } = "Reached the target limit.";
        public string Data { get; set; } = "data";
        public string GoToPage { get; set; } = "Go to page";
        public string LinkNextPageNotFound { get; set; } = "The link to the next page was not found.";
        public string ReadyToStart { get; set; } = "Ready to start.";
        public string SessionNotCompleted { get; set; } = "The last õðéçêçÆéåíõ session was not completed. Continue it?";
        public string Stop { get; set; } = "Stop";
        public string Start { get; set; } = "Start";
    }
}
