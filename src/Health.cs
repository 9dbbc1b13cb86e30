/*
 * Tracks the player's life, shows it in a top-right label and changes it on trigger contact:
 * tagged attacks subtract fixed amounts, a Health tag adds 100, and life is capped at 5000. Below
 * zero it spawns Effect at the player transform's pose and destroys playerObj.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public float life = 500;
    public float maxLife = 5000;
    public GameObject Effect;
    public Transform player;
    public GameObject playerObj;
    public Font font;

    void OnGUI()
    {
        GUI.skin.label.font = font;
        GUI.Label(new Rect(Screen.width - 220, 20, 200, 50), "Health " + life);
        // The size is set after the label is drawn, so it applies to labels drawn later through
        // the shared skin, including this one on the next GUI pass.
        GUI.skin.label.fontSize = 18;
    }
    private void ChangeLife(float Change)
    {
        life += Change;

        if (life > 5000)
        {
            life = 5000;
        }

        // Starting at 500, fifteen Blast hits leave 5, and the sixteenth takes life to -28 and
        // calls Dead.
        if (life < 0)
        {
            life = 0;
            Dead();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "Punch2":
                ChangeLife(-3);
                break;
            case "Blast2":
                ChangeLife(-33);
                break;
            case "Kick2":
                ChangeLife(-33);
                break;
            case "Punch1":
                ChangeLife(-3);
                break;
            case "Blast1":
                ChangeLife(-33);
                break;
            case "Kick1":
                ChangeLife(-33);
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
                ChangeLife(-1);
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
