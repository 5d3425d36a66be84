/*
 * Plays the wrestling game through typed commands and checks the results. The commands are taps,
 * touches, releases, collisions, key presses and frame steps. The checks cover animator states,
 * rigidbody velocities and kinematic flags, score stars, scene changes and opened URLs. TwoPlayers
 * opens gamePage in two-player mode and restarts until a given background object is live, so a
 * background's tests don't depend on the one the game picks. Frame counts in the asserts pin
 * timings, with Time.deltaTime at 1/60 and timeScale 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	/// <summary>
	/// These are the rate-it and more-apps targets expected while CID is 10003.
	/// </summary>
	const string StorePage = "https://play.google.com/store/apps/details?id=com.northwindstudio.crazywrestlefun";
	const string DeveloperPage = "https://play.google.com/store/apps/developer?id=Cool+Tiny+Games";

	/// <summary>
	/// With background null, the game keeps whichever background the first load gave.
	/// </summary>
	static void TwoPlayers(string background = null)
	{
		Start("homePage");
		Run("tap PlayerTwo", "frames 1");
		while (background != null && GameObject.Find(background) == null) Run("tap restartGame", "frames 1");
	}

	[Fact]
	public void StoreLinksFollowTheCidThatCidPidSetsAtStart()
	{
		Start("homePage");
		Assert.Equal(10003, CID_PID.CID);
		Assert.Equal(StorePage, CID_PID_DefaultData.rateIt());
		Assert.Equal(DeveloperPage, CID_PID_DefaultData.moreApps());
		CID_PID.CID = 1;
		// Any CID other than 10003, here 1, gives no link at all.
		Assert.Null(CID_PID_DefaultData.rateIt());
		Assert.Null(CID_PID_DefaultData.moreApps());
	}

	[Fact]
	public void HomePageOpensTheGameInTwoOrOnePlayerMode()
	{
		Start("homePage");
		// The home page animates both legs. In two-player gamePage the left leg has no state until
		// kicked, and button1 is shown.
		Assert.Equal("legAnime", State("leftLeg"));
		Assert.Equal("legAnime1", State("rightLeg"));
		Run("tap PlayerTwo", "frames 1");
		Assert.Equal("gamePage", Application.loadedLevelName);
		Assert.True(homePageManager.twoPlayer && !homePageManager.onePlayer);
		Assert.True(Get<SpriteRenderer>("button1").enabled);
		Assert.Null(State("leftLeg"));

		Start("homePage");
		Run("tap PlayerOne", "frames 1");
		// In one-player mode button1 is hidden and the left leg animates from the start.
		Assert.False(Get<SpriteRenderer>("button1").enabled);
		Assert.Equal("legAnime", State("leftLeg"));
		Assert.True(player1control.st1);
	}

	[Fact]
	public void ButtonsKickTheLegsAndTheBodiesWaitForBothKicksAndFiftyFrames()
	{
		TwoPlayers();
		// A touch away from the buttons does not kick.
		Run("touch 300 400");
		Assert.Null(State("leftLeg"));
		Run("release", "touch button1");
		Assert.Equal("legHit", State("leftLeg"));
		Assert.Equal("button1Down", Get<SpriteRenderer>("button1").sprite.name);
		Run("release");
		Assert.Equal("legHitBack", State("leftLeg"));
		Assert.Equal("button1Up", Get<SpriteRenderer>("button1").sprite.name);
		Run("touch button2");
		Assert.Equal("legHit", State("rightLeg"));
		Assert.Equal("button2Down", Get<SpriteRenderer>("button2").sprite.name);
		Run("release", "frames 40");
		// The legs are still kinematic 40 frames after the second release and free 10 frames
		// later. The wait therefore ends between 41 and 50 frames after that release.
		Assert.True(Frozen("leftLeg") && Frozen("rightLeg"));
		Run("frames 10");
		Assert.False(Frozen("leftLeg") || Frozen("rightLeg"));
	}

	[Fact]
	public void AWallHitKicksOnlyWhileTheButtonIsHeld()
	{
		TwoPlayers("rays");
		Run("hit leftLeg wall");
		// With no button held, a wall hit leaves the leg still.
		Assert.Equal(Vector2.zero, Velocity("leftLeg"));
		// Extra touches and releases around the presses check that a leg kicks off the wall only
		// while its own button's touch is held. The right leg gets the mirrored x.
		Run("touch button1", "touch 300 400", "release 1", "hit leftLeg wall", "touch button2", "touch 300 400", "release 0", "hit rightLeg wall");
		Assert.Equal(new Vector2(2, 15), Velocity("leftLeg"));
		Assert.Equal(new Vector2(-2, 15), Velocity("rightLeg"));
	}

	[Fact]
	public void SandOrWaterUnderfootWeakensTheKick()
	{
		TwoPlayers("sandPlateform");
		Run("touch button1", "hit leftLeg wall");
		// On sand the kick is (1, 10) instead of (2, 15).
		Assert.Equal(new Vector2(1, 10), Velocity("leftLeg"));

		TwoPlayers("water");
		Run("touch button2", "hit rightLeg wall");
		Assert.Equal(new Vector2(-2, 15), Velocity("rightLeg"));
		Run("hit rightLeg water", "hit rightLeg wall");
		Assert.True(Get<BoxCollider2D>("water").isTrigger);
		// After a hit with the water, whose collider is a trigger, the next kick is (−3, 25)
		// instead of the (−2, 15) just before.
		Assert.Equal(new Vector2(-3, 25), Velocity("rightLeg"));
	}

	[Fact]
	public void TheFirstFaceHitOfARoundScoresForTheOtherSide()
	{
		TwoPlayers();
		// Only the first face hit of the round counts. Hitting rightFace raises leftFace.count1
		// and lights star1, and the later leftFace hit adds nothing.
		Run("hit rightFace wall", "hit leftFace wall");
		Assert.Equal(1, leftFace.count1);
		Assert.Equal(0, rightFace.count2);
		Assert.True(Lit("star1"));
		Assert.False(Lit("star2") || Lit("star21"));
		Assert.Equal("logoBlue", State("logoBlue"));
		Assert.All(new[] { "leftLeg", "rightLeg", "leftBody", "rightBody", "leftFace", "rightFace" }, part => Assert.True(Frozen(part)));

		Run("frames 99");
		// The face-hit pause is still on after 99 frames and over after 101.
		Assert.True(leftFace.face1HitPause);
		Run("frames 2");
		Assert.False(leftFace.face1HitPause);
		Assert.True(Lit("star1"));
		Run("hit leftFace wall");
		Assert.Equal(1, rightFace.count2);
		Assert.True(Lit("star1") && Lit("star21"));
		Assert.Equal("logoRed", State("logoRed"));
	}

	[Fact]
	public void FivePointsOpenTheWinnerPageWithTheMargin()
	{
		TwoPlayers();
		leftFace.count1 = 4;
		rightFace.count2 = 2;
		// count1 goes from 4 to 5 and opens winnerPage within 102 frames.
		Run("hit rightFace wall", "frames 102");
		Assert.Equal("winnerPage", Application.loadedLevelName);
		Assert.Equal("Blue Win", Get<UILabel>("winnerText").text);
		// The margin 5 − 2 = 3 lights star1 to star3 and no more.
		Assert.True(Lit("star1") && Lit("star2") && Lit("star3"));
		Assert.False(Lit("star4") || Lit("star21"));
		// The way home takes 100 frames: still winnerPage after 99, homePage after 100.
		Run("tap home", "frames 99");
		Assert.Equal("winnerPage", Application.loadedLevelName);
		Run("frames 1");
		Assert.Equal("homePage", Application.loadedLevelName);
		// Going home clears both counts and both player flags.
		Assert.Equal(0, leftFace.count1 + rightFace.count2);
		Assert.False(player1control.st1 || player2Control.st2);

		Start("homePage");
		Run("tap PlayerOne", "frames 1");
		rightFace.count2 = 4;
		Run("hit leftFace wall", "frames 102");
		Assert.Equal("You Win", Get<UILabel>("winnerText").text);
		// Red wins 5 − 0 against the blue count of 0 that Start leaves, and star25 is lit.
		Assert.True(Lit("star25"));
		Run("tap restartGame", "frames 101");
		Assert.Equal("gamePage", Application.loadedLevelName);
		Assert.Equal(0, rightFace.count2);
	}

	[Fact]
	public void PauseFreezesTheBodiesUntilSixtyFramesAfterResume()
	{
		TwoPlayers();
		Run("key Escape");
		Assert.True(gamePageManager.pause);
		Assert.Equal("pauseDialogOpen", State("pauseDialog"));
		Assert.True(Frozen("leftBody") && Frozen("rightFace"));
		// After resume, the bodies stay kinematic through 59 frames and are free at the 60th.
		Run("tap resume", "frames 59");
		Assert.True(Frozen("leftBody"));
		Run("frames 1");
		Assert.False(Frozen("leftBody") || Frozen("leftLeg") || gamePageManager.pause);

		// The background is named BG plus one digit. A restart moves to the next one in a cycle of
		// nine: BG9 is followed by BG1, BG3 by BG4.
		int background = Host.Live().First(o => o.name.StartsWith("BG")).name[2] - '0';
		Run("tap pauseGame", "tap restartGame", "frames 1");
		Assert.Equal(1, Count("BG" + (background % 9 + 1)));

		// While the face-hit pause runs, neither Escape nor the pause button leaves
		// gamePageManager.pause set.
		Run("hit rightFace wall", "key Escape", "tap pauseGame");
		Assert.False(gamePageManager.pause);
		Run("tap home");
		// Home from the pause menu loads at once, with no frames in between.
		Assert.Equal("homePage", Application.loadedLevelName);
	}

	[Fact]
	public void QuitPageGoesHomeOrQuitsAfterSeventyFrames()
	{
		Start("homePage");
		Run("key Escape");
		Assert.Equal("quitPage", Application.loadedLevelName);
		Run("tap like");
		Assert.Equal("quiteDialogOpen", State("quiteDialog"));
		// The like button opens the store page and plays the quit dialog's opening.
		Assert.Equal(StorePage, Host.opened.Last());
		// Both no and yes act 70 frames after the tap, not at 69.
		Run("tap no", "frames 69");
		Assert.Equal("quitPage", Application.loadedLevelName);
		Run("frames 1");
		Assert.Equal("homePage", Application.loadedLevelName);

		Run("tap exit", "tap yes", "frames 69");
		Assert.False(Host.quit);
		Run("frames 1");
		Assert.True(Host.quit);
	}

	[Fact]
	public void AboutPageShowsItsTextAndItsBackButtonGoesHome()
	{
		Start("homePage");
		Run("tap about", "frames 1");
		Assert.StartsWith("crazy wrestle fun\n\nLicense Version 1.2\nPowered by Northwind Studio", Get<TextMesh>("aboutText").text);
		// The back click returns home at once; moreGame then opens the developer page.
		Run("click back", "tap moreGame");
		Assert.Equal("homePage", Application.loadedLevelName);
		Assert.Equal(DeveloperPage, Host.opened.Last());
	}

	[Fact]
	public void SoundButtonSwitchesTheSoundOffAndOn()
	{
		Start("homePage");
		Run("tap sound");
		Assert.True(AudioListener.pause);
		Run("tap sound");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void SandRaisesAPuffUnderAFootDownThatVanishesAfterAHundredFrames()
	{
		TwoPlayers("sandPlateform");
		// A leg that hits the sand with no button held raises no puff.
		Run("hit leftLeg sandPlateform");
		Assert.Equal(0, Count("footprint"));
		Run("touch button1", "hit leftLeg sandPlateform");
		GameObject puff = GameObject.Find("footprint(Clone)");
		// The puff is expected at the midpoint of the leg's and the sand's positions, to three
		// decimals.
		Vector3 contact = (GameObject.Find("leftLeg").transform.position + GameObject.Find("sandPlateform").transform.position) / 2;
		Assert.Equal(contact.x, puff.transform.position.x, 3);
		Assert.Equal(contact.y, puff.transform.position.y, 3);
		// The puff is still there after 100 frames and gone after 101.
		Run("frames 100");
		Assert.Equal(1, Count("footprint"));
		Run("frames 1");
		Assert.Equal(0, Count("footprint"));
	}

	[Fact]
	public void WaterRisesUntilAboveItsMarkAndDropsFallAndVanish()
	{
		TwoPlayers("water");
		float start = GameObject.Find("water").transform.position.y;
		Run("frames 195");
		Assert.Equal(0, Count("waterDrop("));
		// The water rises 0.2 units per second: after 195 frames it is start + 0.2 × 195 / 60 =
		// start + 0.65.
		Assert.Equal(start + 0.2f * Time.deltaTime * 195, GameObject.Find("water").transform.position.y, 3);
		Run("frames 10");
		GameObject drop = GameObject.Find("waterDrop(Clone)");
		// The first drop appears between frame 196 and 205, inside x −7.5 to 7.5, and is destroyed
		// within 60 frames.
		Assert.InRange(drop.transform.position.x, -7.5f, 7.5f);
		Run("frames 60");
		Assert.False(drop);

		Run("frames 2500");
		// After 2765 frames in all, the water rests between −4.15 and −4.14.
		Assert.InRange(GameObject.Find("water").transform.position.y, -4.15f, -4.14f);
	}

	[Fact]
	public void RaysTurnTheBackgroundFollowsTheFigureAndTheHomeWallThrowsThePlayerUp()
	{
		TwoPlayers("rays");
		double angle = Commands.Angle(GameObject.Find("rays").transform);
		Run("touch button1", "touch button2", "frames 50", "hit leftLeg wall", "frames 10");
		// The rays turn 20 degrees per second, and the expected change counts 63 frames: 20 × 63 /
		// 60 = 21 degrees less.
		Assert.Equal(angle - 20 * Time.deltaTime * 63, Commands.Angle(GameObject.Find("rays").transform), 2);
		float offset = GameObject.Find("leftLeg").transform.position.x + 4;
		Assert.True(offset > 0);
		// The background moves against the leg at a fifth of its offset from x −4. A leg at x 1
		// gives offset 5 and a background at x −1.
		Assert.Equal(-offset / 5, Host.Live().First(o => o.name.StartsWith("BG")).transform.position.x, 3);

		Start("homePage");
		Run("hit leftLeg wall");
		// On the home page the wall throws the leg straight up at (0, 80).
		Assert.Equal(new Vector2(0, 80), Velocity("leftLeg"));
	}
}
