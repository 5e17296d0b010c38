/*
 * Base class for the game tests. Its constructor gives each test a fresh scene with the game's
 * static state reset by reflection. Static events, lists and dictionaries are swapped for new
 * empty ones, the save-data fields are restored from a JSON snapshot, and a few caches and globals
 * are set by hand. Console output goes into log for the tests to read. Parallel runs are off
 * because every test shares these statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using SaveLoad;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with the game's statics as at start-up.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// IncludeFields makes the snapshot cover public fields as well as properties.
    /// </summary>
    private static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };
    /// <summary>
    /// Holds each public static LoadingData field as JSON text, captured once for the class. Each
    /// test deserializes fresh objects from it, so changes made in one test don't reach the next.
    /// </summary>
    private static readonly Dictionary<string, string> newGame = typeof(LoadingData).GetFields()
        .ToDictionary(f => f.Name, f => JsonSerializer.Serialize(f.GetValue(null), f.FieldType, json));
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        // The scene's first frame runs before the resets below, so the resets overwrite whatever
        // that frame left in the statics.
        SceneManager.LoadScene("Game");
        PlayerLoop.RunFrame();
        // The filter below skips types with open generic parameters, so the closed types in use
        // are listed here to have their statics reset as well.
        var generics = new[] { typeof(Counter<GearCounter>), typeof(Counter<SomeCounter>), typeof(Counter<GoldCounter>), typeof(AppodealRewardedManager) };
        foreach (FieldInfo field in typeof(Turret).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && t != typeof(LoadingData)).Concat(generics)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            // A null field fails every is test and is left as it is. Arrays are skipped because
            // they have no parameterless constructor to build a new one with.
            if (field.GetValue(null) is UnityEventBase || field.GetValue(null) is IList && !field.FieldType.IsArray || field.GetValue(null) is IDictionary)
                field.SetValue(null, Activator.CreateInstance(field.FieldType));
        }
        foreach (FieldInfo field in typeof(LoadingData).GetFields())
            field.SetValue(null, JsonSerializer.Deserialize(newGame[field.Name], field.FieldType, json));
        // SkillButton<GearCounter> is not among the types reset above, so its two caches are
        // nulled by name.
        foreach (string field in new[] { "instances", "valuesCached" })
            typeof(SkillButton<GearCounter>).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        foreach (string field in new[] { "allDropsHits", "currentCaveDrops" })
            typeof(DropDCount).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Playground.isOn = true;
        Time.timeScale = 1;
        LevelManager.LevelStage = LevelStage.caveSpawn;
        Console.SetOut(log);
    }

    protected static GameObject Make(bool active = true, Transform parent = null)
    {
        var gameObject = new GameObject("Test");
        gameObject.SetActive(active);
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    /// <summary>
    /// Tests pass false so they can set fields before the object is switched on.
    /// </summary>
    protected static T Add<T>(bool active = true) where T : Component
    {
        return Make(active).AddComponent<T>();
    }

    protected static TextMeshProUGUI Label(bool active = true)
    {
        return Add<TextMeshProUGUI>(active);
    }

    /// <summary>
    /// Puts T beside a TextMeshProUGUI label, whose text the counter tests read.
    /// </summary>
    protected static T Counter<T>() where T : Component
    {
        return Label().gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The panel is built inactive and its private fields are filled by name. Both image objects
    /// start active.
    /// </summary>
    protected static NotEnoughAssets Assets()
    {
        NotEnoughAssets assets = Add<NotEnoughAssets>(false);
        PlayerLoop.SetField(assets, "coinImage", Make());
        PlayerLoop.SetField(assets, "toolsImage", Make());
        PlayerLoop.SetField(assets, "text", Label());
        return assets;
    }

    /// <summary>
    /// GetField does not return private fields declared on base types, so the loop climbs the
    /// hierarchy. A name that no type declares runs past object and ends in a
    /// NullReferenceException.
    /// </summary>
    protected static T Field<T>(object target, string name)
    {
        for (Type type = target.GetType(); ; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null) return (T)field.GetValue(target);
        }
    }

    /// <summary>
    /// Builds a block kind asset; when no drops are passed, drops is an empty array.
    /// </summary>
    protected static BlockD Kind(string title, int hp = 2, int percent = 100, params DropD[] drops)
    {
        BlockD blockD = ScriptableObject.CreateInstance<BlockD>();
        blockD.title = title;
        blockD.hp = hp;
        blockD.percent = percent;
        blockD.drops = drops;
        return blockD;
    }

    protected static BlockCreator Creator(params BlockD[] kinds)
    {
        BlockCreator creator = Add<BlockCreator>();
        creator.blockDs = ScriptableObject.CreateInstance<BlockDs>();
        creator.blockDs.order = kinds;
        return creator;
    }

    /// <summary>
    /// Abilities worth 2 at level 0 and 3 at level 1, boomerang 4 and 5.
    /// </summary>
    protected static AbilitiesHolder Abilities()
    {
        AbilitiesHolder holder = Add<AbilitiesHolder>();
        holder.values = new[] { new[] { 4, 5 }, new[] { 2, 3 }, new[] { 2, 3 } };
        return holder;
    }
}
