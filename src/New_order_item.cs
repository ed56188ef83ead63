/*
 * Order row component whose update and enable methods are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class New_order_item : MonoBehaviour
{
    public void updateOrderItem(LandEntity order)
    {
    }

    void OnEnable()
    {
    }

}
