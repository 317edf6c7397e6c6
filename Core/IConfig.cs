namespace Core
{
    public interface IConfig
    {
        string UrbanAirshipDevKey { get; }

        string UrbanAirshipDevSecret { get; }
    }
}
