using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The house, on its door: noise raises the residents' attention, and full attention loses the
/// level unless the gas bomb has put them to sleep. With the item taken, the door wins it.
/// </summary>
public class HouseGame : LevelGame {
    public Transform houseDoor;
    public AudioClip stuffSound;
    public bool taked;

    [Header("Attention")]
    // The attention each kind of noise adds, out of 100.
    public int[] noiseLevels = { 34 };
    public int attention;
    public Text attentionText;
    private bool sleeping;

    public void IncreaseAttention(int noise) {
        attention = Math.Min(100, attention + noiseLevels[noise]);
        attentionText.text = "%" + attention;
        if (attention >= 100 && !sleeping) {
            EndGame(false);
        }
    }

    public void Gassed() {
        AfterProgress("Gas_Done");
    }

    void Gas_Done() {
        sleeping = true;
    }

    void OnTriggerEnter(Collider other) {
        if (taked && other.GetComponent<PlayerSystem>()) {
            EndGame(true);
        }
    }
}
