using System;
using UnityEngine;

/// <summary>
/// Sits on the object tagged "toast" and shows each toast as a copy of its toast prefab.
/// </summary>
public class ToastManager : MonoBehaviour
{
    public GameObject toastItem;

    public void CreatToast(string text, Action callback = null)
    {
        GameObject toast = Instantiate(toastItem, transform.position, Quaternion.identity);
        toast.transform.SetParent(transform);
        // ToastHandler calls this back when the fade ends, so it must never be null.
        toast.GetComponent<ToastHandler>().InitToast(text, () =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }
}
