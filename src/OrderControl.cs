/*
 * Drives the farm order panel. It asks the Android activity for the current order and keeps the
 * reply until the next frame. It then fills up to four item slots, sets the level and reward
 * texts, and opens the completion dialog when the order's status is 1. The listener callbacks only
 * store data and raise a flag, so Update does the UI work. Claiming a reward goes out through
 * getReceiveOrder and comes back in onOrderReceiveResult, which reloads the order and refreshes
 * the title bar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class OrderControl : MonoBehaviour, GameListenerHelper.IOrderListener
{
    /// <summary>
    /// Names written into order entries by slot position. Order_item only accepts an entry whose
    /// name equals its own GameObject tag, so the slot objects must carry these same tags in this
    /// order.
    /// </summary>
    string[] orderTag = { "order_1", "order_2", "order_3", "order_4" };
    float[] wareItemX = { -170f, -55f, 60f, 170f };
    float[] wareItemY = { 20, 20f, 20f, 20 };
    float[] orderListItemY = { 150f, -50, 50, -150f };

    public Text orderLevelTv;
    public Text getMoneyBtnTv;
    public Text orderFailTitleTv;

    public GameObject orderGrid;

    public GameObject order_item;

    public GameObject order_List_GridDialog;
    public GameObject order_List_itemDialog;

    public Image[] orderItemFruits;
    public Image[] orderItemProGreen;
    public Image[] orderItemProRed;

    public Text[] orderItemDesc;


    public GameObject[] orderListGame;//订单数据

    /// <summary>
    /// Copy of the last order's status. At 1, the order button and the automatic check show the
    /// completion dialog; any other value makes the button open the order list instead.
    /// </summary>
    private int type = 1;


    /// <summary>
    /// Set by onGetOrderListResult and cleared by Update after it applies tempLandListEntity. If
    /// two results arrive before a frame, only the later one is drawn.
    /// </summary>
    bool isUpdateSuccess = false;
    LandListEntity tempLandListEntity;


    AndroidJavaObject mainActivity;

    private int orderLevelNum = 0;

    private int orderMoneyNum = 0;

    private LandEntity[] orderList;

    void Awake()
    {
        // Gets the current Unity Android activity; every Java call in this class goes through it.
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }
    void Start()
    {
        getOrderData();
    }

    void Update()
    {
        if (isUpdateSuccess)
        {
            updateOrderList(tempLandListEntity);
            isUpdateSuccess = false;
        }
    }

   public void onClickOrderDialog()
    {
        try
        {
            if (type == 1)
            {
                // Analytics event names embed the level, e.g. level 3 logs
                // show_complete_order_level_3.
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_complete_order_level_" + this.orderLevelNum, "完成" + this.orderLevelNum + "级订单");
                GameObject dialogGame = GameObject.Find("dialog");
                dialogGame.GetComponent<DialogControl>().showOrderSuccess(orderLevelNum);
            }
            else
            {
                //获得大地图订单
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickShowOrderList();
            }
        }
        catch (Exception e)
        {
            Debug.Log("onClickOrderDialog Error" + e.Message);
        }
        
    }

    public void getOrderData()
    {
        try
        {
            // The listener wrapper sends the reply back to onGetOrderListResult or onError on this
            // component.
            mainActivity.Call("getOrderData", new GameListenerHelper.ICallBackListener(this));
        }
        catch (Exception e)
        {
            Debug.Log("getOrderData ERROR" + e.Message);
            // When the Java call throws, a built-in sample order (level 0, two items, reward 5) is
            // parsed with JsonUtility. It then goes down the normal result path, so the panel
            // still fills.
            string orderJson = "{\"orderLevel\":0," +
                "\"farmOrderDataList\":" +
                "[ {\"id\":3,\"ownNum\":0,\"targetNum\":1,\"imgUrl\":null}," +
                "{\"id\":4,\"ownNum\":3,\"targetNum\":1,\"imgUrl\":null}]," +
                "\"awardCash\":5}";
            LandListEntity landList = UnityEngine.JsonUtility.FromJson<LandListEntity>(orderJson);
            onGetOrderListResult(landList);
        }



    }
    //领取订单
    public void getReceiveOrder()
    {
        try
        {
            // The reply arrives in onOrderReceiveResult; the analytics event is logged only after
            // the call returns without throwing.
            mainActivity.Call("getOrderReceive", new GameListenerHelper.ICallBackListener(this));
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_receive_reward_order_level_" + this.orderLevelNum, "领取" + this.orderLevelNum + "级订单");
        }
        catch (Exception e)
        {
            Debug.Log("getOrderReceive ERROR" + e.Message);
        }
    }

    //获得订单结果
    public LandEntity[] getOrderItem {
        // Same array that updateOrderList filled and tagged; null until the first order data is
        // applied.
        get { return orderList; }
    }

    public void onGetOrderListResult(LandListEntity order)
    {
        // Only stores and flags; Update redraws the panel on the next frame.
        tempLandListEntity = order;
        isUpdateSuccess = true;
    }

    public void onError(string message)
    {
       
    }

    //领取订单结果
    public void onOrderReceiveResult(StatusEntity order)
    {
        // Reloads the order so the next one replaces the claimed one. Then it swaps the success
        // dialog for the reward dialog showing order.awardCash.
        getOrderData();
        GameObject dialogGame = GameObject.Find("dialog");
        dialogGame.GetComponent<DialogControl>().closeOrderSuccess();
        dialogGame.GetComponent<DialogControl>().showOrderReceiveDialog(order.awardCash);

        //获得首页信息
        GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
        Debug.Log("领取订单成功"+ order.awardCash);
    }


    /// <summary>
    /// 更新订单数据
    /// </summary>
    /// <param name="order"></param>
    private void updateOrderList(LandListEntity order) 
    {
        // Status, level and reward are stored before the slots are filled; type also decides what
        // the order button does.
        type = order.status;
        orderLevelTv.text = "完成" + order.orderLevel +"级订单";
        getMoneyBtnTv.text = "获得" + order.awardCash +"元";
        Debug.Log("订单 数据" + (order.farmOrderDataList != null ? order.farmOrderDataList.Length : 0));

        orderLevelNum = order.orderLevel;
        orderMoneyNum = order.awardCash;
        // A null item list leaves all four slots as they were; only the texts and status change.
        if (order.farmOrderDataList != null)
        {
            orderList = order.farmOrderDataList;
            // Always walks four slots. With 2 items, slots 0 and 1 are tagged order_1 and order_2,
            // shown and filled, while slots 2 and 3 are hidden. Items beyond the fourth are never
            // shown, and orderListGame needs four entries.
            for (int i = 0; i < 4; i++)
            {
                if (order.farmOrderDataList.Length > i)
                {
                    // orderList is the same array as order.farmOrderDataList, so the names written
                    // here are also what getOrderItem returns.
                    orderList[i].name = orderTag[i];
                    orderListGame[i].GetComponent<Order_item>().setOrderItemShow();
                    orderListGame[i].GetComponent<Order_item>().updateOrderItem(orderList[i]);
                }
                else
                {
                    orderListGame[i].GetComponent<Order_item>().setOrderItemDissmiss();
                }
            }
        }
        try
        {
            //自动弹窗
            if (type == 1)
            {
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_complete_order_level_" + order.orderLevel, "完成" + order.orderLevel + "级订单");
                GameObject dialogGame = GameObject.Find("dialog");
                dialogGame.GetComponent<DialogControl>().showOrderSuccess(order.orderLevel);
            }
        }
        catch (Exception e)
        {
            Debug.Log("onClickOrderDialog Error" + e.Message);
        }
    }

}
