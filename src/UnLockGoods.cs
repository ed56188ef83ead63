/*
 * On each enable, passes `DialogControl.UnLockLandId` to `UnLockShw.setSeedTypeData` and only logs
 * any exception.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnLockGoods : MonoBehaviour
{
    private void OnEnable()
    {
        try
        {
            GetComponent<UnLockShw>().setSeedTypeData(GameObject.Find("dialog").GetComponent<DialogControl>().UnLockLandId);
        }
        catch (System.Exception e)
        {
            Debug.Log("解锁地块弹窗Error" + e.Message);
        }
    }
}
