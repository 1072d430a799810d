/*
 * Changes the case of a sibling UILabel's text whenever the component is enabled or gets
 * OnLocalize. Each trigger starts a coroutine that waits until the end of the frame. It then reads
 * the label's current text and writes back the lower, upper or title case form.
 */
using GameColorTheme;
using System;
using System.Collections;
using UnityEngine;

public class OnLocalizeChangeTextCase : MonoBehaviour
{
    public CaseTypes changeCaseTo;

    /// <summary>
    /// This calls GetComponent on every access, so DoReplace looks the label up twice.
    /// </summary>
    protected UILabel LocalizedLabel
    {
        get
        {
            return GetComponent<UILabel>();
        }
    }

    private void OnEnable()
    {
        StartCoroutine(WaitAndReplace());
    }

    private void OnLocalize(Localization loc)
    {
        StartCoroutine(WaitAndReplace());
    }

    private IEnumerator WaitAndReplace()
    {
        yield return new WaitForEndOfFrame();
        DoReplace();
        yield break;
    }

    protected virtual void DoReplace()
    {
        string text = LocalizedLabel.text;
        if (changeCaseTo == CaseTypes.Lower)
        {
            text = text.ToLower();
        }
        else if (changeCaseTo == CaseTypes.Upper)
        {
            text = text.ToUpper();
        }
        else if (changeCaseTo == CaseTypes.Title)
        {
            text = ToTitleCase(text);
        }
        LocalizedLabel.text = text;
    }

    /// <summary>
    /// Only the first character is uppercased and the rest is kept as is. For example "hello world"
    /// becomes "Hello world". An empty string is returned unchanged.
    /// </summary>
    private string ToTitleCase(string stringToConvert)
    {
        return (stringToConvert.Length <= 0) ? stringToConvert : (stringToConvert[0].ToString().ToUpper() + stringToConvert.Substring(1));
    }

    public enum CaseTypes
    {
        Lower,
        Upper,
        Title
    }
}
