/*
 * Runs one stage of a 24-card matching game on a 6 × 4 grid. _initialize builds the scene and
 * deals the stage's cards, _update is called every frame and dispatches on game_sequence (start
 * banner, main loop, then the clear or time-over screen), and _destroy removes the scene. In the
 * main loop a tap flips a face-down card; select_controll judges the second tap, and after
 * card_wait ticks card_controll removes the pair or turns it back and costs a life. The
 * slot-indexed arrays card_trans, card_data_number, card_data_type and card_data_state are shared
 * by the flip animation, the timed reveal patterns, the shuffles and the effects; a shuffle stages
 * its new layout in the shuffle_* arrays and commits it at the end. Most routines advance on their
 * own Time.time timer only when more than 0.03 s has passed, some counters step once per frame,
 * and sounds play only while DP_main.sound_play_flag is false.
 */
using System;
using UnityEngine;

public class DPS_GameMain : MonoBehaviour {

	/// <summary>
	/// Steps of the stage flow held in game_sequence and dispatched by _update. _initialize enters
	/// STAGE_START and stage_start_controll moves to MAINLOOP. card_delete_effect moves to
	/// STAGE_CLEAR when the last pair goes, and set_draw_life_num moves to TIMEOVER when lives run
	/// out. The end-screen touch handlers then move to GALLERY_END or TIMEOVER_END, which hand
	/// control back to DP_main.
	/// </summary>
	private const int GAME_SEQUENCE_INITIALIZE = 0;
	private const int GAME_SEQUENCE_STAGE_START = 1;
	private const int GAME_SEQUENCE_MAINLOOP = 2;
	private const int GAME_SEQUENCE_STAGE_CLEAR  = 3;
	private const int GAME_SEQUENCE_GALLERY = 4;
	private const int GAME_SEQUENCE_GALLERY_END = 5;
	private const int GAME_SEQUENCE_TIMEOVER = 6;
	private const int GAME_SEQUENCE_TIMEOVER_END = 7;
	private const int GAME_SEQUENCE_LOAD = 8;

	private const float STAGE_START_TIME = 2.0f;
	private const float STAGE_CLEAR_TIME = 2.0f;
	private const float STAGE_CLEAR_BEFORE_TAP = 2.0f;
	private const int GAMESCREEN_SIZE = 480-62;
	/// <summary>
	/// Cards per stage. Every per-card array has this length, and it equals CARD_W_MAX ×
	/// CARD_H_MAX, so a slot index is row × 6 + column; for example, row 2 column 3 is slot 15.
	/// </summary>
	private const byte STAGE_CARD_MAX = 24;
	/// <summary>
	/// clear_cnt starts here and drops by one for each card removed. When it reaches 0 the stage
	/// clears, but only after the removal sparkle in card_delete_effect has finished.
	/// </summary>
	private const byte CLEAR_CNT_MAX = 24;
	/// <summary>
	/// A flip advances one frame every CARD_ANIME_WAIT_MAX ticks and ends at frame CARD_ANIME_MAX,
	/// so one flip takes 2 × 7 = 14 ticks. Ticks are more than 0.03 s apart, so a flip lasts more
	/// than 0.42 s.
	/// </summary>
	private const byte CARD_ANIME_WAIT_MAX = 2;
	private const byte CARD_ANIME_MAX = 7;
	/// <summary>
	/// Starting lives. A mismatch costs one and a four-leaf (yotuba) pair adds one. A mismatch at
	/// zero lives ends the stage, so starting from 10 with no gains, the eleventh miss is fatal.
	/// </summary>
	private const byte CHALLENGE_CNT_MAX = 10;
	/// <summary>
	/// Two slots, because only one pair is judged at a time: index 0 holds the first pick or first
	/// removed card, index 1 the second.
	/// </summary>
	private const byte DEL_EFFECT_MAX = 2;
	/// <summary>
	/// How many ticks or calls a group revealed by a card-open pattern stays face up.
	/// get_card_open_wait picks one by card_open_type % 3: 0 gives 74, 1 gives 59, 2 gives 49.
	/// </summary>
	private const int CARD_OPEN_WAIT_MAX_0 = 74;
	private const int CARD_OPEN_WAIT_MAX_1 = 59;
	private const int CARD_OPEN_WAIT_MAX_2 = 49;
	/// <summary>
	/// Ticks between the second pick of a pair and card_controll acting on the verdict. The 24
	/// ticks outlast the 14-tick flip, so both picked cards have finished turning face up before
	/// they are removed or turned back.
	/// </summary>
	private const int CARD_WAIT_MAX = 24;
	private const byte DRAW_EFFECT_MAX = 15;
	private const byte MAX_STAGE_NUM = 10;
	/// <summary>
	/// Card size in pixels. The same values are the grid pitch for both hit-testing touches and
	/// placing card transforms.
	/// </summary>
	private const byte CARD_W = 74;				//カードのＸサイズ
	private const byte CARD_H = 98;				//カードのＹサイズ

	/// <summary>
	/// Top-left of the card grid in touch coordinates: column = (x − 17) / 74 and row = (y − 160) /
	/// 98. A touch at (100, 300) falls in column 1 (91–165) and row 1 (258–356), which is slot 7.
	/// Touches exactly on a border hit nothing because the tests are strict.
	/// </summary>
	private const int CARD_OFFSET_X = 17;		//カードの左下がりのオフセットサイズ
	private const int CARD_OFFSET_Y = 160;		//カードの左下がりのオフセットサイズ

	/// <summary>
	/// Local position of slot 0. card_data_init places column j at x = 222 − 74j and row i at y =
	/// 196 − 98i, so column 5 lands on −148 and row 3 on −98, matching the RIGHT and DOWN values.
	/// Local x therefore falls as the column index rises.
	/// </summary>
	private const int CARD_DRAW_OFFSET_X_LEFT = 222;
	private const int CARD_DRAW_OFFSET_X_RIGHT = -148;
	private const int CARD_DRAW_OFFSET_Y_UP = 196;
	private const int CARD_DRAW_OFFSET_Y_DOWN = -98;

	/// <summary>
	/// Shuffle lengths in ticks. Shuffles started by play use SHUFFLE_WAIT_MAX_2: 37 ticks ×
	/// CARD_MOVE_X 2 px = 74 px, exactly one card width. Vertically 37 × 3 = 111 px overshoots one
	/// row (98 px), so card_shuffle_update clamps the cards that change rows.
	/// </summary>
	private const byte SHUFFLE_WAIT_MAX = 30;	//シャッフルのウェイト
	private const byte SHUFFLE_WAIT_MAX_2 = 37;	//シャッフルのウェイト
	private const byte SHUFFLE_WAIT_MAX_3 = 38;	//シャッフルのウェイト
	/// <summary>
	/// Per-tick shuffle displacement, copied into card_mx and card_my with a per-slot sign by
	/// card_shuffle_init.
	/// </summary>
	private const int CARD_MOVE_X = 2;			//シャッフルのＸ移動値
	private const int CARD_MOVE_Y = 3;			//シャッフルのＹ移動値
	/// <summary>
	/// The grid is 6 columns by 4 rows, matching the touch and placement arithmetic.
	/// </summary>
	private const byte CARD_W_MAX = 6;			//カードのＸ最大数
	private const byte CARD_H_MAX = 4;			//カードのＹ最大数
	/// <summary>
	/// Numbers given to the special cards in card_data_init's card_num table; numbered cards use 1
	/// to 13.
	/// </summary>
	private const byte CARD_NUM_YOTUBA = 14;	//カードの種類　よつば
	private const byte CARD_NUM_STAR = 15;		//カードの種類　ほし
	private const byte CARD_NUM_JOKER = 16;		//カードの種類　ジョーカー
	/// <summary>
	/// Types 0–3 are the normal suits, which match by number across suits. Types 4–6 are special
	/// and only match a card of the same type.
	/// </summary>
	private const byte CARD_TYPE_SPADE = 0;		//カードのタイプ　スペード
	private const byte CARD_TYPE_HEART = 1;		//カードのタイプ　ハート
	private const byte CARD_TYPE_DIAMOND = 2;	//カードのタイプ　ダイヤ
	private const byte CARD_TYPE_CLOVER = 3;	//カードのタイプ　クラブ
	private const byte CARD_TYPE_YOTUBA = 4;	//カードのタイプ　よつば
	private const byte CARD_TYPE_STAR = 5;		//カードのタイプ　ほし
	private const byte CARD_TYPE_JOKER = 6;		//カードのタイプ　ジョーカー
	
	/// <summary>
	/// Per-card lifecycle in card_data_state: CLOSE → GO_OPEN (flipping) → OPEN → GO_CLOSE → CLOSE,
	/// with END once a card is removed. Only CLOSE cards accept taps or get opened by reveal
	/// patterns.
	/// </summary>
	private const byte STATE_CARD_END = 0;			//カードのステータス　終了
	private const byte STATE_CARD_CLOSE = 1;		//カードのステータス　裏面
	private const byte STATE_CARD_OPEN = 2;			//カードのステータス　表面
	private const byte STATE_CARD_GO_CLOSE = 3;		//カードのステータス　裏面に戻る
	private const byte STATE_CARD_GO_OPEN = 4;		//カードのステータス　表面に行っている

	/// <summary>
	/// card_phase selects what card_controll does once card_wait has run out. NONE is the only
	/// phase in which taps and shuffles are taken.
	/// </summary>
	private const byte CARD_PHASE_NONE = 0;			//カードの状態　なし
	private const byte CARD_PHASE_OPEN = 1;			//カードの状態　オープン
	private const byte CARD_PHASE_RETURN = 2;		//カードの状態　リターン
	private const byte CARD_PHASE_DELETE = 3;		//カードの状態　デリート
	private const byte CARD_PHASE_DELETE_OPEN = 4;	//カードの状態　デリート・オープン
	
	/// <summary>
	/// Sub-steps of card_open: INIT prepares the chosen pattern, UPDATE runs it, and END returns
	/// card_phase to NONE.
	/// </summary>
	private const byte CARD_OPEN_PHASE_INIT = 0;	//カードオープンのフェーズ　初期化
	private const byte CARD_OPEN_PHASE_UPDATE = 1;	//カードオープンのフェーズ　アップデート
	private const byte CARD_OPEN_PHASE_END = 2;		//カードオープンのフェーズ　終了

	/// <summary>
	/// Sub-steps of card_shuffle: INIT builds the target layout, UPDATE slides the cards, and END
	/// commits the layout.
	/// </summary>
	private const byte SHUFFLE_INIT = 0;	//シャッフルのフェーズ　初期化
	private const byte SHUFFLE_UPDATE = 1;	//シャッフルのフェーズ　アップデート
	private const byte SHUFFLE_END = 2;		//シャッフルのフェーズ　終了

	/// <summary>
	/// The life-gain sparkle advances one frame every 3 ticks.
	/// </summary>
	private const byte P_UPEFFECT_WAIT_MAX = 3;	//よつばエフェクトのウェイト

	/// <summary>
	/// The removal sparkle advances one frame every 2 ticks for 8 frames, so it lasts 16 ticks. The
	/// life-gain sparkle reuses the 8-frame count.
	/// </summary>
	private const byte DEL_EFFECT_WAIT_MAX = 2;		//消えるエフェクトのウェイト
	private const byte DEL_EFFECT_NUM_MAX  = 8;		//消えるエフェクトの総数
	
	/// <summary>
	/// Minimum seconds between ticks. Each timed routine compares its own elapsed time with this
	/// value and resets its start time when it fires, so each routine ticks at most once per frame.
	/// </summary>
	private const float PATH_TIME_MAX  = 0.03f;		//FPS
	/// <summary>
	/// Used both as the start banner's slide speed in pixels per call and as the number of calls
	/// that banner holds still.
	/// </summary>
	private const int MOVE_STOP_TIME = 20;			//文字が止まる時間

	/// <summary>
	/// Tuning for the time-over banner's squash in banner_y_move_draw_stop. The y scale falls 0.03
	/// per tick to at most 0.8 while scale_count grows 0.3 per tick, then both run back. Since 1.0
	/// − 7 × 0.03 = 0.79, the squash turns after about seven ticks.
	/// </summary>
	private const float GAMEOVER_SCALE_COUNT_NUM = 0.3f;	//GameOver終了での拡大数
	private const float GAMEOVER_SCALE_Y_NUM = 0.03f;		//GameOver終了での拡大数
	private const float GAMEOVER_SCALE_Y_MAX = 0.8f;		//GameOver終了での拡大数
	private const float GAMEOVER_SCALE_COUNT_MAX = 2.0f;	//GameOver終了での拡大数

	/// <summary>
	/// Values of card_open_type and star_open_type. The value / 3 picks the reveal pattern in
	/// card_open_update and the value % 3 picks the hold time. For example, 10 is OPEN_TYPE_03_1,
	/// the spreading pattern held 59 ticks.
	/// </summary>
	private const byte OPEN_TYPE_00_0 = 0;
	private const byte OPEN_TYPE_00_1 = 1;
	private const byte OPEN_TYPE_00_2 = 2;
	private const byte OPEN_TYPE_01_0 = 3;
	private const byte OPEN_TYPE_01_1 = 4;
	private const byte OPEN_TYPE_01_2 = 5;
	private const byte OPEN_TYPE_02_0 = 6;
	private const byte OPEN_TYPE_02_1 = 7;
	private const byte OPEN_TYPE_02_2 = 8;
	private const byte OPEN_TYPE_03_0 = 9;
	private const byte OPEN_TYPE_03_1 = 10;
	private const byte OPEN_TYPE_03_2 = 11;
	private const byte OPEN_TYPE_04_0 = 12;
	private const byte OPEN_TYPE_04_1 = 13;
	private const byte OPEN_TYPE_04_2 = 14;
	private const byte OPEN_TYPE_05_0 = 15;
	private const byte OPEN_TYPE_05_1 = 16;
	private const byte OPEN_TYPE_05_2 = 17;
	private const byte OPEN_TYPE_06_0 = 18;
	private const byte OPEN_TYPE_06_1 = 19;
	private const byte OPEN_TYPE_06_2 = 20;
	private const byte OPEN_TYPE_07_0 = 21;
	private const byte OPEN_TYPE_07_1 = 22;
	private const byte OPEN_TYPE_07_2 = 23;

	/// <summary>
	/// Direction argument of return_card_init. CARD_CLOSE (1) also marks a card not yet reached in
	/// card_open_flag, where 2 and 3 track the spreading reveal.
	/// </summary>
	private const byte CARD_OPEN = 0;
	private const byte CARD_CLOSE = 1;


	/// <summary>
	/// Current step of the stage flow, one of the GAME_SEQUENCE_* values.
	/// </summary>
	private int game_sequence;

	/// <summary>
	/// Found by name in _initialize. DP_main supplies the stage number, the sound flag, the clear
	/// records and the end-of-task handshake; DP_util supplies the touch position and builds
	/// sprites.
	/// </summary>
	private GameObject _Util;
	private GameObject _Main;
	public GameObject scene_prefab;
	public GameObject stage1_prefab;
	public GameObject stage2_prefab;
	public GameObject stage3_prefab;
	private GameObject scene_object;
	/// <summary>
	/// Stage number 1–10 read from DP_main. The per-stage tables in card_data_init are indexed by
	/// stage − 1, and set_screen picks the background from it.
	/// </summary>
	private int stage;
	private bool clear_flag;

	/// <summary>
	/// Seconds since start_time, recomputed each frame. It drives the banner ticks and the 2-second
	/// blink of the touch prompt; the banner routines reset start_time when they tick.
	/// </summary>
	private float path_time;
	
	//マウス用
	private bool touch=false;
	/// <summary>
	/// touch remembers that a touch was held on the previous frame, so the end screens act when the
	/// finger lifts. tmp_touchX/Y are the touch position from DP_util, with (-1, -1) meaning no
	/// touch.
	/// </summary>
	private int  tmp_touchX ;
	private int  tmp_touchY;

	private float max_time;
	private float start_time;
	/// <summary>
	/// Button hovered or pressed: 3 return, 4 sound toggle, 5 YES, 6 NO, and 1/2 in
	/// gallery_controll_Neko. A value set on one call is acted on at the start of the next call.
	/// </summary>
	private int	button_no;


	/// <summary>
	/// Touch position read only while the return dialog is open. It is set to -1 after a choice so
	/// the same touch cannot choose again.
	/// </summary>
	private int		re_tmp_touchX ;
	private int		re_tmp_touchY ;

	private int stage_number;
	private int clear_count;
	
	//test
	public GameObject card_prefab;
	private GameObject card_obj;
	private Transform card_parent;
	private Transform cg_trans;
	/// <summary>
	/// Transform shown in each grid slot. Shuffles slide the transforms and then reassign them
	/// here, so after SHUFFLE_END slot i again holds the card drawn at slot i's position.
	/// </summary>
	private Transform[] card_trans = new Transform[STAGE_CARD_MAX];
	/// <summary>
	/// Staging copy of the layout, built by card_shuffle_init and copied back over the live arrays
	/// at SHUFFLE_END. The live arrays stay unchanged while the cards slide.
	/// </summary>
	private Transform[] shuffle_card_data = new Transform[STAGE_CARD_MAX];
	/// <summary>
	/// Per-slot movement added on each shuffle tick; zeroed again at SHUFFLE_END.
	/// </summary>
	private float[] card_mx = new float[STAGE_CARD_MAX];
	private float[] card_my = new float[STAGE_CARD_MAX];

	/// <summary>
	/// Per-slot card number, type and state. They move together with card_trans whenever cards
	/// change slots.
	/// </summary>
	private int[] card_data_number = new int[STAGE_CARD_MAX];
	private int[] shuffle_card_data_number = new int[STAGE_CARD_MAX];
	private int[] card_data_type = new int[STAGE_CARD_MAX];
	private int[] shuffle_card_data_type = new int[STAGE_CARD_MAX];
	private int[] card_data_state = new int[STAGE_CARD_MAX];
	private int[] shuffle_card_data_state = new int[STAGE_CARD_MAX];

	private int[] sub_card_x = new int[CARD_H_MAX];
	private int[] sub_card_y = new int[CARD_H_MAX];
	private int[] sub_card_mx =new int[CARD_H_MAX];
	private int[] sub_card_my =new int[CARD_H_MAX];
	private float[] card_x = new float[STAGE_CARD_MAX];
	private float[] card_y = new float[STAGE_CARD_MAX];

