/*
 * Shows one plot with Image components and matches land records by tag. updateLand picks land and
 * fruit sprites from Resources paths given by ResourcesUtil. It also keeps a single floating badge
 * and stores a click type, which onClickLanType forwards to FarmControl on Form_land.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NewLandControl : MonoBehaviour
{
    private int fruit_id;

    /// <summary>
    /// 解锁的土地图片
    /// </summary>
    public Image paiziImg;

    public Text unLockPriceTv;
    public Text unLockNameTv;
    public Text onClickViewTv;
    public GameObject floatCodeObj;

    /// <summary>
    /// Action for the next click, set by updateLand; -1 means none.
    /// </summary>
    private int clickType = -1;

    [SerializeField]
    public Image landType;
    [SerializeField]
    public Image fruitType;

    /// <summary>
    /// The single float_code instance under this plot, or null while the badge is hidden.
    /// </summary>
    private GameObject tempFloatCode;

    public void updateLand(LandEntity land){
        Debug.Log("2222222");
        // Every matching record redraws the plot fully, with no check against the previous status.
        // Fruit sprites take a zero-based index, so land id 1 loads fruit index 0.
        if (land.name == transform.tag) {
            fruit_id = land.id;
            Debug.Log(land.status + "name" + land.name);
            paiziImg.gameObject.SetActive(false);
            switch (land.status)
            {
                case 0://未解锁
                    setLandType(0);
                    setLandFruitType(land.id - 1, false);
                    setFloatCode(-2, 0);
                    clickType = -1;
                    break;
                case 1://空着
                    setLandType(1);
                    setLandFruitType(land.id - 1, false);
                    setFloatCode(0, land.id);
                    clickType = 2;
                    break;
                case 2://种植期间
                    setLandType(2);
                    setLandFruitType(land.id - 1, true);
                    setFloatCode(1, land.id);
                    clickType = 4;
                    break;
                case 3://收获
                    setLandType(2);
                    setLandFruitType(land.id - 1, true);
                    setFloatCode(2, land.id);
                    clickType = 3;
                    break;
                case 4://解锁
                    paiziImg.gameObject.SetActive(true);
                    setLandType(0);
                    setLandFruitType(land.id - 1, false);
                    // A locked plot removes the badge and shows the plaque with "解锁", the name and
                    // the unlock price.
                    setFloatCode(-2, 0);
                    unLockNameTv.text = "解锁" + land.name;
                    unLockPriceTv.text = land.unlockPrice + "";
                    clickType = 1;
                    break;
                default:
                    setLandType(0);
                    setLandFruitType(land.id - 1, false);
                    setFloatCode(-2, 0);
                    clickType = -1;
                    Debug.Log("default" + clickType);
                    break;
            }
            Debug.Log(transform.tag + "clickType" + clickType);
        }
    }

    #region 数据更新回调
    public void onClickLanType() {
      Debug.Log(fruit_id + "clickType" + clickType);
        // The click type resets to -1 after sending, so later clicks do nothing until the next
        // updateLand.
        if (clickType !=-1)
        {
            if (clickType == 4)
            {
                GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id,4);
            }
            else
            {
                GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id,clickType);
            }
            clickType = -1;
        }
    }
    #endregion

    #region 土地展示

    public void setLandType(int type) {
        Debug.Log(transform.tag + "设置土地" + type + "path" + ResourcesUtil.getRes().getLandRes(type));
        try
        {
            // A failure while loading or assigning the sprite is logged with the tag instead of
            // thrown.
            landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(type), typeof(Sprite)) as Sprite;
        }
        catch (Exception e)
        {
            Debug.Log(transform.tag + "设置土地Error" + e.Message);
        }

    }

    public void setLandFruitType(int type, bool isShow) {
        fruitType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getFruitRes(type), typeof(Sprite)) as Sprite;
        // The sprite is assigned either way, and isShow only chooses between a visible fruit and a
        // fully transparent one.
        if (isShow)
        {
            fruitType.color = new Color(1, 1, 1, 255);
        }
        else
        {
            fruitType.color = new Color(1, 1, 1, 0);
        }
    }

    public void setFloatCode(int type, int id){
        Debug.Log("setFloatCodeid" + id);
        if (type == -2)
        {
            if (tempFloatCode != null)
            {
                Destroy(tempFloatCode);
                tempFloatCode = null;
            }
            return;
        }
        // Type -2 destroys the badge. Any other type creates it once at the plot's position,
        // parented to the plot, and afterwards only updates its image from type and id.
        if (tempFloatCode == null)
        {
            tempFloatCode = Instantiate(floatCodeObj, transform.position, Quaternion.identity);
            tempFloatCode.transform.SetParent(transform);
        }
        tempFloatCode.GetComponent<float_code>().setFloatImage(type, id);
    }

    #endregion
}
