// The two scenes, built in code as the scene files would hold them: the game's own scripts wired as
// the code expects, and a blank placeholder object, named after its field, for each piece of art,
// panel or label. Which script each level runs is scene data too: see Levels.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	/// <summary>Levels 1 to 10.</summary>
	static readonly Action<GameObject>[] Levels =
	{
		FuelAndWash, OilChange, level => PaintShop<PlayerScript3>(level, 15), CoinRun, CarWash,
		CoinRun, PetrolAndOil, level => PaintShop<PlayerScript8>(level, 0), FuelAndWash, PetrolAndOil
	};

	public static void MainMenu()
	{
		var canvas = Make("MainMenu", null);
		canvas.AddComponent<AudioSource>();
		var loading = Make("loadingPanel", canvas, false).AddComponent<Loading>();
		loading.SceneName = "GamePlay";
		loading.gameObject.AddComponent<Loading2>();
		Fill(loading);
		foreach (var panel in new[] { "mainPanel", "levelSelection", "exitDialog", "carSelection", "modeSelection", "freeModePanel" })
			Make(panel, canvas, panel == "mainPanel");
		Fill(canvas.AddComponent<MainMenu>());
	}

	public static void GamePlay()
	{
		var gamePlay = Make("GamePlay", null).AddComponent<GamePlay>();
		gamePlay.gameObject.AddComponent<AudioSource>();
		Fill(gamePlay);
		gamePlay.pausePanel.AddComponent<SoundController>();

		var buttons = Make("HideButtons", null).AddComponent<HideButtons>();
		buttons.btn = Row("controlButton", 3, buttons.gameObject, true);
		foreach (var button in buttons.btn)
			button.AddComponent<Image>();

		var timer = Make("TimerTest", null).AddComponent<TimerTest>();
		timer.enabled = false;
		Fill(timer);
		var writer = Make("WriteText", null).AddComponent<WriteText>();
		writer.myTimer = timer;
		writer.strings = Enumerable.Range(1, 10).Select(n => "Level " + n + " instructions").ToArray();
		Fill(writer);
		writer.TextPanel.SetActive(true);

		var selection = Make("LevelSeletion", null).AddComponent<LevelSeletion>();
		selection.levels = Row("Level", 10, null, false);
		selection.Instructions = Row("Instructions", 10, selection.gameObject, false);
		Fill(selection);
		for (int i = 0; i < 10; i++)
			Levels[i](selection.levels[i]);

		var spawns = Make("PlayerSpawnsPoint", null).AddComponent<PlayerSpawnsPoint>();
		spawns.spawnPoints = Row("spawnPoint", 10, spawns.gameObject, true);
		for (int i = 0; i < 10; i++)
			spawns.spawnPoints[i].transform.position = new Vector3(10 * i, 0, 0);
		Fill(spawns);
		var map = Make("MapController", null).AddComponent<MapController>();
		map.CarsIcons = Row("CarsIcon", 10, map.gameObject, true);
		Fill(map);

		Make("RCC_ResetScene", null).AddComponent<RCC_ResetScene>();
		Make("checkpoint", null).AddComponent<RotateCheckpoint>().rotateY = true;
		Fill(Make("ColorPickerBySliders", null).AddComponent<ColorPickerBySliders>());
	}

	/// <summary>Levels 1 and 9: coins, the fuel station, the car wash, the rider and the way out.</summary>
	static void FuelAndWash(GameObject level)
	{
		var player = Car<PlayerScript>(level);
		Tagged("dollar", level, 15);
		var station = Make("fuelStation", level);
		Tagged("front", station);
		Tagged("back", station);
		player.secondCoins = Make("secondCoins", level, false);
		Tagged("dollar", player.secondCoins, 10);
		Tagged("inwash", level);
		player.pick1 = Make("pick1", level, false);
		Tagged("pick", player.pick1);
		player.pick2 = Make("pick2", level, false);
		Tagged("end", player.pick2);
		foreach (var tag in new[] { "feul", "hardle", "malepoint" })
			Tagged(tag, level);
		var rider = Make("rider", level);
		player.Bacha = rider.AddComponent<Animator>();
		rider.AddComponent<BoxCollider>();
		player.obj = rider.AddComponent<man>();
		player.obj.enabled = false;
		player.obj.Car = player.transform;
		player.BachiObj = Make("BachiObj", level);
		player.Bachi = player.BachiObj.AddComponent<Animator>();
		player.mapItems = MapItems(4, level);
		player.feul = Make("feul", level).AddComponent<Slider>().gameObject;
		Fill(player);
		WashMachine(level, player.CarMat);
	}

	/// <summary>Level 2: coins, then the oil change.</summary>
	static void OilChange(GameObject level)
	{
		var player = Car<PlayerScript2>(level);
		Collector(player, 13);
		OilBay(level, player);
		Fill(player);
	}

	/// <summary>Levels 3 and 8: the paint shop behind its shutter, then the parking area.</summary>
	static void PaintShop<T>(GameObject level, int coins) where T : MonoBehaviour
	{
		dynamic player = Car<T>(level);
		if (coins > 0)
			Collector(player, coins);
		Tagged("shutter", level);
		Tagged("end", level);
		player.parkingArea = Make("parkingArea", level);
		Tagged("front", player.parkingArea);
		player.MainCam = Make("MainCam", level);
		player.mapItems = MapItems(2, level);
		Fill(player);
	}

	/// <summary>Levels 4 and 6: coins on the way to the end, and a hurdle.</summary>
	static void CoinRun(GameObject level)
	{
		var player = Car<PlayerScript4>(level);
		Tagged("dollar", level, 5);
		Tagged("end", level);
		Tagged("hardle", level);
		Fill(player);
	}

	/// <summary>Level 5: the car wash, paid from the saved coins.</summary>
	static void CarWash(GameObject level)
	{
		var player = Car<PlayerScript5>(level);
		Tagged("inwash", level);
		Tagged("end", level);
		Fill(player);
		WashMachine(level, player.myMaterial);
	}

	/// <summary>Levels 7 and 10: the petrol pump, then the oil change, paid from the saved coins.</summary>
	static void PetrolAndOil(GameObject level)
	{
		var player = Car<PlayerScript6>(level);
		player.petrolParkingPrefab = Make("petrolParkingPrefab", level);
		Tagged("front", player.petrolParkingPrefab);
		player.petrolSlider = Make("petrolSlider", level, false);
		player.petrol = player.petrolSlider.AddComponent<Slider>();
		player.mapItems = MapItems(2, level);
		Tagged("hardle", level);
		OilBay(level, player);
		Fill(player);
	}

	/// <summary>The level's car: tagged Player, with its controller, its body and its animated second child.</summary>
	static T Car<T>(GameObject level) where T : MonoBehaviour
	{
		var car = Make("car", level, true, "Player");
		Make("body", car);
		Make("door", car).AddComponent<Animator>().enabled = false;
		car.AddComponent<RCC_CarControllerV3>();
		car.AddComponent<Rigidbody>();
		return car.AddComponent<T>();
	}

	static void Collector(MonoBehaviour player, int coins)
	{
		player.gameObject.AddComponent<CoinsCollecter>();
		Tagged("dollar", player.transform.parent.gameObject, coins);
	}

	static void OilBay(GameObject level, dynamic player)
	{
		GameObject parking = player.parkingPrefab = Make("parkingPrefab", level);
		Tagged("oil", parking);
		GameObject slider = player.slider = Make("slider", level, false);
		player.oil = slider.AddComponent<Slider>();
		player.camMain = Make("camMain", level);
	}

	static void WashMachine(GameObject level, Material carMat)
	{
		var wash = Make("washMachine", level).AddComponent<WashMachineController>();
		wash.carMat = carMat;
		wash.waterParticles = Row("waterParticle", 4, wash.gameObject, false);
		wash.MainCam = Make("MainCam", level);
		Fill(wash);
	}

	static bl_MiniMapItem[] MapItems(int count, GameObject level) =>
		Row("mapItem", count, level, true).Select((item, i) =>
		{
			var mapItem = item.AddComponent<bl_MiniMapItem>();
			mapItem.enabled = i == 0;
			return mapItem;
		}).ToArray();

	static void Tagged(string tag, GameObject parent, int count = 1)
	{
		for (int i = 0; i < count; i++)
			Make(tag, parent, true, tag).AddComponent<BoxCollider>();
	}

	static GameObject[] Row(string name, int count, GameObject parent, bool active) =>
		Enumerable.Range(1, count).Select(n => Make(name + " " + n, parent, active)).ToArray();

	static GameObject Make(string name, GameObject parent, bool active = true, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.SetParent(parent?.transform);
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// A placeholder for each public field that the scene left empty: a switched-off object for a
	/// GameObject (a LevelLock on a level-complete panel, a LevelFailADs on a fail panel), an object
	/// holding the component for a component, a blank one for a material or texture.
	/// </summary>
	static void Fill(MonoBehaviour script)
	{
		foreach (var field in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
		{
			if (field.FieldType == typeof(GameObject))
			{
				var panel = Make(field.Name, script.gameObject, false);
				if (field.Name == "LevelCompletePanel")
					panel.AddComponent<LevelLock>();
				if (field.Name.ToLower() == "levelfailpanel")
					panel.AddComponent<LevelFailADs>();
				field.SetValue(script, panel);
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(script, Make(field.Name, script.gameObject).AddComponent(field.FieldType));
			else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
			{
				var art = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				art.name = field.Name;
				field.SetValue(script, art);
			}
		}
	}
}
