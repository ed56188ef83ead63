using System;
using UnityEngine;

public class ToastUtil
{
    /// <summary>
    /// Shows the text as a toast; callback, which may be null, runs when the toast ends.
    /// </summary>
    public static void showAsToast(string text, Action callback)
    {
        GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast(text, callback);
    }
}
