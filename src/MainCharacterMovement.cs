/*
 * Reads raw axis input in Update, where it drives the animator. FixedUpdate then moves the
 * Rigidbody2D by the stored direction times moveSpeed.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainCharacterMovement : MonoBehaviour
{
    public float moveSpeed = 0.8f;
    public Rigidbody2D rb;
    Vector2 movement;
    public Animator animator;

    void Update()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");

        // Left Shift sets the speed to 1.4 when pressed and back to 0.8 when released. These
        // one-frame key events are read in Update.
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            moveSpeed = 1.4f;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            moveSpeed = 0.8f;
        }


        animator.SetFloat("Horizontal", movement.x);
        animator.SetFloat("Speed", movement.sqrMagnitude);
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step. Raw input (1, 1) moves
        // diagonally at about 1.41 times moveSpeed.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.deltaTime);
    }
}
