/*
 * Keeps a fixed pool of 132 text-mesh objects that callers place by canvas coordinates and then
 * edit by slot index; it also sets the view scale, swaps shaders and guards an emblem texture
 * load. _initialize must run first: it takes the main camera, reads its aspect and the draw scale,
 * makes and hides every pool object, and turns the camera orthographic. Placement calls take slots
 * from the shared counter text3d_count, and the removal calls deactivate slots and reset that
 * counter. _LoadTextureName is one shared string, read both as the emblem file name and as the
 * text set_text3D_string writes, so set it just before either call.
 */
using UnityEngine;
using GraphicsUTIL;

public class DP_graphic_util : MonoBehaviour {
	//----------  Sprite  ----------//
	// define
	private const int SPRITE_NUM_MAX = 32;
	private const int TEXTURE_NUM_MAX = 4;      // 1データごとのプレファブはTextureNumMax-1分の数を使う
	/// <summary>
	/// Pool size; every slot index passed in must be below 132, since the arrays are indexed with
	/// no bounds check.
	/// </summary>
	private const int TEXT3D_NUM_MAX = 132;
	
	private const int COMMON_TEXTURE = 100;
	
	// object
	private GameObject _main;
	private GameObject _Cpanel;
	
	private GameObject _act_cam;
	private GameObject _sprite_camera;
	private GameObject _sprite_camera2;
	
	// shader
	private Shader shader_normal;
	private Shader shader_flush;

	// fonts
	public Material font_material;
	
	// text string
	public float draw_scale;
	public int render_count;    // debug
	// counter
	public int texture3d_count;
	public int sprite3d_count;
	public int text3d_count;
	// screen paramter
	public float screen_offset_X;
	public float screen_offset_Y;
	public float screen_dotpitch;
	/// <summary>
	/// Camera aspect (width over height), used as the half-width of the view when canvas x is
	/// mapped to world x.
	/// </summary>
	private float x_pitch;
	// texture setting
	public string _LoadTextureName;
	// prefab
	public GameObject Sprite_prefab;
	public GameObject Text3D_prefab;
	public GameObject Emblem_prefab;
	// instant ball object
	private GameObject[] text_obj = new GameObject[TEXT3D_NUM_MAX];
	/// <summary>
	/// Read only when a slot is placed, so setting a flag later does not move text already shown.
	/// </summary>
	private bool[] text_hide_flag = new bool[TEXT3D_NUM_MAX];
	public string id_str = string.Empty;
	
	private float font_size = 20.0f;
	private string emblem_file_hold;

	public void Start(){
	}
	
	//-------- initialize --------//
	public void _initialize() {
		_sprite_camera = Camera.main.gameObject;
		set_viewport(Camera.main);
		shader_normal = Shader.Find("Unlit/Transparent");
		shader_flush = Shader.Find("Particles/Additive");
		Sprite3D_initialize();
	}

	public void set_viewport(Camera tmp_cam){
		x_pitch = tmp_cam.aspect;
		// Pixels per unit of a 720-high canvas: a 1440-pixel-high screen gives 2.0, so
		// Panelpos_to_Canbaspos(100) returns 50.
		draw_scale = Screen.height / 720.0f;
	}
	
	public float Panelpos_to_Canbaspos(float panelpos){
		return panelpos / draw_scale;
	}
	public float Canbaspos_to_Panelpos(float Canbaspos){
		return Canbaspos * draw_scale;
	}
	
	public float get_CanbassizeY(){
		// Screen.height / draw_scale always comes to 720, so this returns 640 plus the banner
		// height.
		return (Screen.height / draw_scale - 80.0f) + GraphicsManager.Gree_banner_height;
	}
	
	void Sprite3D_initialize() {
		for(int i=0; i < TEXT3D_NUM_MAX; i++){
			// Each slot keeps the name "3Dtext" + i, which the string and layer setters look up;
			// Text3D_prefab and font_material must be assigned before _initialize.
			text_obj[i] = (GameObject)Instantiate(Text3D_prefab);
			text_obj[i].transform.name = "3Dtext" + i;
			text_obj[i].renderer.material = font_material;
			text_obj[i].SetActive(false);
			text_hide_flag[i] = false;
		}
		
		// サーバー中のスプライト位置ズレを修正
		set_camera_for_sprite();
	}
	
	void set_camera_for_sprite() {
		_sprite_camera.transform.rotation = Quaternion.identity;
		_sprite_camera.transform.Rotate(0,180,0);
		_sprite_camera.transform.localPosition = new Vector3(0, 0, +2.0f);
		_sprite_camera.GetComponent<Camera>().orthographic = true;
		screen_offset_Y = -1.0f;
		// Derived from screen_offset_X as it stands here; for example 1.2 gives -0.005.
		screen_dotpitch = -(screen_offset_X * 2.0f / 480.0f);
	}
	
