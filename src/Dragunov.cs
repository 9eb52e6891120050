/*
 * Survivor's sniper rifle: fires, reloads and spends bullets as the M21 does.
 */
public class Dragunov : M21 {
}
