/*
 * Survivor's pump shotgun: fires eight pellets, reloads and spends four bullets a shell as the Ithaca does.
 */
public class Winchester : Ithaca {
}