	private int farst_shuffle_data;	//シャッフル最初のデータ入れ
	/// <summary>
	/// Second picks between automatic shuffles for this stage. -999 means never; shuffle_cnt keeps
	/// that value because it is only decremented while non-negative.
	/// </summary>
	private int shuffle_cnt_max;	//シャッフルしてはいけないｶｳﾝﾄ
	/// <summary>
	/// Counts down on each second pick. At 0, select_controll starts a shuffle of
	/// normal_shuffle_type, and SHUFFLE_END refills the counter from shuffle_cnt_max. Stage 10 sets
	/// 3, so every third pair attempt triggers a shuffle.
	/// </summary>
	private int shuffle_cnt;		//シャッフルしてはいけないｶｳﾝﾄ
	/// <summary>
	/// Slot of the first card of the pair being picked, or -1 when none is open.
	/// </summary>
	private int temp_card = -1;		//すでにめくられているカード

	private int joker_shuffle_data;	//ジョーカーのデータ
	private int star_shuffle_data;	//ほしのデータ

	/// <summary>
	/// Current card_phase, one of the CARD_PHASE_* values.
	/// </summary>
	private int card_phase;			//全体フェーズ
	/// <summary>
	/// Cards still on the board.
	/// </summary>
	private int clear_cnt;			//クリアした数をカウントする

	/// <summary>
	/// Countdown for whole-group reveal patterns; its start value comes from get_card_open_wait.
	/// </summary>
	private int card_open_wait = 0;					//カードが開いたり閉じているとき、どれくらいの時間がかかっているか
	/// <summary>
	/// Per-card countdown for the spreading reveal; each card closes when its own count reaches 0.
	/// </summary>
	private int[] card_open_wait_2 = new int[STAGE_CARD_MAX];
	/// <summary>
	/// Spreading-reveal progress per card: 1 means not reached, 2 means just opened this step, 3
	/// means ready to pass the reveal to its right and lower neighbours.
	/// </summary>
	private int[] card_open_flag   = new int[STAGE_CARD_MAX];
	private int card_open_phase;		//カードオープンの初期化フェーズ
	private int card_open_update_phase;	//カードの開き方フェーズ
	/// <summary>
	/// Step counter of the running reveal. For sweeping patterns it is the row or column number,
	/// starting at 1; for two-pass and spreading patterns, 2 marks the last pass.
	/// </summary>
	private int card_open_cnt;			//カードの開いた数
	/// <summary>
	/// Reveal pattern to run next. card_data_init sets the stage's opening pattern, and a star pair
	/// replaces it with star_open_type.
	/// </summary>
	private int card_open_type;			//カードの開く方法の種類

	/// <summary>
	/// Ticks left in the running shuffle.
	/// </summary>
	private int shuffle_wait;		//シャッフルのウェイト
	/// <summary>
	/// Nonzero while a shuffle is pending or running. _update then skips taps and calls
	/// card_shuffle once no card is face up or flipping.
	/// </summary>
	private int card_shuffle_flag;	//カードのシャッフルをかけたか
	private int shuffle_phase;		//シャッフルのフェーズ
	/// <summary>
	/// Set when the automatic shuffle falls due during a joker shuffle. SHUFFLE_END then starts the
	/// normal shuffle straight away, so it is not dropped.
	/// </summary>
	private int next_shuffle_type = -1;	//次にシャッフルが続く場合、次のシャッフルのタイプを格納

	/// <summary>
	/// Shuffle patterns 0–5 (see card_shuffle_init), taken from card_data_init's per-stage tables.
	/// A -1 entry appears only for stages whose deal has no joker, or which have no automatic
	/// shuffle.
	/// </summary>
	private int joker_shuffle_type;		//ジョーカーでのシャッフルのタイプ
	private int shuffle_type;			//シャッフルのタイプ
	private int normal_shuffle_type;	//通常のシャッフルのタイプ

	/// <summary>
	/// Start/elapsed pairs for the independent tick timers: flip frames, card waits, removal
	/// effect, shuffle and life-gain effect. _update recomputes each elapsed time, and the routine
	/// that ticks resets its start.
	/// </summary>
	private float path_time_ani;
	private float start_time_ani;
	private float path_time_card_wait_ani;
	private float start_time_card_wait_ani;
	private float shuffle_path_time;
	private float shuffle_start_time;
	private float path_time_p_up;
	private float start_time_p_up;
	private float path_time_effect;
	private float start_time_effect;

	/// <summary>
	/// Per-card flip timing: ticks until the next frame (0 when idle) and the current frame, 0–7.
	/// </summary>
	private int[] card_anime_wait = new int[STAGE_CARD_MAX];
	private int[] card_anime = new int[STAGE_CARD_MAX];
	
	/// <summary>
	/// Ticks before card_controll acts on card_phase. While it is above 0, no new tap is taken.
	/// </summary>
	private int card_wait;	//ウェイト
	/// <summary>
	/// Lives, drawn by set_draw_life_num.
	/// </summary>
	private int challenge_cnt = CHALLENGE_CNT_MAX;	//チャレンジ可能数

	/// <summary>
	/// Positions of the removed cards, where the two removal sparkles are drawn.
	/// </summary>
	private float[,] del_effect_xy = new float[DEL_EFFECT_MAX,2];//カード消化エフェクトの座標
	/// <summary>
	/// Frame of the removal sparkle, or -1 when idle. _update takes no tap or shuffle while it
	/// runs.
	/// </summary>
	private int del_effect_num = -1;//カード消化エフェクトのカウント数
	private int del_effect_wait = -1;//カード消化エフェクトのウェイト
	/// <summary>
	/// Tap flash per pick slot: position (the card centre), frame (-1 when idle), growing scale and
	/// fading alpha.
	/// </summary>
	private float[,] card_effect_xy = new float[DEL_EFFECT_MAX,2];//表／裏切り替えエフェクトの座標
	private int[] card_effect_num = new int[DEL_EFFECT_MAX];//表／裏切り替えエフェクトのカウント数
	private float[] card_effect_scale = new float[DEL_EFFECT_MAX];//表／裏切り替えエフェクトのスケール
	private float[] card_effect_color = new float[DEL_EFFECT_MAX];//表／裏切り替えエフェクトのカラー
	/// <summary>
	/// Cycles 0–3 to choose one of four sparkle layouts per frame.
	/// </summary>
	private int del_effect_change_flag;
	/// <summary>
	/// Life-gain sparkle state: frame and tick countdown, -1 when idle.
	/// </summary>
	private int p_up_effect_num = -1;//よつばのエフェクトのカウント数
	private int p_up_effect_wait = -1;//よつばのエフェクトのウェイト
	private int p_up_moji_num = -1;//よつばの文字の移動のカウント数
	private int p_up_moji_wait = -1;//よつばの文字の移動のウェイト
	private int p_up_flag;//よつば拡大表示のフラグ
	private int p_up_effect_change_flag;//よつば拡大表示
	/// <summary>
	/// Set to 1 by a joker match until the shuffle it started ends. It defers the automatic shuffle
	/// into next_shuffle_type, keeps shuffle_cnt from refilling, and changes the removal sound.
	/// </summary>
	private int joker_flag;

	/// <summary>
	/// Alpha of the removal and life-gain sparkles; each is reset to 1 when its effect ends.
	/// </summary>
	private float effect_color = 1.0f;//エフェクトのアルファカラー
	private float p_up_effect_color = 1.0f;//エフェクトのアルファカラー

	
	/// <summary>
	/// True when this clear is the stage's first (see cg_get_check). stage_clear_controll then runs
	/// the image unlock sequence instead of only the touch prompt.
	/// </summary>
	private bool get_cg_flag = false;
	/// <summary>
	/// Scale of the unlock text, bouncing between 0.6 and 1.4 in 0.1 steps; get_cg_draw_cnt counts
	/// those ticks up to 40.
	/// </summary>
	private float get_cg_anima_cnt;
	private int get_cg_draw_cnt = 0;
	private bool get_cg_anima_change_flag = false;
	private bool get_cg_anima_flag = false;

	/// <summary>
	/// True while the return-to-title dialog is open. _update then stops refreshing the timers, and
	/// the main loop runs only return_title_control.
	/// </summary>
	private bool return_flag;
	/// <summary>
	/// Frames after a NO choice during which taps are refused, so the touch that closed the dialog
	/// cannot also pick a card.
	/// </summary>
	private int return_wait;

	private HF_soundutil _Sound;
	/// <summary>
	/// Which pair of sound icons is shown. option_button_control flips it one call after the sound
	/// button is pressed.
	/// </summary>
	private bool sound_change_flag;
	private int sound_button_wait;

	/// <summary>
	/// Distance a banner has moved so far. It is shared by the banner routines and zeroed before
	/// each banner.
	/// </summary>
	private int banner_xy;
	/// <summary>
	/// Set when the current banner animation is done, letting the stage start, clear and time-over
	/// steps continue.
	/// </summary>
	private bool banner_move_flag;
	/// <summary>
	/// Calls the start banner has held still after arriving.
	/// </summary>
	private int move_stop_cnt;
	/// <summary>
	/// Set once a banner reaches its resting place.
	/// </summary>
	private bool banner_stop_flag;

	/// <summary>
	/// Reveal pattern used when a star pair is matched; -1 only for stages without stars.
	/// </summary>
	private int star_open_type;
	/// <summary>
	/// Set by a matched four-leaf pair, so card_controll grants a life when the pair is removed.
	/// </summary>
	private int yotuba_open_flag;

	//カード固有情報
	private string[] set_card_data = new string[STAGE_CARD_MAX];


	/// <summary>
	/// Y scale of the start banner as it collapses. Values below 0 only count down the exit.
	/// </summary>
	private float banner_scale_cnt = 1.0f;//GameOver終了での拡大数
	/// <summary>
	/// Current y scale of the time-over banner during its squash.
	/// </summary>
	private float scale_y = 1.0f;//GameOver終了での拡大数



	/*==========================================================================================
	  初期化	
	============================================================================================*/
	//ゲーム状態を初期化
	public void _initialize()
	{
		// Must run before _update. It finds the managers, builds the scene, resets every counter
		// and effect, deals the stage's cards and starts the stage-start step. The order matters
		// because set_screen and card_data_init both need scene_object and stage.
		_Util = GameObject.Find("DP_util");
		_Main = GameObject.Find("DP_main");

		// stage is read before set_screen and card_data_init, which both choose assets and tables
		// by it.
		stage=_Main.GetComponent<DP_main>()._stage;
		clear_flag=false;



		//サウンドのセット
		_Sound = GameObject.Find("HF_soundutil").GetComponent("HF_soundutil") as HF_soundutil;
		_Sound._initialize();
		// Sounds play only while DP_main.sound_play_flag is false; sound_change_flag copies it so
		// the sound icons start in the matching state.
		if(_Main.GetComponent<DP_main>().sound_play_flag == false)
		{
			sound_change_flag = false;
		} else {
			sound_change_flag = true;
		}

		// Every later Find call looks up children of this object, so it must exist before
		// set_screen.
		scene_object = _Util.GetComponent<DP_util>().init_sceneprefab("GameMain","GameMain");


		challenge_cnt = CHALLENGE_CNT_MAX;

		set_screen();						//表示物のセット

		// The main loop starts in CARD_PHASE_OPEN, so the first thing shown is the stage's reveal
		// pattern. card_open_type itself is filled in by card_data_init below, before the main
		// loop begins.
		card_phase = CARD_PHASE_OPEN;		//開始フェーズに移行
		clear_cnt = CLEAR_CNT_MAX;			//クリアした数のセット

		card_open_phase = CARD_OPEN_PHASE_INIT;	//カードオープンの初期化フェーズ
		card_open_update_phase = OPEN_TYPE_00_0;//カードの開き方フェーズ
		card_open_cnt = 1;						//カードの開いた数

		// Shuffle counters start idle.
		shuffle_wait = SHUFFLE_WAIT_MAX;		//シャッフルのウェイト
		card_shuffle_flag = 0;					//カードのシャッフルをかけたか
		shuffle_phase = SHUFFLE_INIT;			//シャッフルのフェーズ
	
		//スープラインの初期化
		for(int i=0;i<CARD_H_MAX;i++)
		{
			sub_card_x[i] = 0;
			sub_card_y[i] = 0;
			sub_card_mx[i] = 0;
			sub_card_my[i] = 0;
		}


		// No card is mid-flip or mid-reveal at the start.
		card_open_wait = 0;			//カードが開いたり閉じているとき、どれくらいの時間がかかっているか
		for(int i=0;i<STAGE_CARD_MAX;i++)
		{
			card_open_wait_2[i] = 0;
			card_anime_wait[i] = 0;		//カードが開いたり閉じているとき、どれくらいの時間がかかっているか
			card_anime[i] = 0;
		}


		//アニメーション初期化
		for(int i = 0;i < DEL_EFFECT_MAX ; i++){
			for(int j = 0;j < 2;j ++){
				del_effect_xy[i,j] = 0;
				card_effect_xy[i,j] = 0;
			}
		}
		del_effect_num = -1;
		del_effect_wait = -1;
		del_effect_change_flag = 0;
		card_effect_num[0] = -1;
		card_effect_num[1] = -1;
		card_effect_scale[0] = 1.0f;//表／裏切り替えエフェクトのスケール
		card_effect_scale[1] = 1.0f;//表／裏切り替えエフェクトのスケール
		card_effect_color[0] = 1.0f;//表／裏切り替えエフェクトのアルファカラー
		card_effect_color[1] = 1.0f;//表／裏切り替えエフェクトのアルファカラー

		joker_flag = 0;
		next_shuffle_type = -1;
		del_effect_num = -1;
		card_wait = 0;

		temp_card = -1;
		del_effect_num = -1;
		del_effect_wait = -1;
		p_up_effect_num = -1;
		p_up_moji_num = -1;
		p_up_flag = 0;
		p_up_effect_change_flag = 0;
		yotuba_open_flag = 0;

		// The first step is the start banner in stage_start_controll.
		game_sequence = GAME_SEQUENCE_STAGE_START;
		
		get_cg_flag = false;

		effect_color = 1.0f;//エフェクトのアルファカラー
		p_up_effect_color = 1.0f;//エフェクトのアルファカラー
		// The unlock text starts at its smallest scale.
		get_cg_anima_cnt = 0.60f;
		get_cg_draw_cnt = 0;
		get_cg_anima_flag = false;
		get_cg_anima_change_flag = false;
		
		return_flag = false;
		return_wait = 0;

		// Deals the stage's cards, loads the per-stage settings and creates the card transforms.
		card_data_init();

		//おまじない
		start_time = Time.time;
		path_time_change = Time.time;
		sound_wait = 0;

		// BGM 3 restarts only when sound is on.
		_Sound.stopBGM();
		if(_Main.GetComponent<DP_main>().sound_play_flag == false)
		{
			_Sound.playBGM(3);
		}
	}
	
	//画面にパーツをセットする
	private void set_screen()
	{
		// Places the static parts: the touch prompt is switched off, the banners and logo are
		// parked away from the play area, and the stage's background is moved into view. It then
		// draws the stage number and the starting lives.
		scene_object.transform.Find("PageScroll/area_0/sc_touch").gameObject.active = false;
 		scene_object.transform.Find("PageScroll/area_0/banner00").localPosition = new Vector3(500,0,0);
		scene_object.transform.Find("PageScroll/area_0/banner01").localPosition = new Vector3(0,420,0);
		scene_object.transform.Find("PageScroll/area_0/banner02").localPosition = new Vector3(1024,0,0);

		scene_object.transform.Find("PageScroll/area_0/logo01").localPosition = new Vector3(1024,0,0);
		
		// Background by stage: 1–3 use bg1, 4–7 use bg2, and anything else (8–10) uses bg3.
		if(stage >= 1 && stage < 4){
			scene_object.transform.Find("PageScroll/area_0/bg1").localPosition = new Vector3(0,0,2);
		} else if(stage >= 4 && stage < 8){
			scene_object.transform.Find("PageScroll/area_0/bg2").localPosition = new Vector3(0,0,2);
		} else {
			scene_object.transform.Find("PageScroll/area_0/bg3").localPosition = new Vector3(0,0,2);
		}


		// set_num 0 only redraws challenge_cnt without changing it.
		set_draw_stage_num();
		set_draw_life_num(0);		
	}

	//ステージナンバーを表示させる
	private void set_draw_stage_num(){
		if(stage != 10)
		{
			scene_object.transform.Find("PageScroll/area_0/stage_num/stage_num_"+stage).localPosition = new Vector3(1720,380,1);		
		} else {
			scene_object.transform.Find("PageScroll/area_0/stage_num/stage_num_"+1).localPosition = new Vector3(1720,380,1);		
			scene_object.transform.Find("PageScroll/area_0/stage_num/stage_num_"+0).localPosition = new Vector3(1690,380,1);	
		}
	}

