/*
 * Drives a first-run tutorial through static members. OnLevelWasLoaded receives each loaded screen
 * and decides whether to overlay tutorial prefabs, using the count of completed endless runs and a
 * PlayerPrefs flag. On the character select screen after exactly one endless run, it chains three
 * overlays, each button leading to the next, and clears the flag. On the home screen, once that
 * flag is cleared and while the count is still one, it hides the normal GO button and shows a
 * button that starts an endless run.
 */
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.UI;

public class TTCR_Tutorial
{
    public static int doneEndless
    {
        get
        {
            // Assumes exactly one state entity named EndlessRunCount exists; its integer Amount is
            // the number of finished endless runs that gates every tutorial step.
            StateEntity EndlessCountState = Contexts.sharedInstance.state.GetEntitiesWithName("EndlessRunCount").SingleEntity();
            return EndlessCountState.integer.Amount;
        }
    }

    public static bool isTutorialActive
    {
        get
        {
            return TutorialHelpers.IsTutorialActive();
        }
    }

    public static TutorialBaseStep ActiveTutorialStep
    {
        get
        {
            return Contexts.sharedInstance.state.tutorialEntity.tutorialActiveStep.Step;
        }
    }

    public static bool isTutorialOver
    {
        get
        {
            // The tutorial counts as over from six endless runs on; TTCR_Util ignores daily race
            // count writes before then.
            return doneEndless >= 6;
        }
    }

    static bool IsCharSelectTurotialVilad
    {
        get
        {
            // A stored 0, the default on a fresh install, means the character select tutorial has
            // not run yet.
            return PlayerPrefs.GetInt("mideno_charSelectTurotial", 0) == 0;
        }
        set
        {
            // Only false is written, as 1; assigning true does nothing, so the flag cannot be
            // reset through this property.
            if (!value)
                PlayerPrefs.SetInt("mideno_charSelectTurotial", 1);
        }
    }

    static void MidenoCharactorSelectTuriol(ScreenId level)
    {
        if (level.Equals(ScreenId.CharSelectScreen) && IsCharSelectTurotialVilad && doneEndless == 1)
        {
            MidenoCharactorSelect_Step1();
            IsCharSelectTurotialVilad = false;
        }
    }

    static void MidenoGoGameTurotial(ScreenId level)
    {
        // Fires on every home screen load while the count stays at one, since nothing here records
        // that it has already been shown.
        if (level.Equals(ScreenId.HomeScreen) && !IsCharSelectTurotialVilad && doneEndless == 1)
        {
            // Hides the regular GO button so the tutorial copy, parented under HUDLayer, is the
            // way into the game.
            GameObject.Find("GOButton").SetActive(false);
            GameObject go = (GameObject)Resources.Load("HomeTurialGoGame");
            GameObject instance = GameObject.Instantiate(go);
            instance.transform.SetParent(GameObject.Find("HUDLayer").transform, false);
            Button button = instance.GetComponentInChildren<Button>();

            button.onClick.AddListener(() =>
            {
                // Sets endless run mode, then asks for the ingame scene by adding a ChangeScene
                // component to a new UI entity.
                SettingsService.SettingsSO.GameplayType = GameplayType.EndlessRun;
                var entity = MidenoUtil.instance._uiContext.CreateEntity();
                entity.AddChangeScene("ingame", false);
            }
            );
        }
    }

    private static void MidenoCharactorSelect_Step1()
    {
        GameObject go = (GameObject)Resources.Load("TurialRightArrow");
        GameObject instance = GameObject.Instantiate(go);
        // Parenting with worldPositionStays false keeps the prefab's local layout under the
        // overlay, and SetAsLastSibling draws it above the overlay's other children.
        instance.transform.SetParent(GameObject.Find("HUDLayer").transform.Find("Container/Overlay"), false);
        instance.transform.SetAsLastSibling();
        Button button = instance.GetComponentInChildren<Button>();
        // Clicking pages the character scroll to the next screen, shows step two, then destroys
        // this arrow; step two works the same way, so the steps appear one after another.
        button.onClick.AddListener(() =>
        {
            GameObject.Find("ScrollRect").GetComponent<ScrollSnapRect>().NextScreen();
            MidenoCharactorSelect_Step2();
            GameObject.Destroy(instance);
        }
        );
    }

    private static void MidenoCharactorSelect_Step2()
    {
        GameObject go = (GameObject)Resources.Load("TurialSelect");
        GameObject instance = GameObject.Instantiate(go);
        instance.transform.SetParent(GameObject.Find("HUDLayer").transform.Find("Container/Overlay"), false);
        instance.transform.SetAsLastSibling();
        Button button = instance.GetComponentInChildren<Button>();
        button.onClick.AddListener(() =>
        {
            GameObject.Find("HUDLayer").GetComponent<Selrolor.MinisRun.CharSelectScreen>().SelectCharacter();
            MidenoCharactorSelect_Step3();
            GameObject.Destroy(instance);
        }
        );
    }

    private static void MidenoCharactorSelect_Step3()
    {
        GameObject go = (GameObject)Resources.Load("TurialClose");
        GameObject instance = GameObject.Instantiate(go);
        instance.transform.SetParent(GameObject.Find("HUDLayer").transform.Find("Container/Overlay"), false);
        instance.transform.SetAsLastSibling();
        Button button = instance.GetComponentInChildren<Button>();
        button.onClick.AddListener(() =>
        {
            // Going back is requested by creating an input entity flagged as both input and
            // go-back.
            InputEntity goBack = Contexts.sharedInstance.input.CreateEntity();
            goBack.isInput = true;
            goBack.isGoBack = true;
        }
        );

    }

    /// <summary>
    /// 传入场景刷到需要引导的位置
    /// </summary>
    public static void OnLevelWasLoaded(ScreenId id)
    {
        // Both checks run for every screen, and each returns unless the id matches its own screen.
        MidenoCharactorSelectTuriol(id);
        MidenoGoGameTurotial(id);
    }


}
