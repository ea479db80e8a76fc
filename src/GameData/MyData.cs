/*
 * Declares the parameterless callback type that ServerData.StartServerConnect invokes once
 * fetching ends.
 */
namespace GameData{
    public class MyData{
        // サーバー接続が終わったときに呼ばれる
        public delegate void CallBack();
    }
}
