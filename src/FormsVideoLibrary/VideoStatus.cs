/*
 * Enumerates three player states: not ready, playing and paused.
 */
namespace FormsVideoLibrary {
    public enum VideoStatus {

        NotReady,
        Playing,
        Paused

    }
}
