/*
 * Appends each given string to the end of the assigned Text's content.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class AppendCharacter : MonoBehaviour
{
    public Text text;
 
    public void AppendText(string textToAppend)
    {
        text.text += textToAppend;
    }
}
