namespace Core.Services
{
    public interface IAppSettingsService
    {
        void Open();
    }
}
