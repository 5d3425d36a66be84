// The game's scenes, built in code with the project's components and fields wired as the Unity
// scenes would hold them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// These names are the levels the game loads and the tests start, as in Start("homePage").
		Host.AddScene("homePage", HomePage);
		Host.AddScene("gamePage", GamePage);
		Host.AddScene("winnerPage", WinnerPage);
		Host.AddScene("quitPage", QuitPage);
		Host.AddScene("aboutPage", AboutPage);
		Host.AddScene("LocalHTMLScene", LocalHTMLScene);
		Host.AddScene("TopScene", TopScene);
		Host.AddScene("ViewportScene", ViewportScene);
	}

	static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Child(GameObject parent, string name, float y = 0)
	{
		GameObject go = Host.Prefab(name, parent);
		// The y is local, so it counts from the parent's position.
		go.transform.localPosition = new Vector3(0, y, 0);
		return go;
	}

	static GameObject Look(GameObject go, string sprite)
	{
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		return go;
	}

	static GameObject Solid(GameObject go, float width, float height)
	{
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	static GameObject Animated(GameObject go)
	{
		go.AddComponent<Animator>();
		return go;
	}

	// A part of a figure: a body the physics engine moves, with a box it collides with.
	static GameObject Body(string name, float x, float y, string tag = "Untagged")
	{
		GameObject go = Solid(Obj(name, x, y, tag), 1, 1);
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	static Camera MainCamera()
	{
		GameObject go = Obj("Main Camera", 0, 0, "MainCamera");
		// The MainCamera tag is what Camera.main looks for. A z of -10 puts the camera 10 units in
		// front of the scene at z 0.
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	// The two rows of five stars, star1..star5 and star21..star25, set on the script's fields.
	static void Stars(object script)
	{
		for (int row = 0; row < 2; row++)
		{
			for (int i = 1; i <= 5; i++)
			{
				string name = "star" + (row == 0 ? "" : "2") + i;
				// Row one sits at x -7 to -3 and row two at x 4 to 8, both at y 4.5; star21, for
				// example, is at (4, 4.5).
				GameObject star = Obj(name, (row == 0 ? -8 : 3) + i, 4.5f);
				star.AddComponent<UISprite>();
				// Each name must be a public field of the script, or GetField gives null and
				// SetValue throws.
				script.GetType().GetField(name).SetValue(script, star);
			}
		}
	}

	static void HomePage()
	{
		MainCamera();
		homePageManager manager = Obj("homePageManager").AddComponent<homePageManager>();
		manager.gm1 = Animated(Body("leftLeg", -4, -3, "Player"));
		manager.gm2 = Animated(Body("rightLeg", 4, -3, "Player"));
		Solid(Obj("wall", 0, -4.5f, "wall"), 18, 1).AddComponent<homeWallDown>();
		Obj("CID_PID").AddComponent<CID_PID>();
		AdSelectScript select = Obj("AdSelectScript").AddComponent<AdSelectScript>();
		select.ShowTopAd = true;
		select.ShowBottomAd = true;

		GameObject getInfo = Host.Prefab("GetInfo");
		getInfo.AddComponent<GetInfo>();
		GameObject adManager = Host.Prefab("AdManager");
		AccessServer access = adManager.AddComponent<AccessServer>();
		access.TopAd = Host.Prefab("TopAd");
		access.TopAd.AddComponent<AdScript>();
		access.BottomAd = Host.Prefab("BottomAd");
		access.BottomAd.AddComponent<AdScript>();
		GameObject adObject = Host.Prefab("SolvorixAdObject");
		SolvorixAdObject ads = adObject.AddComponent<SolvorixAdObject>();
		// This is the pid the ad request carries; the tests expect pid=5001.
		ads.ProductID = "5001";
		ads.AdRefreshTime = 20;
		ads.AdManager = adManager;
		ads.GetInfoPrefab = getInfo;
		// The tests look the ad object up by its clone's name, SolvorixAdObject(Clone).
		Object.Instantiate(adObject);
	}

	static void GamePage()
	{
		MainCamera();
		GameObject leftLeg = Animated(Body("leftLeg", -4, -3)), rightLeg = Animated(Body("rightLeg", 4, -3));
		leftLeg.AddComponent<player1control>();
		leftLeg.AddComponent<parallex1>();
		rightLeg.AddComponent<player2Control>();
		GameObject leftBody = Body("leftBody", -4, -1.5f), rightBody = Body("rightBody", 4, -1.5f);
		GameObject leftHead = Body("leftFace", -4, 0), rightHead = Body("rightFace", 4, 0);
		Solid(Obj("wall", 0, 0, "wall"), 0.5f, 10);

		// The tags let "touch button1" and "touch button2" find the buttons. sp1 is the up sprite
		// and sp2 the down one.
		touchButtonScript button1 = Look(Solid(Obj("button1", -7.5f, -4, "button1"), 2, 2), "button1Up").AddComponent<touchButtonScript>();
		button1.sp1 = new Sprite("button1Up");
		button1.sp2 = new Sprite("button1Down");
		touchButtonScript2 button2 = Look(Solid(Obj("button2", 7.5f, -4, "button2"), 2, 2), "button2Up").AddComponent<touchButtonScript2>();
		button2.sp1 = new Sprite("button2Up");
		button2.sp2 = new Sprite("button2Down");

		Transform explosion = Look(Host.Prefab("explosion"), "explosion").transform;
		// Awake runs inside AddComponent, before the fields below are set, so Awake cannot see
		// them.
		leftFace referee = leftHead.AddComponent<leftFace>();
		referee.gameO1 = leftLeg;
		referee.gameO2 = rightLeg;
		Stars(referee);
		referee.logoBlue = Animated(Obj("logoBlue", -5, 3));
		referee.logoRed = Animated(Obj("logoRed", 5, 3));
		referee.explosionPrefab = explosion;
		rightHead.AddComponent<rightFace>().explosionPrefab = explosion;

		gamePageManager manager = Obj("gamePageManager").AddComponent<gamePageManager>();
		manager.gm1 = leftLeg; manager.gm2 = rightLeg;
		manager.gm3 = leftBody; manager.gm4 = rightBody;
		manager.gm5 = leftHead; manager.gm6 = rightHead;
		manager.pauseDialog = Animated(Obj("pauseDialog"));
		GameObject footprint = Look(Host.Prefab("footprint"), "puff");
		footprint.AddComponent<footPrint>();
		GameObject drop = Look(Host.Prefab("waterDrop"), "drop");
		drop.AddComponent<waterDropDestroy>();
		for (int n = 1; n <= 9; n++)
		{
			// Each of BG1 to BG9 must be a public field of gamePageManager.
			manager.GetType().GetField("BG" + n).SetValue(manager, Background(n, footprint, drop));
		}
	}

	// BG1, BG4, BG7 carry the turning rays; BG2, BG5, BG8 the sand platform; BG3, BG6, BG9 the
	// rising water with its drops.
	static GameObject Background(int n, GameObject footprint, GameObject drop)
	{
		GameObject bg = Look(Host.Prefab("BG" + n), "BG" + n);
		bg.AddComponent<parallex>();
		if (n % 3 == 1)
		{
			Look(Child(bg, "rays", 2), "rays").AddComponent<raysRotate>();
		}
		else if (n % 3 == 2)
		{
			sandPlateform sand = Solid(Look(Child(bg, "sandPlateform", -4.5f), "sand"), 18, 1).AddComponent<sandPlateform>();
			sand.explosionPrefab1 = footprint.transform;
			sand.explosionPrefab2 = footprint.transform;
		}
		else
		{
			Solid(Look(Child(bg, "water", -8.5f), "water"), 18, 0.5f).AddComponent<waterLevel>();
			Child(bg, "waterDrops", 4).AddComponent<waterDrop>().water = drop;
		}
		return bg;
	}

	static void WinnerPage()
	{
		MainCamera();
		winnerManager manager = Obj("winnerManager").AddComponent<winnerManager>();
		manager.gm = Animated(Obj("winnerDialog"));
		GameObject text = Obj("winnerText");
		// Under the dialog, the text is hidden whenever the dialog is inactive, since
		// activeInHierarchy follows the parent.
		text.transform.parent = manager.gm.transform;
		text.AddComponent<UILabel>();
		Stars(manager);
	}

	static void QuitPage()
	{
		MainCamera();
		Obj("quitePageManager").AddComponent<quitePageManager>().gm = Animated(Obj("quiteDialog"));
	}

	static void AboutPage()
	{
		MainCamera();
		GameObject text = Obj("aboutText");
		// TextMesh is added first so that it already exists when aboutPageDescription's Awake
		// runs.
		text.AddComponent<TextMesh>();
		text.AddComponent<aboutPageDescription>();
		Solid(Look(Obj("back", 7, -4), "back"), 2, 1).AddComponent<backAboutPage>();
	}

	static void LocalHTMLScene()
	{
		MainCamera();
		LocalHTMLSceneManager manager = Obj("LocalHTMLSceneManager").AddComponent<LocalHTMLSceneManager>();
		manager.fileName = "sample.html";
		manager.htmlText = "<h1>Hello from a string</h1><p>This page was handed over as text.</p>";
	}

	static void TopScene()
	{
		MainCamera();
		TopSceneManager manager = Obj("TopSceneManager").AddComponent<TopSceneManager>();
		manager.countDownText = Obj("countDownText").AddComponent<Text>();
		manager.webview = Obj("webview");
		manager.webview.AddComponent<UniWebView>();
		// The object is deactivated after the web view is added, so the view's Awake still runs.
		// Until it is activated, Screen and the link command skip it.
		manager.webview.SetActive(false);
	}

	// The corners sit where the source camera sees (1/8, 5/6) and (3/8, 1/6) of the screen.
	static void ViewportScene()
	{
		Camera source = MainCamera();
		GameObject viewport = Obj("viewportCamera");
		viewport.AddComponent<Camera>();
		UIViewport script = viewport.AddComponent<UIViewport>();
		script.topLeft = Obj("topLeft").transform;
		// A depth of 10 from a camera at z -10 lands on z 0. On a 1280 by 720 screen the corners
		// are (160, 600) and (480, 120).
		script.topLeft.position = source.ScreenToWorldPoint(new Vector3(Screen.width / 8f, Screen.height * 5 / 6f, 10));
		script.bottomRight = Obj("bottomRight").transform;
		script.bottomRight.position = source.ScreenToWorldPoint(new Vector3(Screen.width * 3 / 8f, Screen.height / 6f, 10));
		script.fullSize = source.orthographicSize;
	}
}
