/*
 * Runs the title scene as a per-frame state machine. _initialize must be called first: it finds
 * the DP_util, DP_main and HF_soundutil objects, builds scene_object and picks the entry state
 * from DP_main.end_task_mode. _update then dispatches on title_sequence to the intro logo and time
 * bar, the title menu, help, stage select or the gallery. Each controller brings its screen into
 * view by moving areas under PageScroll and sends the others out to x ±1024. A hit test stores a
 * button code in button_no, and the controller acts on that code at the top of its next call. Mute
 * state, stage progress, the chosen stage and the hand-off to the next task are shared through
 * fields of DP_main.
 */
using UnityEngine;

using System.Xml.Serialization;

using GraphicsUTIL;

/// <summary>
/// Holds all title-scene state. It depends on scene objects named DP_util, DP_main and
/// HF_soundutil, which _initialize looks up by name.
/// </summary>
public class DPS_Title : MonoBehaviour
{
   //--------------------
  // 定数
  //--------------------
  const int TITLE_SEQUENCE_INITIALIZE = 0;
    /// <summary>
    /// Values of title_sequence. LOGO moves to WAIT_END after LOGO_TIME, and set_timebar turns
    /// WAIT_END into ADVERTISE when the bar finishes. ADVERTISE hands over to TITLE on the next
    /// frame. INITIALIZE (0) has no case in _update, so in that state only the time bar runs.
    /// </summary>
    const int TITLE_SEQUENCE_LOGO = 1;
    const int TITLE_SEQUENCE_ADVERTISE = 2;
    const int TITLE_SEQUENCE_TITLE = 3;
    const int TITLE_SEQUENCE_HELP = 4;
    const int TITLE_SEQUENCE_ST_SELECT = 5;
    const int TITLE_SEQUENCE_WAIT_END = 6;
    const int TITLE_SEQUENCE_GALLERY = 7;
    /// <summary>
    /// Seconds of path_time, counted from start_time in _initialize, that LOGO lasts before it
    /// moves to WAIT_END.
    /// </summary>
    const float LOGO_TIME = 3f;
    /// <summary>
    /// Length of button_move_cnt and of the row table in button_position_init.
    /// </summary>
    const int TITLE_BUTTON_MAX = 3;
    //--------------------
  const float ANI_TIME = 0.06f;
  const byte LOGO_MOVE_NUM = 2;

  /// <summary>
  /// Frames that stage select ignores stage, back and sound touches after Start is pressed. It is
  /// loaded into next_key_wait and counted down once per stage select frame.
  /// </summary>
  const int BUTTON_MOVE_NUM = 15;

  /// <summary>
  /// Number of stage rows. The stage select and gallery loops index DP_main.stage_clear from 0 to 9
  /// with it, so that array must hold at least this many entries.
  /// </summary>
  const int STAGE_SELECT_BUTTON_NUM = 10;
  /// <summary>
  /// Highest gallery picture number. Picture numbers at or above it use the cg10 object instead of
  /// a name built as "cg0" plus the number.
  /// </summary>
  const byte CG_MAX = 10;

  /// <summary>
  /// Per-step tuning for the squash in title_logo_animation. scale_count grows by 0.3 and scale_y
  /// shrinks by 0.03 per step until scale_y falls to SCALE_Y_MAX. scale_count then restarts from
  /// SCALE_COUNT_MAX for the rebound.
  /// </summary>
  const float SCALE_COUNT_NUM = 0.3f;
  const float SCALE_Y_NUM = 0.03f;
  const float SCALE_Y_MAX = 0.8f;
  const float SCALE_COUNT_MAX = 2f;

  //--------------------
  // フィールド
  //--------------------
  protected int[] button_move_cnt = new int[TITLE_BUTTON_MAX];

  /// <summary>
  /// Current state, one of the TITLE_SEQUENCE values; a controller that changes it takes effect on
  /// the next _update. button_no carries a pressed button's code between frames: 1–3 title buttons,
  /// 4 banner, 9 help and gallery back, 10 gallery sound, 11 stage select back, 12 title and stage
  /// select sound, and 1–10 stage picks while in stage select.
  /// </summary>
  int title_sequence = 0;

  /// <summary>
  /// Found by name in _initialize. Every use fetches its component again with GetComponent instead
  /// of keeping a reference.
  /// </summary>
  GameObject _Util = null;
  GameObject _Main = null;
  
  public GameObject scene_prefab = null;
  public GameObject scene_prefab2 = null;

  GameObject scene_object;

  public GameObject link_banner_prefab = null;
  GameObject banner_object;

  //メニューボタンのバージョン
  int button_no = 0;

  /// <summary>
  /// This frame's touch, copied from DP_util at the start of _update; -1 means no touch. Hit boxes
  /// compare these values directly, while sprites are placed at local y = 360 minus the same
  /// touch-space y.
  /// </summary>
  int tmp_touchX;
  int tmp_touchY;

  /// <summary>
  /// Set once in _initialize. path_time is the seconds since then, used for LOGO_TIME and as the
  /// phase of text_flash.
  /// </summary>
  float start_time;
  float path_time;
  /// <summary>
  /// logo_ani_time marks the last logo animation step and logo_ani_num holds the seconds since it.
  /// _update refreshes logo_ani_num only in the TITLE and STAGE SELECT states. The animation
  /// methods step only when it exceeds ANI_TIME (0.06 s).
  /// </summary>
  float logo_ani_time;
  float logo_ani_num;

  /// <summary>
  /// Bounce phase shared by both logo animation methods: false while rising, true while falling.
  /// ani_num is the distance moved in the current phase.
  /// </summary>
  bool ani_flag = false;
  int ani_num = 0;

  /// <summary>
  /// True while a gallery picture is open. look_gallery holds that picture's number from 1 to 10,
  /// or 0 once it is closed.
  /// </summary>
  bool gallery_draw = false;
  int look_gallery = 0;

  //カードアニメーション
  bool[] card_anima_flag = new bool[3];
  /// <summary>
  /// [card, 0] is x and [card, 1] is y of the three title cards. card_anima_change is the index of
  /// the card now moving. card_anima_change_cnt counts the 5-frame pause before the next card
  /// starts.
  /// </summary>
  int[,] card_anima_xy = new int[3, 2];
  int card_anima_change = 0;
  int card_anima_change_cnt = 0;

  //タイトルBGアニメーション
  float[,] title_bg_xy = new float[2, 2];
  /// <summary>
  /// bg_start_time is reset on every title_controll call, so bg_path_time measures time since the
  /// last title frame.
  /// </summary>
  float bg_path_time;
  float bg_start_time;

  HF_soundutil _Sound;
  /// <summary>
  /// Follows DP_main.sound_play_flag, where true means muted; every play call in this class is
  /// skipped while that flag is true. It is flipped one frame after a sound tap, by the code 12 or
  /// 10 handler. It also picks how the four sound sprites are stacked in z.
  /// </summary>
  bool sound_change_flag = false;

  int sound_button_wait = 0;

  /// <summary>
  /// Frames the title buttons ignore touches: 60 after end_mode 0, 10 after end_mode 1, otherwise
  /// 0. It is counted down only while title_controll runs, so after end_mode 1 the wait starts when
  /// the title menu is first reached.
  /// </summary>
  int return_key_wait = 0;
  /// <summary>
  /// Frames the gallery ignores grid and back touches. It is set to 10 on entering the gallery and
  /// after each new back press.
  /// </summary>
  int gallery_key_wait = 0;

  /// <summary>
  /// Timer for the stage select fade. A fade step runs only when more than 0.05 s have passed since
  /// start_time_change, and each step resets it.
  /// </summary>
  float path_time_change;
  float start_time_change;
  int next_key_wait = 0;

  /// <summary>
  /// Sound button debounce. After a toggle it is 8 and is counted down once per frame by whichever
  /// controller is running; the button reacts again only at 0.
  /// </summary>
  int sound_wait;

  /// <summary>
  /// Progress of the intro time bar. It is raised by 0.12 on each set_timebar call and never
  /// lowered.
  /// </summary>
  float count;

