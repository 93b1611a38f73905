using Opsive.ThirdPersonController;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Indicates that the Flashlight item can be toggled.
    /// </summary>
    public interface IFlashlightUseable
    {
        /// <summary>
        /// Returns the name of the input which toggles the flashlight.
        /// </summary>
        /// <returns>The name of the input which toggles the flashlight. Can return null.</returns>
        string GetToggleFlashlightInputName();

        /// <summary>
        /// Turn the flashlight on/off.
        /// </summary>
        void ToggleFlashlight();

        /// <summary>
        /// Turn the flashlight on while aiming.
        /// </summary>
        /// <param name="activate">Should the flashlight be activated?</param>
        void ActivateFlashlightOnAim(bool activate);
    }

    /// <summary>
    /// Indicates that the LaserSight item can be toggled.
    /// </summary>
    public interface ILaserSightUseable
    {
        /// <summary>
        /// Returns the name of the input which toggles the laser sight.
        /// </summary>
        /// <returns>The name of the input which toggles the laser sight. Can return null.</returns>
        string GetToggleLaserSightInputName();

        /// <summary>
        /// Turn the laser sight on/off.
        /// </summary>
        void ToggleLaserSight();

        /// <summary>
        /// Turn the laser sight on while aiming.
        /// </summary>
        /// <param name="activate">Should the laser be activated?</param>
        void ActivateLaserSightOnAim(bool activate);
    }
}
