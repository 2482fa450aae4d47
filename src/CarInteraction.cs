/*
 * Animates the steering from CarPhysics.Horizontal. The "Steering Right" clip is scrubbed to the
 * input's size, and a left turn reuses that clip by flipping the model's X scale. With no input it
 * plays "Steering Idle" and rewinds both turn clips.
 */
using UnityEngine;

public class CarInteraction : MonoBehaviour
{

    public CarPhysics Player = null;

    public Animation InteractionAnimation;

    // Update is called once per frame
    void Update()
    {
        if (Player.Horizontal < 0.0f)//Sola Dönüş
        {
            // The negative X scale mirrors the right-turn pose into a left turn, so the "Steering
            // Left" clip is never played.
            transform.localScale = new Vector3(-43.35305f, transform.localScale.y, transform.localScale.z);

            if (!InteractionAnimation.IsPlaying("Steering Right"))
            {
                InteractionAnimation.Play("Steering Right");
            }

            // Setting the time every frame scrubs the clip instead of playing it; for example,
            // Horizontal −0.5 holds it at 0.5 seconds.
            InteractionAnimation["Steering Right"].time = Mathf.Abs(Player.Horizontal);
            InteractionAnimation.Stop("Steering Left");
            InteractionAnimation.Stop("Steering Idle");
            InteractionAnimation["Steering Left"].time = 0.0f;
        }

        else if (Player.Horizontal > 0.0f)//Sağa Dönüş
        {
            transform.localScale = new Vector3(43.35305f, transform.localScale.y, transform.localScale.z);

            if (!InteractionAnimation.IsPlaying("Steering Right"))
            {
                InteractionAnimation.Play("Steering Right");
            }
            InteractionAnimation["Steering Right"].time = Mathf.Abs(Player.Horizontal);
            InteractionAnimation.Stop("Steering Left");
            InteractionAnimation.Stop("Steering Idle");
            InteractionAnimation["Steering Left"].time = 0.0f;
        }

        else//Boşaaa
        {
            // Scale goes back to positive so idle and right turns are not mirrored.
            transform.localScale = new Vector3(43.35305f, transform.localScale.y, transform.localScale.z);

            InteractionAnimation.Play("Steering Idle");
            InteractionAnimation.Stop("Steering Right");
            InteractionAnimation["Steering Right"].time = 0.0f;
            InteractionAnimation.Stop("Steering Left");
            InteractionAnimation["Steering Left"].time = 0.0f;
        }
    }

}
