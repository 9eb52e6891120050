/*
 * Player's sniper rifle: aims, fires, reloads and spends bullets as PRemington does.
 */
public class PM21 : PRemington {
}
