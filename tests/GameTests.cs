/*
 * Drives the whole game through Program's text commands (tap, wait, back, shoot, hit, land, set
 * slider) and checks three kinds of result: the screen text that Program.Screen returns, the
 * console lines captured in output (sounds, store links, ads), and state such as PlayerPrefs,
 * Time.timeScale and static fields. Each test instance gets its own data folder, and the
 * constructor starts the game there, so a test begins at the menu with no save file unless it
 * writes one. Save and Item build the XML board that a later Play loads, so a test can set up
 * blocks and pickups at known places.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine is global, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// Collects everything written to the console once the constructor redirects it; tests search
	/// the whole text, so a line written by any earlier step still matches.
	/// </summary>
	readonly StringWriter output = new StringWriter () ;
	/// <summary>
	/// A new Guid for each instance, and xUnit builds a new instance for each test, so no test
	/// reads another test's save file.
	/// </summary>
	readonly string dataPath = Path.Combine (Path.GetTempPath (), "game-tests", Guid.NewGuid ().ToString ()) ;

	public GameTests () {
		// Reset first, because it is static and WithNoAdToGiveTheFreeStarButtonsAreOff sets it
		// true. Both this and the console redirect must come before Begin, or startup would run
		// with the old value and the opening "sound BG volume 1" would not be captured.
		AdRequest.NoFill = false ;
		Console.SetOut (output) ;
		Program.Begin (dataPath) ;
	}

	/// <summary>
	/// Runs all the commands and returns only the last screen, so a test that needs an intermediate
	/// screen makes separate calls; with no commands it just reads the current screen.
	/// </summary>
	string Run (params string[] commands) {
		foreach (string command in commands)
			Program.Run (command) ;
		return Program.Screen () ;
	}

	string SaveFile { get { return Path.Combine (dataPath, "savedGames.nik") ; } }

	// Adds a row at y to the saved board, as SaveLoad would.
	void Save (float y, params SavedChild[] items) {
		// Each item's Y is set to y + 0.14, so a block saved at 3.8 sits at 3.94, the height
		// AHitLowersTheLabelAndAtZeroTheBlockBursts expects. Rows already in the file are read
		// back and kept, so two calls give a board of two rows.
		SavedRow row = new SavedRow { Y = y } ;
		row.ChildList.AddRange (items) ;
		foreach (SavedChild item in items)
			item.Y = y + 0.14f ;
		XmlSerializer serializer = new XmlSerializer (typeof (List<SavedRow>)) ;
		List<SavedRow> rows = new List<SavedRow> () ;
		if (File.Exists (SaveFile))
			using (FileStream file = File.OpenRead (SaveFile))
				rows = (List<SavedRow>) serializer.Deserialize (file) ;
		rows.Add (row) ;
		using (FileStream file = File.Create (SaveFile))
			serializer.Serialize (file, rows) ;
	}

	static SavedChild Item (string tag, float x, string value = null) {
		// Every item gets color 2; Value stays null for pickups, which carry no number.
		return new SavedChild { Tag = tag, X = x, Value = value, Color = 2 } ;
	}

	string Play () {
		// 1.4 s is the point where PlayAnimatesThenOpensTheGame first sees scene 1, so Play
		// returns the first screen of the game.
		return Run ("tap PlayBtn_press", "wait 1.4") ;
	}

	[Fact]
	public void PlayAnimatesThenOpensTheGame () {
		Run ("tap PlayBtn_press") ;
		ManageMenu menu = Object.FindObjectOfType<ManageMenu> () ;
		Assert.Equal ("PressPlay", menu.Window.GetComponent<Animator> ().state) ;
		Assert.Equal ("closeLogo", menu.Logo.GetComponent<Animator> ().state) ;
		// Scene 0 still shows at 1.3 s and scene 1 by 1.4 s, the margin that Play relies on.
		Assert.StartsWith ("scene 0", Run ("wait 1.3")) ;
		Assert.StartsWith ("scene 1", Run ("wait 0.1")) ;
	}

	[Fact]
	public void NewGameDeletesTheSavedBoard () {
		// The saved block must be dropped: after NewGame the file is gone and the fresh row has a
		// block of 1.
		Save (3.8f, Item ("Dusman", 0, "7")) ;
		Assert.StartsWith ("scene 1", Run ("tap NewGame_btnpress")) ;
		Assert.False (File.Exists (SaveFile)) ;
		Assert.Contains ("0 Dusman 1 at", Run ("wait 1.4")) ;
	}

	[Fact]
	public void RateUsOpensTheStorePage () {
		Run ("tap RateUs_btnPress") ;
		Assert.Contains ("open URL market://details?id=com.ballbricksbreaker.ballgame", output.ToString ()) ;
	}

	[Fact]
	public void TheBackKeyOpensAndClosesTheExitWindow () {
		Assert.Contains ("[SubmitBtn]", Run ("back")) ;
		Assert.DoesNotContain ("[SubmitBtn]", Run ("back")) ;
	}

	[Fact]
	public void TheExitWindowRatesClosesAndQuits () {
		// A slider of 4 sends the player to the store, while 3 only closes the window; ExitBtn
		// finally sets Engine.quit.
		Run ("back", "set slider 4", "tap SubmitBtn") ;
		Assert.Contains ("open URL market://details?id=com.ballbricksbreaker.ballgame", output.ToString ()) ;
		Assert.DoesNotContain ("[SubmitBtn]", Run ("set slider 3", "tap SubmitBtn")) ;
		Assert.Contains ("[SubmitBtn]", Run ("back", "back")) ;
		Assert.DoesNotContain ("[SubmitBtn]", Run ("tap CloseWindow")) ;
		Run ("back", "back", "tap ExitBtn") ;
		Assert.True (Engine.quit) ;
	}

	[Fact]
	public void SettingsToggleAndOutlastARestart () {
		Run ("tap sound_Btn", "tap music_Btn") ;
		Assert.Equal (0, SettingWindows.volume) ;
		Assert.Contains ("stop BG", output.ToString ()) ;
		// Begin with the same folder acts as a restart: the settings chosen before it must come
		// back as off sprites and a music volume of 0.
		Program.Begin (dataPath) ;
		SettingWindows settings = Object.FindObjectOfType<SettingWindows> () ;
		Assert.Equal ("S_off", settings.S_btn.image.sprite.name) ;
		Assert.Equal ("M_off", settings.M_btn.image.sprite.name) ;
		Assert.Equal (0, SettingWindows.Mvolume) ;
		Run ("tap music_Btn") ;
		Assert.Equal ("M_on", settings.M_btn.image.sprite.name) ;
		Assert.EndsWith ("sound BG volume 1", output.ToString ().Trim ()) ;
	}

	[Fact]
	public void FreeStarsRewardOnceAndOpenTheGiftWindow () {
		Assert.Contains ("[Ok_btn_press]", Run ("tap FreeStrar_btn")) ;
		Assert.Contains ("ad rewarded video", output.ToString ()) ;
		// The default of 30 stars plus a reward of 10; the gift later adds 10 more, giving 50.
		Assert.Equal (40, PlayerPrefs.GetInt ("star", 30)) ;
		Assert.DoesNotContain ("[Ok_btn_press]", Run ("tap Ok_btn_press")) ;
		Play () ;
		Assert.True (Object.FindObjectOfType<FootarManege> ().CanvasFooter.GetComponent<Animator> ().GetBool ("CanvasFooter")) ;
		string screen = Run ("tap GiftBtn") ;
		Assert.Contains ("Startext: 50", screen) ;
		Assert.Contains ("[Ok_btn_press]", screen) ;
	}

	[Fact]
	public void AFreshGameGetsItsFirstRowAfterAMoment () {
		Run ("tap NewGame_btnpress") ;
		Assert.DoesNotContain ("Dusman", Run ("wait 1.2")) ;
		string screen = Run ("wait 0.1") ;
		Assert.Contains ("0 Dusman 1 at", screen) ;
		Assert.Contains ("1 PB at", screen) ;
	}

	[Fact]
	public void TheAimerFollowsTheFingerAndLiftingFiresTheVolley () {
		Run ("tap NewGame_btnpress", "wait 1.4") ;
		// Three balls for the volley. With the finger held straight up at (0, 3), the first ball
		// leaves at once with a velocity near (0, 400), and the rest follow: one ball by 0 s, two
		// by 0.1 s, three by 0.3 s.
		FootarManege.BOLLSCORE = 3 ;
		Transform heandler = Object.FindObjectOfType<FootarManege> ().Heandler.transform ;
		Engine.Finger (true, new Vector3 (3, -3.22f)) ;
		Run ("wait 0.5") ;
		Assert.Equal (new Quaternion (0, 0, .10f, 1), heandler.localRotation) ;
		Engine.Finger (true, new Vector3 (0, 3)) ;
		Run ("wait 0.5") ;
		Engine.Finger (false, new Vector3 (0, 3)) ;
		Assert.Contains ("balls: 1", Run ("wait 0")) ;
		Vector2 velocity = Object.FindObjectOfType<Rigidbody2D> ().velocity ;
		Assert.InRange (velocity.x, -5, 5) ;
		Assert.InRange (velocity.y, 395, 405) ;
		Assert.Contains ("balls: 2", Run ("wait 0.1")) ;
		Assert.Contains ("balls: 3", Run ("wait 0.1", "wait 0.1")) ;
	}

	[Fact]
	public void AHitLowersTheLabelAndAtZeroTheBlockBursts () {
		Save (3.8f, Item ("Dusman", -0.873f, "2")) ;
		Play () ;
		// hit 0 strikes board item 0: the label of 2 drops to 1 at (-0.873, 3.94), and the second
		// hit removes the block, plays CubeBlast and leaves a DisEmey burst in color2.
		Assert.Contains ("0 Dusman 1 at -0.873 3.94", Run ("shoot 0 3", "hit 0")) ;
		string screen = Run ("hit 0") ;
		Assert.DoesNotContain ("Dusman", screen) ;
		Assert.Contains ("BoxCallText: 2", screen) ;
		Assert.Contains ("sound BColl volume 1", output.ToString ()) ;
		Assert.Contains ("sound CubeBlast volume 1", output.ToString ()) ;
		Renderer burst = Object.FindObjectsOfType<Renderer> ().Single (r => r.gameObject.name == "DisEmey") ;
		Assert.Equal (Object.FindObjectOfType<FootarManege> ().color2, burst.material.color) ;
		Run ("wait 2") ;
		// Compares through the overloaded operator, so it holds once the burst has been destroyed
		// within the 2 s.
		Assert.True (burst == null) ;
	}

	[Fact]
	public void APlusBallAddsABallFromTheNextVolley () {
		Save (3.8f, Item ("Dusman", -0.873f, "5"), Item ("PB", 0.873f)) ;
		Play () ;
		// hit 1 takes the PB pickup: the volley in flight keeps one ball, Balltext reads 2 after
		// landing, and the next volley has two balls by 0.1 s.
		string screen = Run ("shoot 0 3", "hit 1") ;
		Assert.DoesNotContain ("PB", screen) ;
		Assert.Contains ("balls: 1", screen) ;
		Assert.Contains ("sound WhiteBallSelect volume 1", output.ToString ()) ;
		Assert.Contains ("Balltext: 2", Run ("land")) ;
		Assert.Contains ("balls: 2", Run ("shoot 0 3", "wait 0.1")) ;
	}

	[Fact]
	public void AStarAddsAStar () {
		Save (3.8f, Item ("Dusman", -0.873f, "5"), Item ("Star", 0.873f)) ;
		Play () ;
		string screen = Run ("shoot 0 3", "hit 1") ;
		Assert.Contains ("Startext: 31", screen) ;
		Assert.DoesNotContain ("Star at", screen) ;
		Assert.Contains ("sound StarSelect volume 1", output.ToString ()) ;
	}

	[Fact]
	public void TheDeflectorSendsEachBallAlongItsForwardUntilEveryBallHasHitIt () {
		Save (3.8f, Item ("Dusman", -0.873f, "5"), Item ("DBall", 0.873f)) ;
		// TBall 2 gives two balls, and shoot 3 3 aims them off the vertical; after the deflector
		// both must travel at (0, 400).
		PlayerPrefs.SetInt ("TBall", 2) ;
		Play () ;
		string screen = Run ("shoot 3 3", "wait 0.1", "hit 1") ;
		Assert.DoesNotContain ("DBall", screen) ;
		foreach (GameObject ball in Program.Balls ()) {
			Assert.Equal (0, ball.GetComponent<Rigidbody2D> ().velocity.x, 3) ;
			Assert.Equal (400, ball.GetComponent<Rigidbody2D> ().velocity.y, 3) ;
		}
		Assert.Contains ("sound RundomColl volume 1", output.ToString ()) ;
	}

	[Fact]
	public void TheVolleyEndMovesTheRowsAddsOneAndSaves () {
		Save (2.923f, Item ("Dusman", -0.873f, "5")) ;
		PlayerPrefs.SetInt ("TBall", 2) ;
		Play () ;
		Run ("shoot 0 3", "wait 0.2") ;
		GameObject ball = Program.Balls ()[0], floor = Object.FindObjectOfType<FootarManege> ().gameObject ;
		// Only the first of the two balls reaches the floor, at x 1.5; with the other still
		// flying, the row stays at 2.923.
		ball.transform.position = new Vector3 (1.5f, -3.3f) ;
		Engine.Touch (ball, floor) ;
		floor.SendMessage ("OnCollisionStay2D", new Collision2D { gameObject = ball }) ;
		Assert.Equal (2.923f, FootarManege.Rows[0].transform.position.y) ;
		string screen = Run ("land") ;
		// After the volley everything drops by 0.877: the block goes from 3.063 (2.923 + 0.14) to
		// 2.186, a new row with a block of 2 is added and saved, and the landing x of 1.5 is
		// stored as BallPo and becomes the launch point after 2 s.
		Assert.Contains ("0 Dusman 5 at -0.873 2.186", screen) ;
		Assert.Contains ("1 Dusman 2 at", screen) ;
		Assert.Contains ("Scoretext: 2", screen) ;
		Assert.Equal (1.5f, PlayerPrefs.GetFloat ("BallPo", 0)) ;
		SaveLoad.Load () ;
		Assert.Equal (2, SaveLoad.savedGames.Count) ;
		Run ("wait 2") ;
		Assert.Equal (1.5f, Object.FindObjectOfType<FootarManege> ().Ballpostion.position.x, 3) ;
	}

	[Fact]
	public void ClearingTheBlocksOpensThePopupAndItsOkClosesIt () {
		Save (3.8f, Item ("Dusman", -0.873f, "1"), Item ("PB", 0.873f)) ;
		Play () ;
		Assert.DoesNotContain ("[Ok_btn_press2]", Run ("shoot 0 3")) ;
		Assert.Contains ("[Ok_btn_press2]", Run ("hit 0")) ;
		Assert.DoesNotContain ("[Ok_btn_press2]", Run ("tap Ok_btn_press2")) ;
	}

	[Fact]
	public void SpeedUpShowsAfterTenSecondsAndLastsTheVolley () {
		Save (3.8f, Item ("Dusman", -0.873f, "5")) ;
		Play () ;
		// The speed button appears 10 s into a volley; its time scale of 1.5 goes back to 1 when
		// the balls land.
		Assert.DoesNotContain ("[SpeedBtnPress]", Run ("shoot 0 3", "wait 9.9")) ;
		Assert.Contains ("[SpeedBtnPress]", Run ("wait 0.1")) ;
		Run ("tap SpeedBtnPress") ;
		Assert.Equal (1.5f, Time.timeScale) ;
		Run ("land") ;
		Assert.Equal (1, Time.timeScale) ;
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsWork () {
		Save (3.8f, Item ("Dusman", -0.873f, "7")) ;
		Play () ;
		// Pause sets the time scale to 0. Counti restores 1 at once, but the window takes 0.35 s
		// to close. Free_Life_btn gives 10 stars and the gift window. Replay shows an
		// interstitial, deletes the save and builds a fresh row 1.3 s later.
		Assert.Contains ("[Counti]", Run ("tap Puase_Btn", "wait 0.4")) ;
		Assert.Equal (0, Time.timeScale) ;
		Assert.Contains ("[Counti]", Run ("tap Counti")) ;
		Assert.Equal (1, Time.timeScale) ;
		Assert.DoesNotContain ("[Counti]", Run ("wait 0.35")) ;
		Assert.Contains ("[Counti]", Run ("back")) ;
		string screen = Run ("tap Free_Life_btn") ;
		Assert.DoesNotContain ("[Counti]", screen) ;
		Assert.Contains ("Startext: 40", screen) ;
		Assert.Contains ("[Ok_btn_press]", screen) ;
		screen = Run ("back", "tap Replay", "wait 0.35") ;
		Assert.Contains ("ad interstitial", output.ToString ()) ;
		Assert.False (File.Exists (SaveFile)) ;
		Assert.StartsWith ("scene 1", screen) ;
		Assert.Contains ("0 Dusman 1 at", Run ("wait 1.3")) ;
		Assert.StartsWith ("scene 0", Run ("back", "tap Home", "wait 0.4")) ;
	}

	[Fact]
	public void RetryAfterGameOverReturnsToTheMenu () {
		// The row at -3.216 is already too low, so loading the board ends the game: Retry shows on
		// the first screen, and a shot fires no balls.
		Save (-3.216f, Item ("Dusman", 0, "3")) ;
		Save (3.8f, Item ("Dusman", 0, "4")) ;
		Assert.Contains ("[Retry_btn_press]", Play ()) ;
		Run ("shoot 0 3", "wait 0.2") ;
		Assert.Empty (Program.Balls ()) ;
		Assert.StartsWith ("scene 0", Run ("tap Retry_btn_press")) ;
	}

	[Fact]
	public void SoundsPlayAtTheSoundSettingAndTheMusicCarriesOn () {
		Assert.Contains ("sound BG volume 1", output.ToString ()) ;
		AudioManager audio = AudioManager.instance ;
		// Muting sound leaves the music alone: later sounds play at volume 0 and BG is never
		// stopped, while the single AudioManager survives the scene change.
		Run ("tap sound_Btn") ;
		Play () ;
		Assert.Same (audio, AudioManager.instance) ;
		Assert.Single (Object.FindObjectsOfType<AudioManager> ()) ;
		Run ("shoot 0 3") ;
		Assert.Contains ("sound ShooteBall volume 0", output.ToString ()) ;
		Assert.Contains ("sound ButtonPress volume 0", output.ToString ()) ;
		Assert.DoesNotContain ("stop BG", output.ToString ()) ;
	}

	[Fact]
	public void ARowWarnsAtTheLastStepAndEndsTheGameBelowIt () {
		// Items start at -1.322 (-1.462 + 0.14), and one landing moves them to -2.199, where the
		// block plays WorningAnim. The next landing ends the game, and the saved Score of 7
		// becomes a best score of 8.
		Save (-1.462f, Item ("Dusman", -0.873f, "9"), Item ("PB", 0.873f)) ;
		PlayerPrefs.SetInt ("Score", 7) ;
		Play () ;
		string screen = Run ("shoot 0 3", "land") ;
		Assert.Contains ("0 Dusman 9 at -0.873 -2.199", screen) ;
		Assert.DoesNotContain ("PB at 0.873 -2.199", screen) ;
		Assert.Equal ("WorningAnim", Program.Board ()[0].GetComponent<Animator> ().state) ;
		Assert.DoesNotContain ("[Retry_btn_press]", screen) ;
		screen = Run ("shoot 0 3", "land") ;
		Assert.Contains ("[Retry_btn_press]", screen) ;
		Assert.Contains ("BestScoretext: Best Score:8", screen) ;
		Assert.Equal (8, PlayerPrefs.GetInt ("BestScore", 0)) ;
	}

	[Fact]
	public void ASavedBoardIsRestoredWhole () {
		Save (3.8f, Item ("Dusman", -0.873f, "3"), Item ("Star", 0), Item ("DBall", 0.873f), Item ("BouncBoll", 1.746f), Item ("PB", 2.62f)) ;
		Play () ;
		// Hits on the block and the PB, then a landing, change the board. Going Home and playing
		// again must reload the same screen and sprite colors from the save file: the block of 3
		// now reads 2 at 3.063.
		string before = Run ("shoot 0 3", "hit 0", "hit 4", "land") ;
		List<Color?> colors = Program.Board ().Select (g => g.GetComponent<SpriteRenderer> ()?.color).ToList () ;
		Run ("back", "tap Home", "wait 0.4") ;
		Assert.Equal (before, Play ()) ;
		Assert.Equal (colors, Program.Board ().Select (g => g.GetComponent<SpriteRenderer> ()?.color)) ;
		Assert.Contains ("0 Dusman 2 at -0.873 3.063", before) ;
		Assert.Contains ("BoxCallText: 1", before) ;
		Assert.Contains ("Balltext: 2", before) ;
	}

	[Fact]
	public void TheDeflectorStaysForFewerHitsThanBallsUntilTheVolleyEnds () {
		// Only one of the two balls touches the deflector, so it stays until land ends the volley.
		Save (3.8f, Item ("Dusman", -0.873f, "5"), Item ("DBall", 0.873f)) ;
		PlayerPrefs.SetInt ("TBall", 2) ;
		Play () ;
		Run ("shoot 0 3", "wait 0.1") ;
		GameObject deflector = Program.Board ()[1] ;
		Engine.Touch (Program.Balls ()[0], deflector) ;
		Run ("wait 0.1") ;
		Assert.True (deflector != null) ;
		Run ("land") ;
		Assert.True (deflector == null) ;
	}

	[Fact]
	public void TheClearScreenPopupWaitsForTheLastBlock () {
		// With two blocks of 1, the popup waits until the second one breaks.
		Save (3.8f, Item ("Dusman", -0.873f, "1"), Item ("Dusman", 0.873f, "1")) ;
		Play () ;
		Assert.DoesNotContain ("[Ok_btn_press2]", Run ("shoot 0 3", "hit 0")) ;
		Assert.Contains ("[Ok_btn_press2]", Run ("hit 0")) ;
	}

	[Fact]
	public void WithNoAdToGiveTheFreeStarButtonsAreOff () {
		// Set before a second Begin so that no fill applies from startup; every free-star button
		// then shows off, and no rewarded video plays.
		AdRequest.NoFill = true ;
		Program.Begin (dataPath) ;
		Assert.Contains ("[FreeStrar_btn] (off)", Run ("tap FreeStrar_btn")) ;
		Assert.DoesNotContain ("ad rewarded video", output.ToString ()) ;
		Assert.Contains ("[GiftBtn] (off)", Play ()) ;
		Assert.False (Object.FindObjectOfType<FootarManege> ().CanvasFooter.GetComponent<Animator> ().GetBool ("CanvasFooter")) ;
		Assert.Contains ("[Free_Life_btn] (off)", Run ("back")) ;
	}

	[Fact]
	public void ABallTaggedBBTurnsIntoANormalBallAtTheFloor () {
		Save (3.8f, Item ("Dusman", -0.873f, "5")) ;
		Play () ;
		Run ("shoot 0 3") ;
		GameObject ball = Program.Balls ()[0] ;
		// A ball tagged BB and colored black goes back to Ball2 and white on landing, and the ball
		// count stays at 1.
		ball.tag = "BB" ;
		ball.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 1) ;
		Assert.Contains ("balls: 1", Run ("land")) ;
		Assert.Equal ("Ball2", ball.tag) ;
		Assert.Equal (Color.white, ball.GetComponent<SpriteRenderer> ().color) ;
		Assert.Contains ("Balltext: 1", Run ("land")) ;
	}
}
