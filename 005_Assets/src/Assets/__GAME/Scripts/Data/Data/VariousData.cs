/*
 * Builds and holds a table that maps each object type to, per map mode, a collection name and an
 * image name, shared through one lazily created instance. GetInstance hands out that shared
 * object, and InitObjTypeImageChange must then be called to fill ObjTypeImageChangeDataList; it
 * returns at once if the table already has entries. Every entry goes through Insert, which writes
 * two values under one Map_Mode key, collection first and image second, so readers must take the
 * values in that order. Clear empties the table and drops the shared instance, so the next
 * GetInstance starts from an empty table that must be filled again.
 */
using System.Collections.Generic;
using UnityEngine;
using common.util;

/// <summary>
/// Plain class, not a Unity component: it is created with new, either by GetInstance or directly
/// through its public constructor, and holds only in-memory data.
/// </summary>
public class VariousData
{
  /// <summary>
  /// The members take implicit values from 0 upward: Map_Single1 to Map_Single8 are 0 to 7,
  /// Map_Fever is 8, Map_Party is 9, Map_Party_Evening is 10 and Map_Party_Night is 11. Inserting
  /// or reordering members shifts every later value, which matters wherever a mode is cast to or
  /// from int or stored as a number.
  /// </summary>
  public enum Map_Mode
  {
    /// <summary>
    /// The eight single modes are filled as a mirror in the image table. Modes 5 to 8 reuse the
    /// stage 4 to 1 assets in reverse, so Map_Single5 gets the same strings as Map_Single4 and
    /// Map_Single8 the same as Map_Single1.
    /// </summary>
    Map_Single1,
    Map_Single2,
    Map_Single3,
    Map_Single4,
    Map_Single5,
    Map_Single6,
    Map_Single7,
    Map_Single8,
    Map_Fever,
    Map_Party,

    Map_Party_Evening,
    Map_Party_Night,

    /// <summary>
    /// Map_Total comes after the last real mode, so its value, 12, equals the number of modes
    /// before it. The image table never inserts anything under it.
    /// </summary>
    Map_Total,
  };

  /// <summary>
  /// Implicit values are MG_Guide 0, MG_Run 1, MG_Fever 2 and MG_Total 3, with MG_Total placed
  /// after the real groups in the same way as Map_Total.
  /// </summary>
  public enum MapGroup
  {
    MG_Guide,
    MG_Run,
    MG_Fever,
    MG_Total,
  };

  /// <summary>
  /// Public and starts at MG_Guide, the first group, for every new instance, including the fresh
  /// one created after Clear.
  /// </summary>
  public MapGroup curKey = MapGroup.MG_Guide;
  private int curValue = 0;
  private int curFeverValue;

  /// <summary>
  /// Outer key is the object type and inner key is the map mode. Each Insert call adds two strings
  /// under one mode, collection then image, so a lookup for one mode sees values in pairs. The
  /// background list has four pairs per mode rather than one. Filled only by InitObjTypeImageChange
  /// and AddTriggerObstacle, and emptied by Clear.
  /// </summary>
  public Dictionary<BaseObject.Obj_Type, MultiSortedDictionary<Map_Mode, string>> ObjTypeImageChangeDataList = new Dictionary<BaseObject.Obj_Type, MultiSortedDictionary<Map_Mode, string>>();

  /// <summary>
  /// Empty because the only state to set up, the table, is built by the field initializer. Contents
  /// come later from InitObjTypeImageChange, not from construction.
  /// </summary>
  public VariousData()
  {

  }

  /// <summary>
  /// Backing field for the shared instance: null until the first GetInstance call and set back to
  /// null by Clear.
  /// </summary>
  static VariousData instance = null;
  /// <summary>
  /// Creates the instance on the first call and returns the same object on later calls until Clear
  /// resets it. It does not fill the table, so callers that need image data must also call
  /// InitObjTypeImageChange.
  /// </summary>
  public static VariousData GetInstance()
  {
    if (instance == null)
    {
      instance = new VariousData();
    }

    return instance;
  }

