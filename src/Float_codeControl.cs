/*
 * Picks the sprite for a SpriteRenderer from an inspector list keyed by seed kind, and holds an id
 * and type pair for other code to read back. Awake turns the list into a dictionary that every
 * setter reads, so the setters need Awake to have run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Float_codeControl : MonoBehaviour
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
        JIASUJI,//加速器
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

    public SpriteRenderer spriteCompent;

    void Awake()
    {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            // Only the first entry for each kind is kept. A later duplicate is skipped instead of
            // making Add throw.
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
            {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }

    public void setSeedType(int id)
    {
        SeedType type;
        // Ids 1 to 9 pick the nine crops in enum order. Any other id, including 0, falls back to
        // BAI_CAI.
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
            default:
                type = SeedType.BAI_CAI;
                break;
        }

        // If the list has no sprite for the chosen kind, the current sprite stays unchanged.
        if (ColorDic.ContainsKey(type))
        {
            spriteCompent.sprite = ColorDic[type];
        }
    }

    public void setJiasujiType()
    {
        SeedType type = SeedType.JIASUJI;
        if (ColorDic.ContainsKey(type))
        {
            spriteCompent.sprite = ColorDic[type];
        }
    }


    public void setCoinType()
    {
        SeedType type = SeedType.JINBI;
        if (ColorDic.ContainsKey(type))
        {
            spriteCompent.sprite = ColorDic[type];
        }
    }

    int ids;
    int types;

    /// <summary>
    /// Only stores the pair. Nothing in this class reads it except the two getters.
    /// </summary>
    public void setFruitIdAndType(int id, int type)
    {
        ids = id;
        types = type;
    }

    public int getFritId()
    {
        return ids;
    }

    public int getFritType()
    {
        return types;
    }

}
