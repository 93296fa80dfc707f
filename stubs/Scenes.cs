// Stand-in for the game's Unity scenes and prefabs (not the Unity files): each scene holds only
// the objects its scripts find by name, by child index or through their inspector fields, with
// blank placeholder sprites and textures. Prefabs are inactive objects outside the scene's tree.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

internal static class Scenes
{
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	static Text Label(string name, GameObject parent = null) { return Obj(name, parent).AddComponent<Text>(); }
	static Image Picture(string name) { return Obj(name).AddComponent<Image>(); }
	/// <summary>
	/// Unity's Sprite has no public constructor, since real sprites come from assets or
	/// Sprite.Create; here each blank sprite carries only the name the tests compare.
	/// </summary>
	static Sprite[] Blanks(params string[] names) { return names.Select(n => new Sprite { name = n }).ToArray(); }

	static GameObject Solid(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = Obj(name, parent, tag);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	internal static Dictionary<string, Action> Table()
	{
		return new Dictionary<string, Action>
		{
			["Splash"] = () =>
			{
				Obj("Splash").AddComponent<Splash>();
				Obj("LoadingScreen").AddComponent<LoadingScreen>().loadingTexture = new Texture { name = "loading" };
			},
			["MainMenu"] = () =>
			{
				GameObject menu = Obj("MainMenu");
				menu.AddComponent<AudioSource>();
				MainMenuBttn_Click m = menu.AddComponent<MainMenuBttn_Click>();
				m.soundBttnTexture = Blanks("sound_on", "sound_off");
				m.soudnBttn = Picture("SoundBttn");
				m.warning_panel = Hidden(Obj("WarningPanel"));
				Label("ScoreText");
			},
			["Vehicleselect"] = () =>
			{
				CarSelection c = Obj("CarSelection").AddComponent<CarSelection>();
				c.TotalCoin = Label("TotalCoin");
				c.insufficient = Label("insufficient");
				c.lockIcon = new[] { Picture("LockIcon") };
				c.buy = Obj("Buy").AddComponent<Button>();
				c.CostText = new[] { Label("CostText", Obj("Cost")).gameObject };
				c.car = Blanks("car1", "car2", "car3", "car4", "car5", "car6", "car7");
				c.car_ = Picture("Car");
				c.storePanel = Obj("StorePanel");
				c.specs = new[] { Picture("Speed"), Picture("Power"), Picture("Handling") };
				Obj("Next").AddComponent<Button>();
				Obj("Prev").AddComponent<Button>();
			},
			["LevelSelection"] = () =>
			{
				GameObject ls = Obj("LevelSelection");
				ls.AddComponent<AudioSource>();
				LevelSelection l = ls.AddComponent<LevelSelection>();
				l.btnContainer = Picture("Levels");
				for (int i = 1; i <= 20; i++)
				{
					GameObject b = Obj(i + "_level", l.btnContainer.gameObject);
					b.AddComponent<Button>();
					Label("Text", b);
				}
			},
			["Level1"] = Level,
		};
	}

	static void Level()
	{
		GameObject gp = Obj("GamePlay");
		gp.AddComponent<AudioSource>();
		GamePlay g = gp.AddComponent<GamePlay>();
		TrollyManagement t = gp.AddComponent<TrollyManagement>();
		gp.AddComponent<soundControll>().soundEffects = new[] { Obj("SoundEffects").AddComponent<AudioSource>() };
		gp.AddComponent<AD>();
		gp.AddComponent<RandomAd>();

		string[] panels = { "LevelComplete", "LevelFailed", "AllComplete", "PausePanel", "TimeUp", "HUD", "Countdown", "Panel7", "ExitWarning", "Controls", "Tutorial", "MoreLife", "MoreTime" };
		g.UI = panels.Select(n => Obj(n)).ToArray();
		g.UI[6].AddComponent<Image>();
		g.StartSprite = Blanks("ready", "go");
		g.tut = new[] { Hidden(Obj("TutorialTilt", g.UI[10])), Hidden(Obj("TutorialButtons", g.UI[10])) };
		g.arrow = Obj("Arrow");
		g.shadow = Obj("Shadow");
		g.Force = Obj("Force");
		g._EnemyPosition = Obj("_EnemyPosition");
		for (int i = 0; i < 8; i++)
		{
			GameObject p = Obj("Point" + i, g._EnemyPosition);
			p.transform.position = new Vector3(i * 20, 0, i % 2 * 30);
			p.AddComponent<Renderer>();
		}
		g.EnemyContainer = Obj("EnemyContainer");

		Picture("CollisionSprite");
		foreach (string n in new[] { "FPS", "P_txt", "parking_txt", "coin_txt", "Distance_mesh", "score_txt" }) Label(n);
		Label("time_txt").gameObject.AddComponent<timer>();

		GameObject explosion = Hidden(Obj("explosion_asteroid"));
		g.Players = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject car = Hidden(Solid("Car" + (i + 1)));
			car.AddComponent<Rigidbody>();
			car.AddComponent<CarGameplay>().partical_prefab = explosion;
			car.AddComponent<CarController>().enabled = false;
			car.AddComponent<CarAudio>().enabled = false;
			car.AddComponent<CarUserControl>().enabled = false;
			Solid("Hitch", car).AddComponent<JointTrolly>();
			Solid("Bed", car).AddComponent<CountObject>();
			g.Players[i] = car;
		}
		GameObject parking = Hidden(Solid("Parking"));
		parking.AddComponent<ParkingTrigger>();
		Obj("Marking", parking);
		g.Enemy_ = new[] { parking };
		GameObject trolly = Hidden(Solid("Trolly", null, "trolly"));
		trolly.AddComponent<ParkingTrigger>();
		Obj("TrollyMarking", trolly);
		t.trollies = new[] { trolly };

		Solid("Wall", null, "collision");
		Solid("Water", null, "water");
		t.objContainer = Obj("Load");
		Solid("Box1", t.objContainer, "D_obj");
		Solid("Box2", t.objContainer, "D_obj");
	}
}
