/*
 * Shows the player's health, armour, stamina and experience every frame, each as a slider and as
 * "current/max" text. It also shows the level and toggles an extra-life icon. Update reads the
 * PlayerClass fields and passes each value and its maximum to a setter for that bar.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UiPlayerBars : MonoBehaviour
{
    public PlayerClass player;

    // Bars
    public Slider sliderHealth;
    public Slider sliderArmour;
    public Slider sliderStamina;
    public Slider sliderExp;

    // Text
    public TextMeshProUGUI healthText;
    public TextMeshProUGUI armourText;
    public TextMeshProUGUI staminaText;
    public TextMeshProUGUI expText;
    public TextMeshProUGUI playerLevelText;

    // Extra Life Image
    public GameObject extralifeImg;
    void Update()
    {
        // Update Health
        SetHealth(player.health, player.maxHealth);

        // Update Armour
        SetArmour(player.armour, player.maxArmour);

        // Update Stamina
        SetStamina(player.stamina, player.maxStamina);

        // Update Exp
        SetExp(player.currentExp, player.expToLevel);
        //Update Level Text 
        playerLevelText.text = $"Level : {(int)player.level}";
        // Update Extra Life Image
        if (player.extraLife == 1)
        {
            // The icon is shown only when extraLife is exactly 1; values of 0 or 2 hide it.
            extralifeImg.SetActive(true);

        }
        else
        {
            extralifeImg.SetActive(false);
        }
    }

    public void SetHealth(float health, float maxHealth)
    {
        // The slider gets a fraction, so its range must be 0 to 1; 30 of 120 health sets it to
        // 0.25. A maximum of 0 gives infinity or NaN.
        sliderHealth.value = health / maxHealth;
        // The text reads the player fields rather than the parameters. Unlike the other bars it is
        // not cast to int, so fractional health shows decimals.
        healthText.text = $"{player.health}/{player.maxHealth}";
    }

    public void SetArmour(float armour, float maxArmour)
    {
        sliderArmour.value = armour / maxArmour;
        armourText.text = $"{(int)player.armour}/{(int)player.maxArmour}";
    }

    public void SetStamina(float stamina, float maxStamina)
    {
        sliderStamina.value = stamina / maxStamina;
        staminaText.text = $"{(int)player.stamina}/{(int)player.maxStamina}";
    }

    public void SetExp(float exp, float maxExp)
    {
        sliderExp.value = exp / maxExp;
        expText.text = $"{(int)player.currentExp}/{(int)player.expToLevel}";
    }
}
