using Opsive.ThirdPersonController;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// An item which has magazine slots can be reloaded using the Reload Ability.
    /// </summary>
    public interface IReloadableItem
    {
        /// <summary>
        /// Returns the name of the input which reloads the weapon.
        /// </summary>
        /// <returns>The name of the input which reloads the weapon. Can return null.</returns>
        string GetReloadInputName();

        /// <summary>
        /// Start a reload.
        /// </summary>
        /// <returns>Returns success if the reload started.</returns>
        bool TryStartReload();

        /// <summary>
        /// Is the item reloading?
        /// </summary>
        /// <returns>True if the item is reloading.</returns>
        bool IsReloading();

        /// <summary>
        /// Stop the reload if it can be stopped.
        /// </summary>
        void TryStopReload();
    }
}
