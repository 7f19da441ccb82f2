/*
 * Reveals a string one character at a time in a UI Text. At the end, it shows and animates the
 * DialogueHandling next button and switches off the typing sound. ShowText stops any reveal in
 * progress before it starts a new one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class TypeWriterEffect : MonoBehaviour
{

    public string fullText;
    public float delay = 0.1f;
    private string currentText = string.Empty;

    public Text Text;
    IEnumerator coroutine;

    public void ShowText(string text, Text TextObj)
    {
        Text = TextObj;
        coroutine =ShowTextFunc();
        StopAllCoroutines();
        currentText = string.Empty;
        fullText = text;
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().enabled = true;
        }
        StartCoroutine(coroutine);
    }
    IEnumerator ShowTextFunc()
    {
        int i;
        // Using <= includes the full string, and each step waits delay, so n characters take
        // (n+1)*delay; for example, 10 characters at 0.1 take about 1.1 seconds.
        for (i = 0; i <= fullText.Length; i++)
        {
            currentText = fullText.Substring(0, i);
            Text.text = currentText;

            yield return new WaitForSeconds(delay);
        }
        if(i >= fullText.Length)
        {
            if (GetComponent<DialogueHandling>())
            {
                GetComponent<DialogueHandling>().NextButtonObj.SetActive(true);

                GetComponent<DialogueHandling>().NextButtonObj.GetComponent<Animation>().Play("NextOn");
            }
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().enabled = false;
            }
        }
    }
}
