// The host's part: builds scene 0 (the menu) and scene 1 (the game) as Unity's scene and prefab
// files would hold them, with every public field wired. Art and sound are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes {

	public static void Register () {
		// Index 0 is the scene that Program.Begin loads, and each builder runs inside Engine.Load,
		// before any script wakes.
		Engine.Register (0, Menu) ;
		Engine.Register (1, Game) ;
	}

	static GameObject Make (string name, Transform parent = null) {
		GameObject g = new GameObject (name) ;
		// With a null parent the object stays at the root. Engine.Load wakes root objects, and
		// Wake then walks their children.
		g.transform.SetParent (parent) ;
		return g ;
	}

	static T Make<T> (string name, Transform parent = null) where T : Component {
		return Make (name, parent).AddComponent<T> () ;
	}

	// A button is named after the handler its onClick calls.
	static Button Btn (string handler, UnityAction click, Transform parent = null) {
		// The object takes the handler's name, which is the name Program's "tap" command matches.
		Button button = Make<Button> (handler, parent) ;
		button.gameObject.AddComponent<Image> () ;
		button.onClick.AddListener (click) ;
		return button ;
	}

	// events: pairs of a state and the method that its clip's animation event calls.
	static void Anim (GameObject g, params string[] events) {
		// With no pairs the Animator holds no events, so Play only records the state.
		Animator anim = g.AddComponent<Animator> () ;
		for (int i = 0; i < events.Length; i += 2)
			anim.events[events[i]] = events[i + 1] ;
	}

	static GiftStarwin GiftWindow (string name) {
		GiftStarwin window = Make<GiftStarwin> (name) ;
		// Playing either close state sends CloseGiftStarwin to the window.
		Anim (window.gameObject, "CloseGiftStarWin", "CloseGiftStarwin", "CloseGiftStarWindow2", "CloseGiftStarwin") ;
		// The window starts hidden. An ads reward turns it on through AdsManager.GiftStarWindow.
		window.gameObject.SetActive (false) ;
		return window ;
	}

	// What both scenes hold: the camera, the sounds and the ads, whose reward opens giftWindow.
	static void Common (GameObject giftWindow) {
		Make<Camera> ("Camera") ;
		string[] sounds = { "BColl", "CubeBlast", "WhiteBallSelect", "ButtonPress", "RundomColl", "StarSelect", "ShooteBall", "BG" } ;
		// Every scene builds an AudioManager, but Awake destroys each copy after the first, and
		// the first is kept across loads by DontDestroyOnLoad.
		Make<AudioManager> ("AudioManager").sounds = sounds.Select (s => new AudioClip { name = s }).ToArray () ;
		AdsManager ads = Make<AdsManager> ("AdsManager") ;
		ads.GiftStarWindow = giftWindow ;
		ads.InterstitialId = "interstitial" ;
		ads.VideoId = "rewarded video" ;
	}

	static void Menu () {
		// The menu's gift window is both the one its Ok button closes and the one an ads reward
		// opens.
		GiftStarwin gift = GiftWindow ("GiftStarWindow") ;
		Btn ("Ok_btn_press", gift.Ok_btn_press, gift.transform) ;
		Common (gift.gameObject) ;

		ManageMenu menu = Make<ManageMenu> ("ManageMenu") ;
		menu.Logo = Make ("Logo") ;
		Anim (menu.Logo) ;
		menu.Window = Make ("Window") ;
		Anim (menu.Window) ;
		menu.GiftStarWindow = gift.gameObject ;
		// These four buttons are children of Window, so deactivating Window makes Tap ignore them.
		Btn ("PlayBtn_press", menu.PlayBtn_press, menu.Window.transform) ;
		Btn ("NewGame_btnpress", menu.NewGame_btnpress, menu.Window.transform) ;
		Btn ("RateUs_btnPress", menu.RateUs_btnPress, menu.Window.transform) ;
		// Only this button is kept in a field. Its handler, and so its tap name, is spelled
		// FreeStrar_btn.
		menu.FreeStar_btn = Btn ("FreeStrar_btn", menu.FreeStrar_btn, menu.Window.transform) ;

		RateingDiloag exit = Make<RateingDiloag> ("ExitWindow") ;
		// Playing ExitWindowOff sends DeActive to the exit window. The window starts hidden, and
		// ManageMenu reaches it through ExitWindow.
		Anim (exit.gameObject, "ExitWindowOff", "DeActive") ;
		// The slider is a child of the exit window and is set with "set slider VALUE".
		exit.slider = Make<Slider> ("slider", exit.transform) ;
		Btn ("SubmitBtn", exit.SubmitBtn, exit.transform) ;
		Btn ("CloseWindow", exit.CloseWindow, exit.transform) ;
		Btn ("ExitBtn", exit.ExitBtn, exit.transform) ;
		exit.gameObject.SetActive (false) ;
		menu.ExitWindow = exit.gameObject ;

		SettingWindows settings = Make<SettingWindows> ("SettingWindows") ;
		settings.M_btn = Btn ("music_Btn", settings.music_Btn, settings.transform) ;
		settings.S_btn = Btn ("sound_Btn", settings.sound_Btn, settings.transform) ;
		// Sprites here are empty objects that carry only a name.
		settings.M_on = new Sprite { name = "M_on" } ;
		settings.M_off = new Sprite { name = "M_off" } ;
		settings.S_on = new Sprite { name = "S_on" } ;
		settings.S_off = new Sprite { name = "S_off" } ;
	}

	// A board item's prefab: its tag and a collider.
	static GameObject Item (string name, string tag, bool trigger, Transform prefabs) {
		// Through Engine.Touch, trigger decides whether contacts reach this item as OnTrigger2D
		// messages or as OnCollision2D messages.
		GameObject item = Make (name, prefabs) ;
		item.tag = tag ;
		item.AddComponent<Collider2D> ().isTrigger = trigger ;
		return item ;
	}

	static void Game () {
		GiftStarwin gift = GiftWindow ("GiftStarWindow") ;
		Btn ("Ok_btn_press", gift.Ok_btn_press, gift.transform) ;
		Common (gift.gameObject) ;

		// The prefabs sit under an inactive root, so they never run.
		Transform prefabs = Make ("Prefabs").transform ;
		prefabs.gameObject.SetActive (false) ;
		GameObject ball = Item ("Ball", "Ball", false, prefabs) ;
		// A Rigidbody2D starts with gravityScale 1, so Program.Balls counts every copy of this
		// ball as in flight until something sets that to 0.
		ball.AddComponent<Rigidbody2D> () ;
		ball.AddComponent<SpriteRenderer> () ;
		GameControll control = ball.AddComponent<GameControll> () ;
		control.DisEmey = Make ("DisEmey", prefabs) ;
		control.DisEmey.AddComponent<Renderer> () ;
		control.DisPlus = Make ("DisPlus", prefabs) ;
		// Blocks are tagged Dusman. Their label is the Text at Canvas/Label, the path that both
		// Program.Label and SaveLoad.Save look up.
		GameObject emey = Item ("Emey", "Dusman", false, prefabs) ;
		emey.AddComponent<SpriteRenderer> () ;
		Anim (emey) ;
		GameObject label = Make ("Label", Make ("Canvas", emey.transform).transform) ;
		label.AddComponent<Text> () ;
		Anim (label) ;
		Star star = Item ("star", "Star", true, prefabs).AddComponent<Star> () ;
		star.StarDis = Make ("StarDis", prefabs) ;
		RoundemShoote rundom = Item ("RundomBall", "DBall", true, prefabs).AddComponent<RoundemShoote> () ;
		rundom.PosShoote = Make ("PosShoote", rundom.transform) ;
		// -90° about x gives AngleAxis half-angle -45°, so the rotation is about (-0.707, 0, 0,
		// 0.707).
		rundom.PosShoote.transform.localRotation = Quaternion.AngleAxis (-90, Vector3.right) ;

		FootarManege game = Make<FootarManege> ("Floor") ;
		// The floor's collider is not a trigger, so "land" sends collision messages to
		// FootarManege, which sits at y -3.4.
		game.gameObject.AddComponent<Collider2D> () ;
		game.transform.position = new Vector3 (0, -3.4f) ;
		game.Speed = 400 ;
		game.Ball = ball ;
		game.Emey = emey ;
		game.PlushBall = Item ("PlushBall", "PB", true, prefabs) ;
		game.star = star.gameObject ;
		game.RundomBall = rundom.gameObject ;
		game.BouncBall = Item ("BouncBall", "BouncBoll", false, prefabs) ;
		game.Row = Make ("Row", prefabs) ;
		game.Ballpostion = Make ("Ballpostion").transform ;
		// Ballpostion sits at y -3.22, just above the floor. The rotating Heandler with its Spawn
		// point, and Balltext, are its children.
		game.Ballpostion.position = new Vector3 (0, -3.22f) ;
		RotationHendler heandler = Make<RotationHendler> ("Heandler", game.Ballpostion) ;
		heandler.speed = 10 ;
		game.Heandler = heandler.gameObject ;
		game.Spawn = Make ("Spawn", heandler.transform).transform ;
		game.Balltext = Make<TextMesh> ("Balltext", game.Ballpostion) ;
		game.Scoretext = Make<Text> ("Scoretext") ;
		game.Startext = Make<Text> ("Startext") ;
		game.BestScoretext = Make<Text> ("BestScoretext") ;
		game.BoxCallText = Make<Text> ("BoxCallText") ;

		// A second GameControll, on the game-over popup, gives the Retry button its handler. The
		// popup starts hidden.
		GameControll lastPopup = Make<GameControll> ("LastPopup") ;
		Btn ("Retry_btn_press", lastPopup.Retry_btn_press, lastPopup.transform) ;
		lastPopup.gameObject.SetActive (false) ;
		game.LastPopup = lastPopup.gameObject ;

		PuaseWindow pause = Make<PuaseWindow> ("PuaseWindw") ;
		Anim (pause.gameObject) ;
		Btn ("Counti", pause.Counti, pause.transform) ;
		Btn ("Replay", pause.Replay, pause.transform) ;
		Btn ("Home", pause.Home, pause.transform) ;
		// Free_Life_btn is stored as FreeStarBtn, and the pause window starts hidden.
		pause.FreeStarBtn = Btn ("Free_Life_btn", pause.Free_Life_btn, pause.transform) ;
		pause.gameObject.SetActive (false) ;
		game.PuaseWindw = pause.gameObject ;

		GiftStarwin clear = GiftWindow ("ClearScreenPopup") ;
		// The clear-screen popup is built like a gift window but has its own Ok_btn_press2, so its
		// tap name differs from the gift window's.
		Btn ("Ok_btn_press2", clear.Ok_btn_press2, clear.transform) ;
		game.ClearScreenPopup = clear.gameObject ;

		// The pause and speed-up buttons sit at the root, and only the speed-up one is stored.
		Btn ("Puase_Btn", game.Puase_Btn) ;
		game.SpeedUp_btn = Btn ("SpeedBtnPress", game.SpeedBtnPress) ;
		game.CanvasFooter = Make ("CanvasFooter") ;
		Anim (game.CanvasFooter) ;
		game.Gift_Btn = Btn ("GiftBtn", game.GiftBtn, game.CanvasFooter.transform) ;
		// SaveLoad records a block's colour as an index among its own color1 to color5, so it can
		// find one only if those hold these same values.
		game.color1 = new Color (0.9f, 0.3f, 0.3f, 1) ;
		game.color2 = new Color (0.3f, 0.8f, 0.3f, 1) ;
		game.color3 = new Color (0.3f, 0.5f, 0.9f, 1) ;
		game.color4 = new Color (0.9f, 0.8f, 0.2f, 1) ;
		game.color5 = new Color (0.7f, 0.3f, 0.9f, 1) ;
	}
}
