/*
 * The main menu's copy of the text table, filled the same way as the game scene's Translate3.
 */
public class Translate1 : Translate3 {
}
