/*
 * Drives a 2D side-scrolling player. Each frame, unless movement is locked or a fade is running,
 * keyboard input sets the horizontal velocity, the facing and the jump. Trigger contacts load
 * scenes, set a static camera flag, or move the player onto a hiding layer. Movement relies on
 * Start having cached the Rigidbody2D and Animator, and jumping relies on an assigned Foot
 * reporting ground contact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour

{

    //ジャンプ力
    public float jumph = 100;

    //スクロール速度
    public float scroll = 15;

    //プレイヤーの移動フラグ
    bool moveFlg = true;
    //プレイヤーのSceneフラグ
    bool sceneFlg=true;

    //プレイヤーの向き
    float direction = 0;

    //プレイヤーの剛体（Rigidbody）を保存する
    Rigidbody2D rb2d;

    //プレイヤーのアニメーターを保存する
    Animator animator;

    //fade用
    public static bool CameraCheckFlag;

    //足スプライトを保存する
    public Foot foot;

    // Start is called before the first frame update
    void Start()
    {
        //rb2dにプレイヤーにアタッチしたRigidbody2Dを読取る
        rb2d = this.GetComponent<Rigidbody2D>();

        //animatorにプレイヤーにアタッチしたAnimatorを読取る
        animator = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Input is ignored while FadeManager is fading. Once a trap clears moveFlg, nothing in
        // this class sets it back, so input stays ignored for this object's lifetime.
        if (moveFlg && !FadeManager.Instance.fadingFlg)
        {
            PlayerMove();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
         // The first four enemy tags load BlackScene and "Enemy suren" loads BlackScene2. All of
         // them load immediately, without the FadeManager fade used for Door and tonneruChange.
         if (collision.gameObject.tag == "Enemy1")
        {
            Debug.Log("ゲームオーバー");
            SceneManager.LoadScene("BlackScene");
        }
        else if (collision.gameObject.tag == "Enemy2")
        {
            Debug.Log("ゲームオーバー");
            SceneManager.LoadScene("BlackScene");
        }
        else if (collision.gameObject.tag == "Enemy3")
        {
            Debug.Log("ゲームオーバー");
            SceneManager.LoadScene("BlackScene");
        }
        else if (collision.gameObject.tag == "Enemy4")
        {
            Debug.Log("ゲームオーバー");
            SceneManager.LoadScene("BlackScene");
        }
        else if (collision.gameObject.tag == "Enemy suren")
        {
            Debug.Log("ゲームオーバー");
            SceneManager.LoadScene("BlackScene2");
        }
        if (collision.tag == "CameraCheck")
        {
            // This flag is static, so every instance shares it. This class only ever sets it to
            // true.
            CameraCheckFlag = true;
        }
        if (collision.tag == "Unagi")
        {
            Debug.Log("やっと.....見つけてくれたウナね//");
            SceneManager.LoadScene("titleScene");
        }
        if (collision.tag == "Door")
        {
            Debug.Log("おかえり");
            FadeManager.Instance.LoadScene("Truescene", 0.5f);
        }
        if (collision.gameObject.tag == "wood")
        {
            // While inside a wood trigger the player is on the Hide layer, and OnTriggerExit2D
            // puts it back on the "player" layer.
            this.gameObject.layer = LayerMask.NameToLayer("Hide");
        }
        if (collision.gameObject.tag == "tonneruChange")
        {
            FadeManager.Instance.LoadScene("womanScene", 0.5f);
        }
        if((collision.gameObject.tag =="Trap")&&sceneFlg==true)
        {
            // sceneFlg limits this to one reload: the current scene reloads through a 1 second
            // fade, and movement is locked with velocity zeroed so the player stays still during
            // the fade.
            FadeManager.Instance.LoadScene(this.gameObject.scene.name,1f);
            sceneFlg = false;
            moveFlg = false;
            rb2d.velocity = Vector2.zero;
        }

    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "wood")
        {
            this.gameObject.layer = LayerMask.NameToLayer("player");
        }
    }
    void PlayerMove()
    {
        //右に進んでいるとき Dキー　右矢印キー　
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            animator.SetBool("Walk", true);
            animator.SetBool("Jump", true);
            direction = 1;  
        }
        //左に進んでいるとき Aキー　左矢印キー　
       else if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            animator.SetBool("Jump", true);
            animator.SetBool("Walk", true);
            direction = -1;
        
        }
        else
        {
            animator.SetBool("Walk", false);
            direction = 0;
        }
        // The vertical velocity is kept so gravity and jumps are unaffected. With scroll 15,
        // holding right gives an x velocity of 15, and releasing both keys gives 0.
        rb2d.velocity = new Vector2(scroll * direction, rb2d.velocity.y);
        // A localScale x of 1 or -1 mirrors the sprite. At 0 the last facing is kept.
        if (direction != 0)
        {
            //キャラクターの向きを進行方向に
            transform.localScale = new Vector3(direction, 1, 1);
        }
        // Force of jumph (100 by default) is added upward only on the frame space is pressed while
        // the foot is grounded. Jump is cleared only when the vertical velocity is exactly 0.
        if (Input.GetKeyDown("space") && foot.IsGround == true)
        {
            animator.SetBool("Jump", true);
            rb2d.AddForce(Vector2.up * jumph);
        }
        else if(rb2d.velocity.y == 0)
        {
            animator.SetBool("Jump", false);
        }




    }

}
