/*
 * Fetches data.xml from server_url as a coroutine, trying up to retry_count times, then calls the
 * callback whether or not any attempt succeeded. connect_parse afterwards turns the kept text into
 * the static banner and message arrays. The two must run in that order on the same instance, since
 * connect_text is the only link between them.
 */
using System.Collections;
using System.Xml;
using UnityEngine;

namespace GameData{
    public class ServerData{
        private static readonly ServerData instance = new ServerData();
        public static ServerData Instance{ get{ return instance; } }

        // サーバーのアドレス(設定: 起動する側が入れる)
        public static string server_url;

        public static string[] banner_img;
        public static string[] banner_url;
        public static string[] message_data;

        private string connect_text;

        // サーバーからデータを取得して、終わったら(つながらなくても)callbackを呼ぶ
        public IEnumerator StartServerConnect(MyData.CallBack callback, int retry_count){
            connect_text = null;
            // With retry_count 0 or below nothing is fetched and the callback still runs; the
            // first successful attempt ends the loop.
            for(int i = 0; i < retry_count && connect_text == null; i++){
                WWW www = new WWW(server_url + "data.xml");
                yield return www;
                if(string.IsNullOrEmpty(www.error)){
                    connect_text = www.text;
                }
            }
            callback();
        }

        // 取得したデータを読む(取得できなかったときはnullのまま)
        public void connect_parse(){
            // Cleared first, so a failed fetch leaves all three arrays null rather than holding an
            // earlier result.
            banner_img = null;
            banner_url = null;
            message_data = null;
            if(connect_text == null){
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(connect_text);
            // banner_img[i] and banner_url[i] come from the same banner element, so the two arrays
            // are always the same length.
            XmlNodeList banners = doc.SelectNodes("data/banner");
            banner_img = new string[banners.Count];
            banner_url = new string[banners.Count];
            for(int i = 0; i < banners.Count; i++){
                banner_img[i] = banners[i].Attributes["img"].Value;
                banner_url[i] = banners[i].Attributes["url"].Value;
            }
            XmlNodeList messages = doc.SelectNodes("data/message");
            message_data = new string[messages.Count];
            for(int i = 0; i < messages.Count; i++){
                message_data[i] = messages[i].InnerText;
            }
        }
    }
}
