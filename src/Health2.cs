/*
 * Tracks the player's life from 500, shows it in a top-right label and changes it on trigger
 * contact: punches cost 3, kicks and blasts cost 33, a Health tag adds 100, and life is capped at
 * 5000. Below zero it spawns Effect at the player transform's pose and destroys playerObj.
 */
using UnityEngine;

public class Health2 : MonoBehaviour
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
        GUI.skin.label.fontSize = 18;
    }
    private void ChangeLife(float Change)
    {
        life += Change;

        // At 4950, a Health pickup gives 5050, which is cut back to 5000.
        if (life > 5000)
        {
            life = 5000;
        }

        if (life < 0)
        {
            life = 0;
            Dead();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // There is no Bullet case and no case for tags with the suffix 2, so those tags leave life
        // unchanged.
        switch (other.gameObject.tag)
        {
            case "Punch":
                ChangeLife(-3);
                break;
            case "Blast":
                ChangeLife(-33);
                break;
            case "Kick":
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
