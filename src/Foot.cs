/*
 * Any trigger entering sets IsGround and any exit clears it, whatever the collider's tag.
 */
using UnityEngine;

public class Foot : MonoBehaviour
{
    //地面に触れているか
    public bool IsGround;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        IsGround = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        IsGround = false;
    }
}
