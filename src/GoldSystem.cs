/*
 * Holds the player's gold, adds 75 whenever a 60-second countdown runs out, and shows the balance
 * on a label. By whether any gold remains, it also colours the label and toggles the road and
 * structure buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldSystem : MonoBehaviour
{
    public int goldBalance = 100;

    public Text goldDisplay;

    public float timeBetweenGains = 60f;

    public Button addRoadBtn;
    public Button addStructureBtn;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Every minute the player gets 75 gold
        goldDisplay.text = goldBalance.ToString();
        timeBetweenGains -= Time.deltaTime;
        if(timeBetweenGains <= 0)
        {
            goldBalance += 75;
            // Adding 60 keeps any overshoot, so a countdown at -0.02 restarts at 59.98.
            timeBetweenGains += 60f;
        }


        // Zero or below turns the label red and disables both buttons.
        if(goldBalance <= 0)
        {
            goldDisplay.color = new Color(1, 0, 0, 1);
            addRoadBtn.interactable = false;
            addStructureBtn.interactable = false;
        }
        if(goldBalance >= 1)
        {
            goldDisplay.color = new Color(1, 1, 1, 1);
            addRoadBtn.interactable = true;
            addStructureBtn.interactable = true;
        }

    }


    public void takeGold( int goldAmount)
    {
        goldBalance -= goldAmount;
    }

    public void addGold(int goldToGive)
    {
        goldBalance += goldToGive;
    }

}
