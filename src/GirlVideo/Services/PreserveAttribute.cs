using System;

namespace GirlVideo.RefitInternalGenerated
{
    /// <summary>
    /// Marks the Refit client that is reached only through reflection, so that it is kept.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    sealed class PreserveAttribute : Attribute
    {
    }
}
