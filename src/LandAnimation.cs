/*
 * Shows and hides a watering effect and a harvest effect on a land tile. Once active, the harvest
 * effect is filled with a fruit picture and a coin count.
 */
using UnityEngine;

public class LandAnimation : MonoBehaviour
{
    public GameObject showPlayWater;
    public GameObject showPlayGetGoods;

    public void showPlayWaterAnim()
    {
        if (!showPlayWater.activeSelf)
        {
            showPlayWater.SetActive(true);
        }
    }
    public void closePlayWaterAnim()
    {
        if (showPlayWater.activeSelf)
        {
            showPlayWater.SetActive(false);
        }
    }

    bool isGetGoodsSuccess;

    int tempFruitID;
    int tempCoinNum;
    private void Update()
    {
        // Retries every frame until the harvest object is active and the WareItem calls succeed. A
        // thrown exception leaves the flag set for the next frame.
        if (isGetGoodsSuccess)
        {
            try
            {
                if (showPlayGetGoods.activeSelf)
                {
                    showPlayGetGoods.GetComponent<WareItem>().setFruitType(tempFruitID);
                    showPlayGetGoods.GetComponent<WareItem>().setGoodsData(tempCoinNum);
                    isGetGoodsSuccess = false;
                }
                
            }
            catch (System.Exception)
            {}
        }
    }

    public void showPlayGetGoodsAnim(int fruitId, int coinNum)
    {
        tempFruitID = fruitId;
        tempCoinNum = coinNum;
        // The new values are always stored, but they are applied only if the effect was hidden. If
        // it is already showing, the flag stays as it was.
        if (!showPlayGetGoods.activeSelf)
        {
            showPlayGetGoods.SetActive(true);
            isGetGoodsSuccess = true;
        }
    }
    public void closePlayGetGoodsAnim()
    {
        if (showPlayGetGoods.activeSelf)
        {
            showPlayGetGoods.SetActive(false);
        }
    }
}
