namespace Core.Services
{
    public interface IPushService
    {
        void Init(string key, string secret);

        void Register(string alias);

        void Unregister();
    }
}