  /// <summary>
  /// Writes one collection and image pair under mapMode in the given list. Calling it several times
  /// for the same mode, as the background list does, adds several pairs to that mode rather than
  /// replacing the first. The tempList passed in is changed in place, and nothing is added to the
  /// outer table here.
  /// </summary>
  public void Insert(MultiSortedDictionary<Map_Mode, string> tempList, Map_Mode mapMode, string Collection, string ImgName)
  {
    // The collection name must go in before the image name, because readers depend on that order
    // within each pair. Swapping these two calls would swap the meaning of every stored pair.
    tempList.Add(mapMode, Collection);
    tempList.Add(mapMode, ImgName);
  }

  /// <summary>
  /// Fills the outer table with one inner list per object type, covering floors, air floors,
  /// background, obstacles, bonus letters, coins, a spring, and two trigger obstacles that go
  /// through AddTriggerObstacle. Each block builds a fresh inner list, fills it with Insert and
  /// then adds it under its type. Floor, air floor and background lists have no entries for the
  /// three party modes, while the obstacle, bonus, coin and later floor lists cover all twelve
  /// modes.
  /// </summary>
  public void InitObjTypeImageChange()
  {
    // Makes the method safe to call more than once. Without this check, a second run would reach
    // Dictionary.Add with a type key that already exists and throw an ArgumentException. Because
    // the test is only on Count, a table that is partly filled by some other path also counts as
    // done.
    if (ObjTypeImageChangeDataList.Count > 0)
    {
      return;
    }

    // Each object type gets its own new inner list. Reusing one list for two types would make both
    // keys point at the same object and merge their entries.
    MultiSortedDictionary<Map_Mode, string> tempList = new MultiSortedDictionary<Map_Mode, string>();
    // Floor images: stage N uses FloorCollectionSN with block_sN_3, so Map_Single3 stores
    // "FloorCollectionS3" and then "block_s3_3".
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_3");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_3");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_3");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_3");

    // From here on, modes 5 to 8 walk the stage assets back down, 4, 3, 2, 1, instead of using new
    // ones.
    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_3");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_3");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_3");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_3");

    // Fever uses its own collection and block_f1 images, with the same trailing number as the
    // single modes in this list. No party modes are inserted, so this list holds 9 modes and 18
    // strings.
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollection1", "block_f1_3");
    // This is Dictionary.Add, not an indexer assignment, so each type may be added only once per
    // fill. A repeated type anywhere in this method would throw on the first run.
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_Floor, tempList);

    // FloorBack follows the same stage mirror but uses image suffix _2. The floor lists differ
    // only by suffix: Floor _3, FloorBack _2, FloorFront _1, FloorBack1 _4, FloorOne120 _5,
    // FloorOne100 _6, FloorRand _7.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_2");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_2");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_2");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_2");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_2");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_2");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_2");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_2");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollection1", "block_f1_2");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorBack, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_1");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_1");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_1");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_1");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_1");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_1");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_1");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_1");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollection1", "block_f1_1");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorFront, tempList);

    // Suffix _4 for OT_FloorBack1, with the same stage mirror and the same fever collection.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_4");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_4");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_4");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_4");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_4");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_4");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_4");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_4");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollection1", "block_f1_4");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorBack1, tempList);

    // Suffix _5 for OT_FloorOne120. OT_Floor_Up and OT_Floor_Down later reuse these same
    // block_sN_5 images.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_5");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_5");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_5");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_5");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_5");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_5");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_5");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_5");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollection1", "block_f1_5");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorOne120, tempList);

    // Suffix _6 for OT_FloorOne100, again with the stage mirror and the fever collection.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_6");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_6");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_6");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_6");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_6");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_6");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_6");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_6");
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollection1", "block_f1_6");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorOne100, tempList);

    // Suffix _7 for OT_FloorRand, the last of the plain floor lists.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_7");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_7");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_7");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_7");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_7");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_7");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_7");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_7");
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollection1", "block_f1_7");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorRand, tempList);

    // Background list: unlike the others, each mode gets four pairs in the order A, B, B, A, all
    // from one collection. Single1 to Single4 use BackGroundCollection1 and Single5 to Single8 use
    // BackGroundCollection2, while fever stores BackGroundF1 four times. That makes 9 modes × 4
    // pairs = 72 strings, with no party modes.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    // For Map_Single1 the values read "BackGroundCollection1", "BackGround1",
    // "BackGroundCollection1", "BackGround2", then the same two pairs again in reverse. A reader
    // expecting one pair per mode would see only the first.
    Insert(tempList, Map_Mode.Map_Single1, "BackGroundCollection1", "BackGround1");
    Insert(tempList, Map_Mode.Map_Single1, "BackGroundCollection1", "BackGround2");
    Insert(tempList, Map_Mode.Map_Single1, "BackGroundCollection1", "BackGround2");
    Insert(tempList, Map_Mode.Map_Single1, "BackGroundCollection1", "BackGround1");

    Insert(tempList, Map_Mode.Map_Single2, "BackGroundCollection1", "BackGround3");
    Insert(tempList, Map_Mode.Map_Single2, "BackGroundCollection1", "BackGround4");
    Insert(tempList, Map_Mode.Map_Single2, "BackGroundCollection1", "BackGround4");
    Insert(tempList, Map_Mode.Map_Single2, "BackGroundCollection1", "BackGround3");

    Insert(tempList, Map_Mode.Map_Single3, "BackGroundCollection1", "BackGround5");
    Insert(tempList, Map_Mode.Map_Single3, "BackGroundCollection1", "BackGround6");
    Insert(tempList, Map_Mode.Map_Single3, "BackGroundCollection1", "BackGround6");
    Insert(tempList, Map_Mode.Map_Single3, "BackGroundCollection1", "BackGround5");

    Insert(tempList, Map_Mode.Map_Single4, "BackGroundCollection1", "BackGround7");
    Insert(tempList, Map_Mode.Map_Single4, "BackGroundCollection1", "BackGround8");
    Insert(tempList, Map_Mode.Map_Single4, "BackGroundCollection1", "BackGround8");

    Insert(tempList, Map_Mode.Map_Single4, "BackGroundCollection1", "BackGround7");
    // The second half switches to BackGroundCollection2 and to new image numbers, 9 to 16, rather
    // than mirroring the first four stages as the floor and obstacle lists do.
    Insert(tempList, Map_Mode.Map_Single5, "BackGroundCollection2", "BackGround9");

    Insert(tempList, Map_Mode.Map_Single5, "BackGroundCollection2", "BackGround10");
    Insert(tempList, Map_Mode.Map_Single5, "BackGroundCollection2", "BackGround10");
    Insert(tempList, Map_Mode.Map_Single5, "BackGroundCollection2", "BackGround9");

    Insert(tempList, Map_Mode.Map_Single6, "BackGroundCollection2", "BackGround11");
    Insert(tempList, Map_Mode.Map_Single6, "BackGroundCollection2", "BackGround12");
    Insert(tempList, Map_Mode.Map_Single6, "BackGroundCollection2", "BackGround12");
    Insert(tempList, Map_Mode.Map_Single6, "BackGroundCollection2", "BackGround11");

    Insert(tempList, Map_Mode.Map_Single7, "BackGroundCollection2", "BackGround13");
    Insert(tempList, Map_Mode.Map_Single7, "BackGroundCollection2", "BackGround14");
    Insert(tempList, Map_Mode.Map_Single7, "BackGroundCollection2", "BackGround14");
    Insert(tempList, Map_Mode.Map_Single7, "BackGroundCollection2", "BackGround13");

    Insert(tempList, Map_Mode.Map_Single8, "BackGroundCollection2", "BackGround15");
    Insert(tempList, Map_Mode.Map_Single8, "BackGroundCollection2", "BackGround16");
    Insert(tempList, Map_Mode.Map_Single8, "BackGroundCollection2", "BackGround16");
    Insert(tempList, Map_Mode.Map_Single8, "BackGroundCollection2", "BackGround15");

    // Fever repeats one image four times, so it keeps the same four-pair shape as the single modes
    // even though every pair is the same.
    Insert(tempList, Map_Mode.Map_Fever, "BackGroundCollection1", "BackGroundF1");
    Insert(tempList, Map_Mode.Map_Fever, "BackGroundCollection1", "BackGroundF1");
    Insert(tempList, Map_Mode.Map_Fever, "BackGroundCollection1", "BackGroundF1");
    Insert(tempList, Map_Mode.Map_Fever, "BackGroundCollection1", "BackGroundF1");

    // The key is spelled OT_Backgroud, and it must match the member name of BaseObject.Obj_Type
    // exactly.
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_Backgroud, tempList);

    // Air floor lists use block_sN_air_K images with the same stage mirror. Unlike plain floors,
    // fever here reuses the stage 1 air image instead of a separate fever collection. Suffixes:
    // AIRFloor _3, AIRFloorBack _2, AIRFloorFront _1, AIRFloorOne120 _4, AIRFloorRand _5.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_air_3");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_air_3");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_air_3");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_air_3");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_air_3");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_air_3");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_air_3");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_air_3");
    // Fever points at FloorCollectionS1 and block_s1_air_3, the same pair as Map_Single1 and
    // Map_Single8.
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_air_3");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_AIRFloor, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_air_2");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_air_2");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_air_2");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_air_2");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_air_2");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_air_2");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_air_2");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_air_2");
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_air_2");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_AIRFloorBack, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_air_1");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_air_1");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_air_1");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_air_1");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_air_1");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_air_1");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_air_1");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_air_1");
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_air_1");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_AIRFloorFront, tempList);

    // Suffix _4. OT_FloorAir_Down and OT_FloorAir_Up later store exactly these single-mode and
    // fever pairs, plus three party entries.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_air_4");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_air_4");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_air_4");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_air_4");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_air_4");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_air_4");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_air_4");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_AIRFloorOne120, tempList);

    // Suffix _5 for OT_AIRFloorRand. Party modes are again left out, as in every air floor list.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_air_5");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_air_5");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_air_5");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_air_5");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_air_5");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_air_5");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_air_5");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_air_5");
    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_air_5");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_AIRFloorRand, tempList);

    // Obstacle lists cover all twelve real modes. Singles follow the stage mirror over
    // ObstacleSNCollection, and party, evening, night and fever all fall back to the stage 1
    // asset. Each list therefore holds 12 pairs, 24 strings.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleS1Collection", "obstacle_s1_1");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleS2Collection", "obstacle_s2_1");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleS3Collection", "obstacle_s3_1");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleS4Collection", "obstacle_s4_1");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleS4Collection", "obstacle_s4_1");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleS3Collection", "obstacle_s3_1");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleS2Collection", "obstacle_s2_1");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleS1Collection", "obstacle_s1_1");
    // Party modes appear from here on, so code that looks up Map_Party finds entries for obstacles
    // but not for the earlier floor, air floor or background types.
    Insert(tempList, Map_Mode.Map_Party, "ObstacleS1Collection", "obstacle_s1_1");

    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleS1Collection", "obstacle_s1_1");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleS1Collection", "obstacle_s1_1");

    Insert(tempList, Map_Mode.Map_Fever, "ObstacleS1Collection", "obstacle_s1_1");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_RoadCone, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    // OT_Fireplug uses the _4 obstacle image with the same mirror and the same stage 1 fallback
    // for party and fever.
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleS1Collection", "obstacle_s1_4");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleS2Collection", "obstacle_s2_4");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleS3Collection", "obstacle_s3_4");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleS4Collection", "obstacle_s4_4");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleS4Collection", "obstacle_s4_4");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleS3Collection", "obstacle_s3_4");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleS2Collection", "obstacle_s2_4");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleS1Collection", "obstacle_s1_4");

    Insert(tempList, Map_Mode.Map_Party, "ObstacleS1Collection", "obstacle_s1_4");
    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleS1Collection", "obstacle_s1_4");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleS1Collection", "obstacle_s1_4");

    Insert(tempList, Map_Mode.Map_Fever, "ObstacleS1Collection", "obstacle_s1_4");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_Fireplug, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    // OT_BigObstacle uses the _5 obstacle image with the same pattern.
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleS1Collection", "obstacle_s1_5");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleS2Collection", "obstacle_s2_5");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleS3Collection", "obstacle_s3_5");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleS4Collection", "obstacle_s4_5");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleS4Collection", "obstacle_s4_5");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleS3Collection", "obstacle_s3_5");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleS2Collection", "obstacle_s2_5");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleS1Collection", "obstacle_s1_5");
    Insert(tempList, Map_Mode.Map_Party, "ObstacleS1Collection", "obstacle_s1_5");

    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleS1Collection", "obstacle_s1_5");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleS1Collection", "obstacle_s1_5");

    Insert(tempList, Map_Mode.Map_Fever, "ObstacleS1Collection", "obstacle_s1_5");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_BigObstacle, tempList);

    // Animated obstacles all sit in the single ObstacleAnim collection, and only the image name
    // carries the stage number, for example obstacle_largeUp_s3 for Map_Single3 and Map_Single6.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleAnim", "obstacle_largeUp_s1");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleAnim", "obstacle_largeUp_s2");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleAnim", "obstacle_largeUp_s3");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleAnim", "obstacle_largeUp_s4");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleAnim", "obstacle_largeUp_s4");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleAnim", "obstacle_largeUp_s3");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleAnim", "obstacle_largeUp_s2");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleAnim", "obstacle_largeUp_s1");
    Insert(tempList, Map_Mode.Map_Party, "ObstacleAnim", "obstacle_largeUp_s1");

    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleAnim", "obstacle_largeUp_s1");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleAnim", "obstacle_largeUp_s1");

    // Fever is the one mode here with its own image, Obstacle_Up_Tall_p, instead of the stage 1
    // fallback that the party modes use.
    Insert(tempList, Map_Mode.Map_Fever, "ObstacleAnim", "Obstacle_Up_Tall_p");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_UpBigObstacle, tempList);

    // Same layout as the large version, but fever keeps the stage 1 image, so this list has no
    // fever-specific image.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleAnim", "obstacle_smallUp_s1");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleAnim", "obstacle_smallUp_s2");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleAnim", "obstacle_smallUp_s3");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleAnim", "obstacle_smallUp_s4");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleAnim", "obstacle_smallUp_s4");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleAnim", "obstacle_smallUp_s3");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleAnim", "obstacle_smallUp_s2");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleAnim", "obstacle_smallUp_s1");
    Insert(tempList, Map_Mode.Map_Party, "ObstacleAnim", "obstacle_smallUp_s1");

    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleAnim", "obstacle_smallUp_s1");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleAnim", "obstacle_smallUp_s1");

    Insert(tempList, Map_Mode.Map_Fever, "ObstacleAnim", "obstacle_smallUp_s1");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_UpSmallObstacle, tempList);

    // Air obstacle images follow the stage mirror in ObstacleAnim, and fever again gets a
    // dedicated image, Obstacle_Air_p.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleAnim", "obstacle_air_s1");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleAnim", "obstacle_air_s2");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleAnim", "obstacle_air_s3");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleAnim", "obstacle_air_s4");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleAnim", "obstacle_air_s4");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleAnim", "obstacle_air_s3");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleAnim", "obstacle_air_s2");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleAnim", "obstacle_air_s1");
    Insert(tempList, Map_Mode.Map_Party, "ObstacleAnim", "obstacle_air_s1");

    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleAnim", "obstacle_air_s1");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleAnim", "obstacle_air_s1");

    Insert(tempList, Map_Mode.Map_Fever, "ObstacleAnim", "Obstacle_Air_p");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_SkyObstacle, tempList);

    #region 부스터
    // Each of the five bonus letter types, OT_FEVER_0F through OT_FEVER_4R, uses one collection
    // name for every mode, and most use one image for all twelve modes. The exceptions are
    // OT_FEVER_1E and OT_FEVER_3E, whose images trade places partway through the mode list.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "Bonus_B");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "Bonus_B");

    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "Bonus_B");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "Bonus_B");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "Bonus_B");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FEVER_0F, tempList);

    // For Single1 to Single8 and Map_Party this stores Bonus_O_blue. Map_Party_Evening,
    // Map_Party_Night and Map_Fever switch to Bonus_U_gold.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "Bonus_O_blue");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "Bonus_O_blue");

    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "Bonus_U_gold");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FEVER_1E, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "Bonus_N");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "Bonus_N");

    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "Bonus_N");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "Bonus_N");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "Bonus_N");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FEVER_2V, tempList);

    // Mirror of OT_FEVER_1E: Bonus_U_gold for the singles and Map_Party, and Bonus_O_blue for
    // evening, night and fever. For any one mode, the two E types therefore store opposite images.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "Bonus_U_gold");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "Bonus_U_gold");
    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "Bonus_U_gold");

    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "Bonus_O_blue");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "Bonus_O_blue");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FEVER_3E, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "Bonus_S");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "Bonus_S");

    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "Bonus_S");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "Bonus_S");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "Bonus_S");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FEVER_4R, tempList);
    #endregion

    // OT_Floor_Up and the next list, OT_Floor_Down, store identical pairs: the block_sN_5 images
    // of OT_FloorOne120 for the singles, and stage 1 for party and fever. Unlike OT_FloorOne120,
    // they include the party modes and do not use the fever collection.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_5");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_5");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_5");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_5");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_5");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_5");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_5");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_5");

    Insert(tempList, Map_Mode.Map_Party, "FloorCollectionS1", "block_s1_5");
    Insert(tempList, Map_Mode.Map_Party_Evening, "FloorCollectionS1", "block_s1_5");
    Insert(tempList, Map_Mode.Map_Party_Night, "FloorCollectionS1", "block_s1_5");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_5");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_Floor_Up, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_5");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_5");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_5");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_5");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_5");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_5");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_5");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_5");

    Insert(tempList, Map_Mode.Map_Party, "FloorCollectionS1", "block_s1_5");
    Insert(tempList, Map_Mode.Map_Party_Evening, "FloorCollectionS1", "block_s1_5");
    Insert(tempList, Map_Mode.Map_Party_Night, "FloorCollectionS1", "block_s1_5");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_5");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_Floor_Down, tempList);

    // OT_FloorAir_Down and OT_FloorAir_Up share the same block_sN_air_4 pairs as
    // OT_AIRFloorOne120, adding party entries that fall back to stage 1.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_air_4");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_air_4");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_air_4");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_air_4");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_air_4");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_air_4");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_air_4");

    Insert(tempList, Map_Mode.Map_Party, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Party_Evening, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Party_Night, "FloorCollectionS1", "block_s1_air_4");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_air_4");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorAir_Down, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Single2, "FloorCollectionS2", "block_s2_air_4");
    Insert(tempList, Map_Mode.Map_Single3, "FloorCollectionS3", "block_s3_air_4");
    Insert(tempList, Map_Mode.Map_Single4, "FloorCollectionS4", "block_s4_air_4");

    Insert(tempList, Map_Mode.Map_Single5, "FloorCollectionS4", "block_s4_air_4");
    Insert(tempList, Map_Mode.Map_Single6, "FloorCollectionS3", "block_s3_air_4");
    Insert(tempList, Map_Mode.Map_Single7, "FloorCollectionS2", "block_s2_air_4");
    Insert(tempList, Map_Mode.Map_Single8, "FloorCollectionS1", "block_s1_air_4");

    Insert(tempList, Map_Mode.Map_Party, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Party_Evening, "FloorCollectionS1", "block_s1_air_4");
    Insert(tempList, Map_Mode.Map_Party_Night, "FloorCollectionS1", "block_s1_air_4");

    Insert(tempList, Map_Mode.Map_Fever, "FloorCollectionS1", "block_s1_air_4");

    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_FloorAir_Up, tempList);

    // Coin lists use one collection and one image for all twelve modes, so the map mode makes no
    // difference to these types.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "GoldCoin");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "GoldCoin");

    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "GoldCoin");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "GoldCoin");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_GoldCoin, tempList);

    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "SliverCoin");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "SliverCoin");

    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "SliverCoin");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "SliverCoin");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "SliverCoin");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_SilverCoin, tempList);

    // OT_BronzeCoin stores the same "GoldCoin" image as OT_GoldCoin, but it is a separate inner
    // list under its own key.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "GoldCoin");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "GoldCoin");

    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "GoldCoin");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "GoldCoin");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "GoldCoin");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_BronzeCoin, tempList);

    // OT_HighCoin uses upgrade_coin in every mode.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Single2, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Single3, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Single4, "InGameobject1_coin,star,fever", "upgrade_coin");

    Insert(tempList, Map_Mode.Map_Single5, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Single6, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Single7, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Single8, "InGameobject1_coin,star,fever", "upgrade_coin");

    Insert(tempList, Map_Mode.Map_Party, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Party_Evening, "InGameobject1_coin,star,fever", "upgrade_coin");
    Insert(tempList, Map_Mode.Map_Party_Night, "InGameobject1_coin,star,fever", "upgrade_coin");

    Insert(tempList, Map_Mode.Map_Fever, "InGameobject1_coin,star,fever", "upgrade_coin");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_HighCoin, tempList);

    // OT_SpringObstacle uses one animated image, obstacle_spring, for every mode.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleAnim", "obstacle_spring");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleAnim", "obstacle_spring");

    Insert(tempList, Map_Mode.Map_Party, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleAnim", "obstacle_spring");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleAnim", "obstacle_spring");

    Insert(tempList, Map_Mode.Map_Fever, "ObstacleAnim", "obstacle_spring");
    ObjTypeImageChangeDataList.Add(BaseObject.Obj_Type.OT_SpringObstacle, tempList);

    // A new list is needed before each AddTriggerObstacle call because that method fills the list
    // it receives and stores it under the type. Passing the same list twice would give both types
    // one shared list with 24 pairs.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    AddTriggerObstacle(tempList, BaseObject.Obj_Type.OT_BulletObstacle);

    // OT_BirdObstacle goes through the same helper, so it stores the same obstacle_bullet image as
    // OT_BulletObstacle in every mode.
    tempList = new MultiSortedDictionary<Map_Mode, string>();
    AddTriggerObstacle(tempList, BaseObject.Obj_Type.OT_BirdObstacle);

  }

  /// <summary>
  /// Fills tempList with obstacle_bullet from ObstacleAnim for all twelve real modes, then adds it
  /// to the outer table under type. The caller must pass an empty list and a type not yet in the
  /// table; otherwise stale pairs stay in the list, or Dictionary.Add throws on a duplicate key.
  /// </summary>
  private void AddTriggerObstacle(MultiSortedDictionary<Map_Mode, string> tempList, BaseObject.Obj_Type type)
  {
    Insert(tempList, Map_Mode.Map_Single1, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Single2, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Single3, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Single4, "ObstacleAnim", "obstacle_bullet");

    Insert(tempList, Map_Mode.Map_Single5, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Single6, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Single7, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Single8, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Party, "ObstacleAnim", "obstacle_bullet");

    Insert(tempList, Map_Mode.Map_Party_Evening, "ObstacleAnim", "obstacle_bullet");
    Insert(tempList, Map_Mode.Map_Party_Night, "ObstacleAnim", "obstacle_bullet");

    Insert(tempList, Map_Mode.Map_Fever, "ObstacleAnim", "obstacle_bullet");
    // Unlike the other Insert blocks, this helper adds the list to the outer table itself, so
    // callers must not add it a second time.
    ObjTypeImageChangeDataList.Add(type, tempList);
  }

  /// <summary>
  /// Data holder with no behaviour: a file name and seven float values, set only through the
  /// constructor or the public fields.
  /// </summary>
  public class MiddleGroud
  {
    public string FileName;
    public float x;
    public float y;
    public float z;
    public float move;
    public float turnx;
    public float imagw;
    public float imagh;

    /// <summary>
    /// The parameters map one to one onto the fields of the same name. The last parameter is
    /// spelled _imageh, and it fills the field imagh.
    /// </summary>
    public MiddleGroud(string _FileName, float _x, float _y, float _z, float _move, float _turnx,
      float _imagw, float _imageh)
    {
      FileName = _FileName;
      x = _x;
      y = _y;
      z = _z;
      move = _move;
      turnx = _turnx;
      imagw = _imagw;
      imagh = _imageh;

    }

  }

  /// <summary>
  /// Empties the table held by the current instance, then drops the shared reference. Anyone still
  /// holding the old object sees an empty table, and calling InitObjTypeImageChange on it would
  /// refill it because Count is back to zero. The next GetInstance creates a new, empty instance.
  /// </summary>
  public void Clear()
  {
    // Clearing before dropping the reference matters for code that kept the old instance: without
    // this step, that code would keep reading the old image data after a reset.
    ObjTypeImageChangeDataList.Clear();

    // Once this is null, GetInstance builds a new object, and that object needs its own
    // InitObjTypeImageChange call before it holds any image data.
    instance = null;
  }
}
