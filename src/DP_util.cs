using UnityEngine;

public class DP_util : MonoBehaviour {
	private const int CANVAS_SIZE_X = 480;
	private const int CANVAS_SIZE_Y = 720;
	
	private const int TOUCH_TRIGGER_COUNT_MAX = 3;
	
	// screen parameter
	public float screen_size_x;
	public float y_pitch;
	public float y_offset;
	public float draw_scale;
	
	// manage double touch (include single touch by mouse) {
	public float touch_x;
	public float touch_y;
	
	public float system_touch_x;
	public float system_touch_y;
	
	private float touch_xBAK;
	private float touch_yBAK;
	
	// 先入観による処理落ち防止に使う
	public float slide_x;
	public float slide_y;
	
	private int touch_trigger_count;
	private bool touch_trigger;
	
	// system touch variable
	public bool touch_on_system;
	
	private int button_no;
	
	private GameObject _Main;
	public string banner_url;
    private float path_time;
    private float start_time;
	
	// set perfab screen
	public void _initialize() {
		screen_size_x = Screen.width;
		draw_scale = screen_size_x / CANVAS_SIZE_X;
		
		y_pitch = screen_size_x / 2.0f * 3.0f; // 480 * 480 * 3/2
		y_pitch = y_pitch / Screen.height;
		y_offset = Screen.height / draw_scale;
		y_offset = (y_offset - CANVAS_SIZE_Y) / 2.0f;
		
		button_no = 0;
		start_time = Time.time;
       
	}
	
