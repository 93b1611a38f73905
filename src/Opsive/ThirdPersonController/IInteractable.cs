using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// An object which the character can interact with.
    /// </summary>
    public interface IInteractable
    {
        /// <returns>The ID of the interactable object.</returns>
        int GetInteractableID();
        /// <returns>Returns true if the character can interact with the object.</returns>
        bool CanInteract();
        /// <returns>Does the interactable object need the target interactor position?</returns>
        bool RequiresTargetInteractorPosition();
        /// <returns>The rotation that the interactor should be in when interacting with the object.</returns>
        Quaternion GetTargetInteractorRotation();
        /// <param name="interactorTransform">The transform of the interactor.</param>
        /// <returns>The position that the interactor should be in when interacting with the object.</returns>
        Vector3 GetTargetInteractorPosition(Transform interactorTransform);
        /// <summary>
        /// Interact with the object.
        /// </summary>
        void Interact();
    }

}