	//ライフナンバーを表示させる
	//0・・・最初
	//1・・・プラス
	//2・・・マイナス
	private void set_draw_life_num(int set_num){
		// temp2 keeps the old value so its sprites can be moved away.
		int temp1 = 0;
		int temp2 = challenge_cnt;

		if(set_num == 1){
			challenge_cnt ++;

		} else if(set_num == 2){
			challenge_cnt --;
			// Going below zero ends the stage: lives clamp to 0, game_sequence becomes TIMEOVER
			// and the BGM stops.
			if(challenge_cnt < 0.0f){
				challenge_cnt = 0;
				game_sequence = GAME_SEQUENCE_TIMEOVER;
				_Sound.stopBGM();
				if(_Main.GetComponent<DP_main>().sound_play_flag == false)
				{
					_Sound.playSE(9);
				}
			}
		}

		// Four cases, by whether the old and new values have one or two digits. Example 9 → 10:
		// life_num_9 moves away, life_num_1 becomes the tens and life_num_0 the ones.
		if(temp2 < 10){
			if(challenge_cnt >= 10){
				temp1 = challenge_cnt%10;
				// For 11 both digits are "1", so the tens uses life_num_1 and the ones
				// life_num_1_1.
				if(temp1 == 1){
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1").localPosition = new Vector3(1460,280,1);
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1_1").localPosition = new Vector3(1440,280,1);
					
				} else {
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_9").localPosition = new Vector3(0,280,1);
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1").localPosition = new Vector3(1460,280,1);
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+temp1).localPosition = new Vector3(1440,280,1);
				}
			} else {
				// Both values have one digit; for example, 5 → 4 places life_num_4 and moves
				// life_num_5 away.
				scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+challenge_cnt).localPosition = new Vector3(1440,280,1);
				scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+temp2).localPosition = new Vector3(0,280,1);	
			}
		} else if(challenge_cnt < 10){
			temp1 = temp2%10;
			scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+challenge_cnt).localPosition = new Vector3(1440,280,1);
			scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1").localPosition = new Vector3(0,280,1);
			scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+temp1).localPosition = new Vector3(0,280,1);	

		} else {
			temp1 = temp2%10;
			// An old value of 11 used life_num_1_1 for its ones digit, which is moved away here.
			if(temp1 == 1){
				scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1").localPosition = new Vector3(1460,280,1);
				scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1_1").localPosition = new Vector3(0,280,1);
				temp1 = challenge_cnt%10;
				scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+temp1).localPosition = new Vector3(1440,280,1);
			} else {
				scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+temp1).localPosition = new Vector3(0,280,1);
				temp1 = challenge_cnt%10;
				if(temp1 == 1){
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1").localPosition = new Vector3(1460,280,1);
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1_1").localPosition = new Vector3(1440,280,1);
					
				} else {
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_1").localPosition = new Vector3(1460,280,1);
					scene_object.transform.Find("PageScroll/area_0/life_num/life_num_"+temp1).localPosition = new Vector3(1440,280,1);
				}
			}
		}
	}

	//オプションボタンの制御
	private void option_button_control(){
		Transform ts = scene_object.transform.Find("PageScroll/area_0");

		// Return button pressed on the previous call: open the dialog and stop for this frame.
		if(button_no != 0){
			if(button_no == 3){
				return_flag = true;
				button_no = 0;
				return;
			}
		}


		// Sound button pressed on the previous call: flip the icon state.
		if(button_no == 4)
		{
			if(sound_change_flag == false){
				sound_change_flag = true;
			} else {
				sound_change_flag = false;
			}

			button_no = 0;
		}

		// Return button area, x 411–470 and y 591–646. While it is touched, button_r1 and
		// button_r2 swap to show the pressed look.
		if((tmp_touchX > 410 && tmp_touchX < 471) &&
			(tmp_touchY > 590 && tmp_touchY < 647))
		{
			ts.Find("button_r1").localPosition = new Vector3(1024,-220,2);
			ts.Find("button_r2").localPosition = new Vector3(-172,-222,3);
			
			// The feedback sound plays only on the frame button_no first becomes 3.
			if(button_no != 3){
				button_no = 3;
				if(_Main.GetComponent<DP_main>().sound_play_flag == false)
				{
					_Sound.playSE(11);
				}
			}
		} else {
			// Leaving the area cancels a pending return press.
			ts.Find("button_r1").localPosition = new Vector3(-170,-220,3);
			ts.Find("button_r2").localPosition = new Vector3(1024,-222,2);

			if(button_no == 3){
				button_no = 0;
			}
		}

		// sound_wait counts calls after a toggle. While it is above 0 a held touch cannot toggle
		// again, so holding the button toggles about every 8 frames instead of every frame.
		if(sound_wait >= 0){
			sound_wait --;
			if(sound_wait <= 0){
				sound_wait = 0;
			}
		}

		// Sound button area, x 11–56 and y 588–633. The four sound_button sprites are restacked in
		// z, and sound_change_flag picks which set leads.
		if((tmp_touchX > 10 && tmp_touchX < 57) &&
			(tmp_touchY > 587 && tmp_touchY < 634))
		{

			//音のオンオフ
			if(sound_wait == 0){
				if(sound_change_flag == false){
					ts.Find("sound_button02").localPosition = new Vector3(230,-230,3);
					ts.Find("sound_button01").localPosition = new Vector3(230,-230,-2);
					ts.Find("sound_button03").localPosition = new Vector3(230,-230,-1);
					ts.Find("sound_button04").localPosition = new Vector3(230,-230,-1);
					if(button_no != 4){
						button_no = 4;
						sound_wait = 8;
						_Main.GetComponent<DP_main>().sound_play_flag = true;
						Debug.Log("GAME_SOUND1:"+_Main.GetComponent<DP_main>().sound_play_flag);
						_Sound.stopBGM();
					}
				} else {
					ts.Find("sound_button04").localPosition = new Vector3(230,-230,3);
					ts.Find("sound_button03").localPosition = new Vector3(230,-230,-2);
					ts.Find("sound_button01").localPosition = new Vector3(230,-230,-1);
					ts.Find("sound_button02").localPosition = new Vector3(230,-230,-1);
					if(button_no != 4){
						button_no = 4;
						sound_wait = 8;
						_Main.GetComponent<DP_main>().sound_play_flag = false;
						if(_Main.GetComponent<DP_main>().sound_play_flag == false)
						{
						Debug.Log("GAME_SOUND2:"+_Main.GetComponent<DP_main>().sound_play_flag);
							_Sound.playBGM(3);
						}
					}
				}	
			}

		}else{
			// Not touching: show the resting icon pair for the current state and clear a pending
			// sound press.
			if(sound_change_flag == false){
				ts.Find("sound_button01").localPosition = new Vector3(230,-230,3);
				ts.Find("sound_button02").localPosition = new Vector3(230,-230,-2);
				ts.Find("sound_button03").localPosition = new Vector3(230,-230,-1);
				ts.Find("sound_button04").localPosition = new Vector3(230,-230,-1);
			} else {
				ts.Find("sound_button03").localPosition = new Vector3(230,-230,3);
				ts.Find("sound_button04").localPosition = new Vector3(230,-230,-2);
				ts.Find("sound_button02").localPosition = new Vector3(230,-230,-1);
				ts.Find("sound_button01").localPosition = new Vector3(230,-230,-1);
			}

			if(button_no == 4){
				button_no = 0;
			}
		}
	}


	//返って良いか聞くー
	private void return_title_control(){
		Transform ts = scene_object.transform.Find("PageScroll/area_0");

		// The dialog and the dimmed logo are moved into view on every call.
		ts.Find("return_win").localPosition = new Vector3(0,0,5);
		ts.Find("logo02").GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,0.5f);
		ts.Find("logo02").localPosition = new Vector3(0,0,4);

		//タイトルに戻るの選択が出来る
		if(button_no != 0){
			//マウスボタンダウン
			if(button_no == 5){
				// YES: end_task_mode 0 is set before set_end_taskflag is sent to DP_main's object,
				// and the touch is cleared so it cannot choose again.
				button_no = 0;


				_Main.GetComponent<DP_main>().end_task_mode = 0;
				_Main.SendMessage("set_end_taskflag");
				re_tmp_touchX = -1;
				re_tmp_touchY = -1;
				return;

			} else if(button_no == 6){

				// NO: close the dialog, park its sprites, and block taps for 10 frames through
				// return_wait.
				return_flag = false;
				return_wait = 10;
				button_no = 0;
				re_tmp_touchX = -1;
				re_tmp_touchY = -1;

				ts.Find("return_00").localPosition = new Vector3(500,0,6);
				ts.Find("return_10").localPosition = new Vector3(500,0,5);

				ts.Find("return_01").localPosition = new Vector3(500,0,6);
				ts.Find("return_11").localPosition = new Vector3(500,0,5);
				ts.Find("return_win").localPosition = new Vector3(500,0,5);
				ts.Find("logo02").localPosition = new Vector3(500,0,4);

				return;
			}
		}

		//YESの範囲
		if((re_tmp_touchX > 117 && re_tmp_touchX < 235) &&
			(re_tmp_touchY > 365 && re_tmp_touchY < 422))
		{
			// YES area, x 118–234 and y 366–421. Hovering is ignored once DP_main.end_task is set;
			// return_01 and return_11 swap z to show the pressed look.
			if(_Main.GetComponent<DP_main>().end_task == false){
				ts.Find("return_01").localPosition = new Vector3(135,0,5);
				ts.Find("return_11").localPosition = new Vector3(135,0,6);

				if(button_no != 5){
					button_no = 5;
					if(_Main.GetComponent<DP_main>().sound_play_flag == false)
					{
						_Sound.playSE(0);
					}
				}
			}

		}else{
			// Leaving YES cancels the pending choice, with a click.
			ts.Find("return_01").localPosition = new Vector3(135,0,6);
			ts.Find("return_11").localPosition = new Vector3(135,0,5);
			if(button_no == 5){
				button_no = 0;

				if(_Main.GetComponent<DP_main>().sound_play_flag == false)
				{
					_Sound.playSE(0);
				}
			}
		}

		//NOの範囲
		if((re_tmp_touchX > 262 && re_tmp_touchX < 380) &&
			(re_tmp_touchY > 365 && re_tmp_touchY < 422))
		{
			// NO area, x 263–379, on the same rows as YES.
			if(_Main.GetComponent<DP_main>().end_task == false){
				ts.Find("return_00").localPosition = new Vector3(-10,0,5);
				ts.Find("return_10").localPosition = new Vector3(-10,0,6);

				if(button_no != 6){
					button_no = 6;
					if(_Main.GetComponent<DP_main>().sound_play_flag == false)
					{
						_Sound.playSE(0);
					}
				}
			}
		}else{
			ts.Find("return_00").localPosition = new Vector3(-10,0,6);
			ts.Find("return_10").localPosition = new Vector3(-10,0,5);
			if(button_no == 6){
				button_no = 0;
				if(_Main.GetComponent<DP_main>().sound_play_flag == false)
				{
					_Sound.playSE(0);
				}
			}
		}
	}

	/*==========================================================================================
	  メイン処理	
	============================================================================================*/
	//ゲームメインの処理まとめ
	public void _update()
	{
		// While the dialog is closed, the touch and every elapsed timer are refreshed. While it is
		// open only the dialog's touch is read, so the timers hold their last values and the board
		// stays still.
		if(return_flag == false)
		{
			tmp_touchX = (int)_Util.GetComponent<DP_util>().touch_x;
			tmp_touchY = (int)_Util.GetComponent<DP_util>().touch_y;

			//時間経過の処理
			path_time = Time.time - start_time;
			path_time_ani = Time.time - start_time_ani;
			path_time_card_wait_ani = Time.time - start_time_card_wait_ani;
			path_time_effect = Time.time - start_time_effect;
			shuffle_path_time = Time.time - shuffle_start_time;
			path_time_p_up = Time.time - start_time_p_up;
			path_time_card_select = Time.time - start_time_card_select;
			path_time_change = Time.time - start_time_change;
		} else {
			re_tmp_touchX = (int)_Util.GetComponent<DP_util>().touch_x;
			re_tmp_touchY = (int)_Util.GetComponent<DP_util>().touch_y;
		}
		
		// Counts down once per frame, unlike the 0.03 s ticks.
		if(return_wait != 0){
			return_wait --;
			if(return_wait <= 0){
				return_wait = 0;
			}
		}

		switch (game_sequence) {
		case GAME_SEQUENCE_INITIALIZE:
			//初期化へ。未使用
			break;
			
		// Stage start waits for DP_main's loading overlay. While change_mode_flag is 2, it fades
		// main_loading by 0.1 alpha every 0.05 s; once alpha reaches -0.1 it sets the flag to 0,
		// so stage_start_controll runs on the next frame.
		case GAME_SEQUENCE_STAGE_START:
			//ステージ開始へ
			if(_Main.GetComponent<DP_main>().change_mode_flag == 0){
				stage_start_controll();
			} else if(_Main.GetComponent<DP_main>().change_mode_flag == 2){
				if(path_time_change > 0.05f){
					start_time_change = Time.time;

					_Main.GetComponent<DP_main>().change_mode_color -= 0.1f;
					
					_Main.GetComponent<DP_main>().scene_object.transform.Find("PageScroll/main_loading").GetComponent<UIButton>().SetColor(new Color(1,1,1,_Main.GetComponent<DP_main>().change_mode_color));
					_Main.GetComponent<DP_main>().scene_object.transform.Find("PageScroll/main_loading").localPosition = new Vector3(240,360,15);
	
					if(_Main.GetComponent<DP_main>().change_mode_color <= -0.1f){
						_Main.GetComponent<DP_main>().change_mode_flag = 0;
						_Main.GetComponent<DP_main>().change_mode_color = 0.0f;
					}
					
				}
			}
			break;
			
		// Order within a frame: advance the flips, handle the buttons, act on card_phase, then
		// take a shuffle step or a tap, then advance the three effects.
		case GAME_SEQUENCE_MAINLOOP:
			//カードのめくれるアニメーションが起き終わっているか	
			if(return_flag == false)
			{
				//カードのめくれるアニメーションの制御
				return_card_anime();

				//オプションボタンの制御
				option_button_control();


				//カードの表示の制御
				card_controll();
				
				//カードのシャッフルとタッチの受け付け
				if(card_phase == CARD_PHASE_NONE && del_effect_num == -1)
				{
					// A pending shuffle takes priority over taps. It waits until every card is
					// closed or removed, because it moves transforms and swaps the state arrays.
					if(card_shuffle_flag != 0)
					{
						if(card_anime_end_check() == 0)
						{
							card_shuffle();
						}
					} else {
						// Taps are taken only when no verdict is pending and return_wait has run
						// out after the dialog closed.
						if(card_wait == 0 && card_phase != CARD_PHASE_OPEN && return_wait == 0)
						{
							select_controll();
						}
					}
				}

				//カードの消えていくアニメーションの制御
				card_delete_effect();

				//カードが同じだったとき起こる拡大していく数字の制御
				draw_point_up_effect();

				//カード表示用
				card_select_effect();	
					
			} else {
				//返って良いか聞く
				return_title_control();
			}

		break;
			
		// Clear banner and image unlock.
		case GAME_SEQUENCE_STAGE_CLEAR://各ステージのクリア

			//バナー演出
			stage_clear_controll();
			break;

		case GAME_SEQUENCE_GALLERY:
			break;

		// Hands control back to DP_main through set_end_taskflag. end_task_mode was already set by
		// the handler that chose this step.
		case GAME_SEQUENCE_GALLERY_END:

			//タスク終了へ
			_Main.SendMessage("set_end_taskflag");
			break;

		case GAME_SEQUENCE_TIMEOVER:

			//タイムオーバーへ
			time_over_controll();

			break;

		// end_task_mode 0 was set by time_over_controll before this step.
		case GAME_SEQUENCE_TIMEOVER_END:
			_Main.SendMessage("set_end_taskflag");
			break;
			
		}

	}
	/// <summary>
	/// Timer for card_select_effect's tap flash, paired like the other timers.
	/// </summary>
	private float path_time_card_select;
	private float start_time_card_select;

	//カード選択時のエフェクト
	private void card_select_effect(){
		// Each tick draws every active tap flash, then grows it by 0.1 scale and fades it by 0.2
		// alpha. It is drawn at scales 1.0–1.5 and alphas 1.0–0.0; after the sixth frame it is
		// reset and parked at x 1024.
		int i = 0;

		if(path_time_card_select > PATH_TIME_MAX){
			start_time_card_select = Time.time;

			for(i = 0;i < DEL_EFFECT_MAX ; i ++){
				if(card_effect_num[i] != -1){
					scene_object.transform.Find("PageScroll/area_0/card_effect_0"+(i+1)).localPosition = new Vector3(card_effect_xy[i,0],card_effect_xy[i,1],5);	
					scene_object.transform.Find("PageScroll/area_0/card_effect_0"+(i+1)).localScale = new Vector3(card_effect_scale[i],card_effect_scale[i],1);
					scene_object.transform.Find("PageScroll/area_0/card_effect_0"+(i+1)).GetComponent<UIButton>().SetColor(new Color(1,1,1,card_effect_color[i]));
					card_effect_num[i] ++;
					card_effect_scale[i] += 0.1f;
					card_effect_color[i] -= 0.2f;
					if(card_effect_num[i] >= 6){
						card_effect_num[i] = -1;
						card_effect_scale[i] = 1.0f;
						card_effect_color[i] = 1.0f;
						scene_object.transform.Find("PageScroll/area_0/card_effect_0"+(i+1)).localPosition = new Vector3(1024,0,5);
					}
				}
			}


		}	
	}
	
	//カードのタッチの受け付け
	private void select_controll()
	{
		// Maps the touch to a slot and handles a tap on a face-down card. The first pick is
		// remembered; the second decides match or mismatch and sets card_phase with card_wait, so
		// card_controll acts 24 ticks later. Cards that are not CLOSE ignore taps, which also
		// stops the first pick being tapped again as its own pair.
		int i;
		int k;
		int tmp_num;
		
		for(i = 0;i < CARD_H_MAX;i++){
			for(k = 0;k < CARD_W_MAX;k++){
				if((tmp_touchX > CARD_OFFSET_X + CARD_W*k && tmp_touchX < CARD_OFFSET_X + CARD_W*(k+1)) &&
					(tmp_touchY > CARD_OFFSET_Y + CARD_H*i && tmp_touchY < CARD_OFFSET_Y + CARD_H*(i+1)))
				{
					// Slot index from row and column; for example, row 1 column 1 gives 7.
					tmp_num = (i*CARD_W_MAX)+k;
					
					//カードが裏状態であるか
					if(card_data_state[tmp_num] == STATE_CARD_CLOSE)
					{
						if(_Main.GetComponent<DP_main>().sound_play_flag == false)
						{
							_Sound.playSE(12);
						}
						//カードに前に開かれたカードであるか
						if(temp_card != -1)
						{
							// The flash goes to the card's centre: its position minus half a card
							// (74 / 2 = 37, 98 / 2 = 49). Flash slot 1 is the second pick, slot 0
							// the first.
							card_effect_xy[1,0] = card_trans[tmp_num].localPosition.x-37;
							card_effect_xy[1,1] = card_trans[tmp_num].localPosition.y-49;
							card_effect_num[1] = 0;
						} else {
							card_effect_xy[0,0] = card_trans[tmp_num].localPosition.x-37;
							card_effect_xy[0,1] = card_trans[tmp_num].localPosition.y-49;
							card_effect_num[0] = 0;
						}

						// Starts the flip. The card leaves CLOSE immediately, so it cannot be
						// picked again.
						return_card_init(CARD_OPEN,tmp_num);			//カードを開く
						if(temp_card != -1)					//前にカードがめくられている場合
						{
						
							//マッチした場合
							if(card_data_type[temp_card] <= CARD_TYPE_CLOVER && card_data_type[tmp_num] <= CARD_TYPE_CLOVER)
							{
								// Two normal suits match on number alone, for example a 7 of type
								// 0 with a 7 of type 1.
								if(card_data_number[tmp_num] == card_data_number[temp_card])
								{
									card_wait = CARD_WAIT_MAX;			//カードを裏返すまでのウェイト
									card_phase = CARD_PHASE_DELETE;		//フェーズ変換
								}else{
									card_wait = CARD_WAIT_MAX;			//カードを裏返すまでのウェイト
									card_phase = CARD_PHASE_RETURN;		//フェーズ変換
								}

							} else if(card_data_type[temp_card] == card_data_type[tmp_num]){
								// Same special type: the pair is removed, with an extra effect by
								// type. A normal card with a special card, or two different
								// specials, falls to the mismatch below.
								card_wait = CARD_WAIT_MAX;				//カードを裏返すまでのウェイト
								card_phase = CARD_PHASE_DELETE;			//フェーズ変換

								// Star pair: after removal, card_controll switches to
								// CARD_PHASE_OPEN and runs star_open_type's reveal from its first
								// step.
								if(card_data_type[tmp_num] == CARD_TYPE_STAR){
									card_phase = CARD_PHASE_DELETE_OPEN;
									card_open_type = star_open_type;	//カードを開ける初期化
									card_open_phase = CARD_OPEN_PHASE_INIT;		//カードオープンの初期化フェーズ
									card_open_update_phase = OPEN_TYPE_00_0;	//カードの開き方フェーズ
									card_open_cnt = 1;							//カードの開いた数
								} else if(card_data_type[tmp_num] == CARD_TYPE_YOTUBA){
									// Four-leaf pair: card_controll grants a life on removal.
									yotuba_open_flag = 1;
								} else {							
									// The remaining equal type is joker, since types 0–3 were
									// handled above. It starts a joker_shuffle_type shuffle once
									// the cards are closed.
									shuffle_phase = SHUFFLE_INIT;					//フェーズの初期化
									joker_flag = 1;
									shuffle_type = joker_shuffle_type;
									card_shuffle_flag = 1;				//ｶｰﾄﾞｼｬｯﾌﾙﾌﾗｸﾞオン
									shuffle_wait = SHUFFLE_WAIT_MAX_2;	//ウェイトセット
								}
							} else {
								card_wait = CARD_WAIT_MAX;				//カードを裏返すまでのウェイト
								card_phase = CARD_PHASE_RETURN;			//フェーズ変換
							}
							
							// Counts second picks toward the automatic shuffle; -999 never
							// changes.
							if(shuffle_cnt >= 0){
								shuffle_cnt --;
							}
						} else if(temp_card == -1)					//めくられているカードが無い場合
						{
							// First pick: wait for the second.
							temp_card = tmp_num;				//新しくめくられたカードの場所をセット
						}
						
						// The automatic shuffle is due. If a joker shuffle was just queued, this
						// one is chained through next_shuffle_type, because only one shuffle runs
						// at a time.
						if(shuffle_cnt <= 0 && shuffle_cnt != -999)
						{
							if(joker_flag == 1)
							{
								// The joker shuffle's SHUFFLE_END starts this normal shuffle.
								next_shuffle_type = normal_shuffle_type;
							} else {
								shuffle_phase = SHUFFLE_INIT;					//フェーズの初期化
								shuffle_type = normal_shuffle_type;
								card_shuffle_flag = 1;				//ｶｰﾄﾞｼｬｯﾌﾙﾌﾗｸﾞオン
								shuffle_wait = SHUFFLE_WAIT_MAX_2;	//ウェイトセット
							}
						}
					}
					// Leaves the column loop. Rows do not overlap, so no other cell can contain
					// the touch.
					break;
				}
			}
		}
	}
	//banner部分の制御で使う
	private void banner_x_move_draw(string name,int move_num,int move_start_x,int move_end_x){


		// Called once per frame, with no tick timer. Alpha grows 0.05 per call while banner_xy is
		// at most move_start_x − 180. For a start of 500 and a step of 20, that is the first 17
		// calls, reaching 0.85.
		if(move_start_x - banner_xy >= 180){
			banner_color_cnt += 0.05f;
			if(banner_color_cnt >= 1.0f){
				banner_color_cnt = 1.0f;
			}
			scene_object.transform.Find(name).GetComponent<UIButton>().SetColor(new Color(1,1,1,banner_color_cnt));
		}

		// Slides left from move_start_x by move_num per call. With 500 and 20, the banner reaches
		// 0 on call 25 and is marked stopped on call 26.
		if(banner_stop_flag == false)
		{
			banner_xy += move_num;
			//右からくる場合
			if(move_start_x-banner_xy >= 0){
				scene_object.transform.Find(name).localPosition = new Vector3(move_start_x-banner_xy,0,3);
			} else {
				scene_object.transform.Find(name).localPosition = new Vector3(0,0,3);
				banner_stop_flag = true;
			}
		} else {
			// It then holds for MOVE_STOP_TIME calls and shrinks its y scale by 0.1 per call. Once
			// the counter is below -0.2 the banner is flat, alpha resets, and banner_move_flag
			// lets stage_start_controll continue.
			move_stop_cnt ++;
			if(move_stop_cnt >= MOVE_STOP_TIME)
			{
				//表示を隠していく場合は以下を実行
				banner_scale_cnt -= 0.1f;
				if(banner_scale_cnt >= 0){
					scene_object.transform.Find(name).localScale = new Vector3(1,banner_scale_cnt,1);
				} else if(banner_scale_cnt >= -0.2f){
					scene_object.transform.Find(name).localScale = new Vector3(1,0,1);
				} else if(banner_scale_cnt >= -0.8f){
					scene_object.transform.Find(name).localScale = new Vector3(1,0,1);
					banner_color_cnt = 0;
					banner_move_flag = true;
				}
			}
		}
	}

	//banner部分の制御で使う
	private void banner_y_move_draw(string name,int move_num,int move_start_y,int move_end_y){
		
		// Tick-gated on path_time, and resets start_time, which stage_clear_controll's blink reads
		// afterwards. Each tick keeps the clear banner at the origin and raises alpha 0.05. Alpha
		// is applied up to 1.0 (20 ticks), and the count keeps rising to 3.0 as a hold, 40 more
		// ticks, before banner_move_flag is set.
		if(path_time > PATH_TIME_MAX){
			start_time = Time.time;

			if(banner_move_flag == false)
			{
				scene_object.transform.Find(name).localPosition = new Vector3(0,0,3);

				banner_color_cnt += 0.05f;
				if(banner_color_cnt<=1.0f){
					scene_object.transform.Find(name).GetComponent<UIButton>().SetColor(new Color(1,1,1,banner_color_cnt));
				}else if(banner_color_cnt>= 3.0f)
				{
					// The unlock sound plays only when this clear unlocked the stage's image.
					banner_move_flag = true;
					if(get_cg_flag == true)
					{
						if(_Main.GetComponent<DP_main>().sound_play_flag == false)
						{
							_Sound.playSE(10);
						}
					}
				}
			}			
		}
	}

	/// <summary>
	/// Alpha counter shared by the banner routines; reset to 0 before each banner.
	/// </summary>
	private float banner_color_cnt = 0;
	private bool scale_flag = false;
	/// <summary>
	/// Squash state for the time-over banner: direction, downward push, and the x-widening counter.
	/// </summary>
	private bool scale_change_flag = false;
	private float scale_count = 0.0f;
	private int scale_x_count =0;
	//banner部分の制御で使う
	private void banner_y_move_draw_stop(string name,int move_num,int move_start_y,int move_end_y){
		
		// Time-over banner: each tick it drops from move_start_y by move_num. With 420 and 20,
		// banner_xy stops growing at 440, so the squash runs with y = −20 − 20 × scale_count.
		if(path_time > PATH_TIME_MAX){
			start_time = Time.time;

			if(banner_move_flag == false)
			{
				//右からくる場合
				if(move_start_y-banner_xy >= 0){
					banner_xy += move_num;	
				}

				if(move_start_y-banner_xy >= 0){
					scene_object.transform.Find(name).localPosition = new Vector3(0,move_start_y-banner_xy,3);
				} else {
					// Squash: the y scale shrinks 0.03 and the x scale widens 0.5 % per tick,
					// while scale_count pushes the banner down 6 px per tick. When the y scale
					// reaches 0.8 or less, scale_count jumps to 2.0 and the rebound runs the same
					// steps backwards.
					if(scale_change_flag == false){
						scale_x_count ++;

						scale_count += GAMEOVER_SCALE_COUNT_NUM;
						scale_y -= GAMEOVER_SCALE_Y_NUM;

						scene_object.transform.Find(name).localPosition = new Vector3(0,(move_start_y-banner_xy)-20*scale_count,3);
						scene_object.transform.Find(name).localScale = new Vector3(1+(scale_x_count*0.005f),scale_y,1);
					
						if(scale_y <= GAMEOVER_SCALE_Y_MAX)
						{
							scale_change_flag = true;
							scale_count = GAMEOVER_SCALE_COUNT_MAX;
						}
					} else {
						scale_count -= GAMEOVER_SCALE_COUNT_NUM;
						scale_y += GAMEOVER_SCALE_Y_NUM;

						scene_object.transform.Find(name).localPosition = new Vector3(0,(move_start_y-banner_xy)-20*scale_count,3);
						scale_x_count --;

						scene_object.transform.Find(name).localScale = new Vector3(1+(scale_x_count*0.005f),scale_y,1);

						// Rebound complete: reset the squash state and mark the banner stopped, so
						// time_over_controll shows the prompt.
						if(scale_y >= 1.0f)
						{
							scale_y = 1.0f;
							scale_change_flag = false;
							scale_flag = false;
							scale_count = 0.0f;
							scale_x_count = 0;
							banner_stop_flag = true;
							banner_move_flag = true;
						}
					}
				}

			}			
		}
	}

	/// <summary>
	/// Timer for the loading fade in _update's stage-start step; sound_wait spaces sound-button
	/// toggles.
	/// </summary>
	private float path_time_change;
	private float start_time_change;
	private int sound_wait;
	
	//ステージ開始時の制御
	//拡大してすぐに縮む演出や画像再配布を使っている
	private void stage_start_controll(){
		// Hides DP_main's loading overlay and runs the start banner. It then sets up the board:
		// positions each card's turn01, adds the stage's background picture, enters the main loop,
		// and resets banner and fade state for later banners.
		int i =0;
		int j =0;

		_Main.GetComponent<DP_main>().scene_object.transform.Find("PageScroll/main_loading").localPosition = new Vector3(1024,0,10);

		if(banner_move_flag == false)
		{
			scene_object.transform.Find("PageScroll/area_0/start_back").localPosition = new Vector3(0,-2,-1);
			banner_x_move_draw("PageScroll/area_0/banner00",MOVE_STOP_TIME,500,-500);
			
		} else {
			//最初のカードが消えて届くように改変する
			for(i = 0 ;i < 4;i ++){
				// Pushes every card's turn01 child to z 2 before play.
				for(j = 0;j < 6 ;j ++){
					card_trans[(i*6)+j].Find("turn01").localPosition = new Vector3(0,0,2);
 				}
			}

			scene_object.transform.Find("PageScroll/area_0/banner00").localPosition = new Vector3(-500,0,3);
			// Stage 10 needs its own name: "card_bg0" + 10 would give card_bg010, so it is spelled
			// card_bg10.
			if(stage == 10){
				cg_trans = _Util.GetComponent<DP_util>().set_patern_obj2(scene_object.transform.Find("PageScroll"),"card_bg10","card_bg",0,0,0,0);
			} else {
				cg_trans = _Util.GetComponent<DP_util>().set_patern_obj2(scene_object.transform.Find("PageScroll"),"card_bg0"+stage,"card_bg",0,0,0,0);
			}

			scene_object.transform.Find("PageScroll/area_0/start_back").localPosition = new Vector3(1024,-2,-1);



			cg_trans.localPosition = new Vector3(222,195,-1);
			start_time = Time.time;
			// The board is ready; the first main-loop call runs the opening reveal.
			game_sequence = GAME_SEQUENCE_MAINLOOP;
			
			// Banner state is reset so the clear or time-over banner starts fresh.
			banner_xy = 0;
			banner_move_flag = false;
			move_stop_cnt = 0;
			banner_stop_flag = false;
			
			banner_scale_cnt = 1.0f;
			banner_color_cnt = 0;

			fade_flag = false;
			fade_change_flag = false;
			fade_count = 0;
		}

	}

	//バナー部分の全てにつながる
	//stage01が始まって終わるまで
	private void stage_clear_controll(){
		// Shows the clear banner. Without a new image it then blinks the touch prompt and ends on
		// release. With one, it first pulses the unlock text for 40 ticks and shows the image,
		// then does the same.
		if(banner_move_flag == false)
		{
			banner_y_move_draw("PageScroll/area_0/banner01",MOVE_STOP_TIME,420,-420);
		} else {
			//CG無い時の演出
			if(get_cg_flag == false)
			{
				scene_object.transform.Find("PageScroll/area_0/sc_touch").gameObject.active = true;
				// Triangle-wave blink with a 2 s period: t = path_time % 2, and alpha is t for t <
				// 1, otherwise 2 − t. At path_time 3.6, t is 1.6 and alpha 0.4. The local
				// path_time shadows the field.
				float clear_cycle = 2.0f;
				float path_time = this.path_time % clear_cycle;
				float clear_time;
				if(path_time < clear_cycle / 2)
				{
					clear_time = path_time / (clear_cycle / 2);
				}else{
					clear_time = (clear_cycle - path_time) / (clear_cycle / 2);
				}
				scene_object.transform.Find("PageScroll/area_0/sc_touch").GetComponent<UIButton>().SetColor(new Color(1,1,1,clear_time));

				// Acts on release: a frame with no touch after a touched frame sets GALLERY_END
				// with end_task_mode 1 and resets banner state.
				if(tmp_touchX == -1 && tmp_touchY == -1)
				{//タッチしていないとき
                    if (touch)
                    {//直前でタッチしていた
						start_time = Time.time;
						touch = false;
						game_sequence = GAME_SEQUENCE_GALLERY_END;
						button_no = 0;
						_Main.GetComponent<DP_main>().end_task_mode = 1;
						
						banner_color_cnt = 0;
						banner_xy = 0;
						banner_move_flag = false;
						move_stop_cnt = 0;
						banner_stop_flag = false;
						
					}else{     
                        touch = false;
					}
			    }else{      //タッチしているとき
                    touch = true;
				}

			} else {
				scene_object.transform.Find("PageScroll/area_0/banner01").localPosition = new Vector3(1024,420,5);
				//CG演出
				if(path_time_ani > PATH_TIME_MAX){
					start_time_ani = Time.time;

					if(get_cg_anima_flag == false)
					{
						// The scale rises 0.1 per tick from 0.6 to 1.4 and falls back, about 8
						// ticks each way, so 40 ticks is about two and a half round trips.
						if(get_cg_anima_change_flag == false){
							get_cg_anima_cnt+=0.10f;
							if(get_cg_anima_cnt >= 1.40f){
								get_cg_anima_change_flag = true;
							}
						} else {
							get_cg_anima_cnt-=0.10f;
							if(get_cg_anima_cnt <= 0.60f){
								get_cg_anima_change_flag = false;
							}
						
						}

						get_cg_draw_cnt ++;
						scene_object.transform.Find("PageScroll/area_0/cg_get_text").localScale = new Vector3(get_cg_anima_cnt,get_cg_anima_cnt,5);
						scene_object.transform.Find("PageScroll/area_0/cg_get_text").localPosition = new Vector3(0,0,5);

						if(get_cg_draw_cnt >= 40){
							get_cg_anima_flag = true;
						}
					} else {
						// After 40 ticks, the banner and text are parked at x 600 and the unlocked
						// image cg_get is shown.
						scene_object.transform.Find("PageScroll/area_0/banner01").localPosition = new Vector3(600,0,5);
						scene_object.transform.Find("PageScroll/area_0/cg_get_text").localPosition = new Vector3(600,0,5);
						scene_object.transform.Find("PageScroll/area_0/cg_get").localPosition = new Vector3(0,0,5);

					}
				}

				if(get_cg_anima_flag == true)
				{
					// Same blink and release handling as the no-image case.
					scene_object.transform.Find("PageScroll/area_0/sc_touch").gameObject.active = true;
					float clear_cycle = 2.0f;
					float path_time = this.path_time % clear_cycle;
					float clear_time;
					if(path_time < clear_cycle / 2)
					{
						clear_time = path_time / (clear_cycle / 2);
					}else{
						clear_time = (clear_cycle - path_time) / (clear_cycle / 2);
					}
					scene_object.transform.Find("PageScroll/area_0/sc_touch").GetComponent<UIButton>().SetColor(new Color(1,1,1,clear_time));
						
					if(tmp_touchX == -1 && tmp_touchY == -1)
					{//タッチしていないとき
			            if(touch)
			            {//直前でタッチしていた
							start_time = Time.time;
							touch = false;
							game_sequence = GAME_SEQUENCE_GALLERY_END;
							button_no = 0;
							_Main.GetComponent<DP_main>().end_task_mode = 1;
							
							banner_color_cnt = 0;
							banner_xy = 0;
							banner_move_flag = false;
							move_stop_cnt = 0;
							banner_stop_flag = false;
							
						}else{     
			                touch = false;
						}
				    }else{      //タッチしているとき
			            touch = true;
					}
				}
			}
		}
	}


	/// <summary>
	/// Fade state for fade_in_out_animation; reset by stage_start_controll and
	/// gallery_controll_Neko.
	/// </summary>
	private bool fade_flag;
	private bool fade_change_flag;
	private float fade_count;

	//キャラクター演出の関数(フェードイン＆アウト)
	private void fade_in_out_animation(string name,float fade_count_num,float fade_max_num){
		//フェードイン＆アウトの制御
		if(fade_flag == false){
			// Raises alpha by fade_count_num per call. At fade_max_num it switches to fading out
			// and clamps at 0; fade_change_flag marks that the peak was reached.
			fade_count += fade_count_num;
			scene_object.transform.Find(name).GetComponent<Renderer>().material.color = new Color(1,1,1,fade_count);
			scene_object.transform.Find(name).localPosition = new Vector3(0,0,5);
			
			//フェードイン＆アウトのカウントの制御
			if( fade_count >= fade_max_num){
				fade_change_flag = true;
				fade_flag = true;
			}
		} else {
			fade_count -= fade_count_num;
			scene_object.transform.Find(name).GetComponent<Renderer>().material.color = new Color(1,1,1,fade_count);
			scene_object.transform.Find(name).localPosition = new Vector3(0,0,5);
			
			//フェードイン＆アウトのカウントの制御
			if(fade_count <= 0){
				fade_count = 0;
			}
		}
	}
	
	//ギャラリー画面から自動でタイトルに戻る
	private void gallery_controll()
	{
		// After 2 s of path_time the prompt blinks, and a touch release moves to GALLERY_END.
		// Before that the prompt is kept transparent.
		if(path_time > 2.0f){
			scene_object.transform.Find("PageScroll/area_0/sc_touch").gameObject.active = true;
			float clear_cycle = 2.0f;
			float path_time = this.path_time % clear_cycle;
			float clear_time;
			if(path_time < clear_cycle / 2)
			{
				clear_time = path_time / (clear_cycle / 2);
			}else{
				clear_time = (clear_cycle - path_time) / (clear_cycle / 2);
			}
			scene_object.transform.Find("PageScroll/area_0/sc_touch").GetComponent<UIButton>().SetColor(new Color(1,1,1,clear_time));
								
			if(tmp_touchX == -1 && tmp_touchY == -1)
			{//タッチしていないとき
	            if(touch)
	            {//直前でタッチしていた
					game_sequence = GAME_SEQUENCE_GALLERY_END;
	            }else{     
	                touch = false;
				}
		    }else{      //タッチしているとき
	            touch = true;
			}
		} else {
			scene_object.transform.Find("PageScroll/area_0/sc_touch").GetComponent<UIButton>().SetColor(new Color(1,1,1,0.0f));
		}
	} 

	//ギャラリー画面から自動でタイトルに戻る
	private void gallery_controll_Neko()
	{
		// Acts on release: a frame without touch runs the button hovered on earlier frames.
		if(tmp_touchX == -1 && tmp_touchY == -1)
		{
			if(button_no == 1)
			{
				//ウェブページを開く
				Application.OpenURL("http://veltedex.example/");
				button_no = 0;
			} else if(button_no == 2)
			{
				game_sequence = GAME_SEQUENCE_GALLERY_END;
				button_no = 0;
				fade_flag = false;
				fade_change_flag = false;
				fade_count = 0;
			}
		} 
		
		// Left button area x 11–209, right button x 271–469, both y 596–633. The hovered button
		// stays in button_no until release.
		if((tmp_touchX > 10 && tmp_touchX < 210) &&
			(tmp_touchY > 595 && tmp_touchY < 634))
		{
			button_no = 1;
		} 

		if(((tmp_touchX > 270 && tmp_touchX < 470) &&
			(tmp_touchY > 595 && tmp_touchY < 634))) //もう一度ボタン
		{
			button_no = 2;
		} 
	}

	//タイムオーバー時の制御
	//拡大してすぐに縮む演出や画像再配布を使っている
	private void time_over_controll(){
		// Runs the time-over banner, then blinks the prompt; on touch release it ends with
		// end_task_mode 0 and TIMEOVER_END.
		if(banner_move_flag == false)
		{
			banner_y_move_draw_stop("PageScroll/area_0/banner02",MOVE_STOP_TIME,420,-420);
		} else {
			
			scene_object.transform.Find("PageScroll/area_0/banner02").localPosition = new Vector3(0,0,3);
			scene_object.transform.Find("PageScroll/area_0/sc_touch").gameObject.active = true;
			float clear_cycle = 2.0f;
			float path_time = this.path_time % clear_cycle;
			float clear_time;
			if(path_time < clear_cycle / 2)
			{
				clear_time = path_time / (clear_cycle / 2);
			}else{
				clear_time = (clear_cycle - path_time) / (clear_cycle / 2);
			}
			scene_object.transform.Find("PageScroll/area_0/sc_touch").GetComponent<UIButton>().SetColor(new Color(1,1,1,clear_time));
			
			if(tmp_touchX == -1 && tmp_touchY == -1)
			{//タッチしていないとき
	            if(touch)
	            {//直前でタッチしていた
	            	
				
					_Main.GetComponent<DP_main>().end_task_mode = 0;
	                game_sequence = GAME_SEQUENCE_TIMEOVER_END;
					banner_xy = 0;
					banner_move_flag = false;
					move_stop_cnt = 0;
					banner_stop_flag = false;
					touch = false;
	            }else{     
	                touch = false;
				}
			} else {      //タッチしているとき
	           touch = true;
			}
		}
	}
	
	/*****************************************
		カード状態管理
	*****************************************/
	//カードの制御
	private void card_controll()
	{
		// Acts on the card_phase left by select_controll or by a star match. card_wait counts down
		// on its own 0.03 s tick, and the phase is applied only when it reaches 0.
		int i = 0;
		int k = 0;
		
		//ウェイトが0になったら処理開始
		if(path_time_card_wait_ani > PATH_TIME_MAX){
			start_time_card_wait_ani = Time.time;
			if(card_wait > 0)
			{
				card_wait --;
			}
		}
		if(card_wait <= 0)
		{
			//カードの状態で条件分岐
			switch(card_phase)
			{
			case CARD_PHASE_NONE:								//何もしないとき
				break;
			// Mismatch: turn back every face-up card, clear the pick and lose a life.
			case CARD_PHASE_RETURN:								//カードが違うとき
				
				for(i = 0;i < STAGE_CARD_MAX;i ++)					//カード数分ループ
				{
					if(card_data_state[i] == STATE_CARD_OPEN)			//カードの状態が表面
					{
						return_card_init(CARD_CLOSE,i);					//カードを裏返すように変更	
					}
				}
				
 				temp_card = -1;						//めくられたカードをない状態へ
				card_phase = CARD_PHASE_NONE;				//何もしないフェーズへ移行
				
				// set_draw_life_num can set game_sequence to TIMEOVER; the rest of this frame's
				// main loop still runs.
				set_draw_life_num(2);					//ライフを1つ減らす

				Debug.Log("challenge_cnt:"+challenge_cnt);
				if(_Main.GetComponent<DP_main>().sound_play_flag == false)
				{
					_Sound.playSE(6);
				}

				break;
			case CARD_PHASE_DELETE:								//カードが消されるとき
			case CARD_PHASE_DELETE_OPEN:								//カードが消されるとき
				// Match: every face-up card is marked END and counted off clear_cnt, and k numbers
				// the removed cards for the sparkle positions.
				for(i = 0 ;i < STAGE_CARD_MAX;i ++)					//カードの数分ループ
				{
					if(card_data_state[i] == STATE_CARD_OPEN)	//ステータス：表面
					{
						// Sets turn07 to z 0 with its mark and num at z -2, as the closing flip
						// does at k = 6.
						card_trans[i].Find("turn07").localPosition = new Vector3(0,0,0);
						card_trans[i].Find("turn07/mark").localPosition = new Vector3(-5,-5,-2);
						card_trans[i].Find("turn07/num").localPosition = new Vector3(-13,-28,-2);
						del_effect_xy[k,0] = card_trans[i].localPosition.x;
						del_effect_xy[k,1] = card_trans[i].localPosition.y;
						k ++;
					
						card_data_state[i] = STATE_CARD_END;			//場のカードのステータスを終了に
						clear_cnt --;						//クリアした数を数えるカウンタ

						Debug.Log("clear_cnt:"+clear_cnt);
					}
				}


				// Removal sound: one for a joker pair with cards still left, another otherwise.
				if(joker_flag == 1 && clear_cnt != 0){
					{
						if(_Main.GetComponent<DP_main>().sound_play_flag == false)
						{
							_Sound.playSE(5);
						}
					}
				} else {
					if(_Main.GetComponent<DP_main>().sound_play_flag == false)
					{
						_Sound.playSE(3);
					}
				}
				// Starts the removal sparkle. _update takes no taps until it ends, and the stage
				// clear is raised from its last frame.
				del_effect_wait = DEL_EFFECT_WAIT_MAX;
				del_effect_num = 0;

				//選択済みカードの状態を初期化
				temp_card = -1;
				
				//よつばのライフ増えるとき'
				if(yotuba_open_flag == 1){
					// Four-leaf pair: add a life and start the life-gain sparkle.
					if(_Main.GetComponent<DP_main>().sound_play_flag == false)
					{
						_Sound.playSE(4);
					}
					set_draw_life_num(1);
					yotuba_open_flag = 0;
					p_up_effect_wait = P_UPEFFECT_WAIT_MAX;
					p_up_effect_num = 0;
				} 

				// Star pair with cards left: chain into the star reveal set up by select_controll.
				// Clearing the board with a star pair skips the reveal.
				if(card_phase == CARD_PHASE_DELETE_OPEN && clear_cnt != 0){
					if(_Main.GetComponent<DP_main>().sound_play_flag == false)
					{
						_Sound.playSE(4);
					}

					card_phase = CARD_PHASE_OPEN;
				} else {
					//フェーズのリセット

					card_phase = CARD_PHASE_NONE;
				}

				break;
			case CARD_PHASE_OPEN:								//カードが開かれるとき
				//カード開ける処理
				card_open();
				break;
			}
		}
	}

	//カードを開く処理　
	private void card_open(){
		// Dispatches the reveal sub-steps. END puts card_open_phase back to INIT, so the next star
		// match can start a new reveal.
		switch(card_open_phase){
		case CARD_OPEN_PHASE_INIT:
			card_open_init();
			break;
		case CARD_OPEN_PHASE_UPDATE:
			card_open_update();
			break;
		case CARD_OPEN_PHASE_END:
				card_open_phase = CARD_OPEN_PHASE_INIT;
				card_open_wait = CARD_OPEN_WAIT_MAX_0;
				card_phase = CARD_PHASE_NONE;
			break;

		}
	}


	//カードを開く　初期化
	private void card_open_init(){
		int i = 0;
		
	   	// Hold time for the pattern; per-card waits are reset, and the reveal starts at step 0 of
	   	// the first group.
	   	card_open_wait = get_card_open_wait();

		for(i = 0;i < STAGE_CARD_MAX;i++)					//カード数分ループ
		{
			card_open_wait_2[i] = 0;
		}
		
		card_open_phase = CARD_OPEN_PHASE_UPDATE;
		card_open_update_phase = 0;
		card_open_cnt = 1;
		
		// Spreading patterns start with no card reached.
		if(card_open_type == OPEN_TYPE_03_0 ||
			card_open_type == OPEN_TYPE_03_1 ||
			card_open_type == OPEN_TYPE_03_2
			)
		{
			for(i = 0;i < STAGE_CARD_MAX;i++)					//カード数分ループ
			{
				card_open_flag[i] = CARD_CLOSE;
			}
		}

	}

	//カードを開けるスピードを制御する
	private int get_card_open_wait(){
		int tmp_data = 0;

		// card_open_type % 3 selects the hold: 9 gives 74, 22 gives 59 (22 % 3 = 1), and 20 gives
		// 49.
		if(card_open_type % 3 == 0){
			tmp_data = CARD_OPEN_WAIT_MAX_0;
		} else if((card_open_type+2)%3 == 0){
			tmp_data = CARD_OPEN_WAIT_MAX_1;
		} else {
			tmp_data = CARD_OPEN_WAIT_MAX_2;
		}
		return tmp_data;
	}

	//カードを開ける
	//カードを開く方法によって変更
	private void card_open_update(){
		// Runs one step of the pattern in card_open_type. Each pattern opens a group of face-down
		// cards (removed ones stay END), holds, turns the face-up cards back, then moves to the
		// next group or to END. Some patterns count the hold in 0.03 s ticks and others once per
		// call.
		int i = 0;
		int j = 0;
		int max_num = 0;
		int loop_num = 0;
		
		switch(card_open_type){
		//横開けのみ
		case OPEN_TYPE_00_0:
		// Pattern 00: open every face-down card at once, hold, then close them all.
		case OPEN_TYPE_00_1:
		case OPEN_TYPE_00_2:
			
			//カードを１個づつ開かせる部分
			if(card_open_update_phase==0)
			{
				for(i = 0;i < STAGE_CARD_MAX;i++)					//カード数分ループ
				{
					if(card_data_state[i] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
					{
						return_card_init(CARD_OPEN,i);					//カードをOPENにする
					}
				}
				// Resets the flip timer, so the new flips start a full tick later.
				start_time_ani = Time.time;
				
				card_open_update_phase = 1;						//カードオープン/アップデートフェーズ終了
			} else {
				// Here the hold is counted in ticks: 74 ticks for OPEN_TYPE_00_0.
				if(path_time_card_wait_ani > PATH_TIME_MAX){
					start_time_card_wait_ani = Time.time;

					card_open_wait --;									//カードが開くときのウェイト
					if(card_open_wait <= 0)
					{
						for(i = 0;i < STAGE_CARD_MAX;i ++)				//カード数分ループ
						{
							if(card_data_state[i] == STATE_CARD_OPEN)	//ステータス：表面
							{
								return_card_init(CARD_CLOSE,i);			//カードを閉じるようにする
							}
						}
						start_time_ani = Time.time;
						
						card_open_phase = CARD_OPEN_PHASE_END;						//カードオープン/終了へ
					}
				}
			}
			break;
			
		//縦方向に一列づつ開く
		//落ちていくように開く
		case OPEN_TYPE_01_0:
		// Pattern 01 sweeps row by row (4 steps) and pattern 02 column by column (6 steps); the
		// hold is counted once per call.
		case OPEN_TYPE_01_1:
		case OPEN_TYPE_01_2:
		case OPEN_TYPE_02_0:
		case OPEN_TYPE_02_1:
		case OPEN_TYPE_02_2:
			if(card_open_type <= OPEN_TYPE_01_2){
				loop_num = 4;
			} else {
				loop_num = 6;
			}

			if(card_open_update_phase == 0)
			{
				// Row card_open_cnt covers slots (cnt − 1) × 6 to cnt × 6 − 1; for example, row 2
				// covers 6–11.
				if(card_open_type <= OPEN_TYPE_01_2){
					for(i = (card_open_cnt -1)*6; i < (card_open_cnt*6);i++)					//カード数分ループ
					{
						if(card_data_state[i] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
						{
							return_card_init(CARD_OPEN,i);					//カードをOPENにする
						}
					}
				} else {
					// Column card_open_cnt covers slots cnt − 1 + 6i; for example, column 2 covers
					// 1, 7, 13 and 19.
					for(i = 0 ; i < 4;i ++){
						if(card_data_state[card_open_cnt-1+(i*6)] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
						{
							return_card_init(CARD_OPEN,card_open_cnt-1+(i*6));					//カードをOPENにする
						}
					}
				}
				card_open_wait = get_card_open_wait();//初期値を保存
				
				card_open_update_phase = 1;						//カードオープン/アップデートフェーズ終了
			} else if(card_open_update_phase == 1){
					card_open_wait --;									//カードが開くときのウェイト
					if(card_open_wait <= 0)
					{
						if(card_open_type <= OPEN_TYPE_01_2){
							for(i = (card_open_cnt -1)*6; i < (card_open_cnt*6);i++)					//カード数分ループ
							{
								if(card_data_state[i] == STATE_CARD_OPEN)			//ステータス：表面
								{
									return_card_init(CARD_CLOSE,i);			//カードを閉じるようにする
								}
							}
						} else {
							for(i = 0 ; i < 4;i ++){
								if(card_data_state[card_open_cnt-1+(i*6)] == STATE_CARD_OPEN)					//カードの状態がOPENだったら
								{
									return_card_init(CARD_CLOSE,card_open_cnt-1+(i*6));					//カードをCLOSEにする
								}
							}
						}

						// Next row or column; past loop_num the reveal ends.
						card_open_cnt ++;
						if(card_open_cnt > loop_num){
							card_open_phase = CARD_OPEN_PHASE_END;						//カードオープン/終了へ
						} else {
							card_open_update_phase = 0;
						}
					}
			}
			break;
		
		//左上から隣へ広がるように開く
		//右下端のカードで終了
		case OPEN_TYPE_03_0:
		// Pattern 03 spreads from slot 0 to the right and downward neighbours. Each card closes
		// when its own wait runs out, and the reveal ends when slot 23's wait runs out after slot
		// 23 was reached.
		case OPEN_TYPE_03_1:
		case OPEN_TYPE_03_2:
			if(card_open_update_phase == 0)
			{
				if(card_open_flag[0] == CARD_CLOSE)			//カードが開いていない場合
				{
					if(card_data_state[0] == STATE_CARD_CLOSE)			//カードの状態がCLOSEだったら
					{
						return_card_init(CARD_OPEN,0);					//カードをOPENにする
					}
					// Slot 0 is marked as reached even if it was removed, so the spread passes
					// through removed cards.
					card_open_flag[0] = 2;
				}
				card_open_wait_2[0] = get_card_open_wait();//初期値を保存

				// Jump to step 2, so slot 0's flag becomes 3 on the next tick.
				card_open_update_phase = 2;						//カードオープン/アップデートフェーズ終了
				card_open_cnt = 1;
			} else if(card_open_update_phase == 1){

				//ライン上のカードを開く
				for(i = 0;i < 4;i ++){
					for(j = 0;j < CARD_W_MAX;j ++){
						// Cards at 3 pass the reveal on. Reaching slot (i, j) takes i + j spread
						// steps, so slot 23 is reached after 3 + 5 = 8.
						if(card_open_flag[i*6+j] == 3){	//前に表裏反転中だったカードであるか

							if(j+1 < 6&& card_open_flag[i*6+(j+1)] == CARD_CLOSE)	//次に開くカードが存在し、まだ開いていない場合
							{
								if(card_data_state[i*6+(j+1)] == STATE_CARD_CLOSE){		//カードが閉まっている場合
									return_card_init(CARD_OPEN,i*6+(j+1));			//カードを開く処理
								}
								card_open_flag[i*6+(j+1)] = 2;				//カードに輪郭を設定

								card_open_wait_2[i*6+(j+1)] = get_card_open_wait();//初期値を保存
							}
							
							if(i+1 < 4 && card_open_flag[(i+1)*6+j] == CARD_CLOSE)	//次に開くカードが存在し、まだ開いていない場合
							{
								if(card_data_state[(i+1)*6+j] == STATE_CARD_CLOSE){		//カードが閉まっている場合
									return_card_init(CARD_OPEN,(i+1)*6+j);			//カードを開く処理
								}
								card_open_flag[(i+1)*6+j] = 2;				//カードに輪郭を設定
								
								card_open_wait_2[(i+1)*6+j] = get_card_open_wait();//初期値を保存
							}
							
						}
					}
				}
				// Slot 23 reached: card_open_cnt 2 stops the automatic 2 → 3 promotion.
				if(card_open_flag[23] == 2){
					card_open_cnt = 2;
				}
				card_open_update_phase = 2;						//カードオープン/アップデートフェーズ終了

			} else if(card_open_update_phase == 2){
				// Tick-gated: promote freshly opened cards to 3 so they spread on the next step,
				// and count down each card's wait.
				if(path_time_card_wait_ani > PATH_TIME_MAX){
					start_time_card_wait_ani = Time.time;
					
					for(i = 0;i < STAGE_CARD_MAX; i ++){
						if(card_open_cnt != 2){
							if(card_open_flag[i] == 2){
								card_open_flag[i] = 3;
							}	
						}

						//ウェイトがセットされていたら処理を実行
						if(card_open_wait_2[i] > 0){
							card_open_wait_2[i] --;
							if(card_open_wait_2[i] <= 0){	//ウェイトが0になったら
								// The wait restarts after closing. Later expiries do nothing,
								// because the card is no longer OPEN.
								card_open_wait_2[i] = get_card_open_wait();//初期値を保存
								if(card_open_flag[i] == 2){
									card_open_flag[i] = 3;	//前に表裏反転中だったカードを表裏反転中にするフラグ
								}

								if(card_data_state[i] == STATE_CARD_OPEN){			//カードが開いていたら
									return_card_init(CARD_CLOSE,i);
								}

								//カードを開くモードのとき最後のカードが開いたら終了
								if(i == 23 && card_open_cnt == 2){
									// Slot 23 expiring after being reached ends the reveal.
									card_open_phase = CARD_OPEN_PHASE_END;						//カードオープン/終了へ
								}
							}
						}
					}
					// Back to step 1 to spread once more.
					card_open_update_phase  = 1;
				} 
			}
			break;
		//市松模様に2回に分けて開ける
		case OPEN_TYPE_04_0:
		// Pattern 04 opens a checkerboard in two passes: first the slots with row + column even
		// (for example 0 and 7), then the odd ones (for example 1 and 6). The hold is counted once
		// per call.
		case OPEN_TYPE_04_1:
		case OPEN_TYPE_04_2:
		
			if(card_open_update_phase == 0)
			{
				for(i = 0;i < 4;i ++){
					for(j = 0;j < 6;j ++){
						//偶数で条件分岐
						if(i%2 == 0){
							if(j%2==0){//偶数カード
								if(card_data_state[i*6+j] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
								{
									return_card_init(CARD_OPEN,i*6+j);					//カードをOPENにする
								}
							}
						} else {
							if(j%2!=0){//奇数カード
								if(card_data_state[i*6+j] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
								{
									return_card_init(CARD_OPEN,i*6+j);					//カードをOPENにする
								}
							}
						}
					}
				}

				card_open_wait = get_card_open_wait();//初期値を保存
				
				// Step 2 holds; card_open_cnt 1 sends it back for the second pass.
				card_open_update_phase = 2;						//カードオープン/アップデートフェーズ終了
				card_open_cnt = 1;
			} else if(card_open_update_phase == 1) {			
				for(i = 0;i < 4;i ++){
					for(j = 0;j < 6;j ++){
						//偶数で条件分岐
						if(i%2 == 0){
							if(j%2!=0){//奇数カード
								if(card_data_state[i*6+j] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
								{
									return_card_init(CARD_OPEN,i*6+j);					//カードをOPENにする
								}
							}
						} else {
							if(j%2==0){//偶数カード
								if(card_data_state[i*6+j] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
								{
									return_card_init(CARD_OPEN,i*6+j);					//カードをOPENにする
								}
							}
						}
					}
				}
				card_open_wait = get_card_open_wait();//初期値を保存
				
				card_open_update_phase = 2;						//カードオープン/アップデートフェーズ終了
				// Second pass done; card_open_cnt 2 ends the reveal after this hold.
				card_open_cnt = 2;
				
			} else if(card_open_update_phase == 2) {
				card_open_wait --;									//カードが開くときのウェイト
				if(card_open_wait <= 0)
				{
					for(i = 0;i < STAGE_CARD_MAX;i ++)				//カード数分ループ
					{
						if(card_data_state[i] == STATE_CARD_OPEN)	//ステータス：表面
						{
							return_card_init(CARD_CLOSE,i);			//カードを閉じるようにする
						}
					}
					
					if(card_open_cnt == 2)
					{
						card_open_phase = CARD_OPEN_PHASE_END;						//カードオープン/終了へ
					}else{
						card_open_update_phase = 1;
					}
				}
			}
			break;

		//一列おきに2回に分けて開ける
		case OPEN_TYPE_05_0:	
		// Patterns 05 (alternate rows) and 06 (alternate columns): even-numbered lines open in
		// step 0 and odd ones in step 1, each held and then closed.
		case OPEN_TYPE_05_1:	
		case OPEN_TYPE_05_2:	
		case OPEN_TYPE_06_0:	
		case OPEN_TYPE_06_1:	
		case OPEN_TYPE_06_2:	
		
			if(card_open_update_phase == 0 || card_open_update_phase == 1)
			{
				for(i = 0;i < 4;i ++){
					for(j = 0;j < 6;j ++){
						// max_num is the row for pattern 05 and the column for pattern 06.
						if(card_open_type <= OPEN_TYPE_05_2){
							max_num = i;
						} else {
							max_num = j;
						}
						//表裏切替を行うためのフラグの処理 0と1で違う動き
						if(card_open_update_phase == 0){
							//偶数で条件分岐
							if(max_num%2 == 0){
								if(card_data_state[i*6+j] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
								{
									return_card_init(CARD_OPEN,i*6+j);					//カードをOPENにする
								}
							}
						} else if(card_open_update_phase == 1){
							if(max_num%2 != 0){//奇数
								if(card_data_state[i*6+j] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
								{
									return_card_init(CARD_OPEN,i*6+j);					//カードをOPENにする
								}
							}
						}
					}
				}
				card_open_wait = get_card_open_wait();

				if(card_open_update_phase == 1){
					card_open_cnt = 2;
				}

				card_open_update_phase = 2;	//カードオープン/アップデートフェーズ終了
				
			} else if(card_open_update_phase == 2){
				card_open_wait --;									//カードが開くときのウェイト
				if(card_open_wait <= 0)
				{
					for(i = 0;i < STAGE_CARD_MAX;i ++)				//カード数分ループ
					{
						if(card_data_state[i] == STATE_CARD_OPEN)	//ステータス：表面
						{
							return_card_init(CARD_CLOSE,i);			//カードを閉じるようにする
						}
					}
					
					if(card_open_cnt == 2)
					{
						card_open_phase = CARD_OPEN_PHASE_END;						//カードオープン/終了へ
					}else{
						card_open_update_phase = 1;
					}
				}
			}
			break;

		//右から順々に開ける
		case OPEN_TYPE_07_0:	
		// Pattern 07 sweeps one card per row in six steps, even rows left to right and odd rows
		// right to left. Step 1 opens 0, 11, 12 and 23; step 2 opens 1, 10, 13 and 22.
		case OPEN_TYPE_07_1:	
		case OPEN_TYPE_07_2:	
		
			loop_num = 6;
			
			if(card_open_update_phase == 0)
			{
				for(j = 0;j < 4;j ++){
					if(j%2 != 0){
						if(card_data_state[j*6+(6-card_open_cnt)] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
						{
							return_card_init(CARD_OPEN,j*6+(6-card_open_cnt));					//カードをOPENにする
						}
					} else {
						if(card_data_state[card_open_cnt-1+(j*6)] == STATE_CARD_CLOSE)					//カードの状態がCLOSEだったら
						{
							return_card_init(CARD_OPEN,card_open_cnt-1+(j*6));					//カードをOPENにする
						}
					}
				}
				
				card_open_wait = get_card_open_wait();//初期値を保存
				
				card_open_update_phase = 1;						//カードオープン/アップデートフェーズ終了
			} else if(card_open_update_phase == 1){
					card_open_wait --;									//カードが開くときのウェイト
					if(card_open_wait <= 0)
					{
						for(i = 0; i < STAGE_CARD_MAX;i ++){
							if(card_data_state[i] == STATE_CARD_OPEN)					//カードの状態がOPENだったら
							{
								return_card_init(CARD_CLOSE,i);					//カードをCLOSEにする
							}
						}
						
						card_open_cnt ++;
						if(card_open_cnt > loop_num){
							card_open_phase = CARD_OPEN_PHASE_END;						//カードオープン/終了へ
						} else {
							card_open_update_phase = 0;
						}
					}
			}
			
			break;
		}
	}

	//カードアニメーション初期化
	private void return_card_init(int type,int num){
		// Starts a flip in the given direction from frame 0; the first frame shows after
		// CARD_ANIME_WAIT_MAX ticks. A flip already under way on this card restarts.
		if(type == CARD_OPEN){
			card_anime[num] = 0;
			card_data_state[num] = STATE_CARD_GO_OPEN;			//表反転中にセット
		} else {
			card_anime[num] = 0;
			card_data_state[num] = STATE_CARD_GO_CLOSE;			//裏反転中にセット
		}
		card_anime_wait[num] = CARD_ANIME_WAIT_MAX;
	}
	
	//カードアニメーション制御
	private void return_card_anime()
	{
		int i = 0;
		int k = 0;
		// Advances all flips one tick at a time. Every 2 ticks a card's frame rises by one and its
		// turn01–turn07 children are restacked in z for that frame. At frame 7 the card settles to
		// OPEN or CLOSE and stops.
		if(path_time_ani > PATH_TIME_MAX){
			start_time_ani = Time.time;
			
			for(i = 0;i < STAGE_CARD_MAX;i++)					//カード数分ループ
			{
				//カードのアニメーションが必要な場合
				if(card_anime_wait[i] != 0)
				{
					card_anime_wait[i] --;
					if(card_anime_wait[i] <= 0)
					{
						card_anime_wait[i] = CARD_ANIME_WAIT_MAX;
						card_anime[i] ++;
						if(card_data_state[i] != STATE_CARD_END)
						{
							// Closing plays the frames backwards: k = 8 − frame, so frames 1–7
							// give k from 7 down to 1. There is no case 7, so the first closing
							// frame and the last opening frame change no sprites.
							if(card_data_state[i] == STATE_CARD_GO_CLOSE){
								k = (CARD_ANIME_MAX+1) - card_anime[i];
							} else {
								k = card_anime[i];
							}
							
							switch(k)
							{
							case 1:
								if(card_data_state[i] == STATE_CARD_GO_OPEN){
									card_trans[i].Find("turn01").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn02").localPosition = new Vector3(0,0,2);
								} else {
									card_trans[i].Find("turn02").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn01").localPosition = new Vector3(0,0,2);
								}
								break;
							case 2:
								if(card_data_state[i] == STATE_CARD_GO_OPEN){
									card_trans[i].Find("turn02").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn03").localPosition = new Vector3(0,0,2);
								} else {
									card_trans[i].Find("turn03").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn02").localPosition = new Vector3(0,0,2);
								}
								break;
							case 3:
								if(card_data_state[i] == STATE_CARD_GO_OPEN){
									card_trans[i].Find("turn03").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn04").localPosition = new Vector3(0,0,2);
								} else {
									card_trans[i].Find("turn04").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn03").localPosition = new Vector3(0,0,2);
								}
								break;
							case 4:
								if(card_data_state[i] == STATE_CARD_GO_OPEN){
									card_trans[i].Find("turn04").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn05").localPosition = new Vector3(0,0,2);
								} else {
									card_trans[i].Find("turn05").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn04").localPosition = new Vector3(0,0,2);
								}
								break;
							case 5:
								if(card_data_state[i] == STATE_CARD_GO_OPEN){
									card_trans[i].Find("turn05").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn06").localPosition = new Vector3(0,0,2);
								} else {
									card_trans[i].Find("turn06").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn05").localPosition = new Vector3(0,0,2);
								}
								break;
							// k 6 also moves the face's mark and num: to z 3 when opening and to z
							// -2 when closing.
							case 6:
								if(card_data_state[i] == STATE_CARD_GO_OPEN){
									card_trans[i].Find("turn06").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn07").localPosition = new Vector3(0,0,2);
									card_trans[i].Find("turn07/mark").localPosition = new Vector3(-5,-5,3);
									card_trans[i].Find("turn07/num").localPosition = new Vector3(-13,-28,3);
								} else {
									card_trans[i].Find("turn06").localPosition = new Vector3(0,0,2);
									card_trans[i].Find("turn07").localPosition = new Vector3(0,0,0);
									card_trans[i].Find("turn07/mark").localPosition = new Vector3(-5,-5,-2);
									card_trans[i].Find("turn07/num").localPosition = new Vector3(-13,-28,-2);
								}
								break;
							}
						}
						//アニメーションの最後の場合
						if(card_anime[i] >= CARD_ANIME_MAX)
						{
							// The state changes only here, so until frame 7 the card counts as
							// flipping for card_anime_end_check and select_controll.
							if(card_data_state[i] == STATE_CARD_GO_CLOSE)
							{
								card_data_state[i] = STATE_CARD_CLOSE;
							}else{
								card_data_state[i] = STATE_CARD_OPEN;
							}
							
							card_anime[i] = 0;
							card_anime_wait[i] = 0;
						}
					}
				}
			}
		}

	}
	
	//カードアニメーション制御終了の判定
	private int card_anime_end_check(){
		int i = 0;
		int j = 0;

		for(i = 0;i < STAGE_CARD_MAX;i ++){
			// Returns 1 if any card is face up or flipping, and 0 when all are CLOSE or END;
			// shuffles wait for 0.
			if(card_data_state[i] != STATE_CARD_CLOSE && card_data_state[i] != STATE_CARD_END)
			{
				j = 1;
				break;
			}
		}
		return j;
	}
	
	//カードをシャッフル
	private void card_shuffle()
	{

		float num_x = 0;
		float num_y = 0;

		// INIT builds the target layout and plays the shuffle sound, UPDATE slides the cards until
		// shuffle_wait runs out, and END commits.
		switch(shuffle_phase){
		case SHUFFLE_INIT:
			card_shuffle_init();
			if(_Main.GetComponent<DP_main>().sound_play_flag == false)
			{
				_Sound.playSE(2);
			}
			shuffle_phase = SHUFFLE_UPDATE;
			break;
		case SHUFFLE_UPDATE:
			card_shuffle_update();
			break;
		case SHUFFLE_END:
			
			
			// Commit: the staged transforms and card data become the live arrays, and the movement
			// values reset.
			for(int i = 0;i < STAGE_CARD_MAX;i ++)		//カード数分ループ
			{
				card_trans[i] = shuffle_card_data[i];
				
				// Row shifts wrap one card per row: type 4 moves each row's slot 5 card to slot 0,
				// and type 5 moves slot 0 to slot 5. The wrapped card jumps to the matching d_card
				// sprite's position, and the d_card is parked at x 600.
				if(shuffle_type == 4){
					switch(i){
					case 0:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition = new Vector3(600,0,0.5f);
						break;
					case 6:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition = new Vector3(600,0,0.5f);
						break;
					case 12:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition = new Vector3(600,0,0.5f);
						break;
					case 18:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition = new Vector3(600,0,0.5f);
						break;
					}
				} else if(shuffle_type == 5){
					switch(i){
					case 5:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition = new Vector3(600,0,0.5f);
						break;
					case 11:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition = new Vector3(600,0,0.5f);
						break;
					case 17:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition = new Vector3(600,0,0.5f);
						break;
					case 23:
						num_x = scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition.x;
						num_y  = scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition.y;
						card_trans[i].localPosition = new Vector3(num_x,num_y,card_trans[i].localPosition.z);	
						scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition = new Vector3(600,0,0.5f);
						break;
					}
				}

				card_data_number[i] = shuffle_card_data_number[i];
				card_data_state[i] = shuffle_card_data_state[i];
				card_data_type[i] = shuffle_card_data_type[i];
				
				card_mx[i] = 0;		//ｶｰﾄﾞのXの移動値初期化
				card_my[i] = 0;		//ｶｰﾄﾞのYの移動値初期化

				card_x[i] = 0;		
				card_y[i] = 0;
			}

			// After a normal shuffle, the automatic counter is refilled if it ran out. After a
			// joker shuffle it stays where it was.
			if(joker_flag == 0){
				if((shuffle_cnt <= 0 && shuffle_cnt_max > 0))
				{
					shuffle_cnt = shuffle_cnt_max;
				}
			}
			
			joker_flag = 0;
			card_shuffle_flag = 0;			//ｶｰﾄﾞｼｬｯﾌﾙﾌﾗｸﾞオフ

			// A normal shuffle deferred during the joker shuffle starts now.
			if(next_shuffle_type != -1){
				next_shuffle_type = -1;
				shuffle_phase = SHUFFLE_INIT;				//フェーズの初期化
				shuffle_type = normal_shuffle_type;
				card_shuffle_flag = 1;			//ｶｰﾄﾞｼｬｯﾌﾙﾌﾗｸﾞオン
				shuffle_wait = SHUFFLE_WAIT_MAX_2;		//ウェイトセット
			}

			break;
		}
	}
	
	//シャッフルの初期化
	private void card_shuffle_init(){
		int i = 0;
		int j = 0;
		int k = 0;
		
		
		for(i = 0;i < CARD_H_MAX;i ++)
		{
			sub_card_x[i] = -999;	
			sub_card_y[i] = -999;	
			sub_card_mx[i] = 0;	
			sub_card_my[i] = 0;	
		}
		// Staging starts as a copy, so slots a pattern does not move keep their card.
		for(i = 0;i < STAGE_CARD_MAX;i++){
			shuffle_card_data[i] = card_trans[i];	
			shuffle_card_data_number[i] = card_data_number[i];
			shuffle_card_data_state[i] = card_data_state[i];
			shuffle_card_data_type[i] = card_data_type[i];
		}

		switch(shuffle_type)
		{
		//左ひだりに移動
		case 0:
			
			// Type 0 rotates the outer ring by one slot. The top row moves toward higher columns,
			// then 5 → 11 → 17 → 23; the bottom row moves toward lower columns, then 18 → 12 → 6 →
			// 0. Inner slots 7–10 and 13–16 stay. Each slot records its source, and each moving
			// card its direction.
			for(i = 0;i < CARD_H_MAX;i++)		//横ラインだけ
			{
				for(j = 0;j < CARD_W_MAX;j++)		//横マスだけ
				{
					if(i == 0){
						if(j == 5){
							card_my[i*6+j]  = -CARD_MOVE_Y;
						} else {
							card_mx[i*6+j]  = -CARD_MOVE_X;
						}


						if(j != 0){
							shuffle_card_data[i*6+j] = card_trans[i*6+j-1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j-1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j-1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j-1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}

					} else if(i == 3){
						if(j == 0){
							card_my[i*6+j]  = CARD_MOVE_Y;
						} else{
				            card_mx[i*6+j]  = CARD_MOVE_X;
						}
						
						
						if(j != 5){
							shuffle_card_data[i*6+j] = card_trans[i*6+j+1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j+1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j+1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j+1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}
						
					} else {
						if(j == 0){
							card_my[i*6+j]  = CARD_MOVE_Y;
							
							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}

						if(j == 5){
						    card_my[i*6+j] = -CARD_MOVE_Y;

							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}
					}
				}
			}
			break;
		//左右と丁度逆
		case 1:
			// Type 1 is type 0 reversed: the outer ring turns the other way.
			for(i = 0;i < CARD_H_MAX;i++)		//横ラインだけ
			{
				for(j = 0;j < CARD_W_MAX;j++)		//横マスだけ
				{
					if(i == 0){
						if(j == 0){
							card_my[i*6+j]  = -CARD_MOVE_Y;
						} else {
							card_mx[i*6+j]  = CARD_MOVE_X;
						}
						
						
						if(j != 5){
							shuffle_card_data[i*6+j] = card_trans[i*6+j+1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j+1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j+1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j+1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}

					} else if(i == 3){
						if(j == 5){
							card_my[i*6+j]  = CARD_MOVE_Y;
						} else {
							card_mx[i*6+j]  = -CARD_MOVE_X;			
						}
	
						if(j != 0){
							shuffle_card_data[i*6+j] = card_trans[i*6+j-1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j-1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j-1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j-1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}
						
					} else {
						if(j == 0){
							card_my[i*6+j]  = -CARD_MOVE_Y;
							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}
						
						if(j == 5){
						    card_my[i*6+j] = CARD_MOVE_Y;
							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}
					}
				}
			}
			break;
		//上下
		case 2:
			// Type 2 turns the outer ring like type 0 and the inner ring the other way: 8 → 7 → 13
			// → 14 → 15 → 16 → 10 → 9 → 8.
			for(i = 0;i < CARD_H_MAX;i++)		//横ラインだけ
			{
				for(j = 0;j < CARD_W_MAX;j++)		//横マスだけ
				{
					if(i == 0){
						if(j == 5){
							card_my[i*6+j]  = -CARD_MOVE_Y;
						} else {
							card_mx[i*6+j]  = -CARD_MOVE_X;
						}

						if(j != 0){
							shuffle_card_data[i*6+j] = card_trans[i*6+j-1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j-1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j-1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j-1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}

					} else if(i == 3){
						if(j == 0){
							card_my[i*6+j]  = CARD_MOVE_Y;
						} else{
				            card_mx[i*6+j]  = CARD_MOVE_X;
						}

						if(j != 5){
							shuffle_card_data[i*6+j] = card_trans[i*6+j+1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j+1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j+1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j+1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}

					} else {
                        if(j == 0){
							card_my[i*6+j]  = CARD_MOVE_Y;

							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}

						if(j == 5){
						    card_my[i*6+j] = -CARD_MOVE_Y;

							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}
					}

					// Inner top row: slots 7–9 take from their right neighbour, slot 10 from 16,
					// and slot 7's card moves down.
					if(i == 1){
						if(j == 1){
							card_my[i*6+j]  = -CARD_MOVE_Y;
						} else if(j != 0 && j != 5){
				            card_mx[i*6+j]  = CARD_MOVE_X;			
						}

						if(j != 0 && j != 5){
							if(j == 4){
								shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
								shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
								shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
								shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
							} else {
								shuffle_card_data[i*6+j] = card_trans[i*6+j+1];	
								shuffle_card_data_number[i*6+j] = card_data_number[i*6+j+1];
								shuffle_card_data_state[i*6+j] = card_data_state[i*6+j+1];
								shuffle_card_data_type[i*6+j] = card_data_type[i*6+j+1];
							}
						}
					} else if(i == 2){
						// Inner bottom row: slots 14–16 take from their left neighbour, slot 13
						// from 7, and slot 16's card moves up.
						if(j == 4){
							card_my[i*6+j]  = CARD_MOVE_Y;
						} else if(j != 0 && j != 5){
				            card_mx[i*6+j]  = -CARD_MOVE_X;			
						}
						
						if(j != 0 && j != 5){
							if(j == 1){
								shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
								shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
								shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
								shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
							} else {
								shuffle_card_data[i*6+j] = card_trans[i*6+j-1];	
								shuffle_card_data_number[i*6+j] = card_data_number[i*6+j-1];
								shuffle_card_data_state[i*6+j] = card_data_state[i*6+j-1];
								shuffle_card_data_type[i*6+j] = card_data_type[i*6+j-1];
							}
						}
					}
				}
			}

			break;
		//下上
		case 3:
			// Type 3 reverses both rings of type 2.
			for(i = 0;i < CARD_H_MAX;i++)		//横ラインだけ
			{
				for(j = 0;j < CARD_W_MAX;j++)		//横マスだけ
				{
					if(i == 0){
	 					if(j == 0){
							card_my[i*6+j]  = -CARD_MOVE_Y;
						} else {
							card_mx[i*6+j]  = CARD_MOVE_X;
						}

						if(j != 5){
							shuffle_card_data[i*6+j] = card_trans[i*6+j+1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j+1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j+1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j+1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}

					} else if(i == 3){
						if(j == 5){
							card_my[i*6+j]  = CARD_MOVE_Y;
						} else {
							card_mx[i*6+j]  = -CARD_MOVE_X;
						}

						if(j != 0){
							shuffle_card_data[i*6+j] = card_trans[i*6+j-1];	
							shuffle_card_data_number[i*6+j] = card_data_number[i*6+j-1];
							shuffle_card_data_state[i*6+j] = card_data_state[i*6+j-1];
							shuffle_card_data_type[i*6+j] = card_data_type[i*6+j-1];
						} else {
							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}

					} else {
                        if(j == 0){
							card_my[i*6+j]  = -CARD_MOVE_Y;
							shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
						}

						if(j == 5){
						    card_my[i*6+j] = CARD_MOVE_Y;

							shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
							shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
							shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
							shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
						}
					}

					if(i == 1){
						if(j == 4){
							card_my[i*6+j]  = -CARD_MOVE_Y;
						} else if(j != 0 && j != 5){
				            card_mx[i*6+j]  = -CARD_MOVE_X;			
						}

						if(j != 0 && j != 5){
							if(j == 1){
								shuffle_card_data[i*6+j] = card_trans[(i+1)*6+j];	
								shuffle_card_data_number[i*6+j] = card_data_number[(i+1)*6+j];
								shuffle_card_data_state[i*6+j] = card_data_state[(i+1)*6+j];
								shuffle_card_data_type[i*6+j] = card_data_type[(i+1)*6+j];
							} else {
								shuffle_card_data[i*6+j] = card_trans[i*6+j-1];	
								shuffle_card_data_number[i*6+j] = card_data_number[i*6+j-1];
								shuffle_card_data_state[i*6+j] = card_data_state[i*6+j-1];
								shuffle_card_data_type[i*6+j] = card_data_type[i*6+j-1];
							}
						}
					} else if(i == 2){
						if(j == 1){
							card_my[i*6+j]  = CARD_MOVE_Y;
						} else if(j != 0 && j != 5){
				            card_mx[i*6+j]  = CARD_MOVE_X;			
						}

						if(j != 0 && j != 5){
							if(j == 4){
								shuffle_card_data[i*6+j] = card_trans[(i-1)*6+j];	
								shuffle_card_data_number[i*6+j] = card_data_number[(i-1)*6+j];
								shuffle_card_data_state[i*6+j] = card_data_state[(i-1)*6+j];
								shuffle_card_data_type[i*6+j] = card_data_type[(i-1)*6+j];
							} else {
								shuffle_card_data[i*6+j] = card_trans[i*6+j+1];	
								shuffle_card_data_number[i*6+j] = card_data_number[i*6+j+1];
								shuffle_card_data_state[i*6+j] = card_data_state[i*6+j+1];
								shuffle_card_data_type[i*6+j] = card_data_type[i*6+j+1];
							}
						}
					}
				}
			}

			break;
		// Types 4 and 5 shift every row by one column with wrap. Type 4 moves cards toward higher
		// columns (mx −2), type 5 toward lower columns (mx +2).
		case 4:
		case 5:
			k = 0;
			if(shuffle_type == 4){
				k = 1;
			} else {
				k = -1;
			}
			
			for(i = 0;i < CARD_H_MAX;i++)		//横ラインだけ
			{
				for(j = 0;j < CARD_W_MAX;j++)		//横マスだけ
				{
					// The same x step for every slot, so card_mx[0] also drives the d_card slide.
					card_mx[i*6+j]  = CARD_MOVE_X * (k*-1);

					if(j == 0 && k == 1){
						shuffle_card_data[i*6+j] = card_trans[i*6+(5)];	
						shuffle_card_data_number[i*6+j] = card_data_number[i*6+(5)];
						shuffle_card_data_state[i*6+j] = card_data_state[i*6+(5)];
						shuffle_card_data_type[i*6+j] = card_data_type[i*6+(5)];

					} else if(j == 5 && k == -1){
						shuffle_card_data[i*6+j] = card_trans[i*6+(0)];	
						shuffle_card_data_number[i*6+j] = card_data_number[i*6+(0)];
						shuffle_card_data_state[i*6+j] = card_data_state[i*6+(0)];
						shuffle_card_data_type[i*6+j] = card_data_type[i*6+(0)];

					} else {
						shuffle_card_data[i*6+j] = card_trans[i*6+j-(1*k)];	
						shuffle_card_data_number[i*6+j] = card_data_number[i*6+j-(1*k)];
						shuffle_card_data_state[i*6+j] = card_data_state[i*6+j-(1*k)];
						shuffle_card_data_type[i*6+j] = card_data_type[i*6+j-(1*k)];
					}
				}
			}
			
			
			// The d_card sprites start one card width outside the row ends: x 296 = 222 + 74 for
			// type 4, and −222 = −148 − 74 for type 5. card_shuffle_update sets their y per row.
			for(k = 0;k < CARD_H_MAX;k ++)
			{
				if(shuffle_type == 4){
					scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition = new Vector3(296,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
					scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition = new Vector3(296,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
					scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition = new Vector3(296,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
					scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition = new Vector3(296,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
		
				} else {
					scene_object.transform.Find("PageScroll/area_0/d_card1").localPosition = new Vector3(-222,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
					scene_object.transform.Find("PageScroll/area_0/d_card2").localPosition = new Vector3(-222,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
					scene_object.transform.Find("PageScroll/area_0/d_card3").localPosition = new Vector3(-222,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
					scene_object.transform.Find("PageScroll/area_0/d_card4").localPosition = new Vector3(-222,CARD_DRAW_OFFSET_Y_UP-(k*CARD_H),0.5f);
				}
			}
			break;
		}

	}
	

	//カードシャッフル中の執行値をアップデート
	private void card_shuffle_update()
	{
		float num_x = 0;
		float num_y = 0;

		int kk;
		
		//FPSの設定 
		if(shuffle_path_time > PATH_TIME_MAX){
			// Each tick moves every card by its card_mx and card_my. The tick that takes
			// shuffle_wait to 0 still moves, so 37 ticks move 74 px, one column.
			shuffle_start_time = Time.time;

			shuffle_wait--;
			if(shuffle_wait <= 0){
				shuffle_phase = SHUFFLE_END;
			}
			
			if(card_shuffle_flag != 0)
			{
				for(kk = 0;kk < STAGE_CARD_MAX;kk ++)		//カード数分ループ
				{
					if(card_shuffle_flag != 0)
					{
						if(shuffle_type != 4 && shuffle_type != 5){
							if(shuffle_type == 0){
								// Type 0: cards that change rows are clamped at their new row's y,
								// because 37 × 3 = 111 px overshoots the 98 px row pitch. For
								// example, slot 5 descends from 196 and stops at 98, and slot 6
								// rises from 98 to 196.
								if(kk != 5 && kk != 6 && kk != 11 && kk != 18 && kk != 17 && kk != 12)
								{	
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
								} else {
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
									if(kk == 5){
										if(num_y <= CARD_H){
											num_y = CARD_H;
										}
									} else if(kk == 6 ){
										if(num_y >= CARD_DRAW_OFFSET_Y_UP){
											num_y = CARD_DRAW_OFFSET_Y_UP;
										}
									} else if(kk == 11 ){
										if(num_y <= 0){
											num_y = 0;
										}
									} else if(kk == 17 ){
										if(num_y <= CARD_DRAW_OFFSET_Y_DOWN){
											num_y = CARD_DRAW_OFFSET_Y_DOWN;
										}
									} else if(kk == 18 ){
										if(num_y >= 0){
											num_y = 0;
										}
									} else if(kk == 12 ){
										if(num_y >= CARD_H){
											num_y = CARD_H;
										}
									}
								}
							} else if(shuffle_type == 1){
								// Type 1 clamps the mirror-image set of row-changing cards.
								if(!(kk != 0 && kk != 11 && kk != 6 && kk != 23 && kk != 12 && kk != 17))
								{	
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
								} else {
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
									if(kk == 0){
										if(num_y <= CARD_H){
											num_y = CARD_H;
										}
									} else if(kk == 11 ){
										if(num_y >= CARD_DRAW_OFFSET_Y_UP){
											num_y = CARD_DRAW_OFFSET_Y_UP;
										}
									} else if(kk == 6 ){
										if(num_y <= 0){
											num_y = 0;
										}
									} else if(kk == 12 ){
										if(num_y <= CARD_DRAW_OFFSET_Y_DOWN){
											num_y = CARD_DRAW_OFFSET_Y_DOWN;
										}
									} else if(kk == 23 ){
										if(num_y >= 0){
											num_y = 0;
										}
									} else if(kk == 17 ){
										if(num_y >= CARD_H){
											num_y = CARD_H;
										}
									} 
								}
							} else if(shuffle_type == 2){
								// Type 2 adds clamps for the inner ring's row-changers, 7 and 16,
								// and an x clamp on 15 at −74, which is column 4's x.
								if(kk != 5 && kk != 6 && kk != 11 && kk != 18 && kk != 17 && kk != 12 && kk != 7 && kk != 15 && kk != 16)
								{	
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
								} else {
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
									if(kk == 5){
										if(num_y <= CARD_H){
											num_y = CARD_H;
										}
									} else if(kk == 6 ){
										if(num_y >= CARD_DRAW_OFFSET_Y_UP){
											num_y = CARD_DRAW_OFFSET_Y_UP;
										}
									} else if(kk == 7 ){
										if(num_y <= 0){
											num_y = 0;
										}

									} else if(kk == 11 ){
										if(num_y <= 0){
											num_y = 0;
										}
									} else if(kk == 17 ){
										if(num_y <= CARD_DRAW_OFFSET_Y_DOWN){
											num_y = CARD_DRAW_OFFSET_Y_DOWN;
										}
									} else if(kk == 18 ){
										if(num_y >= 0){
											num_y = 0;
										}
									} else if(kk == 12 ){
										if(num_y >= CARD_H){
											num_y = CARD_H;
										}
									} else if(kk == 15 ){
										if(num_x <= -CARD_W){
											num_x = -CARD_W;
										}
									} else if(kk == 16 ){
										if(num_y >= CARD_H){
											num_y = CARD_H;
										}
									} 
								}

							} else if(shuffle_type == 3){
								// Type 3 does the same for its rings; slot 9's x clamp is column
								// 4's x, and slots 10 and 13 change rows.
								if(!(kk != 0 && kk != 11 && kk != 6 && kk != 23 && kk != 12 && kk != 17 && kk != 9 && kk != 10 &&  kk != 13))
								{	
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
								} else {
									num_x = card_trans[kk].localPosition.x;
									num_x  +=  card_mx[kk];
									num_y = card_trans[kk].localPosition.y;
									num_y +=  card_my[kk];
									if(kk == 0){
										if(num_y <= CARD_H){
											num_y = CARD_H;
										}
									} else if(kk == 11 ){
										if(num_y >= CARD_DRAW_OFFSET_Y_UP){
											num_y = CARD_DRAW_OFFSET_Y_UP;
										}
									} else if(kk == 6 ){
										if(num_y <= 0){
											num_y = 0;
										}
									} else if(kk == 12 ){
										if(num_y <= CARD_DRAW_OFFSET_Y_DOWN){
											num_y = CARD_DRAW_OFFSET_Y_DOWN;
										}
									} else if(kk == 23 ){
										if(num_y >= 0){
											num_y = 0;
										}
									} else if(kk == 17 ){
										if(num_y >= CARD_H){
											num_y = CARD_H;
										}
									} else if(kk == 9 ){
										if(num_x <= -CARD_W){
											num_x = -CARD_W;
										}
									} else if(kk == 10 ){
										if(num_y <= 0){
											num_y = 0;
										}
									} else if(kk == 13 ){
										if(num_y >= CARD_H){
											num_y = CARD_H;
										}
									} 
								}
							}
						} else {
							// Row shifts need no clamp, because only x changes.
							num_x = card_trans[kk].localPosition.x;
							num_x  +=  card_mx[kk];
							num_y = card_trans[kk].localPosition.y;
							num_y +=  card_my[kk];
						}
						card_trans[kk].localPosition = new Vector3(num_x,num_y,card_trans[kk].localPosition.z);
						num_x = 0;
						num_y = 0;
					} else {
						card_x[kk] = 0;		//ｶｰﾄﾞのX位置
						card_y[kk] = 0;		//ｶｰﾄﾞのY位置
					}
				}
				
				// The d_card sprites slide with their row by card_mx[0] at the row's y (196, 98,
				// 0, −98), unless the card that wraps in that row has been removed.
				if(shuffle_type == 4 || shuffle_type == 5){
					Transform pass_transform = scene_object.transform.Find("PageScroll/area_0");
					if(shuffle_type == 4){
						if(card_data_state[5] != STATE_CARD_END){
							pass_transform.Find("d_card1").localPosition = new Vector3(pass_transform.Find("d_card1").localPosition.x+card_mx[0],196,0);	
						}

						if(card_data_state[11] != STATE_CARD_END){
							pass_transform.Find("d_card2").localPosition = new Vector3(pass_transform.Find("d_card2").localPosition.x+card_mx[0],98,0);
						}

						if(card_data_state[17] != STATE_CARD_END){
							pass_transform.Find("d_card3").localPosition = new Vector3(pass_transform.Find("d_card3").localPosition.x+card_mx[0],0,0);
						}

						if(card_data_state[23] != STATE_CARD_END){
							pass_transform.Find("d_card4").localPosition = new Vector3(pass_transform.Find("d_card4").localPosition.x+card_mx[0],-98,0);
						}
					} else if(shuffle_type == 5){
						if(card_data_state[0] != STATE_CARD_END){
							pass_transform.Find("d_card1").localPosition = new Vector3(pass_transform.Find("d_card1").localPosition.x+card_mx[0],196,0);	
						}

						if(card_data_state[6] != STATE_CARD_END){
							pass_transform.Find("d_card2").localPosition = new Vector3(pass_transform.Find("d_card2").localPosition.x+card_mx[0],98,0);
						}

						if(card_data_state[12] != STATE_CARD_END){
							pass_transform.Find("d_card3").localPosition = new Vector3(pass_transform.Find("d_card3").localPosition.x+card_mx[0],0,0);
						}

						if(card_data_state[18] != STATE_CARD_END){
							pass_transform.Find("d_card4").localPosition = new Vector3(pass_transform.Find("d_card4").localPosition.x+card_mx[0],-98,0);
						}
					}
				}
			}
		}
	}
	
	
	
	
	/*****************************************
		カードのデリート(エフェクト)
	*****************************************/
	//カードのデリート制御
	private void card_delete_effect()
	{
		int i = 0;

		// Every 2 ticks while active: fade both sparkles by 0.1, place them at the removed cards
		// and switch to the next of four layouts. After 8 frames (alpha down to 0.2) they are
		// parked, and if the board is empty the stage is cleared.
		if(del_effect_num != -1){
			if(path_time_effect > PATH_TIME_MAX){
				start_time_effect = Time.time;
				
				del_effect_wait --;
				if(del_effect_wait <= 0)
				{
					del_effect_wait = DEL_EFFECT_WAIT_MAX;
					effect_color -= 0.1f;
					if(effect_color <= 0)
					{
						effect_color = 0;
					}

					for(i = 0;i < DEL_EFFECT_MAX;i++){
						scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_01").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,effect_color));
						scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_02").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,effect_color));
						scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_01").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,effect_color));
						scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_02").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,effect_color));

						//0番目にいるエフェクトを動かす
						if(del_effect_change_flag == 0){
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)).localPosition = new Vector3(del_effect_xy[i,0],del_effect_xy[i,1],5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_01").localPosition = new Vector3(-25,-5,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_02").localPosition = new Vector3(5,-35,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_01").localPosition = new Vector3(10,5,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_02").localPosition = new Vector3(-35,-50,5);
						} else if(del_effect_change_flag == 1){
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)).localPosition = new Vector3(del_effect_xy[i,0],del_effect_xy[i,1],5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_01").localPosition = new Vector3(15,-40,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_02").localPosition = new Vector3(-15,0,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_01").localPosition = new Vector3(20,-10,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_02").localPosition = new Vector3(-25,-30,5);
						} else if(del_effect_change_flag == 2){
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)).localPosition = new Vector3(del_effect_xy[i,0],del_effect_xy[i,1],5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_01").localPosition = new Vector3(0,-20,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_02").localPosition = new Vector3(-10,10,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_01").localPosition = new Vector3(15,5,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_02").localPosition = new Vector3(-25,-10,5);
						} else if(del_effect_change_flag == 3){
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)).localPosition = new Vector3(del_effect_xy[i,0],del_effect_xy[i,1],5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_01").localPosition = new Vector3(-18,-15,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_big_02").localPosition = new Vector3(10,15,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_01").localPosition = new Vector3(5,-20,5);
							scene_object.transform.Find("PageScroll/area_0/effect_0"+(i+1)+"/effect_small_02").localPosition = new Vector3(-20,20,5);
						}
					}

					del_effect_change_flag ++;
					if(del_effect_change_flag >= 4)
					{
						del_effect_change_flag = 0;
					}


					del_effect_num ++;
					if(del_effect_num >= DEL_EFFECT_NUM_MAX)
					{
						del_effect_num = -1;
						effect_color = 1.0f;
						scene_object.transform.Find("PageScroll/area_0/effect_01").localPosition = new Vector3(400,0,2);	
						scene_object.transform.Find("PageScroll/area_0/effect_02").localPosition = new Vector3(400,0,2);	

						//クリアしてるとき、演出流して終わり
						if(clear_cnt <= 0){
							// The clear is raised only here, after the last pair's sparkle, so the
							// final removal shows before the clear banner.
							del_effect_change_flag = 0;
							game_sequence = GAME_SEQUENCE_STAGE_CLEAR;
							if(_Main.GetComponent<DP_main>().sound_play_flag == false)
							{
								_Sound.playSE(8);
							}

							// Records the clear and decides whether the unlock sequence runs.
							cg_get_check();
						}
					}

				}
			}
		}
	}
	//よつばのエフェクト制御
	private void draw_point_up_effect()
	{

		// Same four-layout sparkle cycle as card_delete_effect, for effect_03 at a fixed spot. It
		// advances every 3 ticks for 8 frames, then is parked and reset.
		if(p_up_effect_num != -1){
			if(path_time_p_up > PATH_TIME_MAX){
				start_time_p_up = Time.time;

				p_up_effect_wait --;
				if(p_up_effect_wait <= 0)
				{
					p_up_effect_wait  = P_UPEFFECT_WAIT_MAX;
					p_up_effect_color -= 0.1f;

					if(p_up_effect_color <= 0)
					{
						p_up_effect_color = 0;
					}

					scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_01").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,p_up_effect_color));
					scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_02").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,p_up_effect_color));
					scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_01").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,p_up_effect_color));
					scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_02").GetComponent<UIButton>().SetColor(new Color(1.0f,1.0f,1.0f,p_up_effect_color));

					if(p_up_effect_change_flag == 0){
						scene_object.transform.Find("PageScroll/area_0/effect_03").localPosition = new Vector3(-130,320,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_01").localPosition = new Vector3(-25,-5,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_02").localPosition = new Vector3(5,-35,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_01").localPosition = new Vector3(10,5,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_02").localPosition = new Vector3(-35,-50,5);
					} else if(p_up_effect_change_flag == 1){
						scene_object.transform.Find("PageScroll/area_0/effect_03").localPosition = new Vector3(-130,320,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_01").localPosition = new Vector3(15,-40,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_02").localPosition = new Vector3(-15,0,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_01").localPosition = new Vector3(20,-10,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_02").localPosition = new Vector3(-25,-30,5);
					} else if(p_up_effect_change_flag == 2){
						scene_object.transform.Find("PageScroll/area_0/effect_03").localPosition = new Vector3(-130,320,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_01").localPosition = new Vector3(0,-20,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_02").localPosition = new Vector3(-10,10,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_01").localPosition = new Vector3(15,5,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_02").localPosition = new Vector3(-25,-10,5);
					} else if(p_up_effect_change_flag == 3){
						scene_object.transform.Find("PageScroll/area_0/effect_03").localPosition = new Vector3(-130,320,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_01").localPosition = new Vector3(-18,-15,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_big_02").localPosition = new Vector3(10,15,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_01").localPosition = new Vector3(5,-20,5);
						scene_object.transform.Find("PageScroll/area_0/effect_03/effect_small_02").localPosition = new Vector3(-20,20,5);
					}

					p_up_effect_change_flag ++;
					if(p_up_effect_change_flag >= 4)
					{
						p_up_effect_change_flag = 0;
					}


					p_up_effect_num ++;
					if(p_up_effect_num >= DEL_EFFECT_NUM_MAX)
					{
						p_up_effect_num = -1;
						p_up_effect_color  = 1.0f;
						scene_object.transform.Find("PageScroll/area_0/effect_03").localPosition = new Vector3(-190,290,-5);
					}

				}
			}
		}
	}

	//クリアしたらＣＧを解放する
	private void cg_get_check(){
		// On a stage's first clear: sets get_cg_flag, stores _stageN_clear = 1 in PlayerPrefs, and
		// marks DP_main's stage_clear[N − 1] and clear_stage. A repeat clear changes nothing, so
		// only the plain prompt shows.
		switch(stage){
		case 1:
			if(_Main.GetComponent<DP_main>().stage_clear[0] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage1_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[0] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 1;
			}
			break;
		case 2:
			if(_Main.GetComponent<DP_main>().stage_clear[1] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage2_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[1] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 2;
			}
			break;
		case 3:
			if(_Main.GetComponent<DP_main>().stage_clear[2] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage3_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[2] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 3;
			}
			break;
		case 4:
			if(_Main.GetComponent<DP_main>().stage_clear[3] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage4_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[3] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 4;
			}
			break;
		case 5:
			if(_Main.GetComponent<DP_main>().stage_clear[4] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage5_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[4] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 5;
			}
			break;
		case 6:
			if(_Main.GetComponent<DP_main>().stage_clear[5] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage6_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[5] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 6;
			}
			break;
		case 7:
			if(_Main.GetComponent<DP_main>().stage_clear[6] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage7_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[6] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 7;
			}
			break;
		case 8:
			if(_Main.GetComponent<DP_main>().stage_clear[7] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage8_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[7] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 8;
			}
			break;
		case 9:
			if(_Main.GetComponent<DP_main>().stage_clear[8] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage9_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[8] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 9;
			}
			break;
		case 10:
			if(_Main.GetComponent<DP_main>().stage_clear[9] != 1)
			{
				get_cg_flag = true;
				PlayerPrefs.SetInt("_stage10_clear",1);
				_Main.GetComponent<DP_main>().stage_clear[9] = 1;
				_Main.GetComponent<DP_main>().clear_stage = 10;
			}
			break;
		default:
			break;
		}
	}

	//残り時間のバーを制御
	private void set_timebar(){
		if(path_time > max_time){
			path_time = max_time;
		}
		float data =  (max_time-path_time)/max_time;
	}
	
	//ステージにあった配置された数字
	private void card_data_init()
	{
		// Deals the stage. The stage routine fills set_card_data with a random order of its 24
		// sprite names, and the per-stage settings are loaded. The names then become numbers and
		// types, and a card transform is created and placed for each slot.
		int i;
		int j;
		// Looked up by the number in the sprite name minus 1. Indexes 0–51 give ranks 1–13 with
		// types cycling 0–3; 52–55 are four-leaf (14, type 4), 56–59 star (15, type 5), and 60–65
		// joker (16, type 6).
		int[] card_num = new int[]{1,1,1,1,2,2,2,2,3,3,3,3,4,4,4,4,5,5,5,5,6,6,6,6,7,7,7,7,8,8,8,8,9,9,9,9,10,10,10,10,11,11,11,11,12,12,12,12,13,13,13,13,14,14,14,14,15,15,15,15,16,16,16,16,16,16};
		int[] card_type = new int[]{0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3,4,4,4,4,5,5,5,5,6,6,6,6,6,6};
		// Per-stage settings at index stage − 1: opening reveal, automatic shuffle pattern and
		// interval, joker shuffle, and star reveal. A -1 joker or star entry belongs to a stage
		// whose deal has no card of that kind, and -1 normal shuffles pair with the -999 interval.
		int[] card_open_type2 = new int[]{9,9,10,10,19,19,20,12,13,13};
		int[] normal_shuffle_type2 = new int[]{-1,-1,-1,-1,-1,-1,-1,-1,4,2};
		int[] shuffle_cnt_max2 = new int[]{-999,-999,-999,-999,-999,-999,-999,-999,5,3};
		int[] joker_shuffle_type2 = new int[]{-1,-1,5,4,-1,0,-1,2,-1,4};
		int[] star_open_type2 = new int[]{0,0,-1,0,9,12,-1,-1,10,22};



		// Card transforms are created under PageScroll.
		card_parent = scene_object.transform.Find("PageScroll");

		//カードデータのセット
		switch(stage){
		case 1:
			stage_1_init();
			break;
		case 2:
			stage_2_init();
			break;
		case 3:
			stage_3_init();
			break;
		case 4:
			stage_4_init();
			break;
		case 5:
			stage_5_init();
			break;
		case 6:
			stage_6_init();
			break;
		case 7:
			stage_7_init();
			break;
		case 8:
			stage_8_init();
			break;
		case 9:
			stage_9_init();
			break;
		case 10:
			stage_10_init();
			break;
		}


		// Stage 1 reads index 0: reveal 9 (OPEN_TYPE_03_0), no shuffles, star reveal 0
		// (OPEN_TYPE_00_0).
		card_open_type = card_open_type2[stage-1];
		star_open_type = star_open_type2[stage-1];
		joker_shuffle_type = joker_shuffle_type2[stage-1];
		normal_shuffle_type = normal_shuffle_type2[stage-1];
		shuffle_cnt_max = shuffle_cnt_max2[stage-1];
		// The automatic-shuffle counter starts full.
		shuffle_cnt = shuffle_cnt_max;


		for(i = 0;i < STAGE_CARD_MAX;i++){
			// Characters 1–2 of the name are the table index plus 1. "C14" gives 14, index 13,
			// number 4 and type 1; "C53" gives index 52, number 14 and type 4.
			card_data_number[i] = card_num[Int32.Parse(set_card_data[i].Substring(1,2))-1];
			card_data_type[i] = card_type[Int32.Parse(set_card_data[i].Substring(1,2))-1];
			card_data_state[i] = STATE_CARD_CLOSE;
		}


		// Row i and column j fill slot i × 6 + j; see CARD_DRAW_OFFSET_* for the placement.
		for(i = 0;i < 4;i ++){
			for(j = 0;j < 6;j ++){


				// DP_util builds the card from its sprite name under card_parent.
				card_trans[i*6+j] = _Util.GetComponent<DP_util>().set_patern_obj2(card_parent,set_card_data[i*6+j],"card",i*6+j,0,0,1);
				card_trans[i*6+j].localPosition = new Vector3(CARD_DRAW_OFFSET_X_LEFT-(j*CARD_W),CARD_DRAW_OFFSET_Y_UP-(i*CARD_H),-2);
			}
		}
	}
	
	//ステージ１のカードをランダムに並べる
	private void stage_1_init()
	{
		int i = 0;

		// Deals the stage's 24 names in random order by rejection: draw a random index 0–23
		// (Random.Range's int upper bound is exclusive) and accept it if unused. This averages
		// about 24 × (1 + 1/2 + … + 1/24) ≈ 91 draws.
		int[] card_listdata = new int[STAGE_CARD_MAX];
		int card_datacnt;
		
		// Stage 1 deck: four four-leaf cards (C53–C56), four stars (C57–C60), and all four types
		// of ranks 1, 11, 12 and 13.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C55","C56","C57","C58",
			"C59","C60","C01","C41","C45","C49",
			"C02","C42","C46","C50","C03","C43",
			"C47","C51","C04","C44","C48","C52"};//配列を入れる場合はスプライト名で入れましょう

		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);

			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				// Stops after the 24th accepted name, so every name appears exactly once.
				if (i == STAGE_CARD_MAX){
					break;
				}
			}

		} while (true);


	}


	//ステージ２のカードをランダムに並べる
	private void stage_2_init()
	{
		int i = 0;

		int[] card_listdata = new int[STAGE_CARD_MAX];
		int card_datacnt;
		
		// Stage 2 deck: two four-leaf cards, two stars, and ranks 1–5 in all four types.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C57","C58","C01","C05","C09","C13","C17","C02","C06","C10",
			"C14","C18","C03","C07","C11","C15","C19","C04","C08","C12","C16","C20"};//配列を入れる場合はスプライト名で入れましょう

		// Same rejection deal as stage_1_init.
		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);

			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				if (i == STAGE_CARD_MAX){
					break;
				}
			}

		} while (true);
	}

	//ステージ３のカードをランダムに並べる
	private void stage_3_init()
	{
		// Stage 3 deck: two four-leaf cards, two jokers and 20 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C61","C62","C01","C41","C45","C49","C02","C06","C10","C42",
			"C46","C50","C03","C07","C11","C43","C47","C51","C04","C44","C48","C52"};
		int[] card_listdata = new int[STAGE_CARD_MAX];

		int i = 0;
		int card_datacnt;

		// Same rejection deal as stage_1_init.
		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);
			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;

				if (i == STAGE_CARD_MAX){
					break;
				}
			}
		} while (true);
	}

	//ステージ４のカードをランダムに並べる
	private void stage_4_init()
	{
		// Stage 4 deck: two each of four-leaf, star and joker, plus 18 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C57","C58","C61","C62","C09","C13","C17","C21","C25","C29",
			"C10","C18","C26","C11","C19","C27","C12","C16","C20","C24","C28","C32"};
		int[] card_listdata = new int[STAGE_CARD_MAX];

		int i = 0;
		int card_datacnt;

		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);
			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				
				if (i == STAGE_CARD_MAX){
					break;
				}
			}
		} while (true);
	}

	//ステージ５のカードをランダムに並べる
	private void stage_5_init()
	{
		// Stage 5 deck: four four-leaf cards, two stars and 18 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C55","C56","C57","C58","C01","C02","C06","C10","C14",
			"C18","C42","C46","C50","C03","C07","C11","C15","C19","C43","C47",
			"C51","C04"};
		int[] card_listdata = new int[STAGE_CARD_MAX];

		int i = 0;
		int card_datacnt;

		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);
			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				
				if (i == STAGE_CARD_MAX){
					break;
				}
			}
		} while (true);
	}

	//ステージ６のカードをランダムに並べる
	private void stage_6_init()
	{
		int i = 0;

		int[] card_listdata = new int[STAGE_CARD_MAX];
		int card_datacnt;
		
		// Stage 6 deck: two stars, four jokers and 18 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C57","C58","C61","C62","C63","C64","C01","C05","C09","C29","C33","C37",
			"C41","C45","C49","C04","C08","C12","C32","C36","C40","C44","C48","C52"};//配列を入れる場合はスプライト名で入れましょう

		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);

			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				if (i == STAGE_CARD_MAX){
					break;
				}
			}

		} while (true);
	}

	//ステージ７のカードをランダムに並べる
	private void stage_7_init()
	{
		int i = 0;

		int[] card_listdata = new int[STAGE_CARD_MAX];
		int card_datacnt;
		
		// Stage 7 deck: four four-leaf cards and 20 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C55","C56","C02","C18","C22","C26","C30","C34","C38","C42",
			"C46","C50","C03","C19","C23","C27","C31","C35","C39","C43","C47","C51"};//配列を入れる場合はスプライト名で入れましょう

		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);

			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				if (i == STAGE_CARD_MAX){
					break;
				}
			}

		} while (true);
	}

	//ステージ８のカードをランダムに並べる
	private void stage_8_init()
	{
		int i = 0;

		int[] card_listdata = new int[STAGE_CARD_MAX];
		int card_datacnt;
		
		// Stage 8 deck: four jokers and 20 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C61","C62","C63","C64","C03","C07","C11","C15","C19","C23","C27","C31",
			"C35","C39","C04","C08","C12","C16","C20","C24","C28","C32","C36","C40"};//配列を入れる場合はスプライト名で入れましょう

		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);

			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				if (i == STAGE_CARD_MAX){
					break;
				}
			}

		} while (true);
	}

	//ステージ９のカードをランダムに並べる
	private void stage_9_init()
	{
		// Stage 9 deck: two four-leaf cards, two stars and 20 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C57","C58","C01","C05","C09","C17","C21","C29","C33","C41",
			"C45","C49","C04","C08","C12","C20","C24","C32","C36","C44","C48","C52"};
		int[] card_listdata = new int[STAGE_CARD_MAX];

		int i = 0;
		int card_datacnt;
		
		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);
			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				if (i == STAGE_CARD_MAX){
					break;
				}
			}
		} while (true);
	}

	//ステージ１０のカードをランダムに並べる
	private void stage_10_init()
	{
		// Stage 10 deck: two each of four-leaf, star and joker, plus 18 numbered cards.
		string[] card_type = new string[STAGE_CARD_MAX]{
			"C53","C54","C57","C58","C61","C62","C01","C05","C09","C13","C17","C25",
			"C41","C45","C49","C02","C06","C10","C14","C18","C26","C42","C46","C50"};
		int[] card_listdata = new int[STAGE_CARD_MAX];

		int i = 0;
		int card_datacnt;
		
		do {
			card_datacnt = UnityEngine.Random.Range(0,STAGE_CARD_MAX);
			if(card_listdata[card_datacnt] == 0){
				set_card_data[i] = card_type[card_datacnt];
				card_listdata[card_datacnt] = 1;
				i++;
				if (i == STAGE_CARD_MAX){
					break;
				}
			}
		} while (true);
		
	}


	
	/*==========================================================================================
	  描画処理	
	============================================================================================*/
	//ここがゲームメインの描画処理
	public void _draw()
	{
	}

	//ステージ終了時用
	public void _destroy(){

		// Removes the scene object created in _initialize.
		Destroy(scene_object);
	}
}
