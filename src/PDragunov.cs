/*
 * Player's sniper rifle: aims, fires, reloads and spends bullets as PRemington does.
 */
public class PDragunov : PRemington {
}
