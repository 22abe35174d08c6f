/*
 * One row of the form's log grid: a time and a message, both as text, plus a type.
 */
namespace Obsalin
{
    public class Log
    {
        public string Time { get; set; }
        public string Message { get; set; }
        public string Type { get; set; }

        public Log(string time, string message, string type)
        {
            Time = time;
            Message = message;
            Type = type;
        }
    }
}