	public void linkbanner_controll(){
		if(touch_x == -1.0f && touch_y == -1.0f && button_no == 1){
			
			if(banner_url != null){
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + banner_url);
			} else {
				// 例外処理
				#if UNITY_EDITOR
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app01&hl=ja");
				#elif UNITY_ANDROID
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app01&hl=ja");
				#elif UNITY_IPHONE
				Application.OpenURL("https://itunes.apple.com/jp/app/id000000000?mt=8");
				#endif
				Debug.Log("BANNER_URL_ERROR!!!!!!!!");
			}
			button_no = 0;
			
		} else if(touch_x > 0.0f &&  touch_x < CANVAS_SIZE_X && touch_y > 0.0f &&  touch_y < 75.0f){
			button_no = 1;        
		} 
		
       
	}
	
	// GameObject set
	public GameObject init_prefab(GameObject tmp_prefab) {
		if(GameObject.Find("scene_object") != null){
			Destroy(GameObject.Find("scene_object"));
		}
		
		GameObject tmp_scene_root;
		tmp_scene_root = (GameObject)Instantiate(tmp_prefab);
		tmp_scene_root.transform.localScale = new Vector3(y_pitch / 30.0f, y_pitch / 30.0f, 1.0f);
		tmp_scene_root.transform.localPosition = new Vector3(0, 0, 0);
		tmp_scene_root.transform.Find("PageScroll").localPosition = new Vector3 (0, y_offset, 0);
		tmp_scene_root.name = "scene_object";
		
		return tmp_scene_root;
	}
	
	// GameObject set
	public GameObject init_prefab_2(GameObject tmp_prefab, Transform parent, string name) {
		if(GameObject.Find(name) != null){
			Destroy(GameObject.Find(name));
		}
		
		GameObject tmp_scene_root;
		tmp_scene_root = (GameObject)Instantiate(tmp_prefab);
		tmp_scene_root.transform.parent = parent;
		tmp_scene_root.name = name;
		tmp_scene_root.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		tmp_scene_root.transform.localPosition = new Vector3(0, 0, 0.1f);
		
		return tmp_scene_root;
	}
	
	// GameObject set
	public GameObject init_prefab_w_name(GameObject tmp_prefab, string name) {
		if(GameObject.Find(name) != null){
			Destroy(GameObject.Find(name));
		}
		
		GameObject tmp_scene_root;
		tmp_scene_root = (GameObject)Instantiate(tmp_prefab);
		tmp_scene_root.transform.localScale = new Vector3(y_pitch / 30.0f, y_pitch / 30.0f, 1.0f);
		tmp_scene_root.transform.localPosition = new Vector3(0, 0, 0);
		tmp_scene_root.transform.Find("PageScroll").localPosition = new Vector3 (0, y_offset, 0);
		tmp_scene_root.name = name;
		
		return tmp_scene_root;
	}
	
	// patern obj set
	public Transform set_patern_obj(Transform parent, string prefab_name, string head, int number){
		GameObject tmp_obj = (GameObject)Instantiate(Resources.Load("Prefab/"+prefab_name));
		tmp_obj.name = head + set_string_num_by_digited(2, number);
		tmp_obj.transform.parent = parent;
		tmp_obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		tmp_obj.transform.localPosition = new Vector3(2048, 0, 0.1f);
		
		return tmp_obj.transform;
	}
	
	// patern obj set 2
	public Transform set_patern_obj2(Transform parent, string prefab_name, string head, int number, float vec_x, float vec_y, float vec_z){
		GameObject tmp_obj = (GameObject)Instantiate(Resources.Load("Prefab/"+prefab_name));
		tmp_obj.name = head + set_string_num_by_digited(2, number);
		tmp_obj.transform.parent = parent;
		tmp_obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		tmp_obj.transform.localPosition = new Vector3(vec_x, vec_y, vec_z);
		
		return tmp_obj.transform;
	}
	
	// set siteURL   
	public void BannerUrlSet(string url){
		banner_url = url;
	}
	
	// touch point
	void set_touch_point_and_trigger() {
		bool touch_sensor;
		Vector3 pos;
		
		pos = new Vector3(0, 0, 0);
		touch_on_system = false;
		
		if(Input.touches.Length != 0){
			pos = Input.touches[0].position;
			touch_on_system = true;
		}
		else if (Input.GetButton("Fire1")) {
			pos = Input.mousePosition;
			touch_on_system = true;
		}
		
		touch_sensor = touch_on_system;
		
		if (touch_on_system){
			touch_trigger_count = 0;
		}
		
		if(touch_trigger){
			if(touch_sensor){
				touch_sensor = false;
			} else{
				touch_trigger_count++;
				if(touch_trigger_count >= TOUCH_TRIGGER_COUNT_MAX){
					touch_trigger = false;
				} else{
					touch_sensor = true;
					touch_on_system = true;
					
					system_touch_x = touch_xBAK;
					system_touch_y = touch_yBAK;
				}
			}
		} else {
			if(touch_sensor){
				touch_trigger = true;
			}
		}
		
		touch_xBAK = system_touch_x;
		touch_yBAK = system_touch_y;
		
		if (touch_on_system) {
			pos.y = -(pos.y - Screen.height / 2) + Screen.height / 2;
			system_touch_x = pos.x  / draw_scale;
			system_touch_y = pos.y / draw_scale;
			
			if(system_touch_x < 0 || system_touch_x > CANVAS_SIZE_X || system_touch_y < 0) {
				system_touch_x = -1.0f;
				system_touch_y = -1.0f;
			}
		} else {
			system_touch_x = -1.0f;
			system_touch_y = -1.0f;
		}
		
		touch_x = system_touch_x;
		touch_y = system_touch_y;
		
		if(touch_sensor == false){
			touch_x = -1.0f;
			touch_y = -1.0f;
		}
		
		if(system_touch_x != -1 && touch_xBAK != -1 && system_touch_y != -1 && touch_yBAK != -1){
			slide_x = system_touch_x - touch_xBAK;
			slide_y = system_touch_y - touch_yBAK;
		} else{
			slide_x = 0f;
			slide_y = 0f;
		}
		
	}
	
	// シーン用プレファブのロード
	public GameObject init_sceneprefab(string folder, string name){
		_Main = GameObject.Find("DP_main");
		Transform tmp_parent = _Main.GetComponent<DP_main>().task.transform;
		
		GameObject tmp_prefab = null;
		if(tmp_parent.Find("scene_object") == null){
			tmp_prefab = (GameObject)Instantiate(Resources.Load("Prefab/"+folder+"/"+name));
			tmp_prefab.transform.localScale = new Vector3(y_pitch / 30.0f, y_pitch / 30.0f, 1.0f);
			tmp_prefab.transform.localPosition = new Vector3(0, 0, 0);
			tmp_prefab.transform.Find("PageScroll").localPosition = new Vector3 (0, y_offset, 0);
			tmp_prefab.name = "scene_object";
			
			tmp_prefab.transform.parent = tmp_parent;
		}
		
		return tmp_prefab;
	}
	
	// 数値の桁数を指定して、その整数を左側からstring変換した文字列を返す
	public string set_string_num_by_digited(int digit, int num){
		int loop; string zero; int keta;
		int tmp = num;
		
		// 桁数を減らして元の桁を求める
		keta    = 1;
		while(true){
			if(tmp < 10){
				break;
			}
			tmp = tmp / 10;
			keta++;
		}
		
		zero = string.Empty;
		
		for(loop=0; loop<(digit-keta); loop++){
			zero = zero + "0";
		}
		
		return zero+num;
	}
	
}
