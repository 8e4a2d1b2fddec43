/*
 * A sliced sprite whose type always reports Tiled, so code that checks the type treats it as
 * tiled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	public override UISprite.Type type
	{
		get
		{
			return UISprite.Type.Tiled;
		}
	}
}
