/*
 * Shows a minutes label, slides this object to a fixed local point, then destroys it. startMove
 * sets the text and calls MoveToScore. MoveToScore turns off any Animator so it cannot override
 * the position, and stops an unfinished move before starting a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Clock_Fly : MonoBehaviour
{
    public Text timeTv;

    private IEnumerator MoveAnimtion;

    public void startMove(int time)
    {
        // For time 5 the label reads "-5" followed by the minutes unit in white.
        timeTv.text = "-" + time + "<color=#FFFFFF>分钟</color>";
        MoveToScore(0, 0.7f, 1f);
    }

    public void MoveToScore(float X, float Y, float fillTime)
    {
        //把动画状态置为false
        Animator scoreAm = GetComponent<Animator>();
        if (scoreAm != null)
            scoreAm.enabled = false;

        if (MoveAnimtion != null)
        {
            StopCoroutine(MoveAnimtion);
        }

        MoveAnimtion = Move(X, Y, fillTime);
        StartCoroutine(MoveAnimtion);
    }

    IEnumerator Move(float newx, float newy, float fillTime)
    {
        Vector3 startPos = transform.localPosition;
        Vector3 endPos = new Vector3(newx, newy, -20);
        for (float t = 0; t <= fillTime; t += Time.deltaTime)
        {
            // With fillTime 1, a frame at t = 0.5 puts the object halfway. The loop can end short
            // of 1, so the object is snapped to endPos after it.
            transform.localPosition = Vector3.Lerp(startPos, endPos, t / fillTime);
            yield return 0;
        }
        transform.localPosition = endPos;
        Destroy(transform.gameObject);
    }
}
