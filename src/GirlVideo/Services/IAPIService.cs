/*
 * Refit interface with two parameterless GET calls, for recent and random videos, both returning
 * ResourcesResponse with fixed query strings and a JSON content-type header.
 */
using GirlVideo.Models;
using Refit;
using System;
using System.Threading.Tasks;

namespace GirlVideo.Services
{
    [Headers("Content-Type: application/json; charset=utf-8")]
    public interface IAPIService
    {
        [Get("/images/recent.json?type=video&preview_size=L")]
        Task<ResourcesResponse> GetRecentResources();

        [Get("/images/random_video.json?type=video")]
        Task<ResourcesResponse> GetRandomResources();
    }
}
