// The start: it does the engine's part. It builds each level's objects in code, as the scene would
// hold them, and runs frames on the commands read from standard input (listed in README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine for the game code: it builds each level's objects by hand, feeds it input and
/// advances frames, all driven by one text command per line.
/// </summary>
public static class Example
{
	/// <summary>
	/// One frame is 1/60 s, so a wait of 1.5 s is Round(1.5 / 0.01667) = 90 frames.
	/// </summary>
	const float FrameTime = 1f / 60f;
	/// <summary>
	/// Clicks on objects with these names are also passed to ShopInfoScript.ButtonDown and
	/// ButtonUp, but only while a shop exists.
	/// </summary>
	static readonly string[] ShopButtons = { "backPage", "nextPage", "Shop_button", "Select_button", "TitleButton" };
	/// <summary>
	/// The Scene.Loads count at the last Build; Sync rebuilds whenever the two differ.
	/// </summary>
	static int built;
	// GameinfoScript's score, shown in GameLevel.
	public static DynamicNumber Score { get; private set; }

	/// <summary>
	/// Reads until end of input. A failing command prints its inner exception, which unwraps the
	/// wrapper that reflection adds, and the loop goes on to the next line.
	/// </summary>
	static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
	}

	public static void Boot()
	{
		// The manager is activated first, so its Awake runs before any level exists.
		NewAdsManager().SetActive(true);
		var adfurikun = new GameObject("AdfurikunUtility");
		adfurikun.AddComponent<AdfurikunUtility>();
		// Marked as kept, so Application.LoadLevel does not destroy it.
		Object.DontDestroyOnLoad(adfurikun);
		Application.LoadLevel("Title");
		// LoadLevel has raised Scene.Loads, so this Sync builds the Title objects.
		Sync();
	}

	// Inactive, so that its Awake runs on SetActive(true) with the fields set, as in a scene.
	public static GameObject NewAdsManager()
	{
		var go = new GameObject("AdsManager");
		go.SetActive(false);
		var ads = go.AddComponent<AdsManager>();
		ads.imobile_publishe = "publisher1";
		ads.Android_imobile_mediaID = "media1";
		ads.Android_icon_imobile_spotID = "icon1";
		ads.Android_Banner_imobile_spotID = "banner1";
		ads.Android_FullScreen_imobile_spotID = "fullscreen1";
		ads.Android_Wall_imobile_spotID = "wall1";
		ads.Android_Rectangle_imobile_spotID = "rectangle1";
		ads.Android_AdlantisInterstitial_ID = "adlantis1";
		// The prefab is inactive, so its own Awake does not run; it is kept so that level loads
		// leave it in place for Instantiate to clone.
		var prefab = new GameObject("Ads_MediumRectangle");
		prefab.SetActive(false);
		prefab.AddComponent<Ads_MediumRectangle>();
		Object.DontDestroyOnLoad(prefab);
		ads.Ads_MediumRectangleObj = prefab;
		return go;
	}

	/// <summary>
	/// Every known command ends with one frame, while an unknown one returns without a frame. A
	/// missing argument throws, and Main reports the error.
	/// </summary>
	public static void Run(string line)
	{
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
		case "load":
			Application.LoadLevel(a[1]);
			Sync();
			break;
		case "screen":
			// These values are parsed with the current culture, unlike the float arguments of wait
			// and move.
			Screen.width = int.Parse(a[1]);
			Screen.height = int.Parse(a[2]);
			break;
		case "click":
			Click(a[1]);
			break;
		case "key":
			// The key stays held only until the end of the frame that follows, because Scene.Frame
			// clears the input.
			Scene.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
			break;
		case "wait":
			// With the trailing Frame, "wait 1.5" runs 90 + 1 = 91 frames. "wait 0.005" rounds to
			// 0 loop frames, so it still runs 1.
			for (int i = (int)Math.Round(float.Parse(a[1], CultureInfo.InvariantCulture) / FrameTime); i > 0; i--) Frame();
			break;
		case "send":
			Send(a);
			break;
		case "move":
			var moved = Find(a[1]);
			// Only x and y move; the object keeps its z.
			if (moved != null) moved.transform.position = new Vector3(float.Parse(a[2], CultureInfo.InvariantCulture), float.Parse(a[3], CultureInfo.InvariantCulture), moved.transform.position.z);
			break;
		case "print":
			Print(a[1]);
			break;
		default:
			Console.WriteLine("unknown command " + a[0]);
			return;
		}
		Frame();
	}

	/// <summary>
	/// Sync runs after each frame, so a level loaded during that frame is built and the score is
	/// redrawn.
	/// </summary>
	static void Frame()
	{
		Scene.Frame(FrameTime);
		Sync();
	}

	// Builds the level after each load, and shows the score there.
	static void Sync()
	{
		// Comparing load counts rather than level names makes a reload of the same level rebuild
		// it.
		if (Scene.Loads != built)
		{
			built = Scene.Loads;
			Build(Application.loadedLevelName);
		}
		if (Score != null) Score.dispDynamicNumber(GameinfoScript.getScore());
	}

	/// <summary>
	/// Only active objects are found.
	/// </summary>
	static GameObject Find(string name)
	{
		var go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no object " + name);
		return go;
	}

	// Press over the object in one frame, release in the next; shop buttons and the rectangle's
	// close also get the events that their scene wires.
	static void Click(string name)
	{
		var go = Find(name);
		if (go == null) return;
		// Looked up on every click. Without an active ShopInfoScript the shop buttons get no extra
		// events.
		var shop = Object.FindObjectOfType(typeof(ShopInfoScript)) as ShopInfoScript;
		bool shopButton = shop != null && ShopButtons.Contains(name);
		var close = go.GetComponent<Ads_MediumRectangle>();
		var at = go.transform.position;
		// ScreenPointToRay maps screen pixels 1:1 onto world x and y, so pressing at the object's
		// position aims the ray at its centre.
		Scene.Mouse(at, true);
		if (shopButton) shop.ButtonDown(go.transform);
		// This frame sees the press. The release set next is seen by the frame that Run adds after
		// Click returns.
		Frame();
		Scene.Mouse(at, false);
		if (shopButton) shop.ButtonUp(go.transform);
		// The close is called directly, after the release is set but before its frame runs.
		if (close != null) close.Ads_MediumRectangleClose();
	}

	// A public method of a component on object NAME, of the example's score display
	// (DynamicNumber), or a static one of the game's class NAME.
	static void Send(string[] a)
	{
		// GameObject.Find is used directly here, so a name with no active object prints nothing
		// and falls through to the other targets.
		var go = GameObject.Find(a[1]);
		// An object's behaviours come first. The name DynamicNumber reaches the score display only
		// while GameLevel has one.
		var targets = go != null ? go.GetComponents<MonoBehaviour>() : a[1] == "DynamicNumber" && Score != null ? new MonoBehaviour[] { Score } : new MonoBehaviour[0];
		var calls = targets.SelectMany(t => t.GetType().GetMethods().Select(m => (target: (object)t, method: m)));
		// A class of that name in the game's assembly, the one holding SaveManager, adds its
		// public static methods after the instance ones. On a name clash the instance method wins.
		var type = typeof(SaveManager).Assembly.GetType(a[1]);
		if (type != null) calls = calls.Concat(type.GetMethods(BindingFlags.Public | BindingFlags.Static).Select(m => (target: (object)null, method: m)));
		// The count of arguments after the method name: "send AdsManager ImobileIconVIewSetting
		// false" gives 1.
		int count = a.Length - 3;
		// The first method with that name that can take count arguments: it has at least count
		// parameters and no more than count required ones.
		var call = calls.FirstOrDefault(c => c.method.Name == a[2] && c.method.GetParameters().Length >= count && c.method.GetParameters().Count(p => !p.IsOptional) <= count);
		if (call.method == null)
		{
			Console.WriteLine("no method " + a[1] + " " + a[2]);
			return;
		}
		// Given arguments are converted to the parameter types ("false" becomes bool false), and
		// any remaining optional parameters take their defaults.
		var args = call.method.GetParameters().Select((p, i) => i < count ? Convert.ChangeType(a[i + 3], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
		var result = call.method.Invoke(call.target, args);
		// A method returning null still prints an empty line.
		if (call.method.ReturnType != typeof(void)) Console.WriteLine(result);
	}

	static void Print(string name)
	{
		// Matches by name or by tag and includes inactive objects, so "print BlastIcon" lists all
		// five icons.
		var found = Scene.Objects.Where(g => g.name == name || g.tag == name).ToArray();
		if (found.Length == 0) Console.WriteLine("no object " + name);
		foreach (var g in found)
		{
			var s = g.name + " position " + g.transform.position + " scale " + g.transform.localScale + " active " + g.active;
			var renderer = g.renderer;
			// Reading material on a renderer that has none creates a Default-Material.
			if (renderer != null) s += " material " + renderer.material.name + " texture " + (renderer.material.mainTexture == null ? "none" : renderer.material.mainTexture.name);
			var text = g.GetComponent<TextMesh>();
			if (text != null) s += " text " + text.text;
			var camera = g.GetComponent<Camera>();
			if (camera != null) s += " rect " + camera.rect;
			Console.WriteLine(s);
		}
	}

	static void Build(string level)
	{
		// Cleared on every build, so Sync stops redrawing the score once a level other than
		// GameLevel loads.
		Score = null;
		switch (level)
		{
		case "Title":
			MainCamera();
			var title = new GameObject("Title");
			title.AddComponent<AudioSource>();
			Set(title.AddComponent<top>(), "ButtonSE", new AudioClip("ButtonSE"));
			Button("TitleButton", 480, 200);
			break;
		case "Shop":
			MainCamera();
			var shop = new GameObject("Shop");
			shop.AddComponent<AudioSource>();
			var s = shop.AddComponent<ShopInfoScript>();
			Set(s, "backButton", Button("backPage", 100, 320));
			Set(s, "nextButton", Button("nextPage", 860, 320));
			Set(s, "PriceButton", Button("Shop_button", 380, 120));
			Set(s, "SelectButton", Button("Select_button", 580, 120));
			Button("TitleButton", 480, 40);
			Set(s, "SelectMark", new GameObject("SelectMark"));
			// Four TextMesh objects, in the order Coins, Price, Level, Bonus.
			Set(s, "shopTexts", new[] { "Coins", "Price", "Level", "Bonus" }.Select(n => new GameObject(n).AddComponent<TextMesh>()).ToArray());
			var body = new GameObject("Body");
			body.AddComponent<Renderer>();
			Set(s, "gobodyImage", body);
			// Textures body1 to body4, one for each of the four characters.
			Set(s, "bodyTexture", Enumerable.Range(1, 4).Select(i => new Texture("body" + i)).ToArray());
			Set(s, "ButtonTextureS", new[] { "buy", "cannotBuy", "levelUp", "cannotLevelUp", "select", "notOwned", "selected" }.Select(n => new Texture(n)).ToArray());
			Set(s, "coinShort", new Texture("coinShort"));
			foreach (var icon in new[] { "BlastIcon", "ReviveIcon", "ShieldIcon" })
				Set(s, icon, Enumerable.Range(1, 5).Select(i => new GameObject(icon + i) { tag = icon }).ToArray());
			foreach (var clip in new[] { "PriceSE", "ButtonSE", "ButtonNGSE" })
				Set(s, clip, new AudioClip(clip));
			break;
		case "GameLevel":
			MainCamera();
			var player = new GameObject("Player");
			var follower = new GameObject("F");
			follower.transform.position = new Vector3(0, 0, 5);
			follower.AddComponent<Follow>().target = player.transform;
			Score = new DynamicNumber(new Vector3(900, 600, 0), Vector3.one * 4, "Score");
			var gui = new GuiScaler();
			// The rectangles depend on the current Screen size, so running "screen" before loading
			// GameLevel changes this line.
			Console.WriteLine("GuiScaler 1300x960 whole " + gui.GetRect(0, 0, 1300, 960) + " half " + gui.GetRectHalf(0, 0, 1300, 960));
			break;
		default:
			Console.WriteLine("no level " + level);
			break;
		}
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find it. At z -10, its rays reach the buttons at z 0 at
	/// distance 10, inside the range that Raycast checks.
	/// </summary>
	static void MainCamera()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<MainCameraScalable>();
	}

	/// <summary>
	/// A box centred on (x, y), 160 by 60: TitleButton at (480, 200) covers x 400 to 560 and y 170
	/// to 230.
	/// </summary>
	static GameObject Button(string name, float x, float y)
	{
		var button = new GameObject(name);
		button.transform.position = new Vector3(x, y, 0);
		button.transform.localScale = new Vector3(160, 60, 1);
		button.AddComponent<BoxCollider>();
		button.AddComponent<Renderer>();
		return button;
	}

	// A serialized field, private or public, set by reflection as the engine's loader does.
	static void Set(object target, string field, object value)
	{
		// A name that matches no field makes GetField return null, and the call throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
