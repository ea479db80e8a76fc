/*
 * Declares a generic prev/next link interface, the drag-and-drop event kinds and their callback
 * type.
 */
using UnityEngine;

public interface IEZLinkedListItem<T>
{
	T prev {get;set;}
	T next {get;set;}
}

public enum EZDragDropEvent
{
	Begin,
	Update,
	DragEnter,
	DragExit,
	Cancelled,
	CancelDone,
	Dropped,
}

public delegate void EZDragDropDelegate(EZDragDropParams parms);
