/*
 * Shows the signed-in Steam user's display name in a text field and logs it at Start.
 */
using UnityEngine;
using Steamworks;
using TMPro;

public class SteamTest : MonoBehaviour
{
    public TextMeshProUGUI playername;

    void Start()
    {
        string steamusername = SteamFriends.GetPersonaName();
        Debug.Log(steamusername);
        playername.text = steamusername;
    }
}
