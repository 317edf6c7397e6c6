using System.Threading.Tasks;

namespace Core.Services
{
    public interface ICompressionService
    {
        Task<string> CompressImageAsync(string filePath, int quality, int desiredWidth, int desiredHeight);
    }
}
