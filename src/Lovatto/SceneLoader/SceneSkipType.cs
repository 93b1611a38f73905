using UnityEngine;

namespace Lovatto.SceneLoader
{
    /// <summary>
    /// Button waits for input. Instant skips, InstantComplete hides, and AnyKey waits for any key.
    /// </summary>
    public enum SceneSkipType
    {
        Button, // need button
        Instant, // just skip
        InstantComplete, // just hide
        AnyKey, // press any key to start
    }
}
