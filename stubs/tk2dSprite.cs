// Stand-in for 2D Toolkit's sprite renderer: it draws nothing and keeps the sprite id it was given.
using UnityEngine;

public class tk2dSprite : Component
{
	public int spriteId;
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}
