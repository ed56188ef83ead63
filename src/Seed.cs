/*
 * Same sprite lookup as the ripe fruit display, for seeds. Awake fills ColorDic from the inspector
 * pairs, keeping the first sprite for any repeated type. setSeedType turns an id into a SeedType
 * and shows its sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class seed : MonoBehaviour
{
    [System.Serializable]
    public struct SeedSprite {
        public SeedType seedType;
        public Sprite seedsprite;
    }

    public enum SeedType {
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

    void Awake() {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for(int i = 0; i < Sprites.Length; i++) {
            if(!ColorDic.ContainsKey(Sprites[i].seedType))
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
        }
    }

    public void setSeedType(int id)
    {
        SeedType seedType;
        // Ids 1 to 9 map in order to enum values 0 to 8, e.g. id 9 gives CAO_MEI; other ids fall
        // back to BAI_CAI.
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
        // Recorded even when ColorDic has no sprite for it, in which case the renderer keeps its
        // old sprite.
        Spriteflower = seedType;
        if (ColorDic.ContainsKey(seedType))
            spriteCompent.sprite = ColorDic[seedType];

    }
}
