/*
 * One order slot. It shows a seed sprite picked from an inspector-filled table, plus progress bars
 * for the owned count against the target. Awake builds the lookup and hides the slot. OrderControl
 * then calls setOrderItemShow and updateOrderItem for filled slots, or setOrderItemDissmiss for
 * empty ones. setOrderDialogListNum fills separate dialog fields with a name, a count and a single
 * bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Order_item : MonoBehaviour
{
    /// <summary>
    /// Inspector pair linking a seed type to its sprite; Awake copies these into ColorDic.
    /// </summary>
    [Serializable]
    public struct SeedSprite
    {
        public SeedType seedType;
        public Sprite seedsprite;
    }

    public enum SeedType
    {
        BAI_CAI = 0,
        FAN_QIE = 1,
        NAN_GUA = 2,
        LUO_BO = 3,
        YU_MI = 4,
        QIE_ZI = 5,
        XI_GUA = 6,
        PU_TAO = 7,
        CAO_MEI = 8,
    }

    public SeedSprite[] Sprites;
    public Dictionary<SeedType, Sprite> ColorDic;
    public SeedType Spriteflower;
    public SpriteRenderer spriteCompent;

    public Text orderNumTv;

    public Image orderProGreed;

    public Image orderProRed;

    public Image orderProGray;

    public Text orderNameDialogTv;

    public Text orderNumDialogTv;

    public Image orderProDialogGreed;

    void Awake()
    {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            // For a repeated seedType the first sprite listed wins; later duplicates are skipped.
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
        }
        // Slots start hidden until OrderControl supplies data.
        setOrderItemDissmiss();
    }


    void OnEnable()
    {
    }

    /// <summary>
    /// 更新订单
    /// </summary>
    /// <param name="order"></param>
    public void updateOrderItem(LandEntity order) 
    {
        // Ignores any entry whose name differs from this object's tag, so an entry meant for
        // another slot changes nothing here.
        if (order.name == transform.tag)
        {
            Debug.Log("OnEnable"+transform.tag);
            setSeedType(order.id);
            setOrderNum(order.ownNum, order.targetNum);
        }
    }

    public void setOrderItemDissmiss() 
    {
        // Alpha 0 hides the seed sprite while keeping it assigned; setOrderItemShow makes it
        // visible again.
        spriteCompent.color = new Color(1,1,1,0);
        orderNumTv.text = "";

        orderProGray.fillAmount = 0;
        orderProGreed.fillAmount = 0;
        orderProRed.fillAmount = 0;
    }


    public void setOrderItemShow()
    {
        spriteCompent.color = new Color(1, 1, 1, 255);
    }

    public void setSeedType(int id)
    {
        SeedType seedType;
        // Server ids 1 to 9 map in order to enum values 0 to 8, e.g. id 4 gives LUO_BO. Any other
        // id falls back to BAI_CAI.
        switch (id)
        {
            case 1:
                seedType = SeedType.BAI_CAI;
                break;
            case 2:
                seedType = SeedType.FAN_QIE;
                break;
            case 3:
                seedType = SeedType.NAN_GUA;
                break;
            case 4:
                seedType = SeedType.LUO_BO;
                break;
            case 5:
                seedType = SeedType.YU_MI;
                break;
            case 6:
                seedType = SeedType.QIE_ZI;
                break;
            case 7:
                seedType = SeedType.XI_GUA;
                break;
            case 8:
                seedType = SeedType.PU_TAO;
                break;
            case 9:
                seedType = SeedType.CAO_MEI;
                break;
            default:
                seedType = SeedType.BAI_CAI;
                break;
        }
        Spriteflower = seedType;
        // If no sprite was configured for that type, the previous sprite stays.
        if (ColorDic.ContainsKey(seedType))
            spriteCompent.sprite = ColorDic[seedType];

    }


    /// <summary>
    /// 设置订单数量
    /// </summary>
    /// <param name="ownNum"></param>
    /// <param name="targetNum"></param>
    public void setOrderNum(int ownNum,int targetNum) 
    {
        // Target reached: e.g. 3 of 1 fills the green bar fully and empties the red one. Equal
        // counts, including 0 of 0, also count as done.
        if (ownNum >= targetNum)
        {
            orderNumTv.text = "<color=#46CD81>" + ownNum + "</color><color=#B9622A>/" + targetNum + "</color>";
            orderProGray.fillAmount = 1f;
            orderProGreed.fillAmount = 1f;
            orderProRed.fillAmount = 0f;
        }
        else
        {
            orderNumTv.text = "<color=#DB3D3D>" + ownNum + "</color><color=#B9622A>/" + targetNum + "</color>";
            orderProGray.fillAmount = 1f;
            orderProGreed.fillAmount = 0f;
            // Float division gives the red fraction, e.g. 1 of 4 fills 0.25 over the full gray
            // background.
            orderProRed.fillAmount = (float)ownNum / targetNum;
        }
    }

    public void setOrderDialogListNum(int ownNum, int targetNum,string name) 
    {
        orderNameDialogTv.text = name;
        orderNumDialogTv.text = ownNum+"/"+ targetNum;
        // E.g. 2 of 5 fills 0.4; unlike setOrderNum there is no separate case for a reached
        // target.
        orderProDialogGreed.fillAmount = (float)ownNum / targetNum;
    }
}
