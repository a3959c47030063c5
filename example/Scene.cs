// The host's part, standing in for the engine's scene and prefabs: builds the objects they would
// hold, each public UI field filled by a child named after the field, and the links the scene sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alritix.AOM;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Top-level objects keyed by type name, plus "PrestigeMenu". Program's Find looks names up
    /// here before anything else.
    /// </summary>
    public static Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Every component Add has created, in order, so that Fill can visit them once all links are
    /// set.
    /// </summary>
    static List<Component> built = new List<Component>();

    /// <summary>
    /// Works only for objects registered under their type name. Prefabs and children are not
    /// registered, so looking them up throws.
    /// </summary>
    public static T Get<T>() where T : Component => Objects[typeof(T).Name].GetComponent<T>();

    /// <summary>Builds the scene; menus start hidden. Run a frame afterwards to start it.</summary>
    public static void Build()
    {
        // Both tables are cleared so that a second Build does not keep objects from the first one.
        Objects.Clear();
        built.Clear();
        Prefab<MoetifactAndShopCellController>("UI/Prefab/MoetifactSelectionObj").gameObject.AddComponent<Image>();
        Prefab<MoetifactDetailViewController>("UI/Prefab/Overlay/MoetifactDetailMenuView");
        Prefab<SalvageConfirmViewController>("UI/Prefab/Overlay/SalvageConfirmMenuView");
        Prefab<GachaMenuViewController>("UI/Prefab/Overlay/GachaMenuView");
        Prefab<MoetifactGachaResultViewController>("UI/Prefab/Overlay/MoetifactGachaResultView");
        var shop = Prefab<PurchaseTableViewController>("UI/Prefab/ShopOverlay/ShopMenu");
        // Cell prefabs are set before Fill runs, and Fill skips fields that already hold a value,
        // so these links stay.
        shop.tableCellPrefab = Prefab<GameItemCell>("GameItemCell").gameObject;
        shop.purchaseItemCellPrefab = Prefab<PurchaseItemCell>("PurchaseItemCell").gameObject;

        var notice = Add<NoticeManager>();
        // Three pages, "page1" to "page3", each with a Text so that Print shows it.
        notice.page = Enumerable.Range(1, 3).Select(i => Child(notice.transform, "page" + i, typeof(Text)).gameObject).ToList();
        // GameManager opens this notice menu when it starts, unless the saved preference turns it
        // off.
        Add<GameManager>().noticeMenu = notice;
        // One clip per SoundType name, in the enum's order.
        Add<SoundManager>().clips = Enum.GetNames<SoundType>().Select(n => new AudioClip { name = n }).ToArray();

        var achievements = Add<AchievementMenuManager>();
        // The table is given a parent, so it is not registered in Objects.
        achievements.table = Add<AchievementTableViewController>(achievements.transform);
        // Fill leaves fields of the game's own types empty, so links between game components like
        // this one have to be set here by hand.
        achievements.table.m_cellPrefab = Prefab<AchievementCell>("AchievementCell");
        var skillMenu = Add<AvatarSkillMenuManager>();
        var skillTable = Add<AvatarSkillTableViewController>();
        skillTable.avatarSkillMenu = skillMenu;
        // A plain object that is registered by hand and starts hidden.
        skillTable.avatarPrestigeMenu = Objects["PrestigeMenu"] = new GameObject("PrestigeMenu");
        skillTable.avatarPrestigeMenu.SetActive(false);
        skillTable.tableCellPrefab = Prefab<AvatarSkillCell>("AvatarSkillCell").gameObject;
        Add<HeroCharacterTableViewController>().tableCellPrefab = Prefab<HeroCell>("HeroCell").gameObject;
        var heroMenu = Add<HeroSkillMenuManager>();
        // Seven plain rows, created with no component. Each row gets its icon, name, description
        // and shadow children below.
        heroMenu.skill = Enumerable.Range(1, 7).Select(i => Child(heroMenu.transform, "skill" + i, null).gameObject).ToList();
        foreach (GameObject row in heroMenu.skill)
        {
            Child(row.transform, "SkillIcon", typeof(Image));
            Child(row.transform, "SkillName", typeof(Text));
            Child(row.transform, "SkillDescription", typeof(Text));
            Child(row.transform, "UnlockShadow", null);
        }
        // These managers need no hand-made links. Fill gives their fields children.
        foreach (Type type in new[] { typeof(ArtifactMenuManager), typeof(FairyADMenuManager), typeof(FriendsInviteMenuManager),
            typeof(GameParamMenuManager), typeof(HeroDeadMenuManager), typeof(MoetifactMenuViewController) })
            Add(type, null);

        // Runs after every hand-made link is set, so it fills only the fields still empty.
        built.ForEach(Fill);
        // Only these objects are switched on, so every menu stays hidden until a command opens it.
        foreach (string active in new[] { "GameManager", "SoundManager", "AvatarSkillTableViewController", "HeroCharacterTableViewController" })
            Objects[active].SetActive(true);
        // The achievement table is a child and is not in the list above, so it is switched on here
        // by itself.
        achievements.table.gameObject.SetActive(true);
    }

    static T Add<T>(Transform parent = null) where T : Component => (T)Add(typeof(T), parent);

    static Component Add(Type type, Transform parent, string name = null)
    {
        var go = new GameObject(name ?? type.Name);
        // The object is made inactive before its component is added, so nothing starts until Build
        // or a command activates it.
        go.SetActive(false);
        go.transform.SetParent(parent);
        // Only top-level objects without an explicit name are registered, keyed by type name.
        if (parent == null && name == null) Objects[type.Name] = go;
        built.Add(go.AddComponent(type));
        return built.Last();
    }

    /// <summary>An inactive object that only copies of it bring to life, registered under the path.</summary>
    static T Prefab<T>(string path) where T : Component
    {
        // A prefab's object is named after the last part of its path. For example,
        // "UI/Prefab/Overlay/GachaMenuView" becomes "GachaMenuView".
        var c = (T)Add(typeof(T), null, path.Split('/').Last());
        // Registered under the full path, so game code loading that path (as
        // GachaMenuViewController does for the result view) gets this object.
        Resources.Register(path, c.gameObject);
        return c;
    }

    /// <summary>Fills each empty public field of an engine type with a child named after the field.</summary>
    static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            Type t = f.FieldType;
            // Static fields and fields that already hold a value are left alone.
            if (f.IsStatic || f.GetValue(c) != null) continue;
            if (t == typeof(Sprite)) f.SetValue(c, new Sprite { name = f.Name });
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            else if (t == typeof(GameObject)) f.SetValue(c, Child(c.transform, f.Name, typeof(Text)).gameObject);
            else if (t.IsSubclassOf(typeof(Component)) && !t.Namespace.StartsWith("Alritix")) f.SetValue(c, Child(c.transform, f.Name, t));
        }
    }

    static Component Child(Transform parent, string name, Type type)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        // A button also gets an image on its object.
        if (type == typeof(Button)) go.AddComponent<Image>();
        // With no type, the child's transform stands in as the result.
        return type == null ? go.transform : go.AddComponent(type);
    }
}
