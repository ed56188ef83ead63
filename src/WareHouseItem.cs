/*
 * On start, loads the sprite at ResourcesUtil's fruit index 3 and shows it on itemImg with a white
 * tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class WareHouseItem : MonoBehaviour
{
	private void Start()
	{
		this.itemImg.overrideSprite = (Resources.Load(ResourcesUtil.getRes().getFruitRes(3), typeof(Sprite)) as Sprite);
		this.itemImg.color = new Color(1f, 1f, 1f, 255f);
	}

	public Image itemImg;
}
