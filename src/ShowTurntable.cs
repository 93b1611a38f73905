/*
 * Spins its object 0.5 degrees per frame about its local Y axis, so the speed follows the frame
 * rate: about 15 degrees per second at 30 fps.
 */
using UnityEngine;

public class ShowTurntable : MonoBehaviour
{
	void LateUpdate ()
	{
		transform.Rotate (new Vector3 (0f, .5f, 0f));
	}
}
