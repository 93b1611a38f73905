/*
 * Shows popup messages in three styles. Big and mini boxes show a title and content over a shared
 * background, msgBg. A fade box shows content only and hides itself after a delay. Nothing here
 * deactivates the big box, the mini box or the background, so closing them is handled elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageSystem : MonoBehaviour
{
    [SerializeField]
    public GameObject miniMsgBox;
    [SerializeField]
    public GameObject bigMsgBox;
    [SerializeField]
    public GameObject msgBg;
    [SerializeField]
    public GameObject fadeMsgBox;
    [SerializeField]
    public Text miniMsgTitle;
    [SerializeField]
    public Text bigMsgTitle;
    [SerializeField]
    public Text miniMsgContent;
    [SerializeField]
    public Text bigMsgContent;
    [SerializeField]
    public Text fadeMsgContent;

    public void ShowBigMsg(string title, string content)
    {
        bigMsgTitle.text = title;
        bigMsgContent.text = content;
        // Big and mini messages turn on the same msgBg.
        msgBg.SetActive(true);
        bigMsgBox.SetActive(true);
    }

    public void ShowMiniMsg(string title, string content)
    {
        miniMsgTitle.text = title;
        miniMsgContent.text = content;
        msgBg.SetActive(true);
        miniMsgBox.SetActive(true);
    }

    public void ShowFadeMsg(string content)
    {
        fadeMsgBox.SetActive(true);
        fadeMsgContent.text = content;
        // A new message drops the hide that an earlier one queued and waits 3 scaled seconds of its
        // own. The timer stalls while timeScale is 0.
        CancelInvoke("HideFadeMsgBox");
        Invoke("HideFadeMsgBox", 3);
    }

    /// <summary>
    /// Reached only by name through Invoke and CancelInvoke, so renaming it means updating both
    /// strings in ShowFadeMsg.
    /// </summary>
    void HideFadeMsgBox()
    {
        fadeMsgBox.SetActive(false);
    }
}
