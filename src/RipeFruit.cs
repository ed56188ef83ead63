/*
 * Shows a ripe fruit sprite for a numeric fruit id. Awake copies the inspector list of type and
 * sprite pairs into a dictionary, keeping the first sprite for a repeated type. setFruitType maps
 * the id to an enum value and swaps the renderer's sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class RipeFruit : MonoBehaviour
{
    
    [System.Serializable]
    public struct RipeFruitSprite
    {
        public SeedType seedType;
        public Sprite fruitsprite;
    }

    public enum SeedType
    {
        LAND_BAI_CAI = 0,
        LAND_FAN_QIE = 1,
        LAND_NAN_GUA = 2,
        LAND_LUO_BO = 3,
        LAND_YU_MI = 4,
        LAND_QIE_ZI = 5,
        LAND_XI_GUA = 6,
        LAND_PU_TAO = 7,
        LAND_CAO_MEI = 8,
    }

    public RipeFruitSprite[] Sprites;
    public Dictionary<SeedType, Sprite> ColorDic;
    /// <summary>
    /// Last type chosen by setFruitType, kept even when no sprite was found for it.
    /// </summary>
    public SeedType Spriteflower;
    public SpriteRenderer spriteCompent;

    void Awake()
    {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
                ColorDic.Add(Sprites[i].seedType, Sprites[i].fruitsprite);
        }

    }

    public void setFruitType(int id)
    {
        SeedType seedType;
        // Ids 1 to 9 map in order to enum values 0 to 8, e.g. id 7 gives LAND_XI_GUA. Every other
        // id, including 0, falls back to LAND_BAI_CAI.
        switch (id)
        {
            case 1:
                seedType = SeedType.LAND_BAI_CAI;
                break;
            case 2:
                seedType = SeedType.LAND_FAN_QIE;
                break;
            case 3:
                seedType = SeedType.LAND_NAN_GUA;
                break;
            case 4:
                seedType = SeedType.LAND_LUO_BO;
                break;
            case 5:
                seedType = SeedType.LAND_YU_MI;
                break;
            case 6:
                seedType = SeedType.LAND_QIE_ZI;
                break;
            case 7:
                seedType = SeedType.LAND_XI_GUA;
                break;
            case 8:
                seedType = SeedType.LAND_PU_TAO;
                break;
            case 9:
                seedType = SeedType.LAND_CAO_MEI;
                break;
            default:
                seedType = SeedType.LAND_BAI_CAI;
                break;
        }
        Spriteflower = seedType;
        // A type with no configured sprite leaves the renderer's current sprite in place.
        if (ColorDic.ContainsKey(seedType))
            spriteCompent.sprite = ColorDic[seedType];

    }

}
