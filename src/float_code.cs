/*
 * Loads a sprite from Resources into a UI image by type, then resizes the image to that sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class float_code : MonoBehaviour
{
    public Image floatImg;

    public void setFloatImage(int type, int id)
    {
        if (type == 0)
        {

            // Seed ids start at 1, so id 1 loads seed resource 0. Type 1 and any other type ignore
            // id.
            floatImg.overrideSprite = Resources.Load(ResourcesUtil.getRes().getSeedRes(id - 1), typeof(Sprite)) as Sprite;
        }
        else if (type == 1)
        {
            floatImg.overrideSprite = Resources.Load(ResourcesUtil.getRes().getJiasujiRes(), typeof(Sprite)) as Sprite;
        }
        else
        {
            floatImg.overrideSprite = Resources.Load(ResourcesUtil.getRes().getCoinRes(), typeof(Sprite)) as Sprite;
        }
        floatImg.SetNativeSize();//调整图片大小
    }
}
