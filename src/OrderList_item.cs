/*
 * On start, gives every assigned fruit image one fixed fruit sprite loaded from Resources. The
 * second color assignment replaces the transparent one.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderList_item : MonoBehaviour
{
    public Image[] orderItemFruit;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < orderItemFruit.Length; i++)
        {
            orderItemFruit[i].overrideSprite = Resources.Load(ResourcesUtil.getRes().getFruitRes(5), typeof(Sprite)) as Sprite;
            orderItemFruit[i].color = new Color(1, 1, 1, 0);
            orderItemFruit[i].color = new Color(1, 1, 1, 255);
        }
    }
}