	//-------- Texture manager --------//
	public void _setLoadTextureName(string filename) {
		_LoadTextureName = filename;
	}
	
	//-------- Texture3D manager --------//
	public void _RemoveAllTexture3D_without_common() {
	}
	
	public void _RemoveAllTexture3D() {
	}
	
	public void _RemoveAllSprite3D() {
	}
	
	public void _EmblemTextureLoad(string directryname){
		// When the graphics manager's load count is zero the remembered name is cleared, so even a
		// repeated file loads again.
		if(GraphicsManager.LoadCount == 0)
		{
			emblem_file_hold = string.Empty;
		}
		// The same file name twice in a row starts no second load.
		if(emblem_file_hold == _LoadTextureName)
		{
			return;
		}
		
		emblem_file_hold = _LoadTextureName;
		
		StartCoroutine(GraphicsManager.LoadTexWebCommonPanel(directryname, _LoadTextureName, false));
	}
	
	// ここからテキスト３ＤＳＰＲＩＴＥメソッド群
	
	// 単体削除
	public void _RemoveText3D(int code){
		// Slots already inactive are left alone, so removing one twice does nothing more.
		if (text_obj[code].activeSelf) {
			text_obj[code].transform.parent = null;
			text_obj[code].SetActive(false);
		}
	}
	
	// text3dの全削除
	public void _RemoveAllText3D(){
		for(int i = 0; i < TEXT3D_NUM_MAX; i++){
			_RemoveText3D(i);
		}
		text3d_count = 0;
	}
	
	// 指定範囲のtext3dだけ削除
	// Arg param;
	// [0] 開始コード
	// [1] 終了コード
	// -1を指定すると終了限界値まで削除する
	public void _RemoveAllText3D_range(int[] param){
		// An end of -1 means through the last slot, and the caller's array is changed in place to
		// 132; the end is exclusive.
		if(param[1] == -1){
			param[1] = TEXT3D_NUM_MAX;
		}
		
		for(int i = param[0] ; i < param[1] ; i++){
			_RemoveText3D(i);
		}
		
		// The counter goes back to 0 even when only part of the pool was cleared, so later
		// placements start again at slot 0 plus their offset.
		text3d_count = 0;
	}
	
	void clear_text3d_count(){
		text3d_count = 0;
	}
	
	public int _addtext3DXY(float[] parameter){
		int return_val = 0;
		// The array length picks the call: 3 values give x, y and master, 4 add a priority, 5 add
		// a slot id; any other length places nothing and returns 0.
		if(parameter.Length == 3){
			return_val=addtext3DXY(0, parameter[0],parameter[1],(int)parameter[2]);
		}
		else if(parameter.Length == 4 ){
			return_val=addtext3DXY(0, parameter[0],parameter[1],(int)parameter[2],parameter[3]);
		}
		else if(parameter.Length == 5){
			return_val=addtext3DXY(0, parameter[0],parameter[1],(int)parameter[2],parameter[3],(int)parameter[4] );
		}
		return (return_val);
	}
	
	/// <summary>
	/// Like _addtext3DXY, but 128 is added to the counter, so counter values 0 to 3 land in slots
	/// 128 to 131.
	/// </summary>
	public int _addtext3DXY_addcount128(float[] parameter){
		int return_val = 0;
		if(parameter.Length == 3){
			return_val=addtext3DXY(128, parameter[0],parameter[1],(int)parameter[2]);
		}
		else if(parameter.Length == 4 ){
			return_val=addtext3DXY(128, parameter[0],parameter[1],(int)parameter[2],parameter[3]);
		}
		else if(parameter.Length == 5){
			return_val=addtext3DXY(128, parameter[0],parameter[1],(int)parameter[2],parameter[3],(int)parameter[4] );
		}
		return (return_val);
	}
	
	public int _addtext3DXY_addcount140(float[] parameter){
		int return_val = 0;
		if(parameter.Length == 3){
			return_val=addtext3DXY(140, parameter[0],parameter[1],(int)parameter[2]);
		}
		else if(parameter.Length == 4 ){
			return_val=addtext3DXY(140, parameter[0],parameter[1],(int)parameter[2],parameter[3]);
		}
		else if(parameter.Length == 5){
			return_val=addtext3DXY(140, parameter[0],parameter[1],(int)parameter[2],parameter[3],(int)parameter[4] );
		}
		return (return_val);
	}
	
	//インスタンスボールの再アクティベート用
	void reactivate_text3D(int code){
		// Restores opaque white, no parent and a centre anchor; this runs only for inactive slots,
		// so an active slot that is placed again keeps its earlier colour, parent and anchor.
		Color tmp_color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		text_obj[code].GetComponent<Renderer>().material.color = tmp_color;
		text_obj[code].transform.parent = null;
		text_obj[code].layer = 10;
		text_obj[code].SetActive(true);
		TextMesh tmp_text = text_obj[code].GetComponent<TextMesh>();
		tmp_text.anchor = TextAnchor.MiddleCenter;
	}
	
