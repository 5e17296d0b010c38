/*
 * Shows the sprite at the chosen skin's index, or none when the array is too short.
 */
using UnityEngine;

public class SpriteSkin : Skin
{
    public Sprite[] sprites;

    SpriteRenderer spriteR;

    public override void ChangeSkin()
    {
        // Fetched on first use, so this works even on objects whose Awake has not run.
        if (spriteR == null) spriteR = GetComponent<SpriteRenderer>();
        if (spriteR != null)
        {
            if ((int)SkinType < sprites.Length)
                spriteR.sprite = sprites[(int)SkinType];
            else
                spriteR.sprite = null;
        }
    }
}
