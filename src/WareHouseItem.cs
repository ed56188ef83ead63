using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200002E RID: 46
public class WareHouseItem : MonoBehaviour
{
	// Token: 0x060000FF RID: 255 RVA: 0x0000C70B File Offset: 0x0000A90B
	private void Start()
	{
		// Always shows fruit index 3, "LandFruit/luobo_fruit", whatever the item is.
		this.itemImg.overrideSprite = (Resources.Load(ResourcesUtil.getRes().getFruitRes(3), typeof(Sprite)) as Sprite);
		// An alpha of 255 is above Color's 0..1 range and renders as fully opaque.
		this.itemImg.color = new Color(1f, 1f, 1f, 255f);
	}

	// Token: 0x0400007F RID: 127
	public Image itemImg;
}
