/*
 * Drives the menu by canvas taps: START at 247, 398, GALLERY at 247, 493, HELP at 247, 588, the
 * link at 247, 312 and sound at 33, 683. It checks where each area moves through Play.Title.
 */
using UnityEngine;
using Xunit;

public class TitleTests {
	[Fact]
	public void GALLERY_plays_its_music_and_HELP_shows_help_until_back() {
		Play.ToMenu();
		Play.Printed();
		Play.Tap(247, 493, 0.5f);
		Assert.Equal(1025, Play.Title("area_21").x);
		Assert.Contains("play BGM02", Play.Printed());

		Play.ToMenu();
		Play.Tap(247, 588);
		Assert.Equal(new Vector3(240, 360, -5), Play.Title("area_3"));
		Play.Tap(440, 678);
		Assert.True(Play.AtMenu());
	}

	[Fact]
	public void The_link_line_opens_the_studio_page() {
		Play.ToMenu();
		Play.Printed();
		Play.Tap(247, 312);
		Assert.Equal(new[] { "open http://game-studio.example/sp/" }, Play.Printed());
	}

	[Fact]
	public void The_sound_button_mutes_the_menu_and_unmutes_it() {
		Play.ToMenu();
		Play.Tap(33, 683);
		Play.Printed();
		// After the sound button, START still opens stage select but prints neither its sound
		// effect nor its music.
		Play.Tap(247, 398, 0.6f);
		Assert.True(Play.AtStageSelect());
		Assert.Empty(Play.Printed());

		Play.Tap(440, 688);
		Assert.True(Play.AtMenu());
		Play.Tap(33, 683);
		Play.Printed();
		Play.Tap(247, 398);
		Assert.Equal(new[] { "play SE00", "play BGM01" }, Play.Printed());
	}

	[Fact]
	public void Stage_select_opens_the_stage_after_a_cleared_one_and_not_the_next() {
		Play.ToMenu(null, 1);
		Play.Tap(247, 398, 0.6f);
		Assert.Equal(-650, Play.Title("area_2/button01").x);
		Assert.Equal(-1200, Play.Title("area_2/button02").x);
		Play.Printed();

		// Stage buttons sit at y 108 + 60 per stage, so 228 is stage 3, still locked, and 168 is
		// stage 2, the stage after the cleared one.
		Play.Tap(250, 228, 2);
		Assert.True(Play.AtStageSelect());
		Assert.Empty(Play.Printed());

		Play.Tap(250, 168, 2);
		Assert.Contains("load Prefab/GameMain/GameMain", Play.Printed());
	}

	[Fact]
	public void The_gallery_opens_a_won_picture_large_and_not_one_still_to_win() {
		Play.ToMenu(null, 1);
		Play.Tap(247, 493, 0.5f);
		// Picture two is not won yet, so tapping it leaves it at zero. Picture one, won by
		// clearing stage 1, opens at -785, 305, 4.
		Play.Tap(249, 180);
		Assert.Equal(Vector3.zero, Play.Title("area_21/cg02"));

		Play.Tap(89, 180);
		Assert.Equal(new Vector3(-785, 305, 4), Play.Title("area_21/cg01"));
		Play.Tap(440, 683, 0.5f);
		Assert.Equal(Vector3.zero, Play.Title("area_21/cg01"));
		Assert.Equal(1025, Play.Title("area_21").x);
		Play.Tap(440, 683);
		Assert.True(Play.AtMenu());
	}
}
