/*
 * Shows the revive prompt after the player's death and acts on the answer. Start reads the stored
 * revive ticket count once into revive_ticket, then picks one of two messages by that count and by
 * the device language. Button_Yes later acts on that same cached count. It either spends a ticket
 * and asks the Master_Join object to spawn a new player, or it starts an ad. Both buttons end by
 * destroying the popup, so it handles exactly one answer.
 */
using UnityEngine;

public class Popup_Respawn : MonoBehaviour
{
    public UILabel button_UILabel;
    public UILabel text_UILabel;
    public int revive_ticket = 0;
    public GameObject button_review;

    void Start()
    {
        // The key set is assigned before the first EncryptedPlayerPrefs call in this method, so
        // the ticket read below runs with this key set.
        EncryptedPlayerPrefs.keys = new string[] { 
			"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5", "KEY_PLACEHOLDER_6", "KEY_PLACEHOLDER_7", "KEY_PLACEHOLDER_8", "KEY_PLACEHOLDER_9", "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11", 
			"KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15", "KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20", "KEY_PLACEHOLDER_21"
		};

        // The popup prefab must contain children at these exact paths; otherwise Transform.Find
        // returns null and the GetComponent call fails.
        text_UILabel = transform.Find("Label Content").GetComponent<UILabel>();
        button_UILabel = transform.Find("Button YES/Label").GetComponent<UILabel>();



        // Read only once here; Button_Yes relies on this cached value instead of reading the store
        // again.
        revive_ticket = EncryptedPlayerPrefs.GetInt("REVIVE_TICKET");

        // With at least one ticket the popup offers to spend one; a stored count of 3 shows as
        // 3/10. The chain tests each system language in turn, and any language not listed gets the
        // English text. The [ffff00]...[-] pair is NGUI colour markup that shows the count in
        // yellow.
        if(revive_ticket > 0)
        {
            if(Application.systemLanguage == SystemLanguage.Korean)
            {
               text_UILabel.SetText("부활주문서 한장이 소모됩니다.\n[ffff00]부활주문서 "+revive_ticket+"/10[-]");
            }
            else if(Application.systemLanguage == SystemLanguage.English)
            {
               text_UILabel.SetText("One sheet of Request for Revival will be used.\n[ffff00]Revival Order Sheet "+revive_ticket+"/10[-]");
            }
            else if(Application.systemLanguage == SystemLanguage.French)
            {
               text_UILabel.SetText("Vous pouvez utiliser des points pour une resurrection.\n[ffff00]Demander de la resurrection "+revive_ticket+"/10[-]"); 
            }
            else if(Application.systemLanguage == SystemLanguage.Russian)
            {
               text_UILabel.SetText("1 заказ о возрождении тратится.\n[ffff00]Заказ о возрождении "+revive_ticket+"/10[-]");
            }
            else if(Application.systemLanguage == SystemLanguage.Italian)
            {
               text_UILabel.SetText("Si puo utilizzare solo una volta la funzione di Ritorno\n[ffff00]Punti Funzione di Ritorno "+revive_ticket+"/10[-]");
            }
            else if(Application.systemLanguage == SystemLanguage.Spanish)
            {
                text_UILabel.SetText("Esta pieza consumira ordenes resurreccion\n[ffff00]Resurreccion hoja de pedido "+revive_ticket+"/10[-]");
            }
			else if(Application.systemLanguage == SystemLanguage.German)
			{
				text_UILabel.SetText("ein Auferstehungsformular wird verbarucht\n[ffff00]Auferstehungsformular "+revive_ticket+"/10[-]");			
			}
			else if(Application.systemLanguage == SystemLanguage.Turkish)
			{
				text_UILabel.SetText("Bir hayat levhası kullanılır\n[ffff00]yuklemek "+revive_ticket+"/10[-]");
			}
            else if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                text_UILabel.SetText("Uma folha de Pedido de Renascimento será usada.\n[ffff00]Folha de Ordem de Renascimento " + revive_ticket + "/10[-]");
            }
            else
            {
               text_UILabel.SetText("One sheet of Request for Revival will be used.\n[ffff00]Revival Order Sheet "+revive_ticket+"/10[-]");
            }

            button_UILabel.SetText("OK");

            // button_review is a public field that Start never looks up, so it must be assigned on
            // the component. It is hidden here because it is only offered on the recharge branch.
            button_review.SetActive(false);
        }
        else
        {
            // A stored count of zero or below takes the recharge branch. The language order is the
            // same, and the button text changes as well, because in this branch the button starts
            // an ad instead of a revive.
            if(Application.systemLanguage == SystemLanguage.Korean)
            {
               text_UILabel.SetText("부활주문서가 부족하여 충전합니다.");
               button_UILabel.SetText("충전");
            }
            else if(Application.systemLanguage == SystemLanguage.English)
            {
               text_UILabel.SetText("Points will be charged because you don't have enough Revival Order sheets.");
               button_UILabel.SetText("RECHARGE");
            }
            else if(Application.systemLanguage == SystemLanguage.French)
            {
               text_UILabel.SetText("Si vous n’avez plus de points, vous pourrez alors en charger.");
               button_UILabel.SetText("Charger"); 
            }
            else if(Application.systemLanguage == SystemLanguage.Russian)
            {
               text_UILabel.SetText("По нехватке заказа о возрождении зарядим его.");
               button_UILabel.SetText("Зарядить");
            }
            else if(Application.systemLanguage == SystemLanguage.Italian)
            {
               text_UILabel.SetText("E’ necessario ricaricare poiche non si hanno abbastanza punti per la funzione di Ritorno");
               button_UILabel.SetText("Ricaricando");
            }
            else if(Application.systemLanguage == SystemLanguage.Spanish)
            {
                text_UILabel.SetText("Fuera de servicio,resurreccion para cobrar");
                button_UILabel.SetText("Carga");
            }
			else if(Application.systemLanguage == SystemLanguage.German)
			{
				text_UILabel.SetText("mangels Auferstehungsformular wird ausgefullt");
				button_UILabel.SetText("Ausfullung");			
			}
			else if(Application.systemLanguage == SystemLanguage.Turkish)
			{
				text_UILabel.SetText("Hayat levhası eksik, doldurulması gerek.");
				button_UILabel.SetText("hayat levhası");
			}
            else if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                text_UILabel.SetText("Pontos serão cobrados porque você não tem folhas de Ordens de Renascimento suficientes.");
                button_UILabel.SetText("Carregando");
            }
            else
            {
               text_UILabel.SetText("Points will be charged because you don't have enough Revival Order sheets.");
               button_UILabel.SetText("RECHARGE");
            }

