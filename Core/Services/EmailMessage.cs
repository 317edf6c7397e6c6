using System.Collections.Generic;

namespace Core.Services
{
    public class EmailMessage : IEmailMessage
    {
        public EmailMessage(string to, string subject, string message)
        {
            Recipients = new List<string> { to };
            Subject = subject;
            Message = message;
        }

        public List<string> Recipients { get; }

        public List<string> RecipientsCc { get; } = new List<string>();

        public List<string> RecipientsBcc { get; } = new List<string>();

        public string Subject { get; }

        public string Message { get; }

        public bool IsHtml { get; set; }
    }
}
