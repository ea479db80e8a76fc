/*
 * Delegate types for loading an asset by path and type, and keyboard commits.
 */
using System;
using UnityEngine;

public delegate UnityEngine.Object AssetLoaderDelegate( string path, Type type );

public delegate void EZKeyboardCommitDelegate( IKeyFocusable control );
