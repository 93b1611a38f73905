using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// An item which receives hitbox collisions.
    /// </summary>
    public interface IHitboxItem
    {
        /// <summary>
        /// Call the Item HitboxCollision method.
        /// </summary>
        /// <param name="other">The object that the character collided with.</param>
        void HitboxCollision(Collision other);
    }
}
