using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Defines an interactable target which can be triggered on an IInteractable object.
    /// </summary>
    public interface IInteractableTarget
    {
        /// <summary>
        /// Determines if the interaction target is ready for interaction.
        /// </summary>
        /// <returns>True if the interaction target is ready for interaction.</returns>
        bool IsInteractionReady();

        /// <summary>
        /// Triggered on the interactable target.
        /// </summary>
        void Interact();
    }
}
