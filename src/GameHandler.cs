/*
 * Keeps one persistent root transform, created on first use or after it has been destroyed, and
 * parents singleton objects under it.
 */
using UnityEngine;

public class GameHandler {
    public const string NameOfPRIDALINParent = "Game_Parent";
    public static Transform GameParent;
    public static void MakeChildOfGameParent(Transform t)
    {
        if (!GameParent)
        {
            GameParent = new GameObject(NameOfPRIDALINParent).transform;
            Object.DontDestroyOnLoad(GameParent);
        }
        t.parent = GameParent;        
    }

}
