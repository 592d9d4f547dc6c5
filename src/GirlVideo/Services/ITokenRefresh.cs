/*
 * Callback contract receiving a new token string through OnRefresh.
 */
namespace GirlVideo.Services
{
    public interface ITokenRefresh
    {
        void OnRefresh(string token);
    }
}
