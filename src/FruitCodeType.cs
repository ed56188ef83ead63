/*
 * Drives three sprite slots of one item from a single inspector list keyed by SeedType: a fruit
 * picture, a land tile, and a floating code bubble with its background. Awake builds the
 * dictionary that every setter reads, so a setter called before Awake would find it null. Each
 * setter maps an integer id to an enum value and swaps the sprite on its own renderer. The two
 * show methods change only alpha, and setFloatShow also records the choice in the flag exposed by
 * getIsShow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FruitCodeType : MonoBehaviour
{
    public enum SeedType
    {
        BAI_CAI,//白菜
        FAN_QIE,//番茄
        NAN_GUA,//南瓜
        LUO_BO,//萝卜
        YU_MI,//玉米
        QIE_ZI,//茄子
        XI_GUA,//西瓜
        PU_TAO,//葡萄
        CAO_MEI,//草莓
        /// <summary>
        /// The LAND_ crop entries are read by setFruitType and the plain crop entries by
        /// setFloatCodeType, so the same crop can have a different sprite in each slot.
        /// </summary>
        LAND_BAI_CAI,//白菜
        LAND_FAN_QIE,//番茄
        LAND_NAN_GUA,//南瓜
        LAND_LUO_BO,//萝卜
        LAND_YU_MI,//玉米
        LAND_QIE_ZI,//茄子
        LAND_XI_GUA,//西瓜
        LAND_PU_TAO,//葡萄
        LAND_CAO_MEI,//草莓

        LAND_GREEN,//绿色土地
        LAND_YELLOW,//黄色土地
        LAND_GOLD,//金色土地

        JIA_SU_JI,//加速机
        JINBI,//金币
    };

    [System.Serializable]
    public struct SeedSprite
    {
        public SeedType seedType;
        public Sprite seedsprite;
    }

    public SeedSprite[] Sprites;
    public Dictionary<SeedType, Sprite> ColorDic;

    public SpriteRenderer fruitTypeObj;
    public SpriteRenderer landTypeObj;

    public SpriteRenderer floatBgSpriteCompent;
    public SpriteRenderer floatCodeSpriteCompent;

    private bool isShowType;


    void Awake()
    {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            // Keeps the first sprite for each kind. A repeated kind is ignored rather than letting
            // Add throw.
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
            {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }

    public void setFruitShow(bool isShow)
    {
        // Only the alpha differs between branches: hidden writes 0 and shown writes a nonzero
        // value. The sprite stays assigned, so showing again needs no reload.
        if (isShow)
        {
            fruitTypeObj.color = new Color(1, 1, 1, 255);
        }
        else
        {
            fruitTypeObj.color = new Color(1, 1, 1, 0);
        }
    }

    public void setFruitType(int id)
    {
        SeedType type;
        // Ids 1 to 9 select LAND_BAI_CAI through LAND_CAO_MEI in order. Any other id shows
        // LAND_BAI_CAI.
        switch (id)
        {
            case 1:
                type = SeedType.LAND_BAI_CAI;
                break;
            case 2:
                type = SeedType.LAND_FAN_QIE;
                break;
            case 3:
                type = SeedType.LAND_NAN_GUA;
                break;
            case 4:
                type = SeedType.LAND_LUO_BO;
                break;
            case 5:
                type = SeedType.LAND_YU_MI;
                break;
            case 6:
                type = SeedType.LAND_QIE_ZI;
                break;
            case 7:
                type = SeedType.LAND_XI_GUA;
                break;
            case 8:
                type = SeedType.LAND_PU_TAO;
                break;
            case 9:
                type = SeedType.LAND_CAO_MEI;
                break;
            default:
                type = SeedType.LAND_BAI_CAI;
                break;
        }

        if (ColorDic.ContainsKey(type))
        {
            fruitTypeObj.sprite = ColorDic[type];
        }
    }

    public void setLandType(int id)
    {
        SeedType type;
        // The id order differs from the enum order: 0 is green, 1 is gold and 2 is yellow. Any
        // other value is green.
        switch (id)
        {
            case 0:
                type = SeedType.LAND_GREEN;
                break;
            case 1:
                type = SeedType.LAND_GOLD;
                break;
            case 2:
                type = SeedType.LAND_YELLOW;
                break;
            default:
                type = SeedType.LAND_GREEN;
                break;
        }

        if (ColorDic.ContainsKey(type))
        {
            landTypeObj.sprite = ColorDic[type];
        }
    }

    public void setFloatCodeType(int id)
    {
        SeedType type;
        // Uses the same 1 to 9 crop mapping as setFruitType but on the plain entries, plus 10 for
        // JIA_SU_JI and 11 for JINBI. Other ids show BAI_CAI.
        switch (id)
        {
            case 1:
                type = SeedType.BAI_CAI;
                break;
            case 2:
                type = SeedType.FAN_QIE;
                break;
            case 3:
                type = SeedType.NAN_GUA;
                break;
            case 4:
                type = SeedType.LUO_BO;
                break;
            case 5:
                type = SeedType.YU_MI;
                break;
            case 6:
                type = SeedType.QIE_ZI;
                break;
            case 7:
                type = SeedType.XI_GUA;
                break;
            case 8:
                type = SeedType.PU_TAO;
                break;
            case 9:
                type = SeedType.CAO_MEI;
                break;
            case 10:
                type = SeedType.JIA_SU_JI;
                break;
            case 11:
                type = SeedType.JINBI;
                break;
            default:
                type = SeedType.BAI_CAI;
                break;
        }

        // If no sprite is registered for the chosen kind, the bubble keeps its previous sprite.
        if (ColorDic.ContainsKey(type))
        {
            floatCodeSpriteCompent.sprite = ColorDic[type];
        }
    }

    public void setFloatShow(bool isShow)
    {
        isShowType = isShow;
        if (isShow)
        {
            floatBgSpriteCompent.color = new Color(1, 1, 1, 255);
            floatCodeSpriteCompent.color = new Color(1, 1, 1, 255);
        }
        else
        {
            floatBgSpriteCompent.color = new Color(1, 1, 1, 0);
            floatCodeSpriteCompent.color = new Color(1, 1, 1, 0);
        }
    }

    /// <summary>
    /// The setter only changes the flag. The renderers keep their colors until setFloatShow runs.
    /// </summary>
    public bool getIsShow
    {
        get { return isShowType; }
        set { isShowType = value; }
    }
}
