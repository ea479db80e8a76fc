using UnityEngine;

public interface ISpriteAnimatable
{
	// returns true if the animation has concluded
	bool			StepAnim( float time );
	
	ISpriteAnimatable	prev { get; set; }
	ISpriteAnimatable	next { get; set; }
}
