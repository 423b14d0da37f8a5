/*
 * Converts a sprite's pixel rect size to world units by dividing by pixelsPerUnit, so a 200 by 100
 * pixel sprite at 100 pixels per unit is 2 by 1.
 */
using UnityEngine;

public class MKSpriteExtensions {
    public static Vector2 getSpriteSizeUint(SpriteRenderer spriteRenderer) {
        return getSpriteSizeUint(spriteRenderer.sprite);
    }

    public static Vector2 getSpriteSizeUint(Sprite sprite) {
        return sprite.rect.size / sprite.pixelsPerUnit;
    }
}