	int addtext3DXY(int count_offset, float x, float y, int master, float priority = -0.3f, int id = -1){
		// 番号指定あり
		if(id != -1){
			// A given id resets the shared counter, so the next call without an id takes id + 1.
			text3d_count = id;
		}
		
		int select_point = text3d_count + count_offset;
		if(select_point >= TEXT3D_NUM_MAX){
			GraphicsManager.DebugLog("3D Text Max OVER!!!!!!!!!!!!!!!!!!!!!!!");
			// On overflow the last slot index is returned, and nothing is moved and the counter
			// does not advance.
			return (TEXT3D_NUM_MAX - 1);
		}
		
		if(text_obj[select_point].activeSelf == false){
			reactivate_text3D(select_point);
		}
		
		Vector3 tmp = new Vector3(0, 0, 0);
		
		y -= GraphicsManager.Gree_banner_height;
		
		if(text_hide_flag[select_point]){
			// Shifts x by 4096 canvas units, far outside the 0 to 480 range that maps onto the
			// view.
			x += 4096; // テキストがこの先続くので左に一個全部ずらす。
		}
		
		// Maps canvas x from 0 to 480 onto -aspect to +aspect: with aspect 0.5625, x = 240 gives 0
		// and x = 480 gives 0.5625.
		tmp.x = x / 480.0f * (x_pitch*2) - x_pitch;
		// As draw_scale is Screen.height / 720, this is 1 - 2y / 720 after the banner height is
		// taken off: y = 0 gives 1, 360 gives 0, 720 gives -1.
		tmp.y = (y / Screen.height * draw_scale) * -2 + 1;
		tmp.z = priority; // 物は-0.3付近 エフェクトは-0.5  カーソルは-0.75
		
		// Resetting to the origin before Translate makes the position absolute instead of added to
		// where the slot was last placed.
		text_obj[select_point].transform.localPosition = new Vector3(0, 0, 0);
		text_obj[select_point].transform.Translate(tmp);
		// フォントサイズ設定
		text_obj[select_point].transform.localScale = new Vector3(0.042f * font_size * x_pitch / 23.0f, 0.042f * font_size * x_pitch / 23.0f, 1.0f);
		
		text3d_count++;
		
		return select_point;
	}
	
	public void set_string(string text){
		_LoadTextureName = text;
	}
	
	void set_text3d_count(int num) {
		text3d_count = num;
	}

	// テキストの内容変更用
	public void set_text3D_string(int code) {
		// GameObject.Find returns only active objects, so text is written only to slots now in
		// use.
		GameObject tmp_obj = GameObject.Find("3Dtext" + code);
		if (tmp_obj != null){
			TextMesh tmp_text = text_obj[code].GetComponent<TextMesh>();
			tmp_text.text = _LoadTextureName;
		}
	}
	// TextAnchor.LowerCenter:TextAnchor.Centerは中央
	public void set_text3D_anchor(int code, TextAnchor acr) {
		TextMesh tmp_text = text_obj[code].GetComponent<TextMesh>();
		tmp_text.anchor = acr;
	}
	
	// フォントサイズ変更
	public void set_text3D_size(int size){
		// Read only at placement: size 20 with aspect 0.5625 gives a scale of 0.042 * 20 * 0.5625
		// / 23, about 0.0205.
		font_size = size;
	}
	
	// 文字色変更 R、G、Bを、0.0〜1.0で指定
	public void _set_text3D_color(float[] parameter) {
		Color tmp_color = new Color(parameter[1], parameter[2], parameter[3], parameter[4]);
		// parameter[0] is the slot index; [1] to [4] are red, green, blue and alpha.
		text_obj[(int)parameter[0]].GetComponent<Renderer>().material.color = tmp_color;
	}
	
	// タッチイベントを受け取るレイヤーを変更
	public void set_text3D_dialoglayer(int code) {
		GameObject tmp_obj = GameObject.Find("3Dtext" + code);
		if (tmp_obj != null){
			// Like set_text3D_string, this finds the slot by name, so an inactive slot keeps its
			// layer.
			text_obj[code].layer = 13;
		}
	}
	
	// テキストを見えなくする(デバッグで役に立つー)
	public void set_text3D_hide_flagOn(int code) {
		text_hide_flag[code] = true;
	}
	
	public void set_text3D_hide_flagOff(int code) {
		text_hide_flag[code] = false;
	}
	
	//-------- Texture3D manager --------//
	public void _sprite_shader_flush(GameObject tmp_obj) {
		// Both shaders are found in _initialize, which must run before either swap.
		tmp_obj.GetComponent<Renderer>().material.shader = shader_flush;
	}
	
	public void _sprite_shader_normal(GameObject tmp_obj) {
		tmp_obj.GetComponent<Renderer>().material.shader = shader_normal;
	}
}