            button_review.SetActive(true);
        }
    }

    public void Button_Yes()
    {
        // Uses the count cached in Start, so a change to the stored count made while the popup is
        // open is not seen here.
        if(revive_ticket > 0)
        {
            // Stores one fewer ticket. The field keeps its old value, but the popup is destroyed
            // at the end of this method, so the field is not read again.
            EncryptedPlayerPrefs.SetInt("REVIVE_TICKET", revive_ticket-1);



            GameObject Player = GameObject.FindWithTag("Player");

            if(Player)
            {
                // Retagging the dead body means later FindWithTag("Player") lookups no longer
                // return it.
                if(Player.layer == LayerMask.NameToLayer("Ragdoll_No_Eat") || Player.layer == LayerMask.NameToLayer("Ragdoll"))
                {
                    Player.tag = "Ragdoll";
                }

            }
            

            GameObject Master_Join = GameObject.Find("Master_Join");

            if(Master_Join)
            {
                // DontRequireReceiver keeps this silent if Master_Join has no Create_Player
                // handler.
                Master_Join.SendMessage("Create_Player", SendMessageOptions.DontRequireReceiver);
            }            
        }
        else
        {
            // Needs an object tagged UnityAds that carries the UnityAds component.
            UnityAds unityAds = GameObject.FindWithTag("UnityAds").GetComponent<UnityAds>();
            unityAds.Start_UnityAds();
        }
        // Runs after both branches, so the popup closes after any answer.
        Button_No();
    }

    public void Button_No()
    {
        // DestroyImmediate removes the popup within this call instead of at the end of the frame.
        DestroyImmediate(gameObject);
    }

    public void Button_Review()
    {
        // Opens the store listing through Application.OpenURL; the popup stays open.
        Application.OpenURL("market://details?id=com.lanmeVan.MurdererOnline");
    }

    void Update()
    {
    }
}
