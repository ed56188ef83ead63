/*
 * Fills a warehouse grid with item tiles for the selected tab. On enable, and when a tab's toggle
 * is on, setContentList asks the Android activity for that tab's data, passing itself as the
 * listener through a new ICallBackListener. onHomeWareListResult stores the reply, and the next
 * Update applies it. Applying the reply reuses or creates tiles at fixed grid positions and hides
 * the slots that have no data.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeWareControl : MonoBehaviour, GameListenerHelper.IHomeWareListener
{
    public GameObject wareGrid;

    public GameObject wareItem;

    /// <summary>
    /// Slots are filled lazily: an empty entry gets a new tile the first time data reaches it, and
    /// that tile stays in the array for reuse.
    /// </summary>
    public GameObject[] wareList;

    public GameObject[] tabList;

    /// <summary>
    /// A 1-based tab index, remembered so OnEnable reopens the last chosen tab. It starts at 1.
    /// </summary>
    private int clickType = 1;

    private AndroidJavaObject mainActivity;

    /// <summary>
    /// Nine positions: four per row for two rows, then one. Slot i sits at (wareItemX[i],
    /// wareItemY[i]), so slot 5 is at (-70, 20).
    /// </summary>
    private float[] wareItemX = new float[] { -220, -70, 70, 220, -220, -70, 70, 220, -220 };
    private float[] wareItemY = new float[] { 190, 190, 190, 190, 20, 20, 20, 20, -160 };

    void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The current activity is looked up once here and used for every data request.
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        Debug.Log("wxw");
        setContentList(clickType);
    }


    public void setContentList(int type)
    {
        // type indexes tabList from 1, so type 1 reads tabList[0]. A call while that toggle is off
        // does nothing and leaves clickType unchanged.
        if (tabList[type - 1].GetComponent<Toggle>().isOn)
        {
            clickType = type;
            Debug.Log("tab" + type);
            try
            {
                // Any exception from the Java call is only logged, so the grid keeps its previous
                // contents.
                mainActivity.Call("getWareHouseData", new GameListenerHelper.ICallBackListener(this), type);
            }
            catch (System.Exception e)
            {
                Debug.Log("getWareHouseData ERROR" + e.Message);
            }
        }
    }


    private bool isUpdateSuccess;

    /// <summary>
    /// Written by onHomeWareListResult and read in Update. The flag makes each reply apply only
    /// once.
    /// </summary>
    private LandEntity[] tempWareList;
    // Update is called once per frame
    void Update()
    {
        if (isUpdateSuccess)
        {
            isUpdateSuccess = false;
            updateWareHouseList(tempWareList);
        }
    }

    void updateWareHouseList(LandEntity[] landList)
    {
        // A null list leaves the grid untouched.
        if (landList != null)
        {
            for (int i = 0; i < wareList.Length; i++)
            {
                if (wareList[i] != null)
                {
                    // Every existing tile is shown again first. Tiles hidden by an earlier,
                    // shorter list come back before being refilled or hidden again.
                    wareList[i].SetActive(true);
                }

                // With fewer entries than slots, for example 3 items and 9 slots, slots 0 to 2 are
                // filled and 3 to 8 are hidden. Otherwise every slot is filled, and entries past
                // the last slot are ignored.
                if (landList.Length < wareList.Length)
                {
                    if (i < landList.Length)
                    {
                        if (wareList[i] == null)
                        {
                            GameObject itemObj = GameObject.Instantiate(wareItem, new Vector2(0, 0), Quaternion.identity);
                            // The tile is parented before it is positioned, so localPosition is
                            // measured in the grid's space.
                            itemObj.transform.SetParent(wareGrid.transform);
                            itemObj.transform.localPosition = new Vector2(wareItemX[i], wareItemY[i]);
                            // clickType decides how the entry id is read: 1 through setFruitType,
                            // 2 through setSeedType, 3 through setJsjType. Any other value sets no
                            // picture but still sets the count.
                            switch (clickType)
                            {
                                case 1:
                                    itemObj.GetComponent<WareItem>().setFruitType(landList[i].id);
                                    break;
                                case 2:
                                    itemObj.GetComponent<WareItem>().setSeedType(landList[i].id);
                                    break;
                                case 3:
                                    itemObj.GetComponent<WareItem>().setJsjType(landList[i].id);
                                    break;
                            }

                            itemObj.GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                            wareList[i] = itemObj;
                        }
                        else
                        {
                            switch (clickType)
                            {
                                case 1:
                                    wareList[i].GetComponent<WareItem>().setFruitType(landList[i].id);
                                    break;
                                case 2:
                                    wareList[i].GetComponent<WareItem>().setSeedType(landList[i].id);
                                    break;
                                case 3:
                                    wareList[i].GetComponent<WareItem>().setJsjType(landList[i].id);
                                    break;
                            }
                            wareList[i].GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                        }
                    }
                    else
                    {
                        if (wareList[i] != null)
                        {
                            wareList[i].SetActive(false);
                        }
                    }
                }
                else
                {
                    if (wareList[i] == null)
                    {
                        GameObject itemObj = GameObject.Instantiate(wareItem, new Vector2(0, 0), Quaternion.identity);
                        itemObj.transform.SetParent(wareGrid.transform);
                        itemObj.transform.localPosition = new Vector2(wareItemX[i], wareItemY[i]);
                        switch (clickType)
                        {
                            case 1:
                                itemObj.GetComponent<WareItem>().setFruitType(landList[i].id);
                                break;
                            case 2:
                                itemObj.GetComponent<WareItem>().setSeedType(landList[i].id);
                                break;
                            case 3:
                                itemObj.GetComponent<WareItem>().setJsjType(landList[i].id);
                                break;
                        }

                        itemObj.GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                        wareList[i] = itemObj;
                    }
                    else
                    {
                        switch (clickType)
                        {
                            case 1:
                                wareList[i].GetComponent<WareItem>().setFruitType(landList[i].id);
                                break;
                            case 2:
                                wareList[i].GetComponent<WareItem>().setSeedType(landList[i].id);
                                break;
                            case 3:
                                wareList[i].GetComponent<WareItem>().setJsjType(landList[i].id);
                                break;
                        }
                        wareList[i].GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                    }
                }
            }


        }
    }

    /// <summary>
    /// Only stores the list. Building the tiles waits for Update.
    /// </summary>
    public void onHomeWareListResult(LandEntity[] landList)
    {
        tempWareList = landList;
        isUpdateSuccess = true;
        Debug.Log("onHomeWareListResult" + landList.Length);
    }

    public void onError(string message)
    {
        Debug.Log("tab" + message);
    }
}
