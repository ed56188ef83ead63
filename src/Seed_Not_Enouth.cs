/*
 * Fills the seed-shortage panel from the seed id, price and video count stored on `DialogControl`.
 * The work runs once, on the first `Update` after each time the panel is enabled. A negative video
 * count blanks the count text. If setting the seed icon throws, both seed panels are closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Seed_Not_Enouth : MonoBehaviour
{
    /// <summary>
    /// Set on every enable and cleared after one fill, so reopening the panel refreshes it while
    /// later frames do nothing.
    /// </summary>
    private bool isShowDialogSuccess;
    public Text videoBuySeedPriceTv;
    public Text videoBuySeedNumTv;
    public GameObject seedNoSprite;
    void OnEnable()
    {
        isShowDialogSuccess = true;
    }

    void Update()
    {
        if (isShowDialogSuccess)
        {
            videoBuySeedPriceTv.text = GameObject.Find("dialog").GetComponent<DialogControl>().SeedBuyPrice + "";
            // The count text may be left unassigned. The price and the icon are still filled.
            if (videoBuySeedNumTv != null)
            {
                if (GameObject.Find("dialog").GetComponent<DialogControl>().SeedVideoNum >= 0)
                {
                    videoBuySeedNumTv.text = "每天晚上0点重置视频次数(剩余" + GameObject.Find("dialog").GetComponent<DialogControl>().SeedVideoNum + "次)";
                }
                else
                {
                    videoBuySeedNumTv.text = "";
                }
            }

            try
            {
                seedNoSprite.GetComponent<WareItem>().setSeedType(GameObject.Find("dialog").GetComponent<DialogControl>().SeedId);
            }
            catch (System.Exception e)
            {
                Debug.Log("种子不足弹窗Error" + e.Message);
                GameObject.Find("dialog").GetComponent<DialogControl>().closeSeedNotEnough();
            }

            // Cleared even after a failed icon setup, so the panel is not filled again until it is
            // re-enabled.
            isShowDialogSuccess = false;
        }

    }
}
