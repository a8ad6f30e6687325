// The start: does the host's part.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Build replaces this whenever a new scene becomes active, so read it again after each Frame
    /// rather than keep an old reference.
    /// </summary>
    public static PlayerController Player;

    static void Main()
    {
        Stage();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Frame(line);
            var animator = Player.GetComponent<Animator>();
            Console.WriteLine($"{SceneManager.GetActiveScene().name} {Player.GetComponent<Rigidbody2D>().velocity} facing={Player.transform.localScale.x} Walk={animator.GetBool("Walk")} Jump={animator.GetBool("Jump")} layer={Player.gameObject.layer} fading={FadeManager.Instance.fadingFlg} CameraCheck={PlayerController.CameraCheckFlag}");
        }
    }

    public static void Stage()
    {
        // The scene loads before Build because a GameObject takes the active scene when
        // constructed, and Frame rebuilds any player whose scene differs.
        SceneManager.LoadScene("SampleScene");
        // Start is sent by hand to set FadeManager.Instance, which Frame updates each step.
        new GameObject().AddComponent<FadeManager>().gameObject.SendMessage("Start");
        Build();
    }

    //プレイヤーを作る
    static void Build()
    {
        var player = new GameObject { layer = LayerMask.NameToLayer("player") };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        Player = player.AddComponent<PlayerController>();
        // The foot is a separate object; Frame feeds its Foot component the Ground triggers.
        Player.foot = new GameObject().AddComponent<Foot>();
        player.SendMessage("Start");
    }

    //1フレーム
    public static void Frame(string line)
    {
        var player = Player.gameObject;
        var rb = Player.GetComponent<Rigidbody2D>();
        // Keys last one frame, so only those named on this line count as held.
        Input.keys.Clear();
        foreach (var item in line.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
        {
            // "+tag" or "-tag" sends the player a trigger enter or exit carrying a collider with
            // that tag. Any other item must name a KeyCode, case ignored, or Enum.Parse throws.
            if ("+-".Contains(item[0]))
                Touch(player, item[0] == '+', item[1..]);
            else
                Input.keys.Add(Enum.Parse<KeyCode>(item, true));
        }
        // Keeps the foot in step with height. It sends a Ground enter at y = 0 and an exit above
        // it, but only when the state changes.
        if (rb.position.y == 0 != Player.foot.IsGround)
            Touch(Player.foot.gameObject, rb.position.y == 0, "Ground");
        FadeManager.Instance.gameObject.SendMessage("Update");
        player.SendMessage("Update");
        //重力と地面
        rb.velocity.y -= 9.81f * Time.deltaTime;
        rb.position.y += rb.velocity.y * Time.deltaTime;
        if (rb.position.y < 0)
            rb.position.y = rb.velocity.y = 0;
        // A scene load makes a new active Scene object, so the old player no longer matches and a
        // fresh one, at zero velocity, is built.
        if (player.scene != SceneManager.GetActiveScene())
            Build();
    }

    static void Touch(GameObject target, bool enter, string tag) =>
        target.SendMessage(enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", new GameObject { tag = tag }.AddComponent<Collider2D>());
}
