/*
 * Abstracts a single parameterless Show call behind an interface.
 */
namespace GirlVideo.Services
{
    public interface IAdmobInterstitial
    {
        void Show();
    }
}
