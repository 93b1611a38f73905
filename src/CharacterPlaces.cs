/*
 * Holds scene references to the mask, hair and brow attachment points.
 */
using UnityEngine;

public class CharacterPlaces : MonoBehaviour {
    public GameObject maskPlace;
    public GameObject hairPlace;
    public GameObject browPlace;
}
