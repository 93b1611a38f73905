using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// An object which can be thrown.
    /// </summary>
    public interface IThrownObject
    {
        /// <summary>
        /// Apply a force and torque to the rigidbody associated with the target object.
        /// </summary>
        /// <param name="originator">The GameObject that instantiated the target object.</param>
        /// <param name="force">The amount of force to apply.</param>
        /// <param name="torque">The amount of torque to apply.</param>
        void ApplyThrowForce(GameObject originator, Vector3 force, Vector3 torque);
    }
}
