namespace Core.Services
{
    public interface IAppUrlService
    {
        bool CanOpenUrl(string url);

        void OpenUrl(string url);
    }
}
