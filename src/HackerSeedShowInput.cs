/*
 * Collects up to nine symbol clicks into a seed, turns the matching names into rooms, checks them
 * and shows a control symbol before the wing is accepted. Start picks the tutorial or normal
 * symbol set and wires its buttons to ClickButton, which fills Seed and the images side by side.
 * GenerateWing matches Seed entries against the rooms in scriptListOfAllScenes and rejects repeats
 * and bad counts. It then sums the rooms' table values, hands the sum to HackerMain, and
 * ShowCorrectSeed opens the control panel. The player then confirms, which loads the WindowManager
 * scene, or rejects, which clears the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HackerSeedShowInput : MonoBehaviour
{   
    [Header ("Buttons")]
    public Button[] ButtonsNormalLevel;
    public Button[] ButtonsTutorial;
    public Button Generate;
    public Button Clear;

    
    [Header("Seed Arrays")]
    public string[] Seed;
    public Image[] images;
    /// <summary>
    /// seedIndex and imageIndex advance and reset together, so both name the next free slot.
    /// </summary>
    private int seedIndex;
    private int imageIndex;
    [Header("Seed Symbols for normal level")]
    public GameObject NormalLevelSymbols;
    [Header("Seed Symbols for Tutorial")]
    public GameObject TutorialLevelSymbols;
    [Header("Sripts")]
    public ListOfAllScenes scriptListOfAllScenes;
    private ListOfAllScenes.Section[] translatedSectionsOfWing;
    /// <summary>
    /// Filled by GenerateWing with the accepted rooms in click order.
    /// </summary>
    public ListOfAllScenes.Section[] finalArrayOfRooms;
    [Header("Seed Control")]
    public SeedTable TableSeedToNumber;
    public GameObject panelForSeedControl;
    public Image controlSeedSymbolToCheck;
    private HackerMain MainHackerScene;
    [Header("Text Wrong Input")]
    public Text WrongInputText;
    
    private void Start()
    {
        // Nine slots match the cap in ClickButton; slots not yet clicked stay null.
        Seed = new string[9];
        Generate.interactable = false;
        Clear.interactable = false;
        WrongInputText.gameObject.SetActive(false);
        panelForSeedControl.SetActive(false);

        foreach (var img in images)
        {
            img.gameObject.SetActive(false);
        }

        MainHackerScene = FindObjectOfType<HackerMain>();

        var mode = FindObjectOfType<PlayerInfoControl>();
        // The tutorial flag decides which symbol set is shown and which buttons get click
        // handlers; the other set gets none.
        if (mode.GetTutorialMode())
        {
            TutorialLevelSymbols.SetActive(true);
            NormalLevelSymbols.SetActive(false);
            CreateButtons(ButtonsTutorial);
        }
        else
        {
            NormalLevelSymbols.SetActive(true);
            TutorialLevelSymbols.SetActive(false);
            CreateButtons(ButtonsNormalLevel);
        }
        
    }

    public void CreateButtons(Button[] b)
    {
        foreach (Button btn in b)
        {
            // Each iteration's btn is a fresh variable, so every lambda passes its own button's
            // name along with the whole set used to look up its sprite.
            btn.onClick.AddListener(() => ClickButton(btn.name, b));
        }
    }

    /// <summary>
    /// Whenever a button is clicked, first check that the board is not full (at most 9 symbols)
    /// Then save the symbol to the seed and mark it on the board
    /// </summary>
    private void ClickButton(string num, Button[] buttonsPack)
    {
        // A tenth click is ignored, keeping imageIndex inside the nine images and Seed slots.
        if (imageIndex >= 9)
        {
            return;
        }

        Seed[seedIndex] = num;
        images[imageIndex].gameObject.SetActive(true);

        foreach (Button btn in buttonsPack)
        {
            // Copies the sprite and colour of the button whose image name equals the clicked name,
            // so the board shows the same picture.
            if (btn.image.name == num)
            {
                images[imageIndex].sprite = btn.image.sprite;
                images[imageIndex].color = btn.image.color;
            }
        }

        imageIndex++;
        seedIndex++;

        // Always true after the increments above, so any stored symbol enables Generate and Clear.
        if (imageIndex>0)
        {
            Generate.interactable = true;
            Clear.interactable = true;
        }

        // A new click hides any earlier wrong-input message.
        WrongInputText.gameObject.SetActive(false);
    }


    /// <summary>
    /// Clears the selection of seeds
    /// </summary>
    public void ClearSeedSelection()
    {
        // A new array drops every stored name; the images are only hidden, and the next clicks
        // overwrite their sprites.
        Seed = new string[9];
        seedIndex = 0;
        foreach (var img in images)
        {
            img.gameObject.SetActive(false);
        }

        imageIndex = 0;
        Generate.interactable = false;
        Clear.interactable = false;
        WrongInputText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Adds the seed symbol values together
    /// </summary>
    /// <returns> The summary of all symbols </returns>
    private float SeedControl(ListOfAllScenes.Section[] finalArrayOfRooms)
    {
        // For example, two rooms whose seeds map to 3 and 5 give 8; a seed absent from the table
        // adds 0.
        float controlSum = 0;
        foreach (var room in finalArrayOfRooms)
        {
            controlSum += TranslateSymbolFromTable(room.getSeed());
        }
        return controlSum;
    }
    /// <summary>
    /// Looks up the value of the given symbol in the seed table
    /// </summary>
    /// <returns>The value from the table, 0 if the symbol is not found</returns>
    private float TranslateSymbolFromTable(string symbolName)
    {
        float controlSeed = 0f;
        foreach (string key in TableSeedToNumber.symbolsToNumbers.Keys)
        {
            if (key == symbolName)
            {
                return TableSeedToNumber.symbolsToNumbers[key];
            }
        }
        return controlSeed;
    }
    
    /// <summary>
    /// Tries to generate wing based on the entered seed (name of the room)
    /// If rooms with entered names are not found -> change text to wrong input
    /// </summary>
    public void GenerateWing()
    {   
        if (Seed.Length == 0)
        {
            WrongInputText.gameObject.SetActive(true);
            return;
        }
        
        int initializePosition = 0;

        //translate seed names of the rooms into Class object
        translatedSectionsOfWing = new ListOfAllScenes.Section[imageIndex];
        // The array is sized by imageIndex, the number of clicked symbols, so at most that many
        // rooms can be matched; controlRepeating holds the rooms already taken.
        List<ListOfAllScenes.Section> controlRepeating = new List<ListOfAllScenes.Section>();
        // Seed is walked in click order and each entry takes the first room whose seed equals it;
        // entries matching no room are skipped. For example, clicks A, B, C where only A and C
        // name rooms put them at positions 0 and 1, and initializePosition ends at 2.
        foreach (string room in Seed)
        {
            foreach(var section in scriptListOfAllScenes.RoomsSimple)
            {
                if (section.getSeed().Equals(room))
                {
                    translatedSectionsOfWing[initializePosition] = section;

                    // Two clicks naming the same room end generation with the wrong-input text.
                    if (controlRepeating.Contains(section)) 
                    {
                        WrongInputText.gameObject.SetActive(true);
                        return;
                    }

                    controlRepeating.Add(section);
                    initializePosition++;
                    break;
                }
            }
        }

        // Only sections with a nonzero getLength() are copied across, in order; x counts them.
        finalArrayOfRooms = new ListOfAllScenes.Section[initializePosition];
        int x = 0;
        foreach(ListOfAllScenes.Section section in translatedSectionsOfWing)
        {
            if (section.getLength() != 0)
            {
                finalArrayOfRooms[x] = section;
                x++;
            }
        }
        // Rejects when no room matched or when more than three rooms have a nonzero length.
        if (finalArrayOfRooms.Length == 0 || x>3)
        {
            WrongInputText.gameObject.SetActive(true);
            return;
        }

        if (FindObjectOfType<PlayerInfoControl>().GetTutorialMode())
        {
            // The tutorial accepts only the exact two-room wing of green umbrella followed by red
            // teapot, in that order.
            if (x != 2 || finalArrayOfRooms[0].getSeed() != "green umbrella" || finalArrayOfRooms[1].getSeed() != "red teapot")
            {
                WrongInputText.gameObject.SetActive(true);
                return;
            }
        }

        // The same sum goes to HackerMain and is turned into the symbol shown on the control
        // panel.
        float controlSum = SeedControl(finalArrayOfRooms);
        MainHackerScene.SetSeedCheck(controlSum);

        ShowCorrectSeed(controlSum);
    }
    
    private void ShowCorrectSeed(float controlSum)
    {
        // FloatToName maps the sum to a symbol name, looked up among ButtonsNormalLevel even in
        // tutorial mode; if no button name matches, the control image keeps its previous sprite.
        string symbolToShow = TableSeedToNumber.FloatToName(controlSum);
        Debug.Log(symbolToShow);
        
        foreach (Button btn in ButtonsNormalLevel)
        {
            if (btn.name == symbolToShow)
            {
                controlSeedSymbolToCheck.sprite = btn.GetComponent<Image>().sprite;
                controlSeedSymbolToCheck.color = btn.GetComponent<Image>().color;
            }
        }

        panelForSeedControl.SetActive(true);
    }
    /// <summary>
    /// Move to correct scene if all is ok
    /// </summary>
    public void OnControlSeedOKClick()
    {
        MainHackerScene.SetFinalWing();
        SceneManager.LoadScene("WindowManager");
    }
     
    /// <summary>
    /// Close panel
    /// </summary>
    public void OnControlSeedWrongClick()
    {
        // Rejecting the control symbol hides the panel and empties the whole selection, so the
        // seed must be entered again.
        panelForSeedControl.SetActive(false);
        ClearSeedSelection();
    }
}
