/*
 * Runs the built example as a separate dotnet process for each check, feeds it commands and
 * asserts on its text output. Run turns a semicolon list into input lines. Screens picks out the
 * status line that the example prints after each command. Games builds rounds that play past the
 * song's end and go back. The checks cover launch online and offline, the back key, instructions,
 * scoring, pause and replay, settings across a reload, the leaderboard and the order of ad and
 * score lines.
 */
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests {
	static string Run (string lines, string args = "") {
		var game = Process.Start (new ProcessStartInfo ("dotnet", "Game.dll " + args) { RedirectStandardInput = true, RedirectStandardOutput = true });
		game.StandardInput.Write (lines.Replace (';', '\n') + "\n");
		// Closing input ends the example's read loop, so ReadToEnd returns once the process stops.
		game.StandardInput.Close ();
		return game.StandardOutput.ReadToEnd ();
	}
	/// <summary>
	/// Each command prints one such line, so screens[i] is the state after command i, counting from
	/// 0.
	/// </summary>
	static string[] Screens (string output) => output.Split ('\n').Where (line => line.StartsWith ('>')).ToArray ();
	/// <summary>
	/// A wait of 31 outlasts the 30-second default song, so each round reaches game over before
	/// escape.
	/// </summary>
	static string Games (int count) => string.Concat (Enumerable.Repeat ("startGame;wait 31;escape;wait 1;", count));

	[Fact]
	public void Launch () {
		var online = Run ("wait 4");
		Assert.Matches ("(?s)logged in.*reloading.*not reseting.*Start\nChartboost shows", online);
		Assert.Matches ("MainMenu instructionOn.*soundOn.*animationOn.*scale 1", online);
		var offline = Run ("wait 4", "offline");
		Assert.Contains ("Login failed", offline);
		Assert.DoesNotContain ("shows", offline);
	}

	[Fact]
	public void BackKey () {
		var output = Run ("startGame;escape;wait 31;escape;wait 4;escape;wait 1");
		Assert.Contains ("GamePlay", Screens (output)[1]);
		Assert.Contains ("MainMenu", Screens (output)[4]);
		Assert.Single (Regex.Matches (output, "shows"));
		Assert.EndsWith ("escape pressed\n", output);
	}

	[Fact]
	public void PlayAndInstructionsAgain () {
		var output = Run (Games (2) + "activateInstruction;startGame");
		var screens = Screens (output);
		Assert.Contains ("Music Instructions MoonSinging GamePlay", screens[0]);
		Assert.Contains ("Music MoonSinging GamePlay instructionOff", screens[4]);
		Assert.Contains ("MainMenu instructionOn", screens[8]);
		Assert.Contains ("Instructions", screens[9]);
	}

	[Fact]
	public void TapsScoreTheMultiplierWhileTimeRunsUntilTheSongEnds () {
		// Three taps a frame apart give 6, the tap after wait 1 restarts the combo for 7 over 4
		// taps, and 7/4 is 1 by integer division.
		var screens = Screens (Run ("startGame;tap;tap;tap;wait 1;tap;pauseGame;wait 1;tap;resumeGame;wait 28;pauseGame;wait 2"));
		Assert.DoesNotContain ("GameOver", screens[10]);
		Assert.Matches ("GameOver.*scale 1 . your score 7 . average 1", screens[12]);
	}

	[Fact]
	public void PauseResumeAndReplay () {
		var output = Run ("startGame;tap;pauseGame;wait 0.5;wait 0.1;switchAnimationValue;resumeGame;pauseGame;resumeGame;wait 0.6;pauseGame;wait 1;replayGame;pauseGame;replayGame;wait 29;wait 2");
		var screens = Screens (output);
		Assert.Contains ("pause at 0 | time scale 1", screens[3]);
		Assert.Contains ("pause at 0 | time scale 0", screens[4]);
		Assert.Matches ("Instructions GamePlay.*animaitionOff.*at 3 . time scale 1", screens[9]);
		Assert.Matches ("GamePlay instructionOn.*at 3 . time scale 1", screens[15]);
		Assert.Contains ("score0", output);
	}

	[Fact]
	public void SettingsHoldThroughAReload () {
		var output = Run ("switchSoundValue;switchAnimationValue;" + Games (1) + "startGame");
		var screens = Screens (output);
		Assert.Contains ("soundOffSprite animaitionOffSprite", screens[1]);
		Assert.Contains ("soundOffSprite animaitionOffSprite", screens[5]);
		Assert.Equal (2, Regex.Matches (output, "volume 0").Count);
		Assert.DoesNotContain ("MoonSinging", screens[6]);
	}

	[Fact]
	public void GameOverAndLeaderboard () {
		var output = Run ("startGame;tap;tap;tap;wait 31;wait 3;LeaderBoard;escape;wait 1;startGame;tap;tap;tap;wait 31");
		var screens = Screens (output);
		Assert.Matches ("Music GamePlay GameOver.*isHighScore.*your score 6 . average 2", screens[4]);
		Assert.EndsWith ("your score 8 | average 2", screens[5]);
		Assert.Equal (2, Regex.Matches (output, "score8\nScore is posted").Count);
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID: 8", output);
		Assert.DoesNotContain ("isHighScore", screens[13]);
		var offline = Run ("startGame;tap;wait 31;LeaderBoard", "offline");
		Assert.Contains ("score2\n>", offline);
		Assert.DoesNotContain ("Leaderboard", offline);
	}

	[Fact]
	public void AdCycleGoesOnThroughOfflineGameOvers () {
		var output = Run ("wait 4;" + Games (6) + "offline;" + Games (3) + "online;" + Games (5));
		// Keeps the first letter of each ad or score line, so the string records their order
		// across online and offline rounds.
		var ads = Regex.Matches (output, "(?m)^(MobileCore s|Chartboost s|score)").Select (match => match.Value[0]);
		Assert.Equal ("CsMssCssMssssMssCssMs", string.Concat (ads));
	}
}
