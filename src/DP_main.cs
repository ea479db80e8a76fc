/*
 * Runs the app's top-level flow as a state machine driven from Update. Start prepares the shared
 * DP_util object. The first Update starts a server connection and then waits until server_callback
 * builds the scene and enters the title. After that, each frame reads touches through DP_util,
 * sends _update to the current task object, and swaps between the title and game-main tasks once a
 * task calls set_end_taskflag.
 */
using UnityEngine;


// app_status
public class DP_main : MonoBehaviour {
	public string script_EzG_top;
	
	// MAIN
	const int MAIN_SEQUENCE_INITIALIZE = 0;
	const int MAIN_SEQUENCE_TITLE      = 1;
	const int MAIN_SEQUENCE_GAMEMAIN   = 2;
	
	/// <summary>
	/// Held while the server connection runs. Update does nothing in this state, and only
	/// server_callback moves out of it.
	/// </summary>
	const int MAIN_SEQUENCE_WAIT       = 3;
	
	private int main_sequence;

	// TASK
	public bool  end_task;
	public int 	 end_task_mode;
	public GameObject task;
	
	private GameObject _Util;
	
	public int _stage;
	public int[] stage_clear = new int[10];
	public int clear_stage;
	
	// gameobject
	public GameObject scene_prefab;
	public GameObject scene_object;
	public GameObject scene_prefab_2;  // 画面効果中につき使えはしません。
	public GameObject scene_object_2;  // 画面効果中につき使えはしません。

	public bool LoadSaveFlag;
	public bool sound_play_flag;
	
	public int change_mode_flag;
	public float change_mode_color;
	
	private void Start () {
		
		main_sequence = MAIN_SEQUENCE_INITIALIZE;
		Application.targetFrameRate = 30; // アプリの速さ -> 30FPSに設定
		
		LoadSaveFlag = true;
		sound_play_flag = false;
		change_mode_flag = 0;
		change_mode_color = 0;
		
		// initialize
		_Util = GameObject.Find("DP_util");
		_Util.SendMessage("_initialize");
		scene_object_2 = _Util.GetComponent<DP_util>().init_prefab_w_name(scene_prefab_2, "change_white");
	}
	
	// task initialize
	void init_task() {
		switch (main_sequence) {
		case MAIN_SEQUENCE_TITLE:   task = GameObject.Find("DPS_Title"); break;
		case MAIN_SEQUENCE_GAMEMAIN: task = GameObject.Find("DPS_GameMain"); break;
		}
		end_task = false;
		task.SendMessage("_initialize");
	}
	
	// update
	private void Update () {
		if (main_sequence == MAIN_SEQUENCE_INITIALIZE) {
			//------- task control --------//
			StartCoroutine(GameData.ServerData.Instance.StartServerConnect(new GameData.MyData.CallBack(server_callback),1));
			// Leaving the initialize state at once keeps later frames from starting a second
			// connection.
			main_sequence = MAIN_SEQUENCE_WAIT;
		}
		else if(MAIN_SEQUENCE_WAIT != main_sequence) {
			if(LoadSaveFlag)
			{
				for(int ii=0; ii < 10; ++ii)
				{
					stage_clear[ii] = PlayerPrefs.GetInt("_stage" + (ii + 1) + "_clear");
					// Later stages overwrite earlier ones, so clear_stage ends as the highest
					// stage saved as 1. With stages 2 and 5 cleared it is 5, and if none are
					// cleared it keeps its previous value.
					if(stage_clear[ii] == 1)
					{
						clear_stage = ii + 1;
					}
				}
				LoadSaveFlag = false;
			}
			
			// タッチ処理
			_Util.SendMessage("set_touch_point_and_trigger");

			//--------task--------//
			task.SendMessage("_update");
			// Reset after the task's update so that this frame's touch is not seen again next
			// frame unless DP_util writes a new one.
			_Util.GetComponent<DP_util>().touch_x = -1.0f;
			_Util.GetComponent<DP_util>().touch_y = -1.0f;
			
			//-------- task end --------//
			check_endtask();
		}
	}
	
	public void server_callback() {
		// サーバーから限定キャラなど取得
		GameData.ServerData.Instance.connect_parse();

		// ローディング画面
		if(GameData.ServerData.banner_img != null){
			StartCoroutine(GraphicsUTIL.GraphicsManager.LoadTexWebBanner("bunner/", GameData.ServerData.banner_img[0], false));
		}
		
		scene_object = _Util.GetComponent<DP_util>().init_prefab(scene_prefab);
		
		// URLキー
		if(GameData.ServerData.banner_img != null){
			_Util.GetComponent<DP_util>().BannerUrlSet(GameData.ServerData.banner_url[0]);
		}
		
		end_task_mode = 2;
		main_sequence = MAIN_SEQUENCE_TITLE;
		// init_task picks the task object from main_sequence, so main_sequence must be set first.
		init_task();
	}

	//--------check  end task --------//
	void check_endtask() {
		if(end_task == true){
			// The finished task gets _destroy before the other one is found and initialized, so
			// title and game main alternate.
			task.SendMessage("_destroy");
			
			switch(main_sequence){
			case MAIN_SEQUENCE_TITLE    : main_sequence = MAIN_SEQUENCE_GAMEMAIN; break;
			case MAIN_SEQUENCE_GAMEMAIN : main_sequence = MAIN_SEQUENCE_TITLE;break;
			}
			init_task();
		}
	}

	// called task_script
	public void set_end_taskflag() {
	  end_task = true;
	}
	

	void OnGUI(){
	}
}
