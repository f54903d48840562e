/*
 * Fills the four load slots from save files named Player1 onward and wires each slot's clear and
 * select buttons. UpdateTable must run first, since it starts the routine that fills players,
 * which both button handlers index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LoadTableView : MonoBehaviour
{
    [Header("Text objects")]
    public Text[] Scores;
    public Text[] SlotUsedOrFree;
    [Header("Buttons objects")]
    public Button[] buttonsClear;
    public Button[] buttonsSelect;

    PlayerStruct[] players;

    public void UpdateTable()
    { 
        // Slot indices are literals, so each lambda keeps its own slot number.
        buttonsClear[0].onClick.AddListener(() => OnButtonSlotClick(0));
        buttonsClear[1].onClick.AddListener(() => OnButtonSlotClick(1));
        buttonsClear[2].onClick.AddListener(() => OnButtonSlotClick(2));
        buttonsClear[3].onClick.AddListener(() => OnButtonSlotClick(3));

        buttonsSelect[0].onClick.AddListener(() => LoadPlayersSlot(0));
        buttonsSelect[1].onClick.AddListener(() => LoadPlayersSlot(1));
        buttonsSelect[2].onClick.AddListener(() => LoadPlayersSlot(2));
        buttonsSelect[3].onClick.AddListener(() => LoadPlayersSlot(3));

        
        StartCoroutine(UpdateTableRoutine());
    }

    public IEnumerator UpdateTableRoutine()
    {
        float interval = 2;
        string points = " points";

        // One player per score text; slot i reads the save named Player(i+1), so slot 0 reads
        // Player1.
        players = new PlayerStruct[Scores.Length];
        for(int i=0; i<players.Length; i++)
        {
            string saveName = "Player" + (i+1);
            players[i] = SaveLoadGame.LoadPlayerInfo(saveName);
            if (players[i] != null)
            {
                
                Scores[i].text = players[i].PlayerScore + points;
            }
            // SaveLoadGame returns a fresh zero-score player when the file is missing or fails to
            // parse with an ArgumentException, so such a slot shows Free and its clear button is
            // disabled.
            if (players[i].PlayerScore > 0)
            {
                SlotUsedOrFree[i].text = "Used slot";
                SlotUsedOrFree[i].color = Color.red;
            }
            else{
                
                SlotUsedOrFree[i].text = "Free slot";
                SlotUsedOrFree[i].color = Color.green;
                buttonsClear[i].interactable = false;
            }
        }

         yield return interval;
    }

    /// <summary>
    /// Whenever button to clear selected slot is clicked, update player score to 0 and save to the file
    /// </summary>
    /// <param name="an integer representing the index in the GameObjects arrays <param>
    public void OnButtonSlotClick(int index)
    {
        // Clearing keeps the name but saves score 0 with antivirus, scheme and light scheme all
        // false, overwriting that player's file.
        players[index].PlayerScore = 0;
        SlotUsedOrFree[index].text = "Free slot";
        SlotUsedOrFree[index].color = Color.green;
        buttonsClear[index].interactable = false;
        Scores[index].text = "0 points";
        SaveLoadGame.SavePlayerInfo(players[index].PlayerName,players[index].PlayerScore, false,false,false);
    }

    /// <summary>
    /// Calls the upper method LoadPlayerInfo
    /// </summary>
    /// <param> int index of the selected slot <param>
    public void LoadPlayersSlot(int index)
    {
        // PlayerInfoControl loads the saved player by name and then switches to the HackerMain
        // scene.
        FindObjectOfType<PlayerInfoControl>().LoadPlayerInfo(players[index].PlayerName);
    }
}
