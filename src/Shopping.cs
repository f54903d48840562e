/*
 * Runs the shop for two one-time purchases, the antivirus and the scheme change, priced in player
 * points. OnShopClick opens the panel and recomputes each item's label and button from the current
 * score and the owned flags. The buy handlers check the score again, pass the cost to the player,
 * set the owned flag and save, then call OnShopClick to refresh everything. The scheme purchase
 * also switches the UI to the light scheme at once through SchemeControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shopping : MonoBehaviour
{
    public GameObject ShoppingPanel;
    public Button AntivirusBuyButton;
    public Button SchemeBuyButton;
    public Text boughtIndicationAntivirus;
    public Text boughtIndicationScheme;
    public Text PlayerPointsText;
    public Button ShopButton;

    private PlayerInfoControl player;
    /// <summary>
    /// Costs are fixed here. The scheme must not cost less than the antivirus, or the nested check
    /// in OnShopClick would never enable it.
    /// </summary>
    private int CostAntivirus = 150;
    private int CostScheme = 200;
    private string playersPointsString = "Your points: ";
    private string availableString = "Available to buy";
    private string expensiveString = "Too expensive";

    void Start()
    {
        ShoppingPanel.SetActive(false);
        player = FindObjectOfType<PlayerInfoControl>();
        // The shop button is hidden in tutorial mode, so nothing can be bought there.
        if (player.GetTutorialMode())
        {
            ShopButton.gameObject.SetActive(false);
        }
        
    }

    public void OnShopClick()
    {
        ShoppingPanel.SetActive(true);

        int playersCurrScore = player.GetPlayersScore();
        PlayerPointsText.text = playersPointsString + player.GetPlayersScore().ToString() + ".";
        // For example, 170 points enables the antivirus but shows the scheme as too expensive, and
        // 200 or more enables both.
        if (playersCurrScore >= CostAntivirus)
        {
            AntivirusBuyButton.interactable = true;
            boughtIndicationAntivirus.text = availableString;
            boughtIndicationAntivirus.color = Color.yellow;
            if (playersCurrScore >= CostScheme)
            {
                SchemeBuyButton.interactable = true;
                boughtIndicationScheme.text = availableString;
                boughtIndicationScheme.color = Color.yellow;
            }
        }
        if (playersCurrScore < CostAntivirus)
        {
            boughtIndicationAntivirus.text = expensiveString;
            boughtIndicationAntivirus.color = Color.white;
            AntivirusBuyButton.interactable = false;
        }
        if (playersCurrScore < CostScheme)
        {
            boughtIndicationScheme.text = expensiveString;
            boughtIndicationScheme.color = Color.white;
            SchemeBuyButton.interactable = false;
        }
        // The owned state is applied last so it overrides the price labels and keeps the button
        // disabled.
        if (player.GetAntivirusValue())
        {
            SetTextBought(boughtIndicationAntivirus, AntivirusBuyButton);
        }
        if (player.GetSchemeChangeValue())
        {
            SetTextBought(boughtIndicationScheme, SchemeBuyButton);
        }

    }

    public void OnAntivirusBuy()
    {
        int playersCurrScore = player.GetPlayersScore();
        // The score is checked again here because it may have changed since the panel was opened.
        if (playersCurrScore >= CostAntivirus)
        {
            player.SetNewScoreAfterShopping(CostAntivirus);
            player.SetAntivirusValue(true);
            player.SavePlayerInfo();

            SetTextBought(boughtIndicationAntivirus, AntivirusBuyButton);
            PlayerPointsText.text = playersPointsString + player.GetPlayersScore().ToString() + ".";
            // Refreshes both items so the other one reflects the reduced score.
            OnShopClick();
        }
    }

    public void OnSchemeBuy()
    {
        int playersCurrScore = player.GetPlayersScore();
        if (playersCurrScore >= CostScheme)
        {
            player.SetNewScoreAfterShopping(CostScheme);
            player.SetSchemeChangeValue(true);
            // The light flag is set before ChangeSchemeToLight. That method sets it and saves as
            // well, and switches only if the scheme change flag is already true.
            player.SetLightSchemeValue(true);
            SchemeControl SchemeControlScript = FindObjectOfType<SchemeControl>();
            SchemeControlScript.ChangeSchemeToLight(player);
            player.SavePlayerInfo();

            SetTextBought(boughtIndicationScheme, SchemeBuyButton);
            PlayerPointsText.text = playersPointsString + player.GetPlayersScore().ToString() + ".";
            OnShopClick();
        }
    }

    /// <summary>
    /// Marks an item as owned and disables its buy button.
    /// </summary>
    private void SetTextBought(Text textIndication, Button buttonBuy)
    {
        textIndication.text = "Already bought";
        textIndication.color = Color.green;
        buttonBuy.interactable = false;
    }

    public void OnGoBackShopClick()
    {
        ShoppingPanel.SetActive(false);
    }
}