  /// <summary>
  /// Squash state for title_logo_animation: y scale, whether the squash has begun, and whether it
  /// is now rebounding.
  /// </summary>
  float scale_y = 1f;
  bool scale_flag = false;
  bool scale_change_flag = false;
  float scale_count;

  /// <summary>
  /// Squash steps taken. The x scale is 1 + 0.005 per step, so the seven steps from scale_y 1 down
  /// to 0.8 widen the object to 1.035. The rebound then counts the steps back down.
  /// </summary>
  int scale_x_count;

  //--------------------
  // メソッド
  //--------------------

  /// <summary>
  /// 初期化
  /// </summary>
  public void _initialize()
  {
    // Must run before the first _update. It looks up the shared objects and builds scene_object
    // from the Title prefab through DP_util. It then sets the entry state, key waits, graphics
    // data, card start positions, background offsets and sound state.
    _Util = GameObject.Find("DP_util");
    _Main = GameObject.Find("DP_main");

    scene_object = _Util.GetComponent<DP_util>().init_sceneprefab("Title", "Title");

    _Sound = GameObject.Find("HF_soundutil").GetComponent("HF_soundutil") as HF_soundutil;
    _Sound._initialize();

    //機種ごとの画面調整
    set_screen();
            
    // end_task_mode picks the entry state: 2 gives the LOGO intro, 0 the title menu, 1 stage
    // select. Any other value leaves title_sequence unchanged; on a fresh component that is 0,
    // which _update only uses to drive the time bar.
    int end_mode = _Main.GetComponent<DP_main>().end_task_mode;

    if (end_mode == 2)
    {
      title_sequence = TITLE_SEQUENCE_LOGO;
    }
    if (end_mode == 0)
    {
      title_sequence = TITLE_SEQUENCE_TITLE;
    }
    if (end_mode == 1)
    {
      title_sequence = TITLE_SEQUENCE_ST_SELECT;
    }
    button_no = 0;

    start_time = Time.time;

		// The title buttons wait 60 frames after end_mode 0 and 10 frames after end_mode 1, once
		// the title menu is reached. Other modes start with no wait.
		if(end_mode == 0)
		{
			return_key_wait = 60;
		}
    else if (end_mode == 1)
    {
		Debug.Log("AAAAAAAA");

            return_key_wait = 10;
    }
		else
		{
			return_key_wait = 0;
		}

    gallery_key_wait = 0;

    sound_change_flag = false;

    sound_button_wait = 0;

    // Switches graphics to the SD_Top set. When the server banner has loaded, texture slot 0 is
    // pointed at the first banner image.
    GraphicsManager.SetGData<SD_Top>();
    GraphicsManager.Initialize<SD_Top>();

    if (GraphicsManager.banner_load_flag)
    {
      GraphicsManager.SetTexName<SD_Top>(0, "WebCommonPanel/" + GameData.ServerData.banner_img[0]);
    }

    // ロゴアニメーションの初期化
    if (title_sequence == TITLE_SEQUENCE_LOGO)
    {
	      // For the intro the three cards start at y 480, above where title_controll lands them,
	      // at x -320, -135 and 65 with z 3, 4 and 5. All flags false means no card has landed
	      // yet, which also keeps the title buttons from responding.
	      card_anima_xy[0, 0] = -320;
	      card_anima_xy[0, 1] = 480;
	      
	      card_anima_xy[1, 0] = -135;
	      card_anima_xy[1, 1] = 480;
	      
	      card_anima_xy[2, 0] = 65;
	      card_anima_xy[2, 1] = 480;

	      card_anima_flag[0] = false;
	      card_anima_flag[1] = false;
	      card_anima_flag[2] = false;

	      scene_object.transform.Find("PageScroll/area_1/card01").localPosition = new Vector3(card_anima_xy[0,0], card_anima_xy[0,1],3);
	      scene_object.transform.Find("PageScroll/area_1/card02").localPosition = new Vector3(card_anima_xy[1,0], card_anima_xy[1,1],4);
	      scene_object.transform.Find("PageScroll/area_1/card03").localPosition = new Vector3(card_anima_xy[2,0], card_anima_xy[2,1],5);

	      card_anima_change = 0;
	      card_anima_change_cnt = 0;

	      // A white object in DP_main's second scene is moved to x 1024, the position the
	      // controllers use for areas they are not showing.
	      _Main.GetComponent<DP_main>().scene_object_2.transform.Find("PageScroll/white").localPosition = new Vector3(1024,360,15);
    }

    //タイトルBG初期化
    title_bg_xy[0, 0] = -240.0f;
    // The two background layers start 950 apart in x (-240 and -1190). title_controll scrolls both
    // to the right and wraps each one on its own.
    title_bg_xy[0, 1] = 0f;
    
    title_bg_xy[1, 0] = -1190f;
    title_bg_xy[1, 1] = 0f;

    bg_start_time = Time.time;
    start_time_change = Time.time;

    //タイトルBGM再生
    _Sound.stopBGM();
    // Any running BGM is stopped. Only the stage select entry (end_mode 1) starts BGM 1 here, and
    // only when not muted. The title menu stays silent until Start or Gallery starts a track.
    if (end_mode == 1 && _Main.GetComponent<DP_main>().sound_play_flag != true)
   		{
		    	_Sound.playBGM(1);
		    }

		    // sound_change_flag starts equal to the shared mute flag, so the sound sprites match
		    // the current state from the first frame.
		    if (_Main.GetComponent<DP_main>().sound_play_flag != true)
		    {
      sound_change_flag = false;
		    }
		    else
		    {
      sound_change_flag = true;
    }

    // The touch is cleared both here and in DP_util, so a touch left from the previous scene
    // cannot press a button on the first frame.
    tmp_touchX = -1;
    tmp_touchY = -1;

    next_key_wait = 0;

    sound_wait = 0;

    _Util.GetComponent<DP_util>().touch_x = -1f;
    _Util.GetComponent<DP_util>().touch_y = -1f;
  }

