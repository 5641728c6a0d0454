// The tile editor's example (`--tile-editor`): the Unity Editor drove TileGenerator, GridSelectionInspector,
// TileEditorData, LinkMatchedPrefab and MapExporter through a custom inspector that the scripts lack.
// This does that inspector's part once: a grid laid out, a click selecting a cell, a floor of tiles and a gap
// laid from it, an obstruction at grid coordinates, the floors saved to the TileEditorData and loaded back
// against the scene, and the map written at MapExporter's unique path; it prints what came back.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class TileEditor
{
	public static int Run()
	{
		TileGenerator generator = new GameObject("TileGenerator").AddComponent<TileGenerator>();
		generator.gridHCount = 8;
		generator.gridVCount = 4;
		generator.gridWidth = 64;
		generator.gridHeight = 64;
		generator.emptyFloorWidth = 128;
		generator.root = new GameObject("Floors");
		generator.root.transform.parent = generator.transform;
		generator.obsRoot = new GameObject("Obstructions");
		generator.obsRoot.transform.parent = generator.transform;

		// a click in the scene view: the inspector hands the point on, the generator keeps it as the selection
		generator.InitGridGUI((button, point) => generator.selectedPosition = point);
		generator.gridInspector.onClickMouse(0, new Vector3(150f, 70f, 0f));
		Vector3 cell = GridSelectionInspector.GetGridPosition0(generator.selectedPosition, generator.gridWidth, generator.gridHeight);
		Console.WriteLine("selected " + generator.selectedPosition + ": grid cell " + GridSelectionInspector.gridX + "," + GridSelectionInspector.gridY + " at " + cell);

		// a floor of three tiles from the selected cell, then a gap
		TileToolGroupInfo floor = new TileToolGroupInfo("floor0", generator.root.transform, cell, TileType.Floor, generator.gridWidth);
		for (int i = 0; i < 3; i++)
		{
			GameObject tile = new GameObject("tile" + i);
			tile.transform.parent = generator.root.transform;
			floor.cacheList.Add(new TileToolCacheInfo(tile, floor.GetPosition(), Vector3.one, generator.gridWidth, generator.gridHeight, TileType.Floor));
		}
		floor.Reposition();
		generator.tileGroupList.Add(floor);
		generator.tileGroupList.Add(new TileToolGroupInfo("gap0", generator.root.transform, floor.GetPosition(), TileType.Empty, generator.emptyFloorWidth));

		// an obstruction at grid coordinates 5,2
		generator.obsCoordX = 5;
		generator.obsCoordY = 2;
		GameObject obstruction = new GameObject("obstruction0");
		obstruction.transform.parent = generator.obsRoot.transform;
		obstruction.transform.position = generator.GetCoordPosition();
		generator.obstructionList.Add(obstruction);
		generator.obstructionSize = generator.obstructionList.Count;
		Console.WriteLine("obstruction at " + obstruction.transform.position);

		// saved, the editor cleared, and loaded back against the scene's objects
		generator.editorData = new TileEditorData();
		generator.editorData.Save(generator.tileGroupList);
		generator.Clear();
		bool loaded = generator.editorData.Load(generator.tileGroupList, generator.transform);
		Console.WriteLine("loaded back: " + loaded + ", " + generator.tileGroupList.Count + " groups");
		foreach (TileToolGroupInfo group in generator.tileGroupList)
		{
			List<string> tiles = new List<string>();
			foreach (TileToolCacheInfo tile in group.cacheList)
				tiles.Add(tile.worldObj.name + " x=" + tile.worldObj.transform.position.x);
			Console.WriteLine("  " + group.name + " " + group.tileType + " at " + group.position + " width " + group.width + (tiles.Count > 0 ? ": " + string.Join(", ", tiles) : ""));
		}

		// the map under the prefab folder that LinkMatchedPrefab names, at a path no file has yet
		LinkMatchedPrefab link = generator.gameObject.AddComponent<LinkMatchedPrefab>();
		link.mapName = "map" + link.RandomPool;
		string folder = Path.Combine(PlayerLoop.DataFolder, link.mapSavePath);
		Directory.CreateDirectory(folder);
		for (int i = 0; i < 2; i++)
		{
			string path = MapExporter.GetUniquePath(Path.Combine(folder, link.mapName + ".txt"), ".txt");
			File.WriteAllLines(path, generator.tileGroupList.ConvertAll(g => g.name + " " + g.tileType + " " + g.Count));
			Console.WriteLine("map written to " + path);
		}
		return 0;
	}
}
