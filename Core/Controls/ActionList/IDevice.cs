namespace Core.Controls.ActionList
{
    public interface IDevice
    {
        bool IsSimulator();

        int GetStatusBarHeight();
    }
}
