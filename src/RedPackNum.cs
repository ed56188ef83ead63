/*
 * Shows the title bar's bottom red packet count with a unit suffix, reading it from TitleControl
 * on enable and again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedPackNum : MonoBehaviour
{
    public Text textNumTv;

    private void OnEnable()
    {
        textNumTv.text = GameObject.Find("TitleView").GetComponent<TitleControl>().getBottomRedPackNum + "次";
    }

    // Update is called once per frame
    void Update()
    {
        textNumTv.text = GameObject.Find("TitleView").GetComponent<TitleControl>().getBottomRedPackNum + "次";
    }

}
