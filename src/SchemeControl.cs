/*
 * Switches UI backgrounds between the dark and light colour schemes and keeps the choice in the
 * player's data. Start applies the light scheme if the player has it stored, and locks the
 * dropdown unless the scheme change has been bought. The dropdown then calls OnDropDownChange, and
 * Shopping calls ChangeSchemeToLight straight after a purchase. Each change rewrites the sprite or
 * colour of every listed background and saves the player.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SchemeControl : MonoBehaviour
{
    public GameObject[] BackgroundsToSwitch;
    public Sprite LightBackgroundSquaresSharp;
    public Sprite LightBackgroundSquaresBig;
    public Sprite DarkBackgroundSquaresSharp;
    public Sprite DarkBackgroundSquaresBig;
    /// <summary>
    /// Optional. Start checks it for null, so scenes can use this component without a dropdown.
    /// </summary>
    public Dropdown dropdownScheme;
    private PlayerInfoControl player;
    private Color InputSeedBackgroundDarkColor = Color.blue;
    private Color WindowManagerBackgroundDarkColor = Color.green;



    void Start()
    {
        player = FindObjectOfType<PlayerInfoControl>();

        if (player.GetLightSchemeValue())
        {
            if (dropdownScheme)
            {
                // Dropdown index 1 means light and 0 means dark.
                dropdownScheme.value = 1;
            }
            ChangeSchemeToLight(player);

        }

        if (!player.GetSchemeChangeValue() && (dropdownScheme))
        {
            dropdownScheme.interactable = false;
        }

    }

    public void OnDropDownChange()
    {
        if (dropdownScheme.value == 0)
        {
            ChangeSchemeToDark(player);
        }
        else if (dropdownScheme.value == 1)
        {          
            ChangeSchemeToLight(player);

        }
    }

    public void ChangeSchemeToLight(PlayerInfoControl player)
    {
        // Only players who bought the scheme change can switch to light. Without the purchase
        // nothing changes and nothing is saved.
        if (player.GetSchemeChangeValue())
        {
            foreach (GameObject bg in BackgroundsToSwitch)
            {
                Sprite currentSprite = bg.GetComponent<Image>().sprite;
                // The top line keeps its sprite and is only recoloured.
                if (currentSprite.name == "TopLine2")
                {
                    bg.GetComponent<Image>().color = Color.white;
                }
                else if (currentSprite == DarkBackgroundSquaresSharp || currentSprite == LightBackgroundSquaresSharp)
                {
                    bg.GetComponent<Image>().sprite = LightBackgroundSquaresSharp;
                    bg.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    bg.GetComponent<Image>().sprite = LightBackgroundSquaresBig;
                }
            }

            player.SetLightSchemeValue(true);
            player.SavePlayerInfo();
        }

    }

    private void ChangeSchemeToDark(PlayerInfoControl player)
    {

        // Only acts when the light scheme is currently stored, so choosing dark twice does nothing
        // the second time.
        if (player.GetLightSchemeValue())
        {
            foreach (GameObject bg in BackgroundsToSwitch)
            {
                Sprite currentSprite = bg.GetComponent<Image>().sprite;
                if (currentSprite.name == "TopLine2")
                {
                    bg.GetComponent<Image>().color = Color.green;
                }
                else if (currentSprite == LightBackgroundSquaresSharp)
                {
                    bg.GetComponent<Image>().sprite = DarkBackgroundSquaresSharp;
                    // The dark sharp background takes a per-scene colour: blue in InputSeedWindow
                    // and green elsewhere.
                    if (SceneManager.GetActiveScene().name == "InputSeedWindow")
                    {
                        bg.GetComponent<Image>().color = InputSeedBackgroundDarkColor;
                    } else
                    {
                        bg.GetComponent<Image>().color = WindowManagerBackgroundDarkColor;
                    }
                }
                else
                {
                    bg.GetComponent<Image>().sprite = DarkBackgroundSquaresBig;
                }
            }

            player.SetLightSchemeValue(false);
            player.SavePlayerInfo();
        }
    }

}
