// The scenes the engine would load from its scene files: each builder makes the objects, names, components and
// field values that the game's scripts look up or read. Art, sounds and fonts stay blank.
using System;
using System.Reflection;
using BubbleFly;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	// The UI camera sees x in [-7.5, 7.5] and y in [-5, 5] (orthographic, 960x640) at the menus' depth.
	const float UiSize = 5f;

	public static void Register()
	{
		Application.RegisterScene("Preloader", Preloader);
		Application.RegisterScene("Loading", Loading);
		Application.RegisterScene("MainMenu", MainMenu);
		Application.RegisterScene("StoryOpenning", StoryOpenning);
		Application.RegisterScenes(IsLevelName, Level);
	}

	// "0001".."0030", "1001".."1030", ... "5001".."5030".
	public static bool IsLevelName(string name)
	{
		return name.Length == 4 && int.TryParse(name, out int n) && n / 1000 <= 5 && n % 1000 >= 1 && n % 1000 <= 30;
	}

	public static void Preloader()
	{
		GameInfo();
		var soundtrack = new GameObject("Soundtrack");
		soundtrack.AddComponent<AudioSource>();
		Add<Soundtrack>(soundtrack).dontDestroyOnLoad = true;
	}

	// Nothing but what GameInfo shows: LevelCompletion draws the loading text.
	public static void Loading() { }

	// The object the whole game shares (kept by GameplayInfo across loads): the game state components, the UI camera
	// with the Toucher, the popup, the in-game HUD, and the results and options screens.
	public static GameObject GameInfo()
	{
		var gi = new GameObject("GameInfo");
		Transform t = gi.transform;
		gi.AddComponent<AudioSource>();
		var gameplay = Add<GameplayInfo>(gi);
		var lc = Add<LevelCompletion>(gi);
		gameplay.gameCenterWrapper = Add<GameCenterWrapper>(gi);
		gameplay.scoreWrapper = Add<ScoreWrapper>(gi);
		Add<AppStoreControl>(gi);
		Add<WChallenge>(gi).levelCompletion = lc;
		Add<RalnolioObject>(gi);

		var cam = Obj("CameraUI", t, 0, 0, -10).AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = UiSize;
		Add<Toucher>(cam.gameObject).uiCamera = cam;
		lc.pelicula = Obj("Pelicula", t, 0, 0, 100, 15, 10).transform;

		// HUD, shown at z 1 in a level; the buttons sit in the top corners, where a press is not a jump.
		Transform hud = lc.feedbackUi = Obj("HUD", t, 0, 0, -100).transform;
		lc.showScore = Group("Score", hud, -0.8f, 4.4f, 6);
		lc.showMinutes = Group("Minutes", hud, 2.6f, 4.4f, 2);
		lc.showSeconds = Group("Seconds", hud, 3.6f, 4.4f, 2);
		lc.showStars = Digit("Stars", hud, -3.6f, 4.4f);
		lc.showTrophy = Digit("Trophy", hud, -2.8f, 4.4f);
		DigitGroup hudLevel = Group("LevelNumber", hud, 5f, 4.4f, 2);
		Transform use = Obj("UseConsumableButtons", hud, 0, 0, 0).transform;
		BoxType[] packs = { BoxType.PAPER, BoxType.ADHESIVE, BoxType.RUBBER, BoxType.RANDOM };
		for (int i = 0; i < packs.Length; i++)
		{
			var b = Btn<TransformationPetButton>("TransformationPetButton" + packs[i], use, -7f + (i % 2) * 1.1f, 4.4f - (i / 2) * 1.1f, 1f, 1f);
			b.transform.localPosition += new Vector3(0, 0, -200);
			b.boxType = packs[i];
			b.chargeNumbers = Group("Charges", b.transform, -0.15f, -0.35f, 2);
		}
		var pause = Btn<PauseGameButton>("PauseGameButton", t, 9f, 4.4f, 1f, 1f);
		Move(lc.pauseButtonMove, pause.transform, new Vector3(7f, 4.4f, 0), new Vector3(9f, 4.4f, 0));

		// Results and options screens; a button's parent.parent.parent is "Screens", which holds the result digits
		// that OnClickButtonNext reaches.
		Transform screens = Obj("Screens", t, 0, 0, 0).transform;
		Transform rt = Obj("ResultsTop", screens, 0, 12, 0).transform;
		Move(lc.resultScreenMove, rt, new Vector3(0, 1, 0), new Vector3(0, 12, 0));
		DigitGroup resultsLevel = Group("LevelNumber", rt, -0.2f, 3f, 2);
		lc.resScore = Group("Score", rt, -0.8f, 2f, 6);
		lc.resTimeMins = Group("Minutes", rt, -1.2f, 1f, 2);
		lc.resTimeSecs = Group("Seconds", rt, 0.6f, 1f, 2);
		lc.resJumps = Group("Jumps", rt, -0.4f, 0f, 3);
		lc.resStars = Digit("Stars", rt, -1f, -1f);
		lc.resTrophy = Digit("Trophy", rt, 1f, -1f);
		GameObject improved = Obj("ImprovedResult", rt, 3f, 2f, 100);
		Add<ImprovedResult>(improved);
		lc.improvedRes = improved.transform;
		ShareButtons(rt);
		BottomButtons<NextLevelButtonInGame>("ResultsBottom", screens, lc.resultScreenBottomMove);

		Transform ot = Obj("OptionsTop", screens, 0, 12, 0).transform;
		Move(lc.optionsScreenMove, ot, new Vector3(0, 1, 0), new Vector3(0, 12, 0));
		DigitGroup optionsLevel = Group("LevelNumber", ot, -6.5f, 2.5f, 2);
		Sliders(ot, 1.5f, gameplay, lc);
		Btn<ShowStoreButton>("ShowStoreButton", ot, 6f, 0, 1.4f, 1.4f).levelCompletion = lc;
		ShareButtons(ot);
		BottomButtons<PlayButtonInGame>("OptionsBottom", screens, lc.optionsScreenBottomMove);
		lc.currentLevelNum = new[] { hudLevel, resultsLevel, optionsLevel };

		// The popup: hidden at z -100 (behind the UI camera); MessageBox brings it and the buttons it uses forward.
		GameObject box = Obj("MessageBox", t, 0, 0, -100);
		var mb = Add<MessageBox>(box);
		mb.boxConfirmButton = Btn<BoxConfirmButton>("BoxConfirmButton", box.transform, 2.5f, -2.6f, 1.8f, 1f, -100);
		mb.boxCancelButton = Btn<BoxCancelButton>("BoxCancelButton", box.transform, -2.5f, -2.6f, 1.8f, 1f, -100);
		mb.boxLogOutButton = Btn<BoxLogOutButton>("BoxLogOutButton", box.transform, 0, -2.6f, 1.8f, 1f, -100);
		Btn<BoxRetryButton>("BoxRetryButton", box.transform, 0, -3.8f, 1.8f, 1f, -100);
		GameObject store = Obj("BuyConsumableButtons", box.transform, 0, 0, -100);
		mb.transformationStore = store.transform;
		string[] inApps = { "Goldy", "Nemy", "Starkey", "Random" };
		for (int i = 0; i < inApps.Length; i++)
		{
			var b = Btn<BuyConsumableButton>("BuyConsumableButton" + inApps[i], store.transform, -3f + i * 2f, 0, 1.6f, 1.6f);
			b.inAppName = inApps[i];
			b.targetBoxType = packs[i];
			b.numbers = Group("Charges", b.transform, -0.15f, -0.5f, 2);
		}
		Link(gi, lc);
		Link(gi, gameplay);
		return gi;
	}

	// A screen's share and leaderboard buttons: a column on the left, clear of the digits, sliders, popup and HUD.
	static void ShareButtons(Transform panel)
	{
		Btn<TwitterButton>("TwitterButton", panel, -6f, 1f);
		Btn<FacebookButton>("FacebookButton", panel, -6f, -0.5f);
		Btn<GameCenterButton>("GameCenterButton", panel, -6f, -2f);
	}

	// A screen's bottom panel, sliding in from below: its own button, restart (hidden in a challenge), back to the menu.
	static void BottomButtons<T>(string name, Transform screens, MenuMovementState move) where T : Component
	{
		Transform panel = Obj(name, screens, 0, -12, 0).transform;
		Move(move, panel, new Vector3(0, -3.5f, 0), new Vector3(0, -12, 0));
		Transform buttons = Obj("Buttons", panel, 0, 0, 0).transform;
		Btn<T>(typeof(T).Name, buttons, 3f, 0);
		Add<HideForChallenge>(Btn<RestartLevelButtonInGame>("RestartLevelButtonInGame", buttons, 0, 0).gameObject);
		Btn<BackToMenuInGame>("BackToMenuInGame", buttons, -3f, 0);
	}

	public static void MainMenu()
	{
		Camera menuCam = Obj("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
		menuCam.tag = "MainCamera";
		menuCam.orthographic = true;
		menuCam.orthographicSize = UiSize;
		var root = new GameObject("AllMenus");
		Transform r = root.transform;

		Transform splash = Obj("Splash", r, -20, 0, 0).transform;
		Btn<SplashScreen>("SplashScreen", splash, 0, 0, 15, 10);

		Transform top = Obj("MainTop", r, 0, 12, 0).transform;
		Btn<PlayButton>("PlayButton", top, 0, 1.5f, 3f, 1.6f);
		Btn<OptionsButton>("OptionsButton", top, -4f, 1.5f, 2.4f, 1.2f);
		Btn<ResetButton>("ResetButton", top, 4f, 1.5f, 2.4f, 1.2f);
		Btn<RateButton>("RateButton", top, -6f, 3.8f);
		Btn<GameCenterButton>("GameCenterButton", top, -4f, 3.8f).gameObject.AddComponent<Sprite>();
		var achievements = Btn<GameCenterButton>("AchievementsButton", top, -2f, 3.8f);
		achievements.target = GameCenterTarget.ACHIEVEMENTS;
		achievements.gameObject.AddComponent<Sprite>();
		Btn<TwitterButton>("TwitterButton", top, 0, 3.8f);
		Btn<FacebookButton>("FacebookButton", top, 2f, 3.8f);
		AppStoreMode[] modes = { AppStoreMode.REMOVEADS, AppStoreMode.MOREGAMES, AppStoreMode.UNLOCKALL };
		string[] storeNames = { "AppStoreButton", "MoreGamesButton", "UnlockAllButton" };
		for (int i = 0; i < modes.Length; i++)
		{
			var b = Btn<AppStoreButton>(storeNames[i], top, 4f + i * 1.6f, 3.8f);
			b.mode = modes[i];
			b.gameObject.AddComponent<Sprite>();
		}

		Transform bottom = Obj("MainBottom", r, 0, -12, 0).transform;
		var sound = Btn<SoundButton>("SoundButton", bottom, -6f, -2f);
		sound.noSoundMarker = Obj("NoSoundMarker", sound.transform, 0, 0, 100).transform;
		// Mutes the game's own sources (the effects source on GameInfo and the soundtrack).
		var gameSound = Btn<SoundButtonInGame>("SoundButtonInGame", bottom, -6f, -3.6f);
		gameSound.noSoundMarker = Obj("NoSoundMarker", gameSound.transform, 0, 0, 100).transform;
		gameSound.soundSources = Array.ConvertAll(Array.FindAll(new[] { "GameInfo", "Soundtrack" }, n => GameObject.Find(n)), n => GameObject.Find(n).GetComponent<AudioSource>());
		Btn<MusicLast>("MusicLast", bottom, -3.2f, -2f);
		Btn<MusicPlay>("MusicPlay", bottom, -1.6f, -2f);
		Btn<MusicNext>("MusicNext", bottom, 0, -2f);
		Btn<MusicShuffle>("MusicShuffle", bottom, 1.6f, -2f);
		Btn<MusicList>("MusicList", bottom, 3.2f, -2f);

		// Modes: the pet pages (13 apart) on the pet axis; the level menu rides on the same axis and is raised into view.
		Transform pets = Obj("Pets", r, 20, 12, 0).transform;
		Transform petPages = Obj("PetPages", pets, 0, 0, 0).transform;
		DifficultyChoice[] difficulties = { DifficultyChoice.KIDS, DifficultyChoice.EASY, DifficultyChoice.NORMAL,
			DifficultyChoice.HARD, DifficultyChoice.VERYHARD, DifficultyChoice.INSANE };
		for (int p = 0; p < 2; p++)
		{
			GameObject page = Obj("PetPage" + p, petPages, p * 13, 0, 0);
			Add<PetPage>(page).pageNumber = p;
			for (int k = 0; k < 4 && p * 4 + k < difficulties.Length; k++)
			{
				var key = Btn<PetKey>("PetKey" + difficulties[p * 4 + k], page.transform, k % 2 == 0 ? -3f : 3f, k < 2 ? 1.9f : -1.9f, 4.4f, 3.2f);
				key.difficultyChoice = difficulties[p * 4 + k];
				key.backImage = Digit("Back", key.transform, 0, 0, 0.2f);
				key.infoLocked = Digit("InfoLocked", key.transform, 0, -0.4f, 100);
				key.getInfo = Group("GetInfo", key.transform, 0, -1f, 1);
				key.starCount = Group("StarCount", key.transform, -1.5f, -1.1f, 3);
				key.trophyCount = Group("TrophyCount", key.transform, 0.8f, -1.1f, 2);
			}
		}
		Btn<PetArrow>("PetArrowUp", pets, 6.6f, 0, 1f, 1.6f).arrowDirection = ArrowDirection.UP;
		Btn<PetArrow>("PetArrowDown", pets, -6.6f, 0, 1f, 1.6f).arrowDirection = ArrowDirection.DOWN;
		Btn<BackToMenu>("BackToMenu", pets, -6.6f, -4.2f, 1.2f, 1f);
		Btn<GameCenterButton>("GameCenterButton", pets, 6.6f, 4.2f, 1.2f, 1f); // the leaderboard on the modes screen

		Transform levels = Obj("Levels", pets, 0, 0, 0).transform;
		Transform levelPages = Obj("LevelPages", levels, 0, 0, 0).transform;
		for (int p = 0; p < 3; p++)
		{
			GameObject page = Obj("LevelPage" + p, levelPages, p * 13, 0, 0);
			Add<LevelPage>(page).pageNumber = p;
			for (int k = 0; k < 6; k++)
			{
				int n = p * 6 + k + 1;
				var key = Btn<LevelKey>("LevelKey" + n, page.transform, (k % 3 - 1) * 4f, k < 3 ? 1.6f : -1.6f, 3.2f, 2.6f);
				key.levelNum = n;
				key.backImage = Digit("Back", key.transform, 0, 0, 0.2f);
				key.infoLocked = Digit("InfoLocked", key.transform, 0, -0.4f, 100);
				key.gotStars = Digit("GotStars", key.transform, -0.8f, -0.8f, -2);
				key.gotTrophy = Digit("GotTrophy", key.transform, 0.8f, -0.8f, -2);
				key.getInfo = Group("GetInfo", key.transform, 0, -0.8f, 1);
				key.keyNumber = Group("KeyNumber", key.transform, -0.15f, 0.5f, 2);
			}
		}
		Btn<LevelArrow>("LevelArrowUp", levels, 6.6f, 0, 1f, 1.6f).arrowDirection = ArrowDirection.UP;
		Btn<LevelArrow>("LevelArrowDown", levels, -6.6f, 0, 1f, 1.6f).arrowDirection = ArrowDirection.DOWN;
		Btn<BackToPets>("BackToPets", levels, -6.6f, -4.2f, 1.2f, 1f);
		Btn<GameCenterButton>("GameCenterButton", levels, 6.6f, 4.2f, 1.2f, 1f); // and on the levels screen, where the pets drop out of view
		GameObject icon = Obj("PetIcon", levels, -6.6f, 4.2f, 0);
		icon.AddComponent<Sprite>().pixelDimensions = new Vector2(64, 64);
		var petIcon = Add<PetIcon>(icon);

		Transform options = Obj("Options", r, -20, 0, 0).transform;
		GameObject gameInfo = GameObject.Find("GameInfo");
		Sliders(options, 2.5f, gameInfo ? gameInfo.GetComponent<GameplayInfo>() : null, gameInfo ? gameInfo.GetComponent<LevelCompletion>() : null);
		Btn<ShowCreditsScreen>("ShowCreditsScreen", options, -3f, -2.6f, 2.4f, 1.2f);
		Btn<ShowIntroButton>("ShowIntroButton", options, 0, -2.6f, 2.4f, 1.2f);
		Btn<BackToMenu>("BackToMenu", options, -6.6f, -4.2f, 1.2f, 1f);
		var credits = Btn<ShowCredits>("ShowCredits", r, 6.6f, -4.2f, 1.2f, 1f, 100);
		credits.developerCredits = new TextAsset { name = "DeveloperCredits" };
		credits.thanksCredits = new TextAsset { name = "ThanksCredits" };
		credits.mainMenuCamera = menuCam;

		// Added last, so that its Start (which may refresh the pages) runs after the digits' Start.
		var menus = Add<AllMenus>(root);
		menus.showSplash = true;
		menus.totalPetPages = 2;
		menus.totalLevelPages = 3;
		menus.levelSelectionMenu = levels;
		menus.petIcon = petIcon;
		menus.petAxis = petPages;
		menus.levelAxis = levelPages;
		Move(menus.splashScreenMove, splash, Vector3.zero, new Vector3(-20, 0, 0));
		Move(menus.mainTopMove, top, Vector3.zero, new Vector3(0, 12, 0));
		Move(menus.mainBottomMove, bottom, Vector3.zero, new Vector3(0, -12, 0));
		Move(menus.petMove, pets, Vector3.zero, new Vector3(20, 0, 0));
		Move(menus.levelMove, levels, Vector3.zero, new Vector3(0, 12, 0));
		Move(menus.optionsMove, options, Vector3.zero, new Vector3(-20, 0, 0));
		// Levels beaten before each difficulty opens (world 0's count is the card's lock; LevelTransition announces 5, 10, 15, 25).
		int[] unlock = { 0, 5, 10, 15, 25, 30 };
		menus.contentLockInfo = new PetLockInfo[unlock.Length];
		for (int d = 0; d < unlock.Length; d++)
		{
			menus.contentLockInfo[d] = new PetLockInfo { difficultyChoice = difficulties[d], worlds = new LevelLockInfo[3] };
			for (int w = 0; w < 3; w++) menus.contentLockInfo[d].worlds[w] = new LevelLockInfo { lockMode = LockMode.LEVELS, unlockCount = unlock[d] };
		}
		Link(root, menus);
	}

	public static void StoryOpenning()
	{
		var story = Btn<StoryAnimation>("StoryAnimation", null, 0, 4f, 6f, 1.2f);
		story.frameList = new StoryFrame[3];
		for (int i = 0; i < story.frameList.Length; i++)
		{
			var image = Add<Movement>(Obj("StoryFrame" + (i + 1), null, 0, 0, i == 0 ? -1 : 100, 12, 8));
			image.stateOn = false;
			story.frameList[i] = new StoryFrame { image = image };
		}
	}

	// One small level for every numeric name: a start platform; a star and a trophy over the gap to a second platform
	// with the exit at its far end (a drag that ends down-left of the screen centre jumps up-right: a full one flies
	// into the exit, a shorter one lands on the platform); a death zone below; all inside the play area.
	public static void Level(string name)
	{
		GameObject gameInfo = GameInfoPrefab();
		Add<GameInfoSpawner>(new GameObject("GameInfoSpawner")).gameInfoPrefab = gameInfo.transform;

		GameObject cam = Obj("Main Camera", null, 0, 1, -11);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().rect = new Rect(0, 0, 1, 0.9f); // the top strip is the ad banner's until ads are removed
		Add<AdjustCamera>(cam);
		var freeze = Add<FreezeCamera>(cam);
		freeze.childrens = Obj("Childrens", cam.transform, 0, 0, 0).transform;
		Add<JumpArrow>(Obj("Arrow", Obj("GameObject", freeze.childrens, 0, 0, -100).transform, 0, 0, 0));
		GameObject trail = Obj("Trail2", freeze.childrens, 0, 0, 0);

		GameObject player = Obj("PlayerBox", null, 0, 1, 0);
		var body = player.AddComponent<Rigidbody>();
		body.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		player.AddComponent<BoxCollider>();
		player.AddComponent<AudioSource>();
		player.AddComponent<MeshRenderer>();
		var info = Add<PlayerInfo>(player);
		info.gameInfoPrefab = gameInfo;
		info.boxInfo = new BoxInfo[9];
		for (int i = 0; i < info.boxInfo.Length; i++)
			info.boxInfo[i] = new BoxInfo { boxName = ((BoxType)i).ToString(), mass = 3f, useGravity = (BoxType)i != BoxType.ZERO_GRAVITY };
		info.boxInfo[(int)BoxType.RUBBER].physicMaterial = new PhysicMaterial { bounciness = 0.8f };
		info.boxInfo[(int)BoxType.ICE].physicMaterial = new PhysicMaterial { dynamicFriction = 0.02f };
		info.showJumpPrefab = Prefab("ShowJump", typeof(Rigidbody)).transform;
		info.showJumpPrefab.gameObject.tag = "ShowJump";
		info.webJoint = Prefab("WebJoint", typeof(Rigidbody)).GetComponent<Rigidbody>();
		info.webGraphics = Prefab("WebGraphics", typeof(KeepWebGraphicsRotation)).transform;
		// PetAnimation turns its parent to point the pet along its jump or at what it clings to: a holder of its own,
		// so that the turning leaves the box's collider alone.
		GameObject pet = Obj("Pet", Obj("PetAxis", player.transform, 0, 0, 0).transform, 0, 0, -0.5f);
		pet.AddComponent<MeshRenderer>();
		var anim = Add<PetAnimation>(pet);
		anim.animationInfo = new AnimationInfo[9];
		for (int i = 0; i < anim.animationInfo.Length; i++) anim.animationInfo[i] = new AnimationInfo { name = ((BoxType)i).ToString() };
		anim.altTextures = new Texture[3];
		for (int i = 0; i < 3; i++) anim.altTextures[i] = new Texture { name = "PetAtlas" + i };
		// The trail shows the pet's colour.
		trail.AddComponent<TrailRenderer>();
		var trailMaterial = Add<TrailMaterial>(trail);
		trailMaterial.trailTextures = new Texture[info.boxInfo.Length];
		for (int i = 0; i < info.boxInfo.Length; i++) trailMaterial.trailTextures[i] = new Texture { name = "Trail" + (BoxType)i };

		Add<PlayArea>(Solid("PlayArea", 6, 2, 40, 30, true));
		Solid("Platform", 0, 0, 4, 1, false);
		Solid("Platform2", 10, 0, 6, 1, false);
		Add<DeathZone>(Solid("DeathZone", 6, -8, 40, 2, true)).fallDeath = true;
		Pickup("Star", 3f, 3.3f);
		Pickup("Collectible", 6f, 4.3f);
		GameObject exit = Solid("LevelTransition", 12.5f, 1.2f, 1.6f, 1.6f, true);
		Add<Movement>(exit);
		Add<LevelTransition>(exit);
		Hazards();
		LevelSounds();
		Mechanisms(name);
		if (name == "0001") Tutorial(); // the game's first level teaches the jump
	}

	// Level 0001's tutorial (it freezes game time as the level starts, until it is finished): three pages on an axis
	// (13 apart), the arrows that turn them, the finish button on the last page; and the jump tip.
	public static void Tutorial()
	{
		GameObject screen = Obj("TutorialScreen", null, 0, 0, 0);
		var tutorial = Add<TutorialScreens>(screen);
		tutorial.drawText = true;
		tutorial.totalPages = 3;
		tutorial.difficultyChoice = DifficultyChoice.KIDS;
		tutorial.screenAxis = Obj("ScreenAxis", screen.transform, 0, 0, 0).transform;
		for (int i = 0; i < tutorial.totalPages; i++) Obj("TutorialPage" + i, tutorial.screenAxis, i * 13, 0, 0, 12, 8);
		Btn<TutorialArrow>("TutorialArrowUp", screen.transform, 6.6f, 0, 1f, 1.6f, -5).arrowDirection = ArrowDirection.UP;
		Btn<TutorialArrow>("TutorialArrowDown", screen.transform, -6.6f, 0, 1f, 1.6f, -5).arrowDirection = ArrowDirection.DOWN;
		Btn<FinishTutorialButton>("FinishTutorialButton", tutorial.screenAxis, 0, -3.4f, 2.4f, 1.2f, -1).tutorial = tutorial;
		var tips = Add<TutorialTips>(new GameObject("TutorialTips"));
		tips.language = Language.ENGLISH;
		tips.tips = new[] { new Tip { imageEnglish = new Texture { name = "Tip: Jump Basics" }, rectangle = new Rect(0, 0, 480, 160) } };
	}

	static GameObject prefabGameInfo;

	// The GameInfo prefab that GameInfoSpawner and PlayerInfo instantiate when a level is started on its own.
	public static GameObject GameInfoPrefab()
	{
		if (!prefabGameInfo) prefabGameInfo = Engine.MakePrefab(GameInfo());
		return prefabGameInfo;
	}

	static GameObject Prefab(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (Type c in components) go.AddComponent(c);
		return Engine.MakePrefab(go);
	}

	static void Pickup(string name, float x, float y)
	{
		GameObject go = Obj(name, null, x, y, 0);
		go.AddComponent<SphereCollider>().isTrigger = true;
		go.AddComponent<AudioSource>();
		go.AddComponent<Sprite>();
		Add<Movement>(go);
		Add<Collectible>(go);
	}

	static GameObject Solid(string name, float x, float y, float w, float h, bool trigger)
	{
		GameObject go = Obj(name, null, x, y, 0, w, h);
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	// The music, effects and speed sliders (all named "Slider", as SoundButton finds them); the bar's local x runs
	// from -0.45 to 0.45 of the slider's width.
	static void Sliders(Transform parent, float y, GameplayInfo gameplay, LevelCompletion lc)
	{
		SlideBarTarget[] targets = { SlideBarTarget.MUSIC, SlideBarTarget.EFFECTS, SlideBarTarget.SPEED };
		for (int i = 0; i < targets.Length; i++)
		{
			GameObject go = Obj("Slider", parent, 0, y - i * 1.5f, 0, 8f, 0.8f);
			go.AddComponent<BoxCollider>();
			var slider = Add<ValueSlider>(go);
			slider.sliderBarTarget = targets[i];
			slider.sliderBar = Obj("SlideBar", go.transform, 0, 0, -0.1f, 0.02f, 1.2f).transform;
			slider.gameplayInfo = gameplay;
			slider.levelCompletion = lc;
		}
	}

	static DigitGroup Group(string name, Transform parent, float x, float y, int count)
	{
		var group = Add<DigitGroup>(Obj(name, parent, x, y, 0));
		group.digits = new Digit[count];
		for (int i = 0; i < count; i++) group.digits[i] = Digit("Digit" + i, group.transform, i * 0.3f, 0);
		return group;
	}

	// A digit shows one 16x16 cell of a strip of glyphs (the strip itself is art, left blank).
	static Digit Digit(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<Sprite>().pixelDimensions = new Vector2(16, 16);
		return Add<Digit>(go);
	}

	static T Btn<T>(string name, Transform parent, float x, float y, float w = 1.4f, float h = 1.2f, float z = 0) where T : Component
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 0.2f);
		return Add<T>(go);
	}

	static GameObject Obj(string name, Transform parent, float x, float y, float z, float sx = 1, float sy = 1)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(sx, sy, 1);
		return go;
	}

	static void Move(MenuMovementState m, Transform axis, Vector3 inPos, Vector3 outPos)
	{
		m.axis = axis;
		m.mainInPos = inPos;
		m.mainOutPos = outPos;
	}

	// AddComponent, then what Unity's scene loading does for the fields the scene file leaves out: a serializable
	// class field gets an instance (with its own defaults), an array an empty array, a string "".
	public static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		Fill(c, 0);
		return c;
	}

	static void Fill(object o, int depth)
	{
		for (Type t = o.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
				object v = f.GetValue(o);
				Type ft = f.FieldType;
				if (ft == typeof(string)) { if (v == null) f.SetValue(o, ""); }
				else if (ft.IsArray && ft.GetArrayRank() == 1)
				{
					if (v == null) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if (Plain(ft.GetElementType()) && depth < 4)
						for (int i = 0; i < ((Array)v).Length; i++) ((Array)v).SetValue(Made(((Array)v).GetValue(i), ft.GetElementType(), depth), i);
				}
				else if (Plain(ft) && depth < 4) f.SetValue(o, Made(v, ft, depth));
			}
	}

	static object Made(object v, Type t, int depth)
	{
		v ??= Activator.CreateInstance(t);
		Fill(v, depth + 1);
		return v;
	}

	static bool Plain(Type t)
	{
		return t == typeof(GUIStyle) || t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
			&& t.Assembly != typeof(object).Assembly && t.GetConstructor(Type.EmptyTypes) != null;
	}

	// Sets every still-empty public field of value's type in the tree under root (the scene file's references).
	static void Link(GameObject root, Component value)
	{
		foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>())
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType == value.GetType() && (Object)f.GetValue(b) == null) f.SetValue(b, value);
	}
}
