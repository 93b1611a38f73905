using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bank: a bomb object chooses the bomb route over the drill, a before-run point adds the med
/// door and a door to pass after the money.
/// </summary>
public class BankGame : LevelGame {
    [Header("Route")]
    public GameObject bombObject;
    public GameObject drillObject;
    public Transform medDoor;
    public Transform vaultPoint;
    public Animation vaultDoor;
    public Transform beforeRunPoint;
    public Transform runPoint;

    [Header("Groups")]
    public GameObject OutdoorGroup;
    public GameObject RunBlockerGroup;
    public GameObject tobeObjectGroup;
    public GameObject cameraGroup;
    public List<Animator> CivilGroup;
    public List<GameObject> deactivateList;
    // Run blockers still standing; the escape is refused until none is.
    public int blockerCount;

    [Header("Sounds")]
    public AudioClip ScreamSnd;
    public AudioClip SirenSnd;

    private List<string> takenMoney = new List<string>();

    // Counts pile n as taken; true once every pile in tobeObjectGroup is taken.
    public bool PickMoney(int n) {
        takenMoney.Add("MoneyPickup-" + n);
        for (int i = 0; i < tobeObjectGroup.transform.childCount; i++) {
            if (!takenMoney.Contains(tobeObjectGroup.transform.GetChild(i).name)) {
                return false;
            }
        }
        return true;
    }

    public void DeactivateList() {
        foreach (GameObject obj in deactivateList) {
            obj.SetActive(false);
        }
    }

    // The bank's cameras go down.
    public void Hacked() {
        cameraGroup.SetActive(false);
    }
}
