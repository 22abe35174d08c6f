namespace Obsalin
{
    /// <summary>One result: its target's data and the phone found on the target's page.</summary>
    public class Lead : LeadTarget
    {
        public string Phone { get; set; }

        public Lead(string extId, string name, string url, string toolCode, string keyword, string phone)
            : base(extId, name, url, toolCode, keyword)
        {
            Phone = phone;
        }
    }
}
