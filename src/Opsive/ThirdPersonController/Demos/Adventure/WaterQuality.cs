using UnityEngine;

namespace Opsive.ThirdPersonController.Demos.Adventure
{
    /// <summary>
    /// The water quality determines how many surface waves are visible.
    /// </summary>
    public enum WaterQuality
    {
        High = 2,       // The surface waves can be seen in the distance and close up.
        Medium = 1,     // The surface waves can be seen close. The distance waves can reflect a little bit.
        Low = 0,        // The surface waves are not rendered. The distance waves will also reflect more.
    }
}
