/*
 * Keeps a static table of textures fetched from the server and a list of scene objects built from
 * the chosen GData list, and puts the textures on those objects. The expected order is SetGData to
 * pick a layout, Initialize to place one object per entry, a load coroutine to fetch an image,
 * then SetTexName to apply it. LoadCount and banner_load_flag let callers poll for finished loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GraphicsUTIL{
    public static class GraphicsManager{
        // プラットフォームのバナーの高さ(ここには無い)
        public static float Gree_banner_height = 0;

        public static bool banner_load_flag;
        public static int LoadCount;

        private static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        private static List<GData> gdata = new List<GData>();
        private static readonly List<GameObject> items = new List<GameObject>();

        public static void DebugLog(string s){
            Debug.Log(s);
        }

        // サーバーのバナー画像を読む
        public static IEnumerator LoadTexWebBanner(string dir, string file, bool flag){
            return LoadTexWeb(dir, file, true);
        }

        public static IEnumerator LoadTexWebCommonPanel(string dir, string file, bool flag){
            return LoadTexWeb(dir, file, false);
        }

        /// <summary>
        /// Every image is stored under "WebCommonPanel/" plus the file name, whatever dir is, so
        /// SetTexName needs that key. A failed fetch stores nothing and changes neither counter.
        /// </summary>
        private static IEnumerator LoadTexWeb(string dir, string file, bool banner){
            WWW www = new WWW(GameData.ServerData.server_url + dir + file);
            while(!www.isDone){
                yield return null;
            }
            if(string.IsNullOrEmpty(www.error)){
                textures["WebCommonPanel/" + file] = www.texture;
                LoadCount++;
                if(banner){
                    banner_load_flag = true;
                }
            }
        }

        public static void SetGData<T>() where T : List<GData>, new(){
            gdata = new T();
        }

        // GDataの数だけ画面にオブジェクトを置く(前のものと入れ替え)
        public static void Initialize<T>(){
            foreach(GameObject item in items){
                Object.Destroy(item);
            }
            items.Clear();
            foreach(GData g in gdata){
                GameObject item = new GameObject(g.name);
                item.AddComponent<Renderer>();
                item.transform.localPosition = new Vector3(g.x, g.y, 0);
                item.transform.localScale = new Vector3(g.w, g.h, 1);
                items.Add(item);
            }
        }

        public static void SetTexName<T>(int i, string name){
            Texture2D tex;
            // An unknown name leaves the object as it is.
            if(textures.TryGetValue(name, out tex)){
                items[i].renderer.material.mainTexture = tex;
            }
        }
    }
}
