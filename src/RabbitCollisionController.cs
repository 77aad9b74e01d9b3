/*
 * Sets IsCollideWall on the move model when a 2D collision involves layer 11. RabbitMove later
 * reads this flag and clears it.
 */
using Garlalor;
using UnityEngine;

public class RabbitCollisionController : ElementBehavior<Rabbit>
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == 11)
        {
            Context.MoveModel.IsCollideWall = true;
        }
    }
}
