/*
 * Saves a file to the gallery with a bool callback, plus a permission check and request.
 */
using System;
using System.Threading.Tasks;

namespace GirlVideo.Services
{
    public interface IGallery
    {
        void SaveToGallery(string filePath, string filename, Action<bool> completion);
        bool HasPermission();
        Task RequestPermission();
    }
}
