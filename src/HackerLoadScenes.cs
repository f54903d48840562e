/*
 * Builds a mission's level from its wing of sections during Awake. It sums the section lengths and
 * times, and writes the total time into HackerMain for Countdown to read. It then additively loads
 * one scene per section, laying them end to end along direction and centred on origin. Each loaded
 * scene's root is merged into the active scene, placed under sceneParent and registered with
 * HackerMain. The loading text is hidden once every room has arrived.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HackerLoadScenes : MonoBehaviour
{
    private HackerMain MainHackerScene;
    private ListOfAllScenes.Section[] wing;
    public Vector3 direction;
    public Vector3 rotation;
    public GameObject origin;
    public GameObject sceneParent;
    private int totalTime = 0;
    /// <summary>
    /// Number of sections in the wing. CompleteMissionSymbols uses it for scoring.
    /// </summary>
    public int roomsLoaded;
    public Text LoadingText;
    /// <summary>
    /// Counts finished room loads so the loading text can be hidden after the last one.
    /// </summary>
    private int loadedScenes;

    void Awake()
    {
        MainHackerScene = FindObjectOfType<HackerMain>();
        wing = MainHackerScene.GetFinalWing();
        LoadingText.gameObject.SetActive(true);
        loadedScenes = 0;
        LoadRooms();
    }

    private void LoadRooms()
    {
        roomsLoaded = wing.Length;
        Vector3 position = new Vector3(0,0,0);
        int wingLength = 0;
        foreach (ListOfAllScenes.Section sec in wing)
        {
            wingLength += sec.getLength();
            totalTime += sec.getTime();
        }   

        // Centres the row. The x offset is half the total length, whatever direction is set to.
        position.x = - wingLength/2f;
        FindObjectOfType<HackerMain>().totalTime = totalTime;

        for (int j = 0; j < wing.Length; j++)
        {
            string currentName = wing[j].getName();
            int currentLength = wing[j].getLength();
            // Advances half a room, places the room, then advances the other half. With lengths 10
            // and 20 the start is -15, and the centres fall 5 and 20 units along direction from
            // there: -10 and 5 on x when direction is (1,0,0).
            position += direction*(currentLength/2f);
            position += new Vector3(0,wing[j].getHeight(),0);
            StartCoroutine(LoadOneRoom(currentName, position));
            position += new Vector3(0, -wing[j].getHeight(), 0);
            position += direction * (currentLength / 2f);
        }
    }

    public IEnumerator LoadOneRoom(string roomName, Vector3 position)
    {

        // Additive loading finishes on the next frame, so the coroutine yields once before reading
        // the scene.
        SceneManager.LoadScene(roomName, LoadSceneMode.Additive);

        yield return null;

        Scene loadedScene = SceneManager.GetSceneByName(roomName);
        Scene mainScene = SceneManager.GetActiveScene();

        GameObject[] objs = loadedScene.GetRootGameObjects();
        // Falls back to the first root object when no root is named "Root".
        GameObject loadedSceneRoot = objs[0];
        foreach(GameObject rootObject in objs)
        {
            if(rootObject.name.Equals("Root"))
            {
                loadedSceneRoot = rootObject;
            }
        }

        Transform rootOfSceneTransform = loadedSceneRoot.transform;

        // After merging, the scene's objects belong to the active scene, and the root is
        // reparented under sceneParent.
        SceneManager.MergeScenes(loadedScene, mainScene);
        rootOfSceneTransform.SetParent(sceneParent.transform);    

        // Sets the world position to origin plus the room's offset, then applies the fixed
        // rotation.
        rootOfSceneTransform.position = origin.transform.position;
        rootOfSceneTransform.position += position;
        rootOfSceneTransform.Rotate(rotation);
        MainHackerScene.AddScene(loadedSceneRoot);

        loadedScenes++;

        if (loadedScenes == roomsLoaded)
        {
            LoadingText.gameObject.SetActive(false);
        }
    }

}
