/*
 * Tracks the player's life from 100, shows it in a top-right label and changes it on trigger
 * contact: tagged punches, kicks, blasts and bullets subtract fixed amounts, a Health tag adds
 * 100, and life is capped at 5000. Going below zero spawns Effect at the player transform's pose
 * and destroys playerObj.
 */
using UnityEngine;

public class Health1 : MonoBehaviour
{
    public float life = 100;
    public float maxLife = 5000;
    public GameObject Effect;
    public Transform player;
    public GameObject playerObj;
    public Font font;

    void OnGUI()
    {
        GUI.skin.label.font = font;
        GUI.Label(new Rect(Screen.width - 220, 20, 200, 50), "Health " + life);
        GUI.skin.label.fontSize = 18;
    }
    private void ChangeLife(float Change)
    {
        life += Change;

        if (life > 5000)
        {
            life = 5000;
        }

        // From the starting 100, three 33-point hits leave 1 and a fourth reaches -32, which calls
        // Dead; a Health pickup taken first raises life to 200.
        if (life < 0)
        {
            life = 0;
            Dead();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Tags are matched exactly, so tags with the suffix 1, such as Punch1, match no case and
        // leave life unchanged.
        switch (other.gameObject.tag)
        {
            case "Punch":
                ChangeLife(-3);
                break;
            case "Blast":
                ChangeLife(-33);
                break;
            case "Kick":
                ChangeLife(-15);
                break;
            case "Punch2":
                ChangeLife(-3);
                break;
            case "Blast2":
                ChangeLife(-33);
                break;
            case "Kick2":
                ChangeLife(-15);
                break;
            case "Punch3":
                ChangeLife(-3);
                break;
            case "Blast3":
                ChangeLife(-33);
                break;
            case "Kick3":
                ChangeLife(-33);
                break;
            case "Health":
                ChangeLife(100);
                break;
            case "Bullet":
                ChangeLife(-33);
                break;
        }

    }

    void Dead()
    {
        if (Effect)
        {
            Instantiate(Effect, player.position, player.rotation);
        }

        Destroy(playerObj);
    }
}
