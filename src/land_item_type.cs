/*
 * Loads a land picture from Resources into a UI image, choosing one of three land resources by
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class land_item_type : MonoBehaviour
{
    public Image landType;

    public void setLandType(int type)
    {
        // Types 1, 2 and 3 map to resource indices 0, 1 and 2. Any other value falls back to index
        // 0.
        switch (type)
        {
            case 1:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(0), typeof(Sprite)) as Sprite;
                break;
            case 2:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(1), typeof(Sprite)) as Sprite;
                break;
            case 3:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(2), typeof(Sprite)) as Sprite;
                break;
            default:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(0), typeof(Sprite)) as Sprite;
                break;
        }
    }
}
