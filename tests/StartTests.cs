/*
 * Checks the title from launch: the time it takes to reach the menu, the slide of a held finger,
 * and the banner and messages from the server data. These come either from the default server
 * folder or from Play.Offline, a loopback port that was bound and then released so that nothing
 * answers.
 */
using System.Linq;
using GraphicsUTIL;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void The_game_passes_the_logo_and_time_bar_to_the_menu_and_START_opens_stage_select() {
		Play.Start();
		Example.Wait(4);
		// At four seconds the logo and time bar are still showing; by nine seconds the menu is in
		// place.
		Assert.False(Play.AtMenu());
		Example.Wait(5);
		Assert.True(Play.AtMenu());
		Play.Printed();
		Play.Tap(247, 398);
		Assert.True(Play.AtStageSelect());
		Assert.Contains("play BGM01", Play.Printed());
	}

	[Fact]
	public void A_finger_held_and_moved_slides_by_the_distance_it_moved() {
		Play.Start();
		Example.Wait(1);
		// These are screen pixels with the origin at the bottom left: x rises by 10 and y falls by
		// 5. The slide reads 10, 5, so a downward move counts as positive.
		Host.SetPointer(true, 100, 620);
		Host.Frame();
		Host.SetPointer(true, 110, 615);
		Host.Frame();
		DP_util util = GameObject.Find("DP_util").GetComponent<DP_util>();
		Assert.Equal(new[] { 10f, 5f }, new[] { util.slide_x, util.slide_y });
	}

	[Fact]
	public void The_server_data_puts_the_banner_on_the_title_and_the_messages_in_its_window() {
		Play.ToMenu();
		Assert.True(GraphicsManager.banner_load_flag);
		Assert.Equal("banner01.png", GameObject.Find("banner").renderer.material.mainTexture.name);
		Assert.Equal("新作ゲーム配信中!", Text("Text00"));
		Assert.Equal("バナーをタップしてチェックしてね", Text("Text01"));
	}

	[Fact]
	public void With_no_server_the_title_still_comes_with_no_banner_and_no_messages() {
		Play.ToMenu(Play.Offline());
		Assert.True(Play.AtMenu());
		Assert.False(GraphicsManager.banner_load_flag);
		Assert.Null(GameObject.Find("banner").renderer.material.mainTexture);
		Assert.Equal("", Text("Text00"));
	}

	[Fact]
	public void A_tap_on_the_banner_opens_the_store_page_of_its_app() {
		Play.ToMenu();
		Play.Printed();
		Play.Tap(240, 30);
		// The banner at canvas point 240, 30 opens the app page named by the server data and
		// prints nothing else.
		Assert.Equal(new[] { "open https://play.google.com/store/apps/details?id=com.example.app02" }, Play.Printed());
	}

	[Fact]
	public void With_no_server_a_tap_on_the_banner_logs_the_error_and_opens_nothing() {
		Play.ToMenu(Play.Offline());
		Play.Printed();
		Play.Tap(240, 30);
		Assert.Equal(new[] { "BANNER_URL_ERROR!!!!!!!!" }, Play.Printed());
	}

	private static string Text(string name) {
		return GameObject.Find("DPS_Title").transform.Find("scene_object/PageScroll/area_11/win_01/" + name).GetComponent<TextMesh>().text;
	}
}
