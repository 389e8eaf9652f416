/*
 * Drives a need icon that floats over a bot and turns about the vertical axis to face the player.
 * Pop plays the hide animation, waits 0.35 s, swaps in the sprite for the given need, and plays
 * the show animation. Emote starts Pop on this component, so the coroutine runs here.
 */
using UnityEngine;
using System.Collections;

public class Bubble : MonoBehaviour {

    public Transform Target;

    public Sprite HungerSprite;
    public Sprite ThirstSprite;
    public Sprite FunSprite;
    public Sprite SleepSprite;
    public Sprite BladderSprite;
    public Sprite PanicSprite;

    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
        // Finds the player by tag once, so an object tagged "Player" must exist when this starts.
        Target = GameObject.FindGameObjectWithTag("Player").transform;
        // Alpha 0 keeps the image invisible until the first Pop.
        gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(255, 255, 255, 0);
    }
    
    void Update ()
    {
        // Keeps its own height so that it turns only around the vertical axis.
        Vector3 targetPosition = new Vector3(Target.position.x,
                                        this.transform.position.y,
                                        Target.position.z);
        this.transform.LookAt(targetPosition);
    }

    public IEnumerator Pop(EmoteNeeds need)
    {
        Hide();
        // The wait gives the hide animation time to play before the sprite changes.
        yield return new WaitForSeconds(0.35f);
        gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(255, 255, 255, 100);
        // Any need without a case here keeps this new sprite.
        Sprite notificationImage = new Sprite();

        switch(need)
        {
            case EmoteNeeds.Hunger:
                {
                    notificationImage = HungerSprite;
                    break;
                }
            case EmoteNeeds.Thirst:
                {
                    notificationImage = ThirstSprite;
                    break;
                }
            case EmoteNeeds.Fun:
                {
                    notificationImage = FunSprite;
                    break;
                }
            case EmoteNeeds.Sleep:
                {
                    notificationImage = SleepSprite;
                    break;
                }
            case EmoteNeeds.Bladder:
                {
                    notificationImage = BladderSprite;
                    break;
                }
            case EmoteNeeds.Panic:
                {
                    notificationImage = PanicSprite;
                    break;
                }
        }
        // The sprite is set before Show, so the show animation already shows the new icon.
        gameObject.GetComponent<UnityEngine.UI.Image>().sprite = notificationImage;
        Show();
    }

    public void Hide()
    {
        anim.SetTrigger("Hide");
    }

    public void Show()
    {
        anim.SetTrigger("Show");
    }
}
