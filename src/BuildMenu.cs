/*
 * Fills the build menu's labels from the localised text table and the Buildings table. Start
 * caches the language array, so BuildCount must run after Start. BuildCount shows four building
 * counts beside their names and gives every build button the same caption.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildMenu : MonoBehaviour {

    public Text build1;
    public Text build2;
    public Text build3;
    public Text build4;

    public Text build1b;
    public Text build2b;
    public Text build3b;
    public Text build4b;
    public Text build5b;
    public Text build6b;
    public Text build7b;
    public Text build8b;
    public Text build9b;
    public Text build10b;
    public Text build11b;
    public Text build12b;

    public SQL sql;
    public Translate3 locale;

    private string[] temp;
    private string[] langdata;

    // Для обновления счетов зданий при открытии меню

	// Use this for initialization
	void Start () {
       
        langdata = locale.langdata;
       
    }

    public void BuildCount()
    {
        temp = null;
        // The first four values of the Buildings query are shown in parentheses after the four
        // localised building names, as in "name (3)".
        temp = sql.Query("SELECT * from Buildings",4);
        build1.text = langdata[26] + " (" + temp[0] + ")";
        build2.text = langdata[27] + " (" + temp[1] + ")";
        build3.text = langdata[28] + " (" + temp[2] + ")";
        build4.text = langdata[29] + " (" + temp[3] + ")";

        // All twelve button captions share one localised string, index 34.
        build1b.text = langdata[34];
        build2b.text = langdata[34];
        build3b.text = langdata[34];
        build4b.text = langdata[34];
        build5b.text = langdata[34];
        build6b.text = langdata[34];
        build7b.text = langdata[34];
        build8b.text = langdata[34];
        build9b.text = langdata[34];
        build10b.text = langdata[34];
        build11b.text = langdata[34];
        build12b.text = langdata[34];
    }
}
