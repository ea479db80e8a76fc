/*
 * Declares callback types for pointer input and value changes, plus a GUI script-selection
 * interface.
 */
using UnityEngine;

public delegate void EZInputDelegate( ref POINTER_INFO ptr );
public delegate void EZValueChangedDelegate( IUIObject obj );

public interface IGUIScriptSelector
{
	MonoBehaviour DrawScriptSelection( MonoBehaviour script, ref string method );
}
