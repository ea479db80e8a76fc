/*
 * Supplies a one-entry GData list that meets GraphicsManager.SetGData's constraint of a
 * List<GData> with a parameterless constructor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GraphicsUTIL{
    // タイトル画面のGData: 0番はサーバーのバナー(画面上部 480x75)
    public class SD_Top : List<GData>{
        public SD_Top(){
            Add(new GData("banner", new Rect(0, 0, 480, 75)));
        }
    }
}
