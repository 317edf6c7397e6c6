using System.Collections.Generic;

namespace Core.Services
{
    public interface IEmailMessage
    {
        List<string> Recipients { get; }

        List<string> RecipientsCc { get; }

        List<string> RecipientsBcc { get; }

        string Subject { get; }

        string Message { get; }

        bool IsHtml { get; }
    }
}
