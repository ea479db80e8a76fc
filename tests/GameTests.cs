/*
 * Plays stages from a fresh scene seeded with 1, so every run deals the same cards. Play.ToMenu
 * writes the given cleared stages to a new prefs file and waits for the menu. StartStage opens a
 * stage and waits until all 24 cards have been shown and turned down. TapCard hits a card's slot.
 * Tests read the deal from the printed "load Prefab/C.." lines, sort it with Play.Kind into
 * matching and wrong pairs, and check card faces, positions and the lines printed since the last
 * Printed call.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	[Fact]
	public void A_stage_deals_its_cards_shows_and_turns_them_down_and_then_a_tapped_card_opens() {
		Play.ToMenu();
		string[] deal = Play.StartStage(1);
		// Twenty-four cards with no face dealt twice; with seed 1, stage one's deal includes C53,
		// which Play.Kind counts as a four-leaf card.
		Assert.Equal(24, deal.Distinct().Count());
		Assert.Contains("C53", deal);
		Play.TapCard(0, 1);
		Assert.Equal(3, Play.Face(0));
		Assert.Equal(-2, Play.Face(1));
		Assert.Contains("play SE12", Play.Printed());
	}

	[Fact]
	public void A_pair_of_one_number_is_removed_and_a_wrong_pair_costs_a_life() {
		Play.ToMenu();
		string[] deal = Play.StartStage(1);
		// Kind("C01") is "number0", from (1 - 1) / 4, so this takes the first two cards of that
		// number in slot order.
		int[] pair = Play.Pair(deal, Play.Kind("C01"));
		Play.TapCard(pair[0]);
		Play.TapCard(pair[1], 2);
		// Each removed card prints one clear count, 23 and then 22.
		Assert.Equal(new[] { "clear_cnt:23", "clear_cnt:22" }, Play.Printed().Where(l => l.Contains("_cnt:")));

		int[] wrong = Play.WrongPair(deal);
		Play.TapCard(wrong[0]);
		Play.TapCard(wrong[1], 2);
		Assert.Equal(new[] { "challenge_cnt:9" }, Play.Printed().Where(l => l.Contains("_cnt:")));
		Assert.Equal(-2, Play.Face(wrong[0]));
	}

	[Fact]
	public void Clearing_a_stage_wins_its_picture_saves_it_and_a_tap_returns_to_stage_select() {
		Play.ToMenu();
		string[] deal = Play.StartStage(1);
		foreach (string kind in deal.Select(Play.Kind).Distinct()) {
			int[] cards = Enumerable.Range(0, 24).Where(n => Play.Kind(deal[n]) == kind).ToArray();
			for (int i = 0; i < cards.Length; i += 2) {
				Play.TapCard(cards[i]);
				Play.TapCard(cards[i + 1], 4);
			}
		}
		Assert.Contains("clear_cnt:0", Play.Printed());
		Assert.Contains("_stage1_clear=1", File.ReadAllLines(Play.prefs));
		Example.Wait(5);
		Play.Tap(240, 400, 1);
		Assert.True(Play.AtStageSelect());
		Assert.Equal(-650, Play.Title("area_2/button01").x);

		// Rebuilding on the same prefs file stands for a restart; Play.Start is not used because
		// it would make a new file. The stage-one button keeps its x of -650 after the restart.
		string prefs = Play.prefs;
		Example.BuildScene(Example.default_server, 1, prefs);
		Example.Wait(9);
		Play.Tap(247, 398, 0.6f);
		Assert.Equal(-650, Play.Title("area_2/button01").x);
	}

	[Fact]
	public void A_pair_of_four_leaf_cards_gives_a_life() {
		Play.ToMenu();
		string[] deal = Play.StartStage(1);
		int[] wrong = Play.WrongPair(deal);
		int[] yotuba = Play.Pair(deal, "yotuba");
		Play.TapCard(wrong[0]);
		Play.TapCard(wrong[1], 2);
		Play.TapCard(yotuba[0]);
		// The four-leaf pair prints no lives line of its own, yet the next miss prints 9 again, so
		// the pair gave back the life the first miss took.
		Play.TapCard(yotuba[1], 2);
		Play.TapCard(wrong[0]);
		Play.TapCard(wrong[1], 2);
		Assert.Equal(new[] { "challenge_cnt:9", "challenge_cnt:9" }, Play.Printed().Where(l => l.Contains("challenge_cnt:")));
	}

	[Fact]
	public void A_pair_of_stars_shows_the_cards_again() {
		Play.ToMenu();
		string[] deal = Play.StartStage(1);
		int[] star = Play.Pair(deal, "star");
		int other = Play.WrongPair(deal)[0];
		Play.TapCard(star[0]);
		Play.TapCard(star[1], 2);
		Assert.Equal(3, Play.Face(other));
		Example.Wait(3);
		Assert.True(Play.CardsDown());
	}

	[Fact]
	public void A_pair_of_jokers_shuffles_the_cards() {
		Play.ToMenu(null, 1, 2);
		string[] deal = Play.StartStage(3);
		int[] joker = Play.Pair(deal, "joker");
		Vector3[] before = Enumerable.Range(0, 24).Select(n => Play.Game("card" + n.ToString("00")).localPosition).ToArray();
		Play.TapCard(joker[0]);
		Play.TapCard(joker[1], 4);
		Assert.Contains("play SE02", Play.Printed());
		Assert.Contains(Enumerable.Range(0, 24), n => !Play.Game("card" + n.ToString("00")).localPosition.Equals(before[n]));
	}

	[Fact]
	public void After_a_shuffle_every_card_in_play_stands_at_its_slot() {
		Play.ToMenu(null, 1, 2, 3, 4, 5);
		string[] deal = Play.StartStage(6);
		int[] joker = Play.Pair(deal, "joker");
		Play.TapCard(joker[0]);
		Play.TapCard(joker[1], 4);
		Assert.Contains("play SE02", Play.Printed());
		// Slot n is column n % 6 and row n / 6; for n = 7 this gives 222 - 74 and 196 - 98, that
		// is 148, 98. The jokers are gone, so 22 cards must stand in 22 different slots.
		Vector2[] slots = Enumerable.Range(0, 24).Select(n => new Vector2(222 - 74 * (n % 6), 196 - 98 * (n / 6))).ToArray();
		Vector2[] cards = Enumerable.Range(0, 24).Except(joker).Select(n => Play.Game("card" + n.ToString("00")).localPosition).Select(p => new Vector2(p.x, p.y)).ToArray();
		Assert.All(cards, at => Assert.Contains(at, slots));
		Assert.Equal(22, cards.Distinct().Count());
	}

	[Fact]
	public void Stage_nine_shuffles_after_five_tries() {
		Play.ToMenu(null, 1, 2, 3, 4, 5, 6, 7, 8);
		string[] deal = Play.StartStage(9);
		int[] wrong = Play.WrongPair(deal);
		// Four misses cause no shuffle; the fifth plays SE02.
		for (int i = 0; i < 4; i++) {
			Play.TapCard(wrong[0]);
			Play.TapCard(wrong[1], 2);
		}
		Assert.DoesNotContain("play SE02", Play.Printed());
		Play.TapCard(wrong[0]);
		Play.TapCard(wrong[1], 2);
		Assert.Contains("play SE02", Play.Printed());
	}

	[Fact]
	public void With_no_lives_left_time_is_over_and_a_tap_returns_to_the_menu() {
		Play.ToMenu();
		string[] deal = Play.StartStage(1);
		int[] wrong = Play.WrongPair(deal);
		for (int i = 0; i < 11; i++) {
			Play.TapCard(wrong[0]);
			Play.TapCard(wrong[1], 2);
		}
		Assert.Contains("play SE09", Play.Printed());
		Example.Wait(4);
		Play.Tap(240, 400, 1);
		Assert.True(Play.AtMenu());
	}

	[Fact]
	public void Return_asks_first_NO_plays_on_and_YES_goes_to_the_menu() {
		Play.ToMenu();
		Play.StartStage(1);
		// The return button at 440, 618 brings its window to 0, 0, 5; NO at 321, 393 sends it to x
		// 500, and the stage still takes taps.
		Play.Tap(440, 618);
		Assert.Equal(new Vector3(0, 0, 5), Play.Game("area_0/return_win").localPosition);
		Play.Tap(321, 393, 1);
		Assert.Equal(500, Play.Game("area_0/return_win").localPosition.x);
		Play.TapCard(0, 1);
		Assert.Equal(3, Play.Face(0));

		Play.Tap(440, 618);
		Play.Tap(176, 393, 1);
		Assert.True(Play.AtMenu());
	}

	[Fact]
	public void The_sound_button_in_game_stops_the_music_and_mutes_the_cards_then_plays_again() {
		Play.ToMenu();
		Play.StartStage(1);
		// The sound button at 33, 610 is tapped. The printed lines then hold the sound flag and
		// the music stop, and nothing from the card tap, which plays SE12 when sound is on.
		Play.Tap(33, 610, 0.5f);
		Play.TapCard(0, 1);
		Assert.Equal(new[] { "GAME_SOUND1:True", "stop BGM03" }, Play.Printed());
		Play.Tap(33, 610, 0.5f);
		Assert.Contains("play BGM03", Play.Printed());
	}
}
