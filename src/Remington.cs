/*
 * Survivor's bolt-action rifle: fires, reloads and spends bullets as the M21 does.
 */
public class Remington : M21 {
}
