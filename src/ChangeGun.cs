/*
 * Builds the scrollable list of guns that a player or survivor can swap with, one prefab item per
 * row of the Guns table. LoadGuns sizes the content area and runs three parallel queries for
 * owner, gun and level. It copies each row, plus the chooser's own gun, into a Gunitem, which
 * carries out the swap. ClearGuns destroys the items and resets the area. CloseGuns adds the click
 * sound and hides the canvas, so lists do not stack between openings.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeGun : MonoBehaviour {

    /// <summary>
    /// survname, survgun and survgunlvl describe whoever opened the menu and must be set before
    /// LoadGuns runs.
    /// </summary>
    public string survname;
    public string survgun;
    public string survgunlvl;
    public GameObject gunitem;
    public GameObject tempgunitem;
    public SQL sql;
    public RectTransform content;
    public Canvas cgcanvas;

    public Translate3 locale;

    public Text cgtitle;
    public Text cginfo;

    private string[] names;
    private string[] guns;
    private string[] lvls;
    private string[] langdata;
    private GameObject[] gunitems;
    private string playername;
    private int rowscount;

    public void LoadGuns () {

        playername = sql.Request("Player", "Name");
        langdata = null;
        langdata = locale.langdata;
        cgtitle.text = langdata[88];
        cginfo.text = langdata[90];
        content.offsetMax = new Vector2(0, 0);
        // One row is subtracted from the count, and the area widens only past five rows, by 40.8
        // per extra row. For example, 9 rows gives 8, so offsetMin x becomes -40.8 * 3 = -122.4.
        rowscount = int.Parse(sql.Query("SELECT COUNT(*) FROM Guns", 1)[0])-1;
        if (rowscount > 5)
        {
            content.offsetMin = new Vector2(-40.8f * (rowscount - 5), 0);
        }
        // Player's or survivor's name
        if (survname == playername)
        {
            names = null;
            // The three queries share one filter and are read by the same index, so their row
            // order has to match. The loop below stops at the first null owner.
            names = sql.MassQuery("SELECT Owner from Guns WHERE Owner!='" + "Player" + "'", 100);
            guns = null;
            guns = sql.MassQuery("SELECT Gun from Guns WHERE Owner!='" + "Player" + "'", 100);
            lvls = null;
            lvls = sql.MassQuery("SELECT Lvl from Guns WHERE Owner!='" + "Player" + "'", 100);

            for (var i = 0; i < names.Length; i++)
            {
                if (names[i] != null)
                {
                    // Содание UI-ных элементов списка оружия в цикле
                    // Прикрепление полученных названий и уровней из  MassQuery к полям "Text" в этих объектах
                    tempgunitem = Instantiate(gunitem, gunitem.transform.position, gunitem.transform.rotation) as GameObject;
                    tempgunitem.GetComponent<Gunitem>().gunname.text = guns[i];
                    tempgunitem.GetComponent<Gunitem>().gunlvl.text = lvls[i];
                    // Если владелец оружия будет пустым, то будет указываться текст  "---"
                    if (names[i] == "0")
                    {
                        tempgunitem.GetComponent<Gunitem>().gunowner.text = "---";
                    }
                    else
                    {
                        tempgunitem.GetComponent<Gunitem>().gunowner.text = names[i];
                    }
                    // Перечисление текущих переменных и их значений, для дальнейшей передачи их в функцию 
                    // "ChangeGun" в объекте "Gunitem" ("Gunitem" создается в цикле и прикрепляется к ним)
                    tempgunitem.GetComponent<Gunitem>().mygunname = survgun;
                    tempgunitem.GetComponent<Gunitem>().mygunlvl = survgunlvl;
                    tempgunitem.GetComponent<Gunitem>().mygunowner = "Player";
                    tempgunitem.GetComponent<Gunitem>().btext.text = langdata[89];
                    // In the player's list the swap button is enabled only for a listed Dragunov,
                    // M21 or Remington.
                    if ((guns[i] == ("Dragunov")) || (guns[i] == ("M21")) || (guns[i] == ("Remington")))
                    {
                        tempgunitem.GetComponent<Gunitem>().cgbutton.enabled = true;
                    }
                    else
                    {
                        tempgunitem.GetComponent<Gunitem>().cgbutton.enabled = false;
                    }

                    tempgunitem.transform.SetParent(content);
                    tempgunitem.transform.localScale = new Vector3(1, 1, 1);
                    // Items are placed 32 units apart along x, by their index.
                    tempgunitem.transform.localPosition = new Vector3(-32 * i, 0, 0);
                }
                else
                {                   
                    break;
                }
            }
        }
        //For survivors
        else
        {
            // Single quotes are doubled so the name stays inside the quoted SQL literal; for
            // example, a'b becomes a''b. A null name becomes empty.
            string safename = (survname ?? string.Empty).Replace("'", "''");
            names = null;
            names = sql.MassQuery("SELECT Owner from Guns WHERE Owner!='" + safename + "'", 100);
            guns = null;
            guns = sql.MassQuery("SELECT Gun from Guns WHERE Owner!='" + safename + "'", 100);
            lvls = null;
            lvls = sql.MassQuery("SELECT Lvl from Guns WHERE Owner!='" + safename + "'", 100);
            for (var i = 0; i < names.Length; i++)
            {
                if (names[i] != null)
                {
                    tempgunitem = Instantiate(gunitem, gunitem.transform.position, gunitem.transform.rotation) as GameObject;
                    tempgunitem.GetComponent<Gunitem>().gunname.text = guns[i];
                    tempgunitem.GetComponent<Gunitem>().gunlvl.text = lvls[i];
                    if (names[i] == "0")
                    {
                        tempgunitem.GetComponent<Gunitem>().gunowner.text = "---";
                    }
                    else
                    {
                        tempgunitem.GetComponent<Gunitem>().gunowner.text = names[i];
                    }
                    tempgunitem.GetComponent<Gunitem>().mygunname = survgun;
                    tempgunitem.GetComponent<Gunitem>().mygunlvl = survgunlvl;
                    tempgunitem.GetComponent<Gunitem>().mygunowner = survname;
                    tempgunitem.GetComponent<Gunitem>().btext.text = langdata[89];
                    // In a survivor's list, only rows owned by the player get their button set,
                    // and the choice depends on the survivor's own gun. Other rows keep the
                    // prefab's button state.
                    if (names[i] == "Player")
                    {
                        if ((survgun == ("Dragunov")) || (survgun == ("M21")) || (survgun == ("Remington")))
                        {
                            tempgunitem.GetComponent<Gunitem>().cgbutton.enabled = true;
                        }
                        else
                        {
                            tempgunitem.GetComponent<Gunitem>().cgbutton.enabled = false;
                        }

                    }

                    tempgunitem.transform.SetParent(content);
                    tempgunitem.transform.localScale = new Vector3(1, 1, 1);
                    tempgunitem.transform.localPosition = new Vector3(-32 * i, 0, 0);
                }
                else
                {                   
                    break;
                }
            }
        }


    }
    // Отчищаем оружие чтобы пользователь мог увидеть свое оружие.
    public void ClearGuns()
    {
        // Every object tagged Gunitem is destroyed, not only those under content.
        gunitems = GameObject.FindGameObjectsWithTag("Gunitem");
        for (var i = 0; i < gunitems.Length; i++)
        {
            Destroy(gunitems[i]);
        }
        // Resetting offsetMin undoes the widening done in LoadGuns.
        content.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
    }

    public void CloseGuns()
    {
        GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();
        ClearGuns();
        cgcanvas.enabled = false;
    }
}
