// Stand-in for EZ GUI (Above and Beyond Software's paid Unity asset, served by no registry):
// only the types that src/ names and no file holds, with the members src/ calls.
using System;
using UnityEngine;

public delegate string PathFromGUIDDelegate(string guid);
public delegate UnityEngine.Object LoadAssetDelegate(string path, Type type);

public interface IUIObject {
}

public interface IEZDragDrop {
}

public interface IKeyFocusable {
}

public struct POINTER_INFO {
}

public struct EZDragDropParams {
}

public class CSpriteFrame {
}

public class TextureAnim {
}

public class SpriteRoot : MonoBehaviour {
	/// <summary>
	/// Empty here; EZ GUI's lists anchor points.
	/// </summary>
	public enum ANCHOR_METHOD {
	}
}

public class UIButton : SpriteRoot {
	// Sets its object's material colour.
	public void SetColor(Color c) {
		renderer.material.color = c;
	}
}
