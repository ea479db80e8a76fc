/*
 * Declares the contract for objects that gather source textures into sprite frames and a packed
 * material, plus delegates that convert between asset paths and GUIDs.
 */
using System;
using UnityEngine;

public delegate string GUIDFromPathDelegate( string guid );
public delegate string GetAssetPathDelegate( UnityEngine.Object asset );

public interface ISpriteAggregator
{
	void				Aggregate( PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid );
	
	Texture2D[]			SourceTextures { get; }
	CSpriteFrame[]		SpriteFrames { get; }
	
	/// <summary>
	/// Failure text comes back through errString.
	/// </summary>
	Material			GetPackedMaterial( out string errString );
	CSpriteFrame		DefaultFrame { get; }
	
	void				SetUVs( Rect uvs );
	
	GameObject			gameObject { get; }
	
	bool				DoNotTrimImages { get; }
}
