/*
 * Holds the dialogue's next button so the program and tests can reach it through GetComponent.
 */
using UnityEngine;

public class DialogueHandling : MonoBehaviour {

    public GameObject NextButtonObj;
}
