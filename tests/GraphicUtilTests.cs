/*
 * Calls DP_graphic_util directly after one second of frames, so that every behaviour's Start has
 * run. Its methods take their arguments packed in float arrays and name each label "3Dtext" plus
 * the code they return.
 */
using GraphicsUTIL;
using UnityEngine;
using Xunit;

public class GraphicUtilTests {
	private static DP_graphic_util Started() {
		Play.Start();
		Example.Wait(1);
		return GameObject.Find("DP_util").GetComponent<DP_graphic_util>();
	}

	[Fact]
	public void A_label_added_at_a_canvas_point_shows_its_text_there_until_removed() {
		DP_graphic_util graphic = Started();
		int code = graphic._addtext3DXY(new float[] { 120, 180, 0 });
		graphic.set_string("SCORE");
		graphic.set_text3D_string(code);

		GameObject label = GameObject.Find("3Dtext" + code);
		Assert.True(label.activeSelf);
		Assert.Equal("SCORE", label.GetComponent<TextMesh>().text);
		Vector3 at = label.transform.localPosition;
		// Canvas point 120, 180 becomes (120 - 240) / 360 and (360 - 180) / 360: the origin is at
		// the centre, y points up, and the unit is half the 720-pixel height.
		Assert.Equal(-1 / 3f, at.x, 4);
		Assert.Equal(0.5f, at.y, 4);

		graphic._RemoveText3D(code);
		Assert.False(label.activeSelf);
		Assert.Null(GameObject.Find("3Dtext" + code));
	}

	[Fact]
	public void A_label_added_past_the_pool_takes_its_last_slot() {
		DP_graphic_util graphic = Started();
		int code = graphic._addtext3DXY_addcount140(new float[] { 0, 0, 0 });
		graphic.set_text3D_anchor(code, TextAnchor.UpperLeft);
		Assert.Equal(131, code);
	}

	[Fact]
	public void Colouring_one_label_leaves_the_others_white() {
		DP_graphic_util graphic = Started();
		int first = graphic._addtext3DXY(new float[] { 240, 360, 0 });
		int second = graphic._addtext3DXY(new float[] { 0, 0, 0 });
		// The array is code, r, g, b, a. Each Renderer copies its material on first read, so one
		// label's colour does not reach another.
		graphic._set_text3D_color(new float[] { first, 0, 1, 0, 1 });
		Assert.Equal(new Color(0, 1, 0, 1), GameObject.Find("3Dtext" + first).GetComponent<Renderer>().material.color);
		Assert.Equal(new Color(1, 1, 1, 1), GameObject.Find("3Dtext" + second).GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void An_emblem_is_fetched_once_and_not_again_while_it_is_held() {
		DP_graphic_util graphic = Started();
		// The count is taken from this point because loads made since the scene started are
		// already included in it.
		int loaded = GraphicsManager.LoadCount;
		graphic.set_string("banner02.png");
		graphic._EmblemTextureLoad("bunner/");
		Assert.Equal(loaded + 1, GraphicsManager.LoadCount);
		graphic._EmblemTextureLoad("bunner/");
		Assert.Equal(loaded + 1, GraphicsManager.LoadCount);
	}
}
