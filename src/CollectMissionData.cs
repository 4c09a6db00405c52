/*
 * Downloads text from a fixed HTTP address when the object starts and provides button handlers for
 * the new-character collect screen. Start launches the download coroutine, which stores the
 * response in rawData and logs it. The handlers close the screen by clearing the global entry flag
 * and hiding the spawned character object, or they forward to the home screen's character and
 * endless buttons.
 */
using System.Collections;
using System.Collections.Generic;
using Mideno.Common.UI;
using UnityEngine;
using UnityEngine.UI;
public class CollectMissionData : MonoBehaviour
{
    string getUrl
    {
        get
        {
            Debug.LogError("release server");
            return "http://gm-t.game-server.example/";
        }
    }
    private string rawData { get; set; }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(getDataFormBackground());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator getDataFormBackground()
    {
       
        WWW www = new WWW(getUrl);
        yield return www;
        if (www.isDone)
        {
            rawData = www.text;
            Debug.LogError(rawData);
            yield return www.text;
        }
    }


    public void returnToHomeScreen()
    {
        MidenoUIGlobal.EntertheHelloween = false;
        // GameObject.Find only finds active objects, so this call throws if newCharacter(Clone) is
        // already hidden or was never spawned.
        GameObject.Find("newCharacter(Clone)").SetActive(false);
    }

    public void openNewCharInfo()
    {
        GameObject.Find("HUDLayer").GetComponent<Selrolor.MinisRun.HomeScreen>().OnCharButton();
    }

    public void clickGoButton()
    {
        GameObject.Find("HUDLayer").GetComponent<Selrolor.MinisRun.HomeScreen>().OnEndlessButton();
    }
}
