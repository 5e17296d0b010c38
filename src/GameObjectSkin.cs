/*
 * Shows only the object whose index equals the current skin type and hides all the others.
 */
using UnityEngine;

public class GameObjectSkin : Skin
{
    public GameObject[] gameObjects; 

    public override void ChangeSkin()
    {
        if(gameObjects == null)
        {
            // An unset array becomes SkinsCount empty slots, and null slots are skipped in both
            // loops.
            gameObjects = new GameObject[SkinsCount];
        }

        for (int i = 0; i < gameObjects.Length; i++)
        {
            if (gameObjects[i])
            {
                gameObjects[i].SetActive(false);
            }
        }

        // Because everything was hidden first, a skin type with no object at its index leaves
        // nothing shown.
        for (int i = 0; i < gameObjects.Length; i++)
        {
            if (gameObjects[i])
            {
                if (i == (int)SkinType)
                {
                    gameObjects[i].SetActive(true);
                }
            }
        }
    }
}
