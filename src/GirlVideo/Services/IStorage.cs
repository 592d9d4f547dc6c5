/*
 * Generic key-value storage that gets, saves and deletes values by string key.
 */
namespace GirlVideo.Services
{
    public interface IStorage
    {
        T Get<T>(string key);
        void Save<T>(string key, T value);
        void Delete<T>(string key);
    }
}
