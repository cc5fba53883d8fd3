/*
 * Creates a GameInfo object from the prefab at the spawner's position and rotation when none by
 * that name exists, then destroys the spawner itself.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class GameInfoSpawner : MonoBehaviour
{
    public Transform gameInfoPrefab;

    public virtual void Start ()
    {
        if (GameObject.Find("GameInfo") == null) {
            Transform gameInfo = (Transform)UnityEngine.Object.Instantiate(gameInfoPrefab, this.transform.position, this.transform.rotation);
            // Renaming drops the "(Clone)" suffix that Instantiate adds, so
            // GameObject.Find("GameInfo"), here and in the buttons, matches it.
            gameInfo.name = "GameInfo";
        }

        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main ()
    {
    }
}
