/*
 * Drives the player. In each physics step KeyDownMove moves it along x from the Horizontal axis,
 * jumps on W while inGround, and mirrors the sprite when the direction changes; HitJudag then
 * casts four short rays for enemy contact. Side rays that meet an object tagged Emeny call
 * GameOver.Over, while the two foot rays bounce the player up instead. Update and
 * OnCollisionEnter2D feed jumpKey and inGround into those steps.
 */
using UnityEngine;

public class Playmove : MonoBehaviour
{
    public float speed;
    public float jumpForce;

    bool one;
    bool jumpKey;
    public bool inJump;
    public bool inGround;

    public LayerMask ground;

    /// <summary>
    /// foot and bottom place the two downward rays at (±foot, bottom) from the player's position.
    /// </summary>
    public float foot =0.7f,bottom=-0.61f;
    
    Rigidbody2D rigi;
    void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
       
    }


    private void FixedUpdate()
    {
        KeyDownMove();
        HitJudag();
    }


    private void HitJudag()
    {
        // All four rays only see colliders on the ground layer mask, so an enemy must sit on a
        // layer in that mask for these tag checks to fire.
        RaycastHit2D Hitr = Raycast(new Vector2(0.8f,0), Vector2.right, 0.5f, ground);
        RaycastHit2D Hitl = Raycast(new Vector2(-0.8f, 0), Vector2.left, 0.5f, ground);
        RaycastHit2D Hitd = Raycast(new Vector2(foot, bottom), Vector2.down, 0.5f, ground);
        RaycastHit2D Hitdl = Raycast(new Vector2(-foot, bottom), Vector2.down, 0.5f, ground);

        if (Hitl && Hitl.collider.tag=="Emeny")
        {
            Debug.Log("gameover");
            FindObjectOfType<GameOver>().Over();
        }

        if (Hitr && Hitr.collider.tag == "Emeny")
        {
            FindObjectOfType<GameOver>().Over();
            Debug.Log("gameover");
        }

        if (Hitd&&Hitd.collider.tag=="Emeny")
        {
            
            // Setting velocity to (0, 3) also zeroes any horizontal speed, giving a straight
            // upward bounce off the enemy.
            rigi.velocity = new Vector2(0, 3);  
            Debug.Log("踩死"+Hitd.collider.tag);
        }

        if (Hitdl && Hitdl.collider.tag == "Emeny")
        {

            rigi.velocity = new Vector2(0, 3);
            Debug.Log("踩死" + Hitdl.collider.tag);
        }
    }

    void Update()
    {
        // Key-down lasts one frame, and a frame may run no physics step, so the press is kept
        // until the next FixedUpdate.
        if (Input.GetKeyDown(KeyCode.W))
        {
            jumpKey = true;
        }
    }

    RaycastHit2D Raycast(Vector2 offset,Vector2 rayDiraction, float length, LayerMask layer)
    {
       Vector2 pos = transform.position;
       RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        
       Color color = hit?Color.red:Color.green;
       Debug.DrawRay(pos+offset,rayDiraction*length, color);

       return hit;
    }


    void KeyDownMove()
    {
        float offset = 0;

        float num =Input.GetAxis("Horizontal");
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed is in units per
        // second.
        transform.Translate(Vector3.right * num * speed*Time.deltaTime);


        // A jump needs inGround, which is set only by touching Ground or Brick. The press is seen
        // here when a physics step runs in its frame, or kept by Update when none does.
        if((Input.GetKeyDown(KeyCode.W)||jumpKey)&&inGround)
        {
            inJump = true;
            inGround=false;
            rigi.velocity = new Vector2(rigi.velocity.x,jumpForce);
        }
        // Cleared after every step, so a kept press is used once, or dropped if the player is not
        // on the ground.
        jumpKey = false;

        if (num <0)
        {
            // one records whether the scale is mirrored from its starting sign. Example: with x =
            // 1, moving left sets x to -1 and one to true; holding left keeps -1; moving right
            // negates it back to 1 and clears one.
            if (!one)
            {
                  offset = -transform.localScale.x;
                  one =true;
            }
            else
            offset = transform.localScale.x;
            
            transform.localScale = new Vector3(offset,transform.localScale.y,transform.localScale.z);
        }

        if (num > 0)
        {
            if(one)
            {
                 offset= -transform.localScale.x;
                 one =false;
            }
            else
            offset =transform.localScale.x;
         
             transform.localScale = new Vector3(offset, transform.localScale.y, transform.localScale.z);

        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.tag == "Ground")
        {
            inGround = true;
        }else if(coll.collider.tag =="Brick")
        {
            inGround = true;
        }
        else
        {
            // Touching anything with another tag clears inGround, so the next jump waits until
            // Ground or Brick is touched again.
            inGround = false ;
        
        }
    }
}
