/*
 * Survivor's pistol: fires, reloads and spends bullets as the DE does.
 */
public class Makarov : DE {
}
