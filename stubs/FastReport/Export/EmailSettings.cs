// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
namespace FastReport.Export.Email
{
    /// <summary>
    /// The account PreviewControl.SendEmail sends from. Host may carry a port ("host:port").
    /// </summary>
    public class EmailSettings
    {
        public EmailSettings()
        {
            Address = string.Empty;
            Host = string.Empty;
            MessageTemplate = string.Empty;
            Name = string.Empty;
            Password = string.Empty;
            UserName = string.Empty;
        }

        public string Address { get; set; }

        public string Host { get; set; }

        public string MessageTemplate { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public string UserName { get; set; }
    }
}
