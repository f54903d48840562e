/*
 * Runs the color-choice stage for four labyrinths: when the root collider is switched off it shows
 * the selection panel, each of four buttons cycles through a seven-color palette, and confirming
 * picks the goal color and rebuilds all four labyrinths with the chosen sphere colors. While the
 * collider is enabled it hides the UI and destroys the generated labyrinths every frame.
 * GoalReached, called from a sphere collision, shows the goal color and its name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LabyrinthLoading : MonoBehaviour
{
    [Header("Chosen Labyrinth")]
    public GameObject Labyrinth1;
    public GameObject Labyrinth2;
    public GameObject Labyrinth3;
    public GameObject Labyrinth4;

    [Header("Goal Color")]
    public Color GoalColor;
    /// <summary>
    /// Sphere colors in button order, copied from the button images on confirm.
    /// </summary>
    Color[] spheresSelectedColorsFinal;

    [Header("Intructions")]
    public GameObject InstructionsText;

    [Header("Control Rotation Panel")]
    public GameObject controlRotationPanel;
    public Button controlRotationButton;

    [Header("Color Selection Panel")]
    public Button button0;
    public Button button1;
    public Button button2;
    public Button button3;
    bool[] spheresIsUsed;
    Color[] SpheresColors;
    private string GoalColorName;
    /// <summary>
    /// Next palette index each button will show; all start at 0.
    /// </summary>
    int[] spheresSelectedIndexes;
    /// <summary>
    /// SetGoalColor looks GoalColor up here, so the keys must match the SpheresColors entries
    /// exactly.
    /// </summary>
    private Dictionary<Color, string> ColourNames;
    public GameObject panelWithColorsSelection;
    public GameObject panelWithInfo;
    public GameObject panelWithColor;
    public Text infoText;

    [Header("Trigger Collider to open the panel")]
    public GameObject root;
    BoxCollider col;
    /// <summary>
    /// Makes the panel setup in Update run once each time the collider is disabled; it resets when
    /// the collider is enabled again.
    /// </summary>
    bool done;

    [Header("Scripts")]
    public GameObject LightsAndCanvas;
    private HackerSceneView HackerSceneViewScript;

    

    // Start is called before the first frame update
    void Start()
    {
        // Colors built from three components get alpha 1.
        SpheresColors = new Color[7]
        {
            new Color(1, 0, 0.1f),
            Color.green,
            Color.yellow,
            new Color(1, 0.53f, 0.28f, 1),
            new Color(0.9f, 0.45f, 0.88f),
            new Color(0.5f, 0.5f, 0.5f),
            Color.cyan

        };

        spheresSelectedIndexes = new int[4];

        ColourNames = new Dictionary<Color, string>();
        ColourNames.Add(new Color(1, 0, 0.1f), "RED");
        ColourNames.Add(Color.yellow, "YELLOW");
        ColourNames.Add(Color.cyan, "LIGHT BLUE");
        ColourNames.Add(Color.green, "GREEN");
        ColourNames.Add(new Color(1, 0.53f, 0.28f, 1), "ORANGE");
        ColourNames.Add(new Color(0.9f, 0.45f, 0.88f), "PINK");
        ColourNames.Add(new Color(0.5f, 0.5f, 0.5f), "GREY");

        col = root.GetComponent<BoxCollider>();
        done = false;
        panelWithColorsSelection.SetActive(false);
        // Each listener passes a fixed literal index, so every button always reports its own
        // number.
        button0.onClick.AddListener(() => { OnClickColorChange(0); });
        button1.onClick.AddListener(() => { OnClickColorChange(1); });
        button2.onClick.AddListener(() => { OnClickColorChange(2); });
        button3.onClick.AddListener(() => { OnClickColorChange(3); });
        panelWithInfo.SetActive(false);

        controlRotationButton.gameObject.SetActive(false);
        controlRotationPanel.SetActive(false);
        HackerSceneViewScript = FindObjectOfType<HackerSceneView>();

        spheresSelectedColorsFinal = new Color[4];
    }

    // Update is called once per frame
    void Update()
    {
        // Runs once after the collider turns off: turns the camera to the side view and opens the
        // color selection.
        if (!col.enabled && !done)
        {
            HackerSceneViewScript.RotateCameraSideView();
            LightsAndCanvas.SetActive(true);
            panelWithColorsSelection.SetActive(true);
            panelWithInfo.SetActive(false);
            done = true;
        }
        // While enabled this runs every frame, so the labyrinths stay destroyed and the rotation
        // UI stays hidden until the collider is disabled again.
        if (col.enabled)
        {
            done = false;
            LightsAndCanvas.SetActive(false);
            Destroy(Labyrinth1.GetComponent<LabyrinthGeneration>().Labyrinth);
            Destroy(Labyrinth2.GetComponent<LabyrinthGeneration>().Labyrinth);
            Destroy(Labyrinth3.GetComponent<LabyrinthGeneration>().Labyrinth);
            Destroy(Labyrinth4.GetComponent<LabyrinthGeneration>().Labyrinth);
            InstructionsText.gameObject.SetActive(false);

            controlRotationPanel.SetActive(false);
            controlRotationButton.gameObject.SetActive(false);
        }
    }

    public void OnRotaionControlPanelClick()
    {
        if (controlRotationPanel.activeSelf)
        {
            controlRotationPanel.SetActive(false);
        }
        else
        {
            controlRotationPanel.SetActive(true);
        }
    }

    void LoadLabyrinths()
    {
        Labyrinth1.GetComponent<LabyrinthGeneration>().RebuildLabyrinth(spheresSelectedColorsFinal[0]);
        Labyrinth2.GetComponent<LabyrinthGeneration>().RebuildLabyrinth(spheresSelectedColorsFinal[1]);
        Labyrinth3.GetComponent<LabyrinthGeneration>().RebuildLabyrinth(spheresSelectedColorsFinal[2]);
        Labyrinth4.GetComponent<LabyrinthGeneration>().RebuildLabyrinth(spheresSelectedColorsFinal[3]);
    }

    /// <summary>
    /// Order matters: colors are read from the buttons before SetGoalColor uses them, and the goal
    /// is fixed before LoadLabyrinths places the spheres in those colors.
    /// </summary>
    public void OnConfirmClick()
    {
        panelWithColorsSelection.SetActive(false);
        InstructionsText.gameObject.SetActive(true);
        controlRotationPanel.SetActive(true);
        controlRotationButton.gameObject.SetActive(true);
        spheresSelectedColorsFinal[0] = button0.GetComponent<Image>().color;
        spheresSelectedColorsFinal[1] = button1.GetComponent<Image>().color;
        spheresSelectedColorsFinal[2] = button2.GetComponent<Image>().color;
        spheresSelectedColorsFinal[3] = button3.GetComponent<Image>().color;
        SetGoalColor();
        LoadLabyrinths();
    }
    /// <summary>
    /// Shows the color at the button's current index, then advances it, so the first click shows
    /// SpheresColors[0], the next [1], and the eighth wraps back to [0]. Any number other than 0 to
    /// 2 is treated as button 3.
    /// </summary>
    public void OnClickColorChange(int number)
    {
        
        if (number == 0)
        {
            button0.GetComponent<Image>().color = SpheresColors[spheresSelectedIndexes[0]];
            ChangeIndex(0);
        }
        else if (number == 1)
        {
            button1.GetComponent<Image>().color = SpheresColors[spheresSelectedIndexes[1]];
            ChangeIndex(1);
        }
        else if (number == 2)
        {
            button2.GetComponent<Image>().color = SpheresColors[spheresSelectedIndexes[2]];
            ChangeIndex(2);
        }
        else
        {
            button3.GetComponent<Image>().color = SpheresColors[spheresSelectedIndexes[3]];
            ChangeIndex(3);
        }
    }
    /// <summary>
    /// Wraps at the palette length, so indexes stay within 0 to 6.
    /// </summary>
    private void ChangeIndex(int num)
    {
        spheresSelectedIndexes[num]++;
        if (spheresSelectedIndexes[num] >= SpheresColors.Length)
        {
            spheresSelectedIndexes[num] = 0;
        }
    }

    public void HidePanelWithInfo()
    {
        panelWithInfo.SetActive(false);
    }

    /// <summary>
    /// Even scene indexes pick the sphere color with the lowest blue, odd ones the highest green;
    /// strict comparisons keep the earliest button on ties. E.g. with red (1,0,0.1), grey
    /// (0.5,0.5,0.5), orange (1,0.53,0.28) and pink (0.9,0.45,0.88), even picks red (blue 0.1) and
    /// odd picks orange (green 0.53).
    /// </summary>
    private void SetGoalColor()
    {
        int sceneIndex = HackerSceneViewScript.GetClickedSceneIndex();
        if (sceneIndex % 2 == 0)
        {
            float minBlue = spheresSelectedColorsFinal[0].b;
            int colorIndex = 0;
            for(int i = 1; i < spheresSelectedColorsFinal.Length; i++)
            {
                if (spheresSelectedColorsFinal[i].b < minBlue)
                {
                    minBlue = spheresSelectedColorsFinal[i].b;
                    colorIndex = i;
                }
            }
            GoalColor = spheresSelectedColorsFinal[colorIndex];
        }
        else
        {
            float maxGreen = spheresSelectedColorsFinal[0].g;
            int colorIndex = 0;
            for(int i = 1; i < spheresSelectedColorsFinal.Length; i++)
            {
                if (spheresSelectedColorsFinal[i].g > maxGreen)
                {
                    maxGreen = spheresSelectedColorsFinal[i].g;
                    colorIndex = i;
                }
            }
            GoalColor = spheresSelectedColorsFinal[colorIndex];
        }
        // The indexer throws KeyNotFoundException if GoalColor is not one of the seven palette
        // keys, e.g. a button image color that never came from SpheresColors.
        GoalColorName = ColourNames[GoalColor];
    }

    public void GoalReached()
    {
        panelWithInfo.SetActive(true);
        panelWithColor.GetComponent<Image>().color = GoalColor;
        // The name and swatch come from SetGoalColor, so OnConfirmClick must have run first.
        infoText.text = "Good job. The correct color was " + '\n' + GoalColorName + "." + '\n' + "Tell this color to the Agent.";
        InstructionsText.gameObject.SetActive(false);
    }
}
