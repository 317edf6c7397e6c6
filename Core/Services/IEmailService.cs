namespace Core.Services
{
    public interface IEmailService
    {
        bool CanSendEmail { get; }

        void SendEmail(IEmailMessage email);

        void SendEmail(string to, string subject, string message);
    }
}
