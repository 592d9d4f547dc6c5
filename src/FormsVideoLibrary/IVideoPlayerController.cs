/*
 * Contract exposing a player's readable and writable status and duration.
 */
using System;

namespace FormsVideoLibrary {


    public interface IVideoPlayerController {


        VideoStatus Status { get; set; }
        TimeSpan Duration { get; set; }

    }


}
