/*
 * Steps a camera through preset dialogue viewpoints. Start schedules one FirstPosition call per
 * child of the first DialoguePositions entry. NextPosition jumps to the first child of the next
 * entry and cancels any pending FirstPosition calls.
 */
using UnityEngine;

public class CameraPositioningAccordingToDialogue : MonoBehaviour {

    public GameObject[] DialoguePositions;
    int counter, child;
    public GameObject CameraObj;
    // Use this for initialization
    void Start () {
        CameraObj.SetActive(true);
        for (int i = 0; i < DialoguePositions[0].transform.childCount; i++)
        {
            if (i > 0)
            {
                // Child 0 shows at once, and child i shows at i+1.3 seconds (2.3, 3.3, 4.3 …), so
                // the first view lasts 2.3 seconds and later ones 1 second.
                Invoke("FirstPosition",i+1.3f);
            }
            else
            {
                Invoke("FirstPosition",i );
            }
        }
        // The counter starts at 1, so the first NextPosition uses DialoguePositions[1].
        counter++;
    }
    public void FirstPosition()
    {
        // child moves on by one on each call, so the calls run through the children in
        // order.
        if (CameraObj)
        {
            CameraObj.transform.position = DialoguePositions[0].transform.GetChild(child).position;
            CameraObj.transform.eulerAngles = DialoguePositions[0].transform.GetChild(child).eulerAngles;
            child++;
        }
    }
    public void NextPosition()
    {
        if (CameraObj)
        {
            CameraObj.transform.position = DialoguePositions[counter].transform.GetChild(0).position;
            CameraObj.transform.eulerAngles = DialoguePositions[counter].transform.GetChild(0).eulerAngles;
            counter++;
            CancelInvoke("FirstPosition");
        }
    }
}
