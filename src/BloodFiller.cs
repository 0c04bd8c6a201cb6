/*
 * Tracks the player's blood as a number and shows it as the fill amount of the UI Image on the
 * same object. Awake starts it full and subscribes to three notification names; their handlers
 * lower it by one or by HVerwoedblood, or raise it by one up to startBloodAmount, then recompute
 * the fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloodFiller : MonoBehaviour {
    public float startBloodAmount = 10;
    public float currentBloodAmount;
    public float bloodPercent;
    private Image bloodFiller;
    public float HVerwoedblood = 0.5f;

    
    // Use this for initialization
    void Awake () {
        bloodFiller = GetComponent<Image>();
        currentBloodAmount = startBloodAmount;
        NotificationCenter.DefaultCenter.AddObserver(this, "DecreasePlayerBlood");
        NotificationCenter.DefaultCenter.AddObserver(this, "IncreasePlayerBlood");
        NotificationCenter.DefaultCenter.AddObserver(this, "HVerwoedDecreasePlayerBlood");
        
        
    }
	
	// Update is called once per frame
	void Update () {
        
		
	}

    public void DecreasePlayerBlood()
    {
        currentBloodAmount -= 1;
        // With the default 10, one hit gives 9 / 10 = 0.9 fill.
        bloodPercent = currentBloodAmount /startBloodAmount;
        bloodFiller.fillAmount = bloodPercent;
    }
    public void IncreasePlayerBlood()
    {
        // Scales the shown fill back to units, so a full bar skips the increase.
        if(bloodFiller.fillAmount * startBloodAmount < startBloodAmount)

        {

            currentBloodAmount += 1;
            if (currentBloodAmount > startBloodAmount)
            {
                currentBloodAmount = startBloodAmount;
            }
            bloodPercent = currentBloodAmount / startBloodAmount;
            bloodFiller.fillAmount = bloodPercent;

        }
     
    }
    public void HVerwoedDecreasePlayerBlood()
    {
        currentBloodAmount -= HVerwoedblood;
        bloodPercent = currentBloodAmount / startBloodAmount;
        bloodFiller.fillAmount = bloodPercent;
    }
}