  private void set_screen()
  {
    // Moves every area out to x ±1024, so nothing shows until a controller brings its own area to
    // x 0 or another visible spot.
    scene_object.transform.Find("PageScroll/area_0").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_1").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_2").localPosition = new Vector3(-1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_3").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_10").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_11").localPosition = new Vector3(1024, 0, 0);
  }

  /// <summary>
  /// 更新
  /// </summary>
  public void _update()
  {
    // Call once per frame after _initialize. The touch is copied first. TITLE, STAGE SELECT and
    // GALLERY then write -1 back to DP_util, so a touch there counts for one frame unless DP_util
    // reports it again. LOGO and HELP leave it in place.
    tmp_touchX = (int)_Util.GetComponent<DP_util>().touch_x;
    tmp_touchY = (int)_Util.GetComponent<DP_util>().touch_y;
    _Util.GetComponent<DP_util>().linkbanner_controll();

    // Three clocks: path_time since _initialize, bg_path_time since the last title frame, and
    // path_time_change since the last stage select fade step.
    path_time = Time.time - start_time;
    bg_path_time = Time.time - bg_start_time;
    path_time_change = Time.time - start_time_change;

    // The time bar runs only in INITIALIZE, LOGO and WAIT_END. set_timebar is also what moves
    // WAIT_END on.
    if (title_sequence < TITLE_SEQUENCE_ADVERTISE ||
        title_sequence == TITLE_SEQUENCE_WAIT_END)
    {
      set_timebar(true);
    }

    switch (title_sequence)
    {
      case TITLE_SEQUENCE_LOGO:

        logo_controll();

        break;
      case TITLE_SEQUENCE_ADVERTISE:

        // ADVERTISE lasts a single frame before the title menu takes over.
        title_sequence = TITLE_SEQUENCE_TITLE;//Return

        break;

      case TITLE_SEQUENCE_TITLE:

        // Seconds since the last logo animation step, read by logo_animation and
        // title_logo_animation.
        logo_ani_num = Time.time - logo_ani_time;

        _Util.GetComponent<DP_util>().touch_x = -1;
        _Util.GetComponent<DP_util>().touch_y = -1;

        title_controll();
        break;

      case TITLE_SEQUENCE_HELP:

        help_controll();

        break;

      case TITLE_SEQUENCE_ST_SELECT:
        logo_ani_num = Time.time - logo_ani_time;

        _Util.GetComponent<DP_util>().touch_x = -1;
        _Util.GetComponent<DP_util>().touch_y = -1;

        stage_select_controll();

        break;

      case TITLE_SEQUENCE_GALLERY:

        _Util.GetComponent<DP_util>().touch_x = -1;
        _Util.GetComponent<DP_util>().touch_y = -1;

        gallery_controll();

        break;
    }
  }

  /// <summary>
  /// 会社ロゴ表示制御
  /// </summary>
  public void logo_controll()
  {
    // After LOGO_TIME (3 s) the intro waits in WAIT_END. set_timebar ends that wait once count
    // passes 20.12.
    if (path_time > LOGO_TIME)
    {
      title_sequence = TITLE_SEQUENCE_WAIT_END;

      button_no = 0;
    }
  }

  /// <summary>
  /// Shows area_0 and area_11. It moves the other areas and the three time bar pieces out to x
  /// ±1024.
  /// </summary>
  public void advertise_controll()
  {
    scene_object.transform.Find("PageScroll/area_0").localPosition = new Vector3(0, 0, 0);
    scene_object.transform.Find("PageScroll/area_1").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_2").localPosition = new Vector3(-1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_3").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_10").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_11").localPosition = new Vector3(0, 0, 0);
    scene_object.transform.Find("PageScroll/area_1").localPosition = new Vector3(1024, 0, 0);

    scene_object.transform.Find("PageScroll/area_20/time00").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_20/time_bar").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_20/Text01").localPosition = new Vector3(1024, 0, 0);
  }


  /// <summary>
  /// タイトル表示制御
  /// </summary>
  public void title_controll()
  {
    // Runs each frame in the title menu. A press takes two frames: the hit tests at the bottom set
    // button_no, and the dispatch block here acts on it on the next call and returns. Returning
    // keeps the hit tests from clearing a code that has just been handled.
    scene_object.transform.Find("PageScroll/area_0").localPosition = new Vector3(0, 0, 0);
    scene_object.transform.Find("PageScroll/area_0/bg02").localPosition = new Vector3(0,0,1);

    Transform sc_tf = scene_object.transform.Find("PageScroll/area_0");
    bg_start_time = Time.time;
    // Both layers drift right 0.5 per frame and jump back to -1190 on reaching 720. Layer 0 starts
    // at -240, so it first wraps after (720 + 240) / 0.5 = 1920 frames. After that it wraps every
    // (720 + 1190) / 0.5 = 3820 frames.
    title_bg_xy[0, 0] += 0.5f;
    title_bg_xy[1, 0] += 0.5f;

    if (title_bg_xy[0, 0] >= 720)
    {
      title_bg_xy[0, 0] = -1190;
    }
    
    if (title_bg_xy[1, 0] >= 720)
    {
      title_bg_xy[1, 0] = -1190;
    }    
    
    sc_tf.Find("bg00").localPosition = new Vector3(title_bg_xy[0, 0], title_bg_xy[0, 1], -2);
    sc_tf.Find("bg01").localPosition = new Vector3(title_bg_xy[1, 0], title_bg_xy[1, 1], -1);

    scene_object.transform.Find("PageScroll/area_1").localPosition = new Vector3(0, 0, 0);
    scene_object.transform.Find("PageScroll/area_2").localPosition = new Vector3(-1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_3").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_10").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_11").localPosition = new Vector3(1024, 0, 0);

    scene_object.transform.Find("PageScroll/area_11/win_01").localPosition = new Vector3(-1215, 70, 3);

    // Both server message lines are copied into the window when the banner has loaded and the
    // first line is not null.
    if (GraphicsManager.banner_load_flag)
    {
      if (GameData.ServerData.message_data[0] != null)
      {
        scene_object.transform.Find("PageScroll/area_11/win_01/Text00").GetComponent<TextMesh>().text = GameData.ServerData.message_data[0];
        scene_object.transform.Find("PageScroll/area_11/win_01/Text01").GetComponent<TextMesh>().text = GameData.ServerData.message_data[1];
      }
    }

    scene_object.transform.Find("PageScroll/area_21").localPosition = new Vector3(2048, 0, 0);

    scene_object.transform.Find("PageScroll/area_20/time00").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_20/time_bar").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_20/Text01").localPosition = new Vector3(1024, 0, 0);

    // return_key_wait counts down to 0 and stays there. While it is above 0, the title buttons
    // below show their normal sprite and cannot set a code.
    if (return_key_wait >= 0)
    {
      return_key_wait--;

      if (return_key_wait <= 0)
      {
        return_key_wait = 0;
      }
    }

    //STARTボタン
    if (button_no == 1)
    {
      // Start: BGM 1 plays unless muted. next_key_wait makes stage select ignore touches for
      // BUTTON_MOVE_NUM frames.
      if (_Main.GetComponent<DP_main>().sound_play_flag != true)
      {
        _Sound.playBGM(1);
      }
        
      next_key_wait = BUTTON_MOVE_NUM;
      title_sequence = TITLE_SEQUENCE_ST_SELECT;
      button_no = 0;
      return;
    }
        
    //GALLERYボタン
    if (button_no == 2)
    {

      // Gallery: BGM 2 plays unless muted, and grid touches are held off for 10 frames.
      if (_Main.GetComponent<DP_main>().sound_play_flag != true)
      {
        _Sound.playBGM(2);
      }

      title_sequence = TITLE_SEQUENCE_GALLERY;

      gallery_key_wait = 10;
      button_no = 0;
      return;
    }
        
    //HELPボタン
    if (button_no == 3)
    {
      title_sequence = TITLE_SEQUENCE_HELP;
      button_no = 0;
      return;
    }

    //リンクバナー
    if (button_no == 4)
    {
      			//新作ゲーム紹介ページへ遷移
			      Application.OpenURL("http://game-studio.example/sp/");
      
      // The code is cleared after the page is opened, so each press opens it once.
      button_no = 0;
      return;
    }

    //サウンドON、OFF
    if (button_no == 12)
    {
      // Code 12 flips sound_change_flag one frame after the hit test changed the shared mute flag.
      // From then on the sprite stacking below follows the new state.
      if (sound_change_flag != true)
      {
        sound_change_flag = true;
      }
      else
      {
        sound_change_flag = false;
      }
      
      button_no = 0;
    }
    
    // Title button rows are 57 tall, with tops at these touch y values. Row 0 is Start, row 1
    // Gallery and row 2 Help (codes 1–3).
    Transform sc_tf1 = scene_object.transform.Find("PageScroll/area_1");
    int[] button_y = new int[] { 370, 465, 560 };

    // ロゴアニメーションの更新
    if (!card_anima_flag[2])
    {
      // Cards land one after another. When a card lands, card_anima_change_cnt counts a 5-frame
      // pause, and when it reaches 0 card_anima_change moves to the next card. The buttons respond
      // only in the else branch, after the third card has landed.
      if (card_anima_change_cnt > 0)
      {
        card_anima_change_cnt--;

        if (card_anima_change_cnt == 0)
        {
          card_anima_change++;
        }

      }

      if (card_anima_change == 0 && !card_anima_flag[0])
      {
        // The first card moves x +20 and y -20 per frame. From (-320, 480), x reaches -80 on frame
        // 12, when y is 240, so both are clamped and the card rests at (-80, 255).
        card_anima_xy[0, 0] += 20;
        card_anima_xy[0, 1] -= 20;

        if (card_anima_xy[0, 0] >= -80)
        {
          card_anima_xy[0, 0] = -80;
          if (card_anima_xy[0, 1] <= 255)
          {
            card_anima_xy[0, 1] = 255;
            card_anima_flag[0] = true;
            card_anima_change_cnt = 5;
          }
        }

        scene_object.transform.Find("PageScroll/area_1/card01").localPosition = new Vector3(card_anima_xy[0, 0], card_anima_xy[0, 1], 3);
      }
      else if (card_anima_change == 1 && !card_anima_flag[1])
      {
        // From y 480 the second card reaches 260 on frame 11 and is clamped to 265.
        card_anima_xy[1, 1] -= 20;

        if (card_anima_xy[1, 1] <= 265)
        {
          card_anima_xy[1, 1] = 265;
          card_anima_flag[1] = true;
          card_anima_change_cnt = 5;
        }

        scene_object.transform.Find("PageScroll/area_1/card02").localPosition = new Vector3(card_anima_xy[1, 0], card_anima_xy[1, 1], 4);
      }
      else if (card_anima_change == 2 && !card_anima_flag[2])
      {
        // Both axes must pass before the third card lands. From (65, 480), x is clamped to -165 on
        // frame 12 while y is still 240, above 235. The landing comes on frame 13, with y set to
        // 235.
        card_anima_xy[2, 0] -= 20;
        card_anima_xy[2, 1] -= 20;

        if (card_anima_xy[2, 0] <= -165)
        {
          card_anima_xy[2, 0] = -165;
          if (card_anima_xy[2, 1] <= 235)
          {
            card_anima_xy[2, 1] = 235;
            card_anima_flag[2] = true;
            card_anima_change_cnt = 5;
          }
        }
        
        scene_object.transform.Find("PageScroll/area_1/card03").localPosition = new Vector3(card_anima_xy[2, 0], card_anima_xy[2, 1], 5);
      }
    }
    else
    {

      // Hit box x 100–394. Only the first row holding the touch is handled before the loop breaks.
      // Rows before it are reset to their normal sprite; rows after it keep last frame's sprites.
      for (int i = 0; i < 3; i++)
      {
        if (tmp_touchX > 100 && tmp_touchX < 394 && tmp_touchY > button_y[i] && tmp_touchY < button_y[i] + 57)
        {
          // During the wait the row shows its normal sprite and the code is cleared. Otherwise
          // button0 moves out, button1 is shown, and a new press plays SE 0 unless muted.
          if (return_key_wait == 0)
          {
            sc_tf1.Find("button0" + i).localPosition = new Vector3(1024, 360 - button_y[i], 1);
            sc_tf1.Find("button1" + i).localPosition = new Vector3(150, 360 - button_y[i] - 2, 2);

            if (button_no != i + 1)
            {
              if (_Main.GetComponent<DP_main>().sound_play_flag != true)
              {

                _Sound.playSE(0);
              }
              button_no = i + 1;
            }
          }
          else
          {
            sc_tf1.Find("button0" + i).localPosition = new Vector3(150, 360 - button_y[i], 2);
            sc_tf1.Find("button1" + i).localPosition = new Vector3(1024, 360 - button_y[i] - 2, 1);

            button_no = 0;
          }
          break;
        }
        else
        {
          sc_tf1.Find("button0" + i).localPosition = new Vector3(150, 360 - button_y[i], 2);
          sc_tf1.Find("button1" + i).localPosition = new Vector3(1024, 360 - button_y[i] - 2, 1);

          // Moving off a row clears that row's code. A code set on the previous frame is still
          // acted on, because dispatch at the top runs before this loop.
          if (button_no == i + 1)
          {
            button_no = 0;
          }
        }
      }

      // Sound debounce countdown, stopping at 0.
      if (sound_wait >= 0)
      {
        sound_wait--;

        if (sound_wait <= 0)
        {
          sound_wait = 0;
        }
      }
      
      // Sound button hit box x 10–57, y 660–707. Outside the 8-frame debounce, a tap flips
      // DP_main.sound_play_flag. Muting also stops the BGM; unmuting from the title menu does not
      // start any BGM. The z values restack the four sound sprites for the state being left.
      if (tmp_touchX > 10 &&
          tmp_touchX < 57 &&
          tmp_touchY > 660 &&
          tmp_touchY < 707)
      {
        if (sound_wait == 0)
        {
          if (sound_change_flag != true)
          {
            scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(230, -290, 4);
            scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(230, -290, -2);
            scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(230, -290, -1);
            scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(230, -290, -1);
            
            if (button_no != 12)
            {
              button_no = 12;
              sound_wait = 8;

              _Main.GetComponent<DP_main>().sound_play_flag = true;

              _Sound.stopBGM();
            }
          }
          else
          {
            scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(230, -290, 4);
            scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(230, -290, -2);
            scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(230, -290, -1);
            scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(230, -290, -1);
            
            if (button_no != 12)
            {
              button_no = 12;
              sound_wait = 8;

              _Main.GetComponent<DP_main>().sound_play_flag = false;

            }
          }
        }
      }
      else
      {
        // Without a touch on the button, the four sprites are stacked for the current
        // sound_change_flag and a leftover code 12 is dropped.
        if (sound_change_flag != true)
        {
          scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(230, -290, 4);
          scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(230, -290, -2);
          scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(230, -290, -1);
          scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(230, -290, -1);
        }
        else
        {
          scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(230, -290, 4);
          scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(230, -290, -2);
          scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(230, -290, -1);
          scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(230, -290, -1);
        }

        if (button_no == 12)
        {
          button_no = 0;
        }
      }

      // The banner strip, x 53–449 and y 300–325, sets code 4 with no debounce or sound. The next
      // frame opens the page.
      if (tmp_touchX > 53 &&
          tmp_touchX < 449 &&
          tmp_touchY > 300 &&
          tmp_touchY < 325)
      {
        if (button_no != 4)
        {
          button_no = 4;
        }
      }
    }
  }



  /// <summary>
  /// ヘルプ表示制御
  /// </summary>
  public void help_controll()
  {
    // Shows the help area (area_3 at 240, 360) and moves the rest out. Back uses code 9. _update
    // does not clear the touch in this state, so a touch that DP_util keeps reporting keeps the
    // button held.
    scene_object.transform.Find("PageScroll/area_0").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_0/bg02").localPosition = new Vector3(0,0,-5);
    
    
    scene_object.transform.Find("PageScroll/area_1").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_2").localPosition = new Vector3(-1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_3").localPosition = new Vector3(240, 360, -5);
    scene_object.transform.Find("PageScroll/area_10").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_11").localPosition = new Vector3(1024, 0, 0);

    scene_object.transform.Find("PageScroll/area_11/win_01").localPosition = new Vector3(1024, 70, 3);
    
    Transform sc_tf = scene_object.transform.Find("PageScroll/area_2");

    //戻るボタン
    if (button_no == 9)
    {
      // The back sprites are moved to x -970 before leaving for the title menu.
      scene_object.transform.Find("PageScroll/area_2/button_r1").localPosition = new Vector3(-970, -290, 3);
      scene_object.transform.Find("PageScroll/area_2/button_r2").localPosition = new Vector3(-970, -292, 2);

      title_sequence = TITLE_SEQUENCE_TITLE;
      button_no = 0;
      return;
    }
    
    // Back hit box x 410–471, y 650–707. gallery_draw only changes the z of button_r2. A new press
    // plays SE 11 unless muted.
    if (tmp_touchX > 410 &&
        tmp_touchX < 471 &&
        tmp_touchY > 650 &&
        tmp_touchY < 707)
    {
      if (gallery_draw == true)
      {
        sc_tf.Find("button_r1").localPosition = new Vector3(850, -290, -2);
        sc_tf.Find("button_r2").localPosition = new Vector3(852, -292, 4);
      }
      else
      {
        sc_tf.Find("button_r1").localPosition = new Vector3(850, -290, -2);
        sc_tf.Find("button_r2").localPosition = new Vector3(852, -292, 3);
      }

      if (button_no != 9)
      {
        button_no = 9;

        if (_Main.GetComponent<DP_main>().sound_play_flag != true)
        {
          _Sound.playSE(11);
        }
      }
    }
    else
    {
      if (gallery_draw == true)
      {
        sc_tf.Find("button_r1").localPosition = new Vector3(850, -290, 4);
        sc_tf.Find("button_r2").localPosition = new Vector3(850, -292, -2);
      }
      else
      {
        sc_tf.Find("button_r1").localPosition = new Vector3(850, -290, 3);
        sc_tf.Find("button_r2").localPosition = new Vector3(850, -292, -2);
      }

      if (button_no == 9)
      {
        button_no = 0;
      }
    }
  }

  /// <summary>
  /// ステージセレクト表示制御
  /// </summary>
  public void stage_select_controll()
  {
    // Runs each frame in stage select. It redraws the ten stage rows from DP_main.stage_clear and
    // clear_stage, and runs the fade-out once a stage is picked. It then dispatches last frame's
    // code and hit-tests stage rows, back and sound.
    Transform sc_tf = scene_object.transform.Find("PageScroll/area_2");
    // Row tops are 60 apart and each row is 57 tall, so the 3-pixel gaps belong to no row.
    int[] button_y = new int[] { 80, 
                                140, 
                                200, 
                                260, 
                                320, 
                                380,
                                440, 
                                500, 
                                560, 
                                620};


    scene_object.transform.Find("PageScroll/area_0").localPosition = new Vector3(0, 0, 0);
    scene_object.transform.Find("PageScroll/area_0/bg02").localPosition = new Vector3(0,0,-5);

    scene_object.transform.Find("PageScroll/area_1").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_2").localPosition = new Vector3(800, 0, 0);
    scene_object.transform.Find("PageScroll/area_3").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_10").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_11").localPosition = new Vector3(1024, 0, 0);

    scene_object.transform.Find("PageScroll/area_11/win_01").localPosition = new Vector3(1024, 70, 3);

    scene_object.transform.Find("PageScroll/area_20/time00").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_20/time_bar").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_20/Text01").localPosition = new Vector3(1024, 0, 0);
    
    // Each row's clear mark is at x -210 when stage_clear[i] is 1 and at -420 otherwise. Rows 1–9
    // show their button only when i < clear_stage + 1; row 0's button is not moved here.
    for (int i = 0; i < STAGE_SELECT_BUTTON_NUM; i++)
    {
      if (i == 0)
      {
        //ステージクリア済みの場合
        if (_Main.GetComponent<DP_main>().stage_clear[i] == 1)
        {
          sc_tf.Find("button0" + i + "/clear").localPosition = new Vector3(-210, -5, 5);
        }
        else
        {
          sc_tf.Find("button0" + i + "/clear").localPosition = new Vector3(-420, -5, 5);
        }
      }
      else
      {
        //ステージクリア済みの場合
        if (_Main.GetComponent<DP_main>().stage_clear[i] == 1)
        {
          sc_tf.Find("button0" + i + "/clear").localPosition = new Vector3(-210, -5, 5);
        }
        else
        {
          sc_tf.Find("button0" + i + "/clear").localPosition = new Vector3(-420, -5, 5);
        }

        //ステージが開通しているかどうか
        if (_Main.GetComponent<DP_main>().clear_stage + 1 > i)
        {
          sc_tf.Find("button0" + i).localPosition = new Vector3(-650, 360 - button_y[i], 4);
        }
        else
        {
          sc_tf.Find("button0" + i).localPosition = new Vector3(-1200, 360 - button_y[i], 4);
        }
      }
    }

    //ステージ選択後移行
    if (_Main.GetComponent<DP_main>().change_mode_flag == 1 &&
        path_time_change > 0.05f)
    {
      // change_mode_flag 1 means a stage has been picked. Each step, taken more than 0.05 s after
      // the last, raises the loading overlay alpha by 0.1. Starting from 0, about eleven steps
      // bring it to 1.1; DP_main then gets set_end_taskflag and the flag becomes 2, which stops
      // the steps.
      start_time_change = Time.time;

      _Main.GetComponent<DP_main>().change_mode_color += 0.1f;
      _Main.GetComponent<DP_main>().scene_object.transform.Find("PageScroll/main_loading").GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, _Main.GetComponent<DP_main>().change_mode_color));
      _Main.GetComponent<DP_main>().scene_object.transform.Find("PageScroll/main_loading").localPosition = new Vector3(240, 360, 15);

      if (_Main.GetComponent<DP_main>().change_mode_color >= 1.1f)
      {
        _Main.SendMessage("set_end_taskflag");
        
        _Main.GetComponent<DP_main>().change_mode_flag = 2;
      }
    }

    //ステージ開通ボタン
    if (button_no != 0 && button_no != 11 && button_no != 12)
    {
      // Codes 1–10 are stage picks. _stage gets the 1-based row number, so row 0 gives stage 1.
      _Main.GetComponent<DP_main>()._stage = button_no;

      button_no = 0;
      return;
    }

    //戻るボタン
    if (button_no == 11)
    {
      // Back returns to the title menu and stops the stage select BGM.
      title_sequence = TITLE_SEQUENCE_TITLE;

      _Sound.stopBGM();

      scene_object.transform.Find("PageScroll/area_2/button_r1").localPosition = new Vector3(-970, -290, 3);
      scene_object.transform.Find("PageScroll/area_2/button_r2").localPosition = new Vector3(-970, -292, 2);

      button_no = 0;
      return;
    }

    //サウンドON、OFF
    if (button_no == 12)
    {
      // Same sound flip as on the title menu, one frame after the tap.
      if (sound_change_flag != true)
      {
        sound_change_flag = true;
      }
      else
      {
        sound_change_flag = false;
      }

      button_no = 0;
    }

    // next_key_wait counts down to 0 and stays there. Until then stage, back and sound touches are
    // ignored.
    if (next_key_wait >= 0)
    {
      next_key_wait--;

      if (next_key_wait <= 0)
      {
        next_key_wait = 0;
      }
    }

    for (int i = 0; i < STAGE_SELECT_BUTTON_NUM; i++)
    {
      // Stage row hit box x 100–406. A row reacts only before any pick (change_mode_flag 0) and
      // after next_key_wait. Row 0 can always be picked; row i only when stage_clear[i - 1] is 1.
      // For touch (200, 150), 140 < 150 < 197 selects row 1, which is stage 2 if stage_clear[0] is
      // 1.
      if (tmp_touchX > 100 && 
          tmp_touchX < 406 && 
          tmp_touchY > button_y[i] && 
          tmp_touchY < button_y[i] + 57)
      {
        if (_Main.GetComponent<DP_main>().change_mode_flag == 0 && next_key_wait == 0)
        {
          if (i == 0)
          {
            sc_tf.Find("button0" + i).localPosition = new Vector3(-1200, 360 - button_y[i], 5);
            
            sc_tf.Find("button1" + i).localPosition = new Vector3(-650, 360 - button_y[i], 4);
            
            //ステージクリア済みの場合
            if (_Main.GetComponent<DP_main>().stage_clear[i] == 1)
            {
              sc_tf.Find("button1" + i + "/clear").localPosition = new Vector3(-210, -5, 4);
            }
            sc_tf.Find("button2" + i).localPosition = new Vector3(-1200, 360 - button_y[i], 3);

            if (button_no != i + 1)
            {
              button_no = i + 1;
              // Setting change_mode_flag at once freezes every row and back until the fade has
              // finished.
              _Main.GetComponent<DP_main>().change_mode_flag = 1;

              if (_Main.GetComponent<DP_main>().sound_play_flag != true)
              {
                _Sound.playSE(0);
              }
            }
          }
          else
          {
            //1つ前を開通済みの場合のみ通る
            if (_Main.GetComponent<DP_main>().stage_clear[i - 1] == 1)
            {
              sc_tf.Find("button0" + i).localPosition = new Vector3(-1200, 360 - button_y[i], 4);

              sc_tf.Find("button1" + i).localPosition = new Vector3(-650, 360 - button_y[i], 5);
              //ステージクリア済みの場合
              if (_Main.GetComponent<DP_main>().stage_clear[i] == 1)
              {
                sc_tf.Find("button1" + i + "/clear").localPosition = new Vector3(-210, -5, 5);
              }
              
              sc_tf.Find("button2" + i).localPosition = new Vector3(-1200, 360 - button_y[i], 3);

              if (button_no != i + 1)
              {
                button_no = i + 1;
                _Main.GetComponent<DP_main>().change_mode_flag = 1;

                if (_Main.GetComponent<DP_main>().sound_play_flag != true)
                {
                  _Sound.playSE(0);
                }
              }
            }
          }
        }
        break;
      }
      else
      {
        // Untouched rows are reset only before a pick. After a pick, the chosen row keeps the
        // sprites it was given through the fade.
        if (_Main.GetComponent<DP_main>().change_mode_flag == 0)
        {
          if (i == 0)
          {
            sc_tf.Find("button0" + i).localPosition = new Vector3(-650, 360 - button_y[i], 5);
          }
          else
          {
            if (_Main.GetComponent<DP_main>().clear_stage + 1 > i)
            {
              sc_tf.Find("button0" + i).localPosition = new Vector3(-650, 360 - button_y[i], 5);
            }
          }

          sc_tf.Find("button1" + i).localPosition = new Vector3(-1200, 360 - button_y[i] - 2, 4);

          sc_tf.Find("button2" + i).localPosition = new Vector3(-650, 360 - button_y[i], 3);

          if (button_no == i + 1)
          {
            button_no = 0;
          }
        }
      }
    }
    
	    if (sound_wait >= 0)
	    {
	      sound_wait--;
	      
	      if (sound_wait <= 0)
	      {
	        sound_wait = 0;
	      }
	    }

    //戻るボタン
    if (tmp_touchX > 410 &&
        tmp_touchX < 471 &&
        tmp_touchY > 660 &&
        tmp_touchY < 717)
    {
      // Back hit box x 410–471, y 660–717. It reacts only before a pick and after next_key_wait,
      // and a new press plays SE 11 unless muted.
      if (next_key_wait == 0 && _Main.GetComponent<DP_main>().change_mode_flag == 0)
      {
        sc_tf.Find("button_r1").localPosition = new Vector3(1024, -300, 2);
        sc_tf.Find("button_r2").localPosition = new Vector3(-972, -302, 3);
        
        if (button_no != 11)
        {
          button_no = 11;

          if (_Main.GetComponent<DP_main>().sound_play_flag != true)
          {
            _Sound.playSE(11);
          }
        }
      }
    }
    else
    {
      sc_tf.Find("button_r1").localPosition = new Vector3(-970, -300, 3);
      sc_tf.Find("button_r2").localPosition = new Vector3(1024, -302, 2);

      if (button_no == 11)
      {
        button_no = 0;
      }
    }

	    // Same toggle as on the title menu, but at x 10–57, y 677–724 and also held off by
	    // next_key_wait. Unmuting here starts BGM 1 at once, since the flag has just been set
	    // false.
	    if (tmp_touchX > 10 &&
	        tmp_touchX < 57 &&
	        tmp_touchY > 677 &&
	        tmp_touchY < 724)
	    {
	      //サウンドON/OFF
	      if (sound_wait == 0 &&
	          next_key_wait == 0)
	      {
	        if (sound_change_flag != true)
	        {
	          scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, 4);
	          scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, -2);
	          scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, -1);
	          scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, -1);
	          
	          if (button_no != 12)
	          {
	            button_no = 12;
	            sound_wait = 8;
	            
	            _Main.GetComponent<DP_main>().sound_play_flag = true;

	            _Sound.stopBGM();
	          }
	        }
	        else
	        {
	          scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, 4);
	          scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, -2);
	          scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, -1);
	          scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, -1);
	          
	          if (button_no != 12)
	          {
	            button_no = 12;
	            sound_wait = 8;
	            
	            _Main.GetComponent<DP_main>().sound_play_flag = false;

			        if (_Main.GetComponent<DP_main>().sound_play_flag != true)
			        {
			          _Sound.playBGM(1);
			        }
	          }
	        }
	      }
	    }
	    else
	    {
	      if (sound_change_flag != true)
	      {
	        scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, 4);
	        scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, -2);
	        scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, -1);
	        scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, -1);
	      }
	      else
	      {
	        scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, 4);
	        scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, -2);
	        scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, -1);
	        scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, -1);
	      }

	      if (button_no == 12)
	      {
	        button_no = 0;
	      }
	    }
  }

  /// <summary>
  /// ギャラリー制御
  /// </summary>
  private void gallery_controll()
  {
    // Runs each frame in the gallery. It places a thumbnail for each cleared stage and handles the
    // back (9) and sound (10) codes from the last frame. When no picture is open and
    // gallery_key_wait is 0, it hit-tests the grid to open one.
    scene_object.transform.Find("PageScroll/area_0").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_0/bg02").localPosition = new Vector3(0,0,-5);


    scene_object.transform.Find("PageScroll/area_1").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_2").localPosition = new Vector3(-1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_3").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_10").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_11").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_11/win_01").localPosition = new Vector3(1024, 70, 3);

    scene_object.transform.Find("PageScroll/area_20").localPosition = new Vector3(1024, 0, 0);
    scene_object.transform.Find("PageScroll/area_21").localPosition = new Vector3(1025, 0, 0);
    scene_object.transform.Find("PageScroll/area_21/select_bg2").localPosition = new Vector3(-1024 + 239, 360, 0);

    Transform sc_tf = scene_object.transform.Find("PageScroll/area_2");

    // Thumbnails sit on a 3-column grid at x -793, -953 and -1113, with rows at y 255, 128, 0 and
    // -128. Stage i goes to row i / 3 and column i % 3, so stage 9 starts a fourth row. Thumbnails
    // of uncleared stages are not moved here.
    for (int i = 0; i < STAGE_SELECT_BUTTON_NUM; i++)
    {
      if (_Main.GetComponent<DP_main>().stage_clear[i] == 1)
      {
        switch (i)
        {
          case 0:
            scene_object.transform.Find("PageScroll/area_21/select01").localPosition = new Vector3(-793, 255, 1);
            break;
          case 1:
            scene_object.transform.Find("PageScroll/area_21/select02").localPosition = new Vector3(-953, 255, 1);
            break;
          case 2:
            scene_object.transform.Find("PageScroll/area_21/select03").localPosition = new Vector3(-1113, 255, 1);
            break;
          case 3:
            scene_object.transform.Find("PageScroll/area_21/select04").localPosition = new Vector3(-793, 128, 1);
            break;
          case 4:
            scene_object.transform.Find("PageScroll/area_21/select05").localPosition = new Vector3(-953, 128, 1);
            break;
          case 5:
            scene_object.transform.Find("PageScroll/area_21/select06").localPosition = new Vector3(-1113, 128, 1);
            break;
          case 6:
            scene_object.transform.Find("PageScroll/area_21/select07").localPosition = new Vector3(-793, 0, 1);
            break;
          case 7:
            scene_object.transform.Find("PageScroll/area_21/select08").localPosition = new Vector3(-953, 0, 1);
            break;
          case 8:
            scene_object.transform.Find("PageScroll/area_21/select09").localPosition = new Vector3(-1113, 0, 1);
            break;
          case 9:
            scene_object.transform.Find("PageScroll/area_21/select10").localPosition = new Vector3(-793, -128, 1);
            break;
        }
      }
    }

    //戻るボタン
    if (button_no == 9)
    {
      // Back first closes an open picture, moving select_bg and the cg object to (0, 0, 0). Only a
      // back press with nothing open leaves for the title menu and stops the BGM.
      if (gallery_draw == false)
      {
        title_sequence = TITLE_SEQUENCE_TITLE;
        _Sound.stopBGM();
      }
      else
      {
        scene_object.transform.Find("PageScroll/area_21/select_bg").localPosition = new Vector3(0, 0, 0);
        if (look_gallery >= CG_MAX)
        {
          scene_object.transform.Find("PageScroll/area_21/cg10").localPosition = new Vector3(0, 0, 0);
        }
        else
        {
          // Pictures 1–9 are named "cg0" plus the number; picture 10 is cg10.
          scene_object.transform.Find("PageScroll/area_21/cg0" + look_gallery).localPosition = new Vector3(0, 0, 0);
        }
        look_gallery = 0;
      }

      scene_object.transform.Find("PageScroll/area_2/button_r1").localPosition = new Vector3(-970, -290, 3);
      scene_object.transform.Find("PageScroll/area_2/button_r2").localPosition = new Vector3(-970, -292, 2);
      gallery_draw = false;
      button_no = 0;
      return;
    }

    //サウンドON、OFF
    if (button_no == 10)
    {
      if (sound_change_flag != true)
      {
        sound_change_flag = true;
      }
      else
      {
        sound_change_flag = false;
      }

      button_no = 0;
    }

    // Grid touch cells are 146 wide and 116 tall, starting at these x and y values. Cell (row i,
    // column j) maps to stage i * 3 + j and picture i * 3 + j + 1.
    int[] button_x = new int[] { 16, 
								176, 
								335 };

    int[] button_y = new int[] {122, 
                                241, 
                                370,
								501};

    // gallery_key_wait counts down to 0 and stays there.
    if (gallery_key_wait >= 0)
    {
      gallery_key_wait--;

      if (gallery_key_wait <= 0)
      {
        gallery_key_wait = 0;
      }
    }

    if (gallery_key_wait == 0 && gallery_draw == false)
    {
      // For touch (200, 260): 176 < 200 < 322 gives column 1 and 241 < 260 < 357 gives row 1. So
      // stage 4 must be cleared, cg05 opens and look_gallery becomes 5. Cells do not overlap, so
      // at most one opens. Row 3 has only column 0, for stage 9 and cg10.
      for (int i = 0; i < 4; i++)
      {
        for (int j = 0; j < 3; j++)
        {
          if (i != 3)
          {
		    if (_Main.GetComponent<DP_main>().stage_clear[i * 3 + j] == 1 &&
                tmp_touchX > button_x[j] &&
		        tmp_touchX < button_x[j] + 146 &&
		        tmp_touchY > button_y[i] &&
		        tmp_touchY < button_y[i] + 116)
		    {
		    	scene_object.transform.Find("PageScroll/area_21/select_bg").localPosition = new Vector3(-1024 + 239, 360, 3);
           		
           		if (i * 3 + j + 1 >= CG_MAX)
          		{
		        	scene_object.transform.Find("PageScroll/area_21/cg10").localPosition = new Vector3(-1024 + 239, 364 - 59,4);
		        }
		        else
		        {
		        	scene_object.transform.Find("PageScroll/area_21/cg0" + (i * 3 + j + 1)).localPosition = new Vector3(-1024 + 239,364 - 59,4);
		        }

            look_gallery = i * 3 + j + 1;
            gallery_draw = true;
          }
        }
        else
        {
          if (i >= 3 && j == 0 && _Main.GetComponent<DP_main>().stage_clear[9] == 1 &&
              tmp_touchX > button_x[j] &&
              tmp_touchX < button_x[j] + 146 &&
              tmp_touchY > button_y[i] &&
              tmp_touchY < button_y[i] + 116)
          {
	        scene_object.transform.Find("PageScroll/area_21/select_bg").localPosition = new Vector3(-1024 + 239, 360, 3);
        	scene_object.transform.Find("PageScroll/area_21/cg10").localPosition = new Vector3(-1024 + 239, 364 - 59,4);

            look_gallery = CG_MAX;
            gallery_draw = true;
          }
        }
      }
    }
    }

    //戻るボタン
    if (tmp_touchX > 410 &&
        tmp_touchX < 471 &&
        tmp_touchY > 655 &&
        tmp_touchY < 712)
    {
      // Back hit box x 410–471, y 655–712. A new press plays SE 11 unless muted and restarts the
      // 10-frame wait, so the grid and back stay inactive just after it.
      if (gallery_key_wait == 0)
      {
        if (gallery_draw)
        {
          sc_tf.Find("button_r1").localPosition = new Vector3(850, -295, -2);
          sc_tf.Find("button_r2").localPosition = new Vector3(852, -297, 4);
        }
        else
        {
          sc_tf.Find("button_r1").localPosition = new Vector3(850, -295, -2);
          sc_tf.Find("button_r2").localPosition = new Vector3(852, -297, 3);
        }
        if (button_no != 9)
        {
          button_no = 9;
          gallery_key_wait = 10;

          if (_Main.GetComponent<DP_main>().sound_play_flag != true)
          {
            _Sound.playSE(11);
          }
        }
      }
    }
    else
    {
      if (gallery_draw == true)
      {
        sc_tf.Find("button_r1").localPosition = new Vector3(850, -295, 4);
        sc_tf.Find("button_r2").localPosition = new Vector3(850, -297, -2);
      }
      else
      {
        sc_tf.Find("button_r1").localPosition = new Vector3(850, -295, 3);
        sc_tf.Find("button_r2").localPosition = new Vector3(850, -297, -2);
      }

      if (button_no == 9)
      {
        button_no = 0;
      }
    }	
    
	    if (sound_wait >= 0)
	    {
	      sound_wait--;
	      
	      if (sound_wait <= 0)
	      {
	        sound_wait = 0;
	      }
	    }

	    // Gallery sound uses code 10 at x 10–57, y 670–717. Unmuting restarts BGM 2.
	    if (tmp_touchX > 10 &&
	        tmp_touchX < 57 &&
	        tmp_touchY > 670 &&
	        tmp_touchY < 717)
	    {
	      //サウンドON/OFF
	      if (sound_wait == 0)
	      {
	        if (sound_change_flag != true)
	        {
	          scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, 4);
	          scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, -2);
	          scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, -1);
	          scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, -1);
	          
	          if (button_no != 10)
	          {
	            button_no = 10;
	            sound_wait = 8;
	            
	            _Main.GetComponent<DP_main>().sound_play_flag = true;

	            _Sound.stopBGM();
	          }
	        }
	        else
	        {
	          scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, 4);
	          scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, -2);
	          scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, -1);
	          scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, -1);
	          
	          if (button_no != 10)
	          {
	            button_no = 10;
	            sound_wait = 8;
	            
	            _Main.GetComponent<DP_main>().sound_play_flag = false;

	            if (_Main.GetComponent<DP_main>().sound_play_flag != true)
	            {
	              _Sound.playBGM(2);
	            }
	          }
	        }
	      }
	    }
	    else
	    {
	      if (sound_change_flag != true)
	      {
	        scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, 4);
	        scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, -2);
	        scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, -1);
	        scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, -1);
	      }
	      else
	      {
	        scene_object.transform.Find("PageScroll/area_1/sound_button03").localPosition = new Vector3(-790, -300, 4);
	        scene_object.transform.Find("PageScroll/area_1/sound_button04").localPosition = new Vector3(-790, -300, -2);
	        scene_object.transform.Find("PageScroll/area_1/sound_button02").localPosition = new Vector3(-790, -300, -1);
	        scene_object.transform.Find("PageScroll/area_1/sound_button01").localPosition = new Vector3(-790, -300, -1);
	      }

	      if (button_no == 10)
	      {
	        button_no = 0;
	      }
	    }
  }

  /// <summary>
  /// Advances the intro time bar, raising count by 0.12 on each call. With bar_draw_flag true, the
  /// bar moves from x 140 down by 10 per count unit, stopping at -5 once count passes 14.5. Its x
  /// scale grows by 2000 per unit up to 29500; at count 5 that gives x 90 and scale 10000. With
  /// false, the scale instead shrinks from 40000 and is held at 0.
  /// </summary>
  private void set_timebar(bool bar_draw_flag)
  {
    count += 0.12f;
    
    Transform sc_tf = scene_object.transform.Find("PageScroll/area_20/time00");

    if (count <= 20.12f)
    {
      if (bar_draw_flag == false)
      {
        sc_tf.localPosition = new Vector3(-18 - (10 * count), -216, 0.5f);

        if (40000 - (2000 * count) < 0)
        {
          sc_tf.localScale = new Vector3(0, 26 * 100, 1);
        }
        else
        {
          sc_tf.localScale = new Vector3(40000 - (2000 * count), 26 * 100, 1);
        }
      }
      else
      {
        if (140 - (10 * count) >= -5)
        {
          sc_tf.localPosition = new Vector3(140 - (10 * count), -16, 2);
        }
        else
        {
          sc_tf.localPosition = new Vector3(-5, -16, 2);
        }

        if (295 * 100 - (2000 * count) < 0)
        {
          sc_tf.localScale = new Vector3(295 * 100, 17 * 100, 1);
        }
        else
        {
          sc_tf.localScale = new Vector3(2000 * count, 17 * 100, 1);
        }
      }
    }
    else
    {
      // After about 168 calls count passes 20.12. A bar drawn with bar_draw_flag false is moved to
      // x 1024, and WAIT_END becomes ADVERTISE. Since count only rises, every later call takes
      // this branch.
      if (bar_draw_flag == false)
      {
        sc_tf.localPosition = new Vector3(1024, 0, 0);
      }

      if (title_sequence == TITLE_SEQUENCE_WAIT_END)
      {
        title_sequence = TITLE_SEQUENCE_ADVERTISE;
      }
    }

    // The Text01 label pulses on a 1.5 s cycle through text_flash.
    text_flash("PageScroll/area_20/Text01", 1.5f);
  }

  /// <summary>
  /// ロゴアニメーション
  /// </summary>
  public void logo_animation(string name, int set_x, int start_y, int max_y_move_num, int set_z, int move_num)
  {
    // Moves the named object up and down, one step each time logo_ani_num exceeds ANI_TIME; each
    // step adds move_num to ani_num. Rising sets y = start_y + ani_num until max_y_move_num is
    // reached, and falling sets y = start_y + max - ani_num. With start_y 100, max 4 and move 2,
    // the object goes to 102, 104, 102, 100 and repeats.
    if (logo_ani_num > ANI_TIME)
    {


      // Resetting the step clock here limits steps to one per ANI_TIME, whatever the frame rate.
      logo_ani_num = 0;
      logo_ani_time = Time.time;
      
	      if (ani_flag == false)
	      {
	        ani_num += move_num;
	        scene_object.transform.Find(name).localPosition = new Vector3(set_x, start_y + ani_num, set_z);
	        
	        if (start_y + ani_num >= start_y + max_y_move_num)
	        {
	          ani_flag = true;
	          ani_num = 0;
	        }
	
	      }
	      else
	      {
	        ani_num += move_num;
	        scene_object.transform.Find(name).localPosition = new Vector3(set_x, start_y + max_y_move_num - ani_num, set_z);
	        
	        if (ani_num >= max_y_move_num)
	        {
	          ani_flag = false;
	          ani_num = 0;
	        }
	      }
    }
  }

  /// <summary>
  /// Same rise and fall, but the end of the fall starts a squash instead of a new rise. Each squash
  /// step lowers scale_y by 0.03, widens x by 0.005 and pushes y down by 20 * scale_count; the
  /// first step gives start_y - 6 when the fall ended exactly at start_y. Once scale_y reaches 0.8,
  /// scale_count is set to 2 and the steps are undone until scale_y is back to 1. Every counter
  /// then resets.
  /// </summary>
  public void title_logo_animation(string name, int set_x, int start_y, int max_y_move_num, int set_z, int move_num)
  {
    if (logo_ani_num > ANI_TIME)
    {

      logo_ani_num = 0;
      logo_ani_time = Time.time;
      
	      if (ani_flag == false)
	      {
	        ani_num += move_num;
	        scene_object.transform.Find(name).localPosition = new Vector3(set_x, start_y + ani_num, set_z);
	        
	        if (start_y + ani_num >= start_y + max_y_move_num)
	        {
	          ani_flag = true;
	          ani_num = 0;
	        }
	
	      }
	      else
	      {
	        if (scale_flag != true)
	        {
	          ani_num += move_num;
	          scene_object.transform.Find(name).localPosition = new Vector3(set_x, start_y + max_y_move_num - ani_num, set_z);

	          if (ani_num >= max_y_move_num)
	          {
	            scale_flag = true;
	          }
	        }
	        else if (scale_change_flag != true)
	        {
	          scale_x_count++;
	          scale_count += SCALE_COUNT_NUM;
	          scale_y -= SCALE_Y_NUM;
	          scene_object.transform.Find(name).localPosition = new Vector3(set_x, start_y + max_y_move_num - ani_num - (20 * scale_count), set_z);

	          scene_object.transform.Find(name).localScale = new Vector3(1 + (scale_x_count * 0.005f), scale_y, 1);

	          if (scale_y <= SCALE_Y_MAX)
	          {
	            scale_change_flag = true;
	            scale_count = SCALE_COUNT_MAX;
	          }
	        }
	        else
	        {
	          scale_count -= SCALE_COUNT_NUM;
	          scale_y += SCALE_Y_NUM;
	          scene_object.transform.Find(name).localPosition = new Vector3(set_x, start_y + max_y_move_num - ani_num - (20 * scale_count), set_z);

	          scale_x_count--;

	          scene_object.transform.Find(name).localScale = new Vector3(1 + (scale_x_count * 0.005f), scale_y, 1);

	          if (scale_y >= 1f)
	          {
	            scale_y = 1;
	            scale_change_flag = false;
	            scale_flag = false;
	            ani_flag = false;
	            ani_num = 0;
	            scale_count = 0;
	            scale_x_count = 0;
	          }
	        }
	      }
    }
  }

  /// <summary>
  ///ロゴアニメーション初期化
  /// </summary>
  public void logo_animation_init(string name, int set_x, int set_y, int set_z)
  {
    // Call before either animation method. It resets the step clock, the bounce phase and the
    // squash state, and puts the named object at its start position.
    logo_ani_num = 0;
    logo_ani_time = Time.time;

    ani_flag = false;
    ani_num = 0;
    scale_flag = false;

    scale_change_flag = false;
    scale_y = 1;
    scale_count = 0;

    scene_object.transform.Find(name).localPosition = new Vector3(set_x, set_y, set_z);

  }

  /// <summary>
  /// 文字が点滅する
  /// </summary>
  public void text_flash(string name, float flash_span)
  {
    // Fades the named object's alpha in a triangle wave over flash_span seconds of path_time. With
    // span 1.5 at path_time 2.0, the phase is 0.5, giving alpha 0.5 / 0.75 ≈ 0.67; at 2.6 the
    // phase is 1.1, giving (1.5 - 1.1) / 0.75 ≈ 0.53. A span of zero or less changes nothing.
    if (flash_span > 0)
    {
      float sabun = path_time % flash_span;
      float colora;

      if (sabun < flash_span / 2)
      {
        colora = sabun / (flash_span / 2);
      }
      else
      {
        colora = (flash_span - sabun) / (flash_span / 2);
      }
      // Alpha is written to the renderer's material, with the color channels left white.
      scene_object.transform.Find(name).renderer.material.color = new Color(1, 1, 1, colora);

    }
  }

  /// <summary>
  /// ボタン位置初期化
  /// </summary>
  public void button_position_init()
  {
    // Clears button_move_cnt and places both sprites of the three area_2 buttons at x 550. Rows
    // use the same 360 - y conversion as the other screens, with tops 82 apart.
    int i = 0;
    Transform sc_tf = scene_object.transform.Find("PageScroll/area_2");
    int[] button_y = new int[] { 376, 458, 540};

    for (i = 0; i < TITLE_BUTTON_MAX; i++)
    {
      button_move_cnt[i] = 0;
      
      sc_tf.Find("button0" + i).localPosition = new Vector3(550, 360 - button_y[i], 2);
      sc_tf.Find("button1" + i).localPosition = new Vector3(550, 360 - button_y[i], 2);
    }
  }

  /// <summary>
  /// 描画
  /// </summary>
  public void _draw() { }

  /// <summary>
  /// 破棄
  /// </summary>
  public void _destroy()
  {
    // Destroys the scene object built in _initialize; this component itself stays in place.
    Destroy(scene_object);
  }

}
