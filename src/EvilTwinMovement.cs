/*
 * Moves the twin every frame. Arrow keys shift its transform by moveSpeed units per second, then
 * MoveTowards pulls it toward Character by at most hiz units per second, without overshooting.
 */
using UnityEngine;

public class EvilTwinMovement : MonoBehaviour
{
    public float moveSpeed = 0.2f;
    public GameObject Character;

    private Rigidbody2D rb;

    private float inputHorizontal;
    private float inputVertical;
    public float hiz = 0.2f;

    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D >();
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.position += Vector3.up * moveSpeed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.position += Vector3.down * moveSpeed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.position += Vector3.right * moveSpeed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position += Vector3.left * moveSpeed * Time.deltaTime;
        }

        // Runs after the arrow-key moves. With both speeds at their defaults of 0.2, holding the
        // key that points straight away from Character moves the twin 0.2 units per second and
        // pulls it back 0.2, for a net of about zero.
        transform.position = Vector3.MoveTowards(transform.position, Character.transform.position, Time.deltaTime * hiz);
    }
}
