/*
 * Builds the Loading and farm scenes as object trees. BuildFarm lays out the canvas, sets by hand
 * the fields that decide where other objects go, tags what scripts look up, and then lets Wire
 * fill every other public field by reflection from the tables below. Child and Add are idempotent:
 * Child returns an existing child of that name and Add reuses a component already present, so
 * fields of one name under one parent end up sharing an object. Order matters throughout, because
 * Wire leaves set fields alone and reads some of them to choose parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code, the way Unity loads a scene file: the objects the scripts look
/// up by name or tag, and every reference they use. One rule fills the fields that nothing below
/// sets: a component field gets a child named after it (shared by components that use the same
/// name), a GameObject field an empty child or, for the prefabs, a prefab, a clip a named clip, a
/// sprite table one blank sprite per enum value.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Tags for the plots in order, land1 the first and land9 the last; the count also sets how
    /// many plots BuildFarm makes.
    /// </summary>
    private static readonly string[] crops = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };

    // Prefab fields, with the scripts that each prefab carries.
    private static readonly Dictionary<string, Type[]> prefabs = new Dictionary<string, Type[]>
    {
        { "cloudSpeedAnim", new Type[0] },
        { "landItem", new Type[0] },
        { "flyClock", new[] { typeof(Clock_Fly), typeof(Animator) } },
        { "floatCodeObj", new[] { typeof(float_code) } },
        { "acceleratedWaterObj", new Type[0] },
        { "getGoodsObj", new[] { typeof(WareItem) } },
        { "wareItem", new[] { typeof(WareItem) } },
        { "order_item", new Type[0] },
        { "order_List_itemDialog", new Type[0] },
        { "toastItem", new[] { typeof(ToastHandler) } },
    };

    // Scripts carried by the scene's GameObject fields.
    private static readonly Dictionary<string, Type[]> parts = new Dictionary<string, Type[]>
    {
        { "goodsSprit", new[] { typeof(WareItem) } },
        { "seedNoSprite", new[] { typeof(WareItem) } },
        { "showPlayGetGoods", new[] { typeof(WareItem) } },
        { "jiesuodikuai", new[] { typeof(UnLockShw), typeof(UnLockGoods) } },
        { "seed_not_enough", new[] { typeof(Seed_Not_Enouth) } },
        { "seed_not_enough2", new[] { typeof(Seed_Not_Enouth) } },
        { "redPackNumOBJ", new[] { typeof(RedPackNum) } },
    };

    // DialogControl's fields that stand in a pop-up rather than beside the script.
    private static readonly Dictionary<string, string> placedIn = new Dictionary<string, string>
    {
        { "cloudSpeedNumTv", "cloud_speed" },
        { "jiasujiNumTv", "use_speed_water" },
        { "jiasuNumTv", "jiasu" },
        { "jiasuGetNumtv", "jiasu" },
        { "jiasuGetNumBtntv", "jiasu" },
        { "getGoodsTitle", "getGoodsDialog" },
        { "goodsSprit", "getGoodsDialog" },
        { "goodsUnlockSprit", "jiesuodikuai" },
        { "seedNoSprite", "seed_not_enough" },
        { "seedBtnReceive", "seed_not_enough" },
        { "orderRedPackMoneyTv", "orderReceiveDialog" },
        { "orderRedPackMoneyBtnTv", "orderReceiveDialog" },
        { "orderSuccessTitle", "order_success" },
        { "boxnum", "get_box" },
    };

    // Objects that the scene keeps hidden until a script shows them.
    private static readonly HashSet<string> hidden = new HashSet<string>
    {
        "ruoyindao", "showPlayWater", "showPlayGetGoods", "redpackListObj", "paiziView", "get_coin", "jiasu", "jiesuodikuai",
        "coin_not_enough", "use_speed_water", "cloud_speed", "seed_not_enough", "seed_not_enough2", "order_success",
        "order_fail", "getGoodsDialog", "orderReceiveDialog", "redPackPlan", "get_box",
    };

    /// <summary>
    /// Prefab needs BuildFarm to have set this, so only scripts wired during BuildFarm can have a
    /// prefab field filled.
    /// </summary>
    private static Dictionary<string, GameObject> prefabObjects;

    public static void Register()
    {
        SceneManager.RegisterScene("Loading", () => Add(new GameObject("LoadingView"), typeof(LoadIngGame)));
        SceneManager.RegisterScene("FramGame", BuildFarm);
    }

    private static void BuildFarm()
    {
        // Made anew for each farm build, so no prefab of an earlier build is reused.
        prefabObjects = new Dictionary<string, GameObject>();
        Add(new GameObject("GameManager"), typeof(UnityToAndroid));
        GameObject music = new GameObject("Music_Background");
        Add(music, typeof(AudioSource), typeof(MusicPlayerControl));
        // Wire skips AudioSource, a Unity type, so the clip is set here by hand.
        music.GetComponent<AudioSource>().clip = new AudioClip { name = "background" };
        Transform canvas = new GameObject("Canvas").transform;

        GameObject title = Child(canvas, "TitleView", false);
        // Set before Wire so that Wire leaves musicPlayer alone instead of making an empty child
        // of that name.
        title.AddComponent<TitleControl>().musicPlayer = music;
        Wire(title.GetComponent<TitleControl>());

        GameObject dialogObj = Child(canvas, "dialog", false);
        DialogControl dialog = dialogObj.AddComponent<DialogControl>();
        // Set before Wire: Wire puts DialogControl's other GameObject fields under dialog.dialog,
        // and would otherwise fill homeWare itself.
        dialog.dialog = Child(dialogObj.transform, "dialogRoot", true);
        dialog.homeWare = Child(dialogObj.transform, "homeWare", true);
        // Each placedIn field needs its pop-up field filled earlier in the field order. For
        // example, goodsSprit goes under the object of getGoodsDialog, which Wire reads by
        // reflection.
        Wire(dialog);
        BuildHomeWare(dialog.homeWare);

        GameObject land = Child(canvas, "Form_land", false);
        FarmControl farm = land.AddComponent<FarmControl>();
        // Given to FarmControl before Wire so that the field doesn't become a new child of
        // Form_land; RedPackControl goes on this same object below.
        GameObject redPackList = Child(canvas, "RedPackList", true);
        farm.redPackListObj = redPackList;
        farm.landObjList = crops.Select((crop, i) => Child(land.transform, "land" + (i + 1), false)).ToArray();
        Wire(farm);
        foreach (GameObject plot in farm.landObjList)
        {
            // The plot's index picks its tag: land3, at index 2, gets the third name.
            plot.tag = crops[Array.IndexOf(farm.landObjList, plot)];
            // Added after Wire(farm) and wired on their own plot, so their component fields become
            // children of that plot.
            Add(plot, typeof(FruitCodeType), typeof(LandAnimation), typeof(NewFruitControl), typeof(NewLandControl),
                typeof(seed), typeof(RipeFruit), typeof(LandControl));
        }

        GameObject orderView = Child(canvas, "OrderView", false);
        OrderControl order = orderView.AddComponent<OrderControl>();
        order.orderListGame = Enumerable.Range(1, 4).Select(i => Child(orderView.transform, "order" + i, false)).ToArray();
        for (int i = 0; i < 4; i++)
        {
            order.orderListGame[i].tag = "order_" + (i + 1);
            Add(order.orderListGame[i], typeof(Order_item));
        }
        Wire(order);

        RedPackControl redPack = redPackList.AddComponent<RedPackControl>();
        redPack.redpackListObj = Child(redPackList.transform, "redpackListObj", true);
        for (int i = 0; i < 10; i++)
        {
            // Names and tags both count from 0 here: redPack3 is tagged "3", unlike the 1-based
            // plots and orders.
            GameObject item = Child(redPack.redpackListObj.transform, "redPack" + i, false);
            item.tag = i.ToString();
            Add(item, typeof(Red_pack_item));
        }
        Wire(redPack);

        Add(Child(canvas, "fly_box", false), typeof(Animator));
        GameObject toast = Child(canvas, "toast", false);
        // ToastUtil.showAsToast finds ToastManager by this tag; Wire fills its toastItem field
        // with the toastItem prefab carrying ToastHandler.
        toast.tag = "toast";
        Add(toast, typeof(ToastManager));
    }

    /// <summary>The warehouse: nine empty slots, and three tabs of one group, the first on, each asking for its list.</summary>
    private static void BuildHomeWare(GameObject homeWare)
    {
        HomeWareControl ware = homeWare.AddComponent<HomeWareControl>();
        // A non-empty array of nine nulls, so Wire leaves wareList as it is.
        ware.wareList = new GameObject[9];
        ToggleGroup group = homeWare.AddComponent<ToggleGroup>();
        ware.tabList = Enumerable.Range(1, 3).Select(i => Child(homeWare.transform, "tab" + i, false)).ToArray();
        for (int i = 0; i < 3; i++)
        {
            Toggle tab = ware.tabList[i].AddComponent<Toggle>();
            tab.isOn = i == 0;
            tab.group = group;
            // A fresh variable per pass: each lambda keeps 1, 2 or 3, where capturing i would make
            // every tab ask for list 4, i's value after the loop.
            int type = i + 1;
            // The listener ignores isOn, so a tab calls setContentList on every change, turning
            // off as well as on.
            tab.onValueChanged.AddListener(isOn => ware.setContentList(type));
        }
        Wire(ware);
    }

    private static void Add(GameObject go, params Type[] types)
    {
        foreach (Type type in types)
        {
            // A component already on the object is reused and wired again, which only fills fields
            // still empty.
            Wire(go.GetComponent(type) ?? go.AddComponent(type));
        }
    }

    private static GameObject Child(Transform parent, string name, bool isHidden)
    {
        // An existing direct child keeps its current active state; isHidden only applies to a new
        // one.
        Transform found = Enumerable.Range(0, parent.childCount).Select(parent.GetChild).FirstOrDefault(t => t.name == name);
        if (found != null)
        {
            return found.gameObject;
        }
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent);
        child.SetActive(!isHidden);
        return child;
    }

    /// <summary>Fills each of the script's public fields that is still empty, by the rule above.</summary>
    private static void Wire(Component script)
    {
        // Types with a namespace, such as Unity's AudioSource, Animator and Toggle, are skipped;
        // only the game's scripts in the global namespace are wired.
        if (script.GetType().Namespace != null)
        {
            return;
        }
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType;
            object value = field.GetValue(script);
            // An empty array counts as unset and is filled again.
            if (value != null && !(value is Array array && array.Length == 0))
            {
                continue;
            }
            Transform parent = script.transform;
            if (script is DialogControl && placedIn.TryGetValue(field.Name, out string popup))
            {
                parent = ((GameObject)script.GetType().GetField(popup).GetValue(script)).transform;
            }
            else if (script is DialogControl dialog && type == typeof(GameObject))
            {
                // Any other GameObject field of DialogControl goes under dialogRoot rather than
                // beside the script.
                parent = dialog.dialog.transform;
            }
            // Chosen by field name alone, whichever script has the field, so all fields of that
            // name share one cached prefab.
            if (type == typeof(GameObject) && prefabs.ContainsKey(field.Name))
            {
                value = Prefab(field.Name);
            }
            else if (type == typeof(GameObject))
            {
                // The hidden set decides whether the child starts inactive, and the parts table
                // decides which scripts it carries, each wired in turn.
                GameObject child = Child(parent, field.Name, hidden.Contains(field.Name));
                Add(child, parts.TryGetValue(field.Name, out Type[] types) ? types : new Type[0]);
                value = child;
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                // Always active, and reused when a child of that name already exists under this
                // parent.
                GameObject child = Child(parent, field.Name, false);
                value = child.GetComponent(type) ?? child.AddComponent(type);
            }
            else if (type == typeof(AudioClip) || type == typeof(AnimationClip))
            {
                UnityEngine.Object clip = (UnityEngine.Object)Activator.CreateInstance(type);
                clip.name = field.Name;
                value = clip;
            }
            else if (type.IsArray && type.GetElementType().IsValueType)
            {
                // An array of structs is taken as a sprite table.
                value = SpriteTable(type.GetElementType());
            }
            else if (type.IsArray)
            {
                // Being empty, this array is filled anew on the next Wire of the script.
                value = Array.CreateInstance(type.GetElementType(), 0);
            }
            // A field of any other type stays null.
            field.SetValue(script, value);
        }
    }

    private static GameObject Prefab(string name)
    {
        if (!prefabObjects.TryGetValue(name, out GameObject prefab))
        {
            // Cached before Add, so a script on the prefab with a field of the same name gets this
            // prefab back instead of building another without end.
            prefab = new GameObject(name).AsPrefab();
            prefabObjects[name] = prefab;
            Add(prefab, prefabs[name]);
        }
        return prefab;
    }

    /// <summary>One entry for each value of the table's enum, with a blank sprite named after it.</summary>
    private static Array SpriteTable(Type entryType)
    {
        // Uses the first enum field and the first Sprite field of the entry type; First throws if
        // either is missing.
        FieldInfo kind = entryType.GetFields().First(f => f.FieldType.IsEnum);
        FieldInfo sprite = entryType.GetFields().First(f => f.FieldType == typeof(Sprite));
        // Enum.GetValues lists the values in order of value, so an enum of three values gives
        // three entries, the sprite of each named after its value.
        Array values = Enum.GetValues(kind.FieldType);
        Array table = Array.CreateInstance(entryType, values.Length);
        for (int i = 0; i < values.Length; i++)
        {
            object entry = Activator.CreateInstance(entryType);
            kind.SetValue(entry, values.GetValue(i));
            sprite.SetValue(entry, new Sprite { name = values.GetValue(i).ToString() });
            table.SetValue(entry, i);
        }
        return table;
    }
}
