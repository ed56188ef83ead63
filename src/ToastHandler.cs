/*
 * Shows a toast text, then after one second fades the image and text out over one second using
 * DOTween. When the image fade completes, it calls the callback and destroys the toast object.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ToastHandler : MonoBehaviour
{
    public Image image;
    public Text text;
    public int moveY;

    public void InitToast(string str,Action callback)
    {
        text.text = str;
        FadeOut(callback);
    }

    public void FadeOut(Action callback)
    {
        image.DOFade(0,1).OnComplete(()=> {
            // callback must be non-null; it runs before the object is destroyed.
            callback();
            Destroy(gameObject);
        }).SetDelay(1);
        text.DOFade(0, 1).SetDelay(1);
    }

    public void Move(float speed,int targetPos)
    {
        
    }
}
