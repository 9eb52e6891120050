/*
 * Prices trades in the exchange menu and arms its button. ClearLists refills all three dropdowns
 * for the current language. ClearCountList refills the amount list with either fixed amounts or
 * the unowned guns from the database. Both end in Ready4Change, which reads the dropdown captions,
 * weighs the given and received resources and writes the price into totalcount. When the trade is
 * allowed, it rebinds the button to InGameUI.MakeChangeButton with English resource keys.
 * ClearCountList fills guns and lvls, and Ready4Change reads them by index, so the two must stay
 * in step.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ChangeMenu : MonoBehaviour {

    public Text food;
    public Text wood;
    public Text stone;
    public Text metal;
    public Text water;
    public Text med;
    public Text bullets;
    /// <summary>
    /// totalcount holds the price as text; it is parsed again when the button is clicked.
    /// </summary>
    public Text totalcount;
    /// <summary>
    /// resname is what the player gives, rescount the amount or the gun, and otherres what they
    /// receive. Pricing is driven by the caption texts, not by the option indices, except for guns.
    /// </summary>
    public Dropdown resname;
    public Dropdown rescount;
    public Dropdown otherres;

    public ChangeTimer timer;
    public Button changebutton;

    public Canvas changecanvas;

    public Translate3 locale;

    public SQL sql;

    /// <summary>
    /// k1 weighs what the player gives and k2 what they receive. When a gun is given, k1 is
    /// replaced by a per-gun factor times level.
    /// </summary>
    private float k1;
    private float k2;
    /// <summary>
    /// English resource keys passed to MakeChangeButton; they are fields, so the button reads their
    /// values at click time.
    /// </summary>
    private string localeres1;
    private string localeres2;
    /// <summary>
    /// myres points at the label holding the player's stock of the given resource, or is null when
    /// a gun is given.
    /// </summary>
    private Text myres;
    /// <summary>
    /// Unowned guns and their levels, held as parallel arrays indexed by the rescount option.
    /// </summary>
    private string[] guns;
    private string[] lvls;

    // Вычисления количества ресурсов
    public void Ready4Change()
    {
        // Does nothing while the exchange canvas is hidden.
        if (changecanvas.enabled)
        {
            // Определяет с какого типа ресурса будем считать
            switch (resname.captionText.text)
            {
                case "Food":
                    myres = food;
                    k1 = 0.5f;
                    break;
                case "Water":
                    myres = water;
                    k1 = 0.5f;
                    break;
                case "Wood":
                    myres = wood;
                    k1 = 0.3f;
                    break;
                case "Stone":
                    myres = stone;
                    k1 = 0.3f;
                    break;
                case "Metal":
                    myres = metal;
                    k1 = 0.3f;
                    break;
                case "Medicine":
                    myres = med;
                    k1 = 0.5f;
                    break;
                case "Bullets":
                    myres = bullets;
                    k1 = 0.5f;
                    break;
                case "Еда":
                    myres = food;
                    k1 = 0.5f;
                    break;
                case "Вода":
                    myres = water;
                    k1 = 0.5f;
                    break;
                case "Дерево":
                    myres = wood;
                    k1 = 0.3f;
                    break;
                case "Камень":
                    myres = stone;
                    k1 = 0.3f;
                    break;
                case "Железо":
                    myres = metal;
                    k1 = 0.3f;
                    break;
                case "Медикаменты":
                    myres = med;
                    k1 = 0.5f;
                    break;
                case "Патроны":
                    myres = bullets;
                    k1 = 0.5f;
                    break;
                case "Guns":
                    myres = null;
                    k1 = 1;
                    break;
                case "Оружие":
                    myres = null;
                    k1 = 1;
                    break;
            }
            // Определяет сколько надо других ресурсов для получения одного из первых
            switch (otherres.captionText.text)
            {
                case "Food":
                    k2 = 0.5f;
                    break;
                case "Water":
                    k2 = 0.5f;
                    break;
                case "Wood":
                    k2 = 0.3f;
                    break;
                case "Stone":
                    k2 = 0.3f;
                    break;
                case "Metal":
                    k2 = 0.3f;
                    break;
                case "Medicine":
                    k2 = 0.5f;
                    break;
                case "Bullets":
                    k2 = 0.5f;
                    break;
                case "Еда":
                    k2 = 0.5f;
                    break;
                case "Вода":
                    k2 = 0.5f;
                    break;
                case "Дерево":
                    k2 = 0.3f;
                    break;
                case "Камень":
                    k2 = 0.3f;
                    break;
                case "Железо":
                    k2 = 0.3f;
                    break;
                case "Медикаменты":
                    k2 = 0.5f;
                    break;
                case "Патроны":
                    k2 = 0.5f;
                    break;
            }
            // A non-null myres means a plain resource is being given; null means a gun.
            if (myres != null)
            {
                // Price = round((k1 - k2 + 0.5) * amount). Giving 10 food for wood yields (0.5 -
                // 0.3 + 0.5) * 10 = 7. Giving 10 wood for food yields 3. Resources of equal weight
                // trade at half the amount, 10 for 5.
                totalcount.text = Mathf.Round((k1 - k2 + 0.5f) * int.Parse(rescount.captionText.text)).ToString();
                // The trade needs the stock to cover the chosen amount and at least one action
                // left on the DaysTimer of the main camera.
                if ((int.Parse(myres.text) >= int.Parse(rescount.captionText.text)) && (GameObject.Find("Main Camera").GetComponent<DaysTimer>().actions > 0))
                {
                    // Russian captions become English keys for the trade; English captions pass
                    // through unchanged.
                    switch (resname.captionText.text)
                    {
                        case "Еда":
                            localeres1 = "Food";
                            break;
                        case "Вода":
                            localeres1 = "Water";
                            break;
                        case "Дерево":
                            localeres1 = "Wood";
                            break;
                        case "Камень":
                            localeres1 = "Stone";
                            break;
                        case "Железо":
                            localeres1 = "Metal";
                            break;
                        case "Медикаменты":
                            localeres1 = "Medicine";
                            break;
                        case "Патроны":
                            localeres1 = "Bullets";
                            break;
                        default:
                            localeres1 = resname.captionText.text;
                            break;
                    }
                    switch (otherres.captionText.text)
                    {
                        case "Еда":
                            localeres2 = "Food";
                            break;
                        case "Вода":
                            localeres2 = "Water";
                            break;
                        case "Дерево":
                            localeres2 = "Wood";
                            break;
                        case "Камень":
                            localeres2 = "Stone";
                            break;
                        case "Железо":
                            localeres2 = "Metal";
                            break;
                        case "Медикаменты":
                            localeres2 = "Medicine";
                            break;
                        case "Патроны":
                            localeres2 = "Bullets";
                            break;
                        default:
                            localeres2 = otherres.captionText.text;
                            break;
                    }
                    // Removing old listeners stops earlier bindings from firing along with this
                    // one. The lambda reads the localeres fields, rescount and totalcount when
                    // clicked, not when bound.
                    changebutton.onClick.RemoveAllListeners();
                    changebutton.onClick.AddListener(() => GameObject.Find("Main Camera").GetComponent<InGameUI>().MakeChangeButton(localeres1, int.Parse(rescount.captionText.text), localeres2, int.Parse(totalcount.text)));
                    changebutton.enabled = true;
                }
                else
                {
                    // Too little stock or no actions left leaves the button disabled, though the
                    // price is still shown.
                    changebutton.enabled = false;
                }
            }
            else
            {
                // Giving a gun also needs at least one action left.
                if (GameObject.Find("Main Camera").GetComponent<DaysTimer>().actions > 0)
                {
                    // An empty caption means ClearCountList found no unowned gun.
                    if (rescount.captionText.text == string.Empty)
                    {
                        changebutton.enabled = false;
                    }
                    else
                    {
                        switch (otherres.captionText.text)
                        {
                            case "Еда":
                                localeres2 = "Food";
                                break;
                            case "Вода":
                                localeres2 = "Water";
                                break;
                            case "Дерево":
                                localeres2 = "Wood";
                                break;
                            case "Камень":
                                localeres2 = "Stone";
                                break;
                            case "Железо":
                                localeres2 = "Metal";
                                break;
                            case "Медикаменты":
                                localeres2 = "Medicine";
                                break;
                            case "Патроны":
                                localeres2 = "Bullets";
                                break;
                            default:
                                localeres2 = otherres.captionText.text;
                                break;
                        }
                        changebutton.enabled = true;
                        // rescount.value indexes guns and lvls in the order ClearCountList listed
                        // them. Each case sets k1 to a per-gun factor times the gun's level.
                        switch (guns[rescount.value])
                        {
                            case "Makarov":
                                k1 = 1 * int.Parse(lvls[rescount.value]);
                                break;
                            case "Glock":
                                k1 = 1.1f * int.Parse(lvls[rescount.value]);
                                break;
                            case "DE":
                                k1 = 1.2f * int.Parse(lvls[rescount.value]);
                                break;
                            case "AK47":
                                k1 = 2 * int.Parse(lvls[rescount.value]);
                                break;
                            case "M16":
                                k1 = 2 * int.Parse(lvls[rescount.value]);
                                break;
                            case "MP5":
                                k1 = 1.9f * int.Parse(lvls[rescount.value]);
                                break;
                            case "Ingram":
                                k1 = 1.5f * int.Parse(lvls[rescount.value]);
                                break;
                            case "Dragunov":
                                k1 = 2.2f * int.Parse(lvls[rescount.value]);
                                break;
                            case "M21":
                                k1 = 2.2f * int.Parse(lvls[rescount.value]);
                                break;
                            case "Remington":
                                k1 = 2.2f * int.Parse(lvls[rescount.value]);
                                break;
                            case "Winchester":
                                k1 = 2.5f * int.Parse(lvls[rescount.value]);
                                break;
                            case "Ithaca":
                                k1 = 2.5f * int.Parse(lvls[rescount.value]);
                                break;
                            case "Mossberg":
                                k1 = 2.5f * int.Parse(lvls[rescount.value]);
                                break;
                            default:
                                // A gun name with no case here leaves the button disabled.
                                changebutton.enabled = false;
                                break;
                        }
                        // Guns are priced as 30 units. An AK47 at level 2 traded for food gives k1
                        // = 4, so round((4 - 0.5 + 0.5) * 30) = 120.
                        totalcount.text = Mathf.Round((k1 - k2 + 0.5f) * 30).ToString();
                        changebutton.onClick.RemoveAllListeners();
                        // Here the trade passes the gun's name and level in place of the resource
                        // and amount.
                        changebutton.onClick.AddListener(() => GameObject.Find("Main Camera").GetComponent<InGameUI>().MakeChangeButton(guns[rescount.value], int.Parse(lvls[rescount.value]), localeres2, int.Parse(totalcount.text)));
                    }
                }
                else
                {
                    changebutton.enabled = false;
                }
            }


        }
    }

    // Очистка списка
    public void ClearLists()
    {
        // Amount choices are fixed, from 5 to 500. Both the caption text and the value are set to
        // the first choice, so display and index agree.
        rescount.options.Clear();
        rescount.options.Add(new Dropdown.OptionData("5"));
        rescount.options.Add(new Dropdown.OptionData("10"));
        rescount.options.Add(new Dropdown.OptionData("20"));
        rescount.options.Add(new Dropdown.OptionData("30"));
        rescount.options.Add(new Dropdown.OptionData("50"));
        rescount.options.Add(new Dropdown.OptionData("100"));
        rescount.options.Add(new Dropdown.OptionData("200"));
        rescount.options.Add(new Dropdown.OptionData("500"));
        rescount.captionText.text = "5";
        rescount.value = 0;
        // Option texts must match the captions Ready4Change switches on: Russian when lang is
        // "RU", English otherwise.
        if (locale.lang == "RU")
        {
            resname.options.Clear();
            resname.options.Add(new Dropdown.OptionData("Еда"));
            resname.options.Add(new Dropdown.OptionData("Вода"));
            resname.options.Add(new Dropdown.OptionData("Дерево"));
            resname.options.Add(new Dropdown.OptionData("Камень"));
            resname.options.Add(new Dropdown.OptionData("Железо"));
            resname.options.Add(new Dropdown.OptionData("Медикаменты"));
            resname.options.Add(new Dropdown.OptionData("Патроны"));
            // Guns are the last option to give. otherres has no guns option, so a gun can be given
            // but never received.
            resname.options.Add(new Dropdown.OptionData("Оружие"));
            resname.captionText.text = "Еда";
            resname.value = 0;

            otherres.options.Clear();
            otherres.options.Add(new Dropdown.OptionData("Еда"));
            otherres.options.Add(new Dropdown.OptionData("Вода"));
            otherres.options.Add(new Dropdown.OptionData("Дерево"));
            otherres.options.Add(new Dropdown.OptionData("Камень"));
            otherres.options.Add(new Dropdown.OptionData("Железо"));
            otherres.options.Add(new Dropdown.OptionData("Медикаменты"));
            otherres.options.Add(new Dropdown.OptionData("Патроны"));
            otherres.captionText.text = "Еда";
            otherres.value = 0;
        }
        else
        {
            resname.options.Clear();
            resname.options.Add(new Dropdown.OptionData("Food"));
            resname.options.Add(new Dropdown.OptionData("Water"));
            resname.options.Add(new Dropdown.OptionData("Wood"));
            resname.options.Add(new Dropdown.OptionData("Stone"));
            resname.options.Add(new Dropdown.OptionData("Metal"));
            resname.options.Add(new Dropdown.OptionData("Medicine"));
            resname.options.Add(new Dropdown.OptionData("Bullets"));
            resname.options.Add(new Dropdown.OptionData("Guns"));
            resname.captionText.text = "Food";
            resname.value = 0;

            otherres.options.Clear();
            otherres.options.Add(new Dropdown.OptionData("Food"));
            otherres.options.Add(new Dropdown.OptionData("Water"));
            otherres.options.Add(new Dropdown.OptionData("Wood"));
            otherres.options.Add(new Dropdown.OptionData("Stone"));
            otherres.options.Add(new Dropdown.OptionData("Metal"));
            otherres.options.Add(new Dropdown.OptionData("Medicine"));
            otherres.options.Add(new Dropdown.OptionData("Bullets"));
            otherres.captionText.text = "Food";
            otherres.value = 0;
        }
        
        // Prices the reset default at once, 5 food for food: 0.5 * 5 = 2.5, which Mathf.Round
        // takes to 2.
        Ready4Change();
    }

    public void ClearCountList()
    {
        // Choosing guns in Russian lists unowned guns (owner "0") as the amount choices, each
        // labelled with "ур." before its level.
        if (resname.captionText.text == "Оружие")
        {
            guns = null;
            guns = sql.MassQuery("SELECT Gun from Guns WHERE Owner='0'", 100);
            lvls = null;
            lvls = sql.MassQuery("SELECT Lvl from Guns WHERE Owner='0'", 100);
            rescount.options.Clear();
            // A null guns[0] means there is no unowned gun; the empty caption then disables the
            // button in Ready4Change.
            if (guns[0] != null)
            {
                // Options stop at the first null, so option indices equal array indices.
                for (var i = 0; i < guns.Length; i++)
                {
                    if (guns[i] != null)
                    {
                        rescount.options.Add(new Dropdown.OptionData(guns[i] + " ур. " + lvls[i]));
                    }
                    else
                    {
                        break;
                    }
                }
                // The caption shows the first gun, matching a value of 0.
                rescount.captionText.text = guns[0] + " ур. " + lvls[0];
            }
            else
            {
                rescount.captionText.text = string.Empty;
            }
        }
        else
        {
            // The English branch repeats the gun listing with "lvl" in the label.
            if (resname.captionText.text == "Guns")
            {
                guns = null;
                guns = sql.MassQuery("SELECT Gun from Guns WHERE Owner='0'", 100);
                lvls = null;
                lvls = sql.MassQuery("SELECT Lvl from Guns WHERE Owner='0'", 100);
                rescount.options.Clear();
                if (guns[0] != null)
                {
                    for (var i = 0; i < guns.Length; i++)
                    {
                        if (guns[i] != null)
                        {
                            rescount.options.Add(new Dropdown.OptionData(guns[i] + " lvl " + lvls[i]));
                        }
                        else
                        {
                            break;
                        }
                    }
                    rescount.captionText.text = guns[0] + " lvl " + lvls[0];
                }
                else
                {
                    rescount.captionText.text = string.Empty;
                }
            }
            else
            {
                // Any other resource restores the fixed amount list.
                rescount.options.Clear();
                rescount.options.Add(new Dropdown.OptionData("5"));
                rescount.options.Add(new Dropdown.OptionData("10"));
                rescount.options.Add(new Dropdown.OptionData("20"));
                rescount.options.Add(new Dropdown.OptionData("30"));
                rescount.options.Add(new Dropdown.OptionData("50"));
                rescount.options.Add(new Dropdown.OptionData("100"));
                rescount.options.Add(new Dropdown.OptionData("200"));
                rescount.options.Add(new Dropdown.OptionData("500"));
                rescount.captionText.text = "5";
            }
        }
        // The new list starts at its first option, as its caption does, so that option indexes
        // the gun and a later pick of another amount counts as a change. Then the price and
        // button state are recomputed.
        rescount.value = 0;
        Ready4Change();
    }
}
