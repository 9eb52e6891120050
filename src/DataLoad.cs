/*
 * Restores the saved game into the scene at start-up from the SQL store. Resources go into UI text
 * fields, survivors and the player become prefab instances dressed with sprites, and the barricade
 * and traps are placed with their saved health. Audio is set from Settings. Progress values then
 * decide the phase: either the day's zombie wave starts, with Spawn sized by the day, or the saved
 * night phase resumes through DaysTimer. The UI Text fields act as the live resource store, and
 * WriteRes copies them back to the Resources table. The Reload methods destroy the tagged scene
 * instances and rebuild them from the database, while BrainsCount keeps the housing text current
 * and reports whether another survivor fits.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;
using Mono.Data.Sqlite;

public class DataLoad : MonoBehaviour
{
	//Ссылки
	public GameObject PlayerwithDragunov;//Префаб игрок с винтовкой
	public GameObject PlayerwithM21;//Префаб игрок с М21
	public GameObject PlayerwithRemington;//Префаб игрок с Ремингтоном
	public GameObject SAK47;//Префаб член FDP с АК47
	public GameObject SDE;//Префаб член FDP с пистолетом DE
	public GameObject SDragunov;//Префаб член FDP с винтовкой
	public GameObject SGlock;//Префаб член FDP с Глоком
	public GameObject SIngram;//Префаб член FDP с Ингрэмом
	public GameObject SIthaca;//Префаб член FDP с Итакой
	public GameObject SM16;//Префаб член FDP с М16
	public GameObject SM21;//Префаб член FDP с М21
	public GameObject SMakarov;//Префаб член FDP с Макаровым
	public GameObject SMossberg;//Префаб член FDP с Мосбергом
	public GameObject SMP5;//Префаб член FDP с МП5
	public GameObject SRemington;//Префаб член FDP с Ремингтоном
	public GameObject SWinchester;//Префаб член FDP с Винчестером
	public Button skipbutton;//Кнопка проматывания времени
	public Transform PlayerPoint;//Игрок
	public Transform[] SurvPoint;//Члены FDP
	public GameObject Block;//Префаб нажима
	public GameObject Pins1;//Префаб деревянный колючки
	public GameObject Pins2;//Префаб стальной колючки
	public GameObject Pins3;//Префаб минного поля
	public Transform BlockPoint;//Позиция нажима
	public Transform PinsPoint;//Позиция колючек
	public SQL sql;//Ссылка на SQL
	public AudioListener Sounds;//Звуковой слушатель
	public AudioSource Music;//Источник музыки
	public int day;//День
	public int completed;//Завершен ли этап дня
	public int actions;//Количество действий
	public Text daystext;//Текст дня
	public int killed;//Убито нежити
	public int dead;//Мертвых членов FDP
	public int raidtime;//Время рейда
	public Text bullets;//Пули
	public Text food;//Еда
	public Text water;//Вода
	public Text wood;//Дерево
	public Text stone;//Камни
	public Text metal;//Метал
	public Text med;//Медицина
	public Text brains;//Мозги у FDP
	//Переменные
	GameObject Player;//Игрок
	GameObject Surv;//Член FDP
	SpriteRenderer[] bodyparts;//Массив тела
	string headID;//Айди головы
	string bodyID;//Айди тела
	string legsID;//Айди ног
	string gun;//Пистолет
	string lvl;//Уровень оружия
	/// <summary>
	/// Shared scratch buffer reused by every loader; each method refills it before reading, so
	/// nothing in it survives from one call to the next.
	/// </summary>
	string[] temp;//Временный массив
	string[] temp2;//Временный массив 2
	string[] names;
	BlockScript blockScript;
	PinsScript pinsScript;

	void Start()
	{
		// The DaysTimer control buttons start disabled; DaysTimer enables them itself on the first
		// frame with no enemies left.
		skipbutton.gameObject.SetActive(false);
		gameObject.GetComponent<DaysTimer>().buildb.enabled = false;
		gameObject.GetComponent<DaysTimer>().survb.enabled = false;
		gameObject.GetComponent<DaysTimer>().gunsb.enabled = false;
		gameObject.GetComponent<DaysTimer>().changeb.enabled = false;
		gameObject.GetComponent<DaysTimer>().raidb.enabled = false;
		// Rows held in Raidpeople and Raidguns are copied back into People and Guns, and the raid
		// tables are emptied before LoadRes and LoadPeople run, so those survivors are counted in
		// the housing text and spawned with the rest.
		if (int.Parse(sql.Query("SELECT COUNT(*) FROM Raidpeople", 1)[0]) > 0)
		{
			sql.NonQuery("INSERT INTO Guns SELECT * FROM Raidguns");
			sql.NonQuery("INSERT INTO People SELECT * FROM Raidpeople");
			sql.NonQuery("DELETE FROM Raidguns");
			sql.NonQuery("DELETE FROM Raidpeople");
		}
		LoadRes();
		LoadPeople();
		temp = null;
		// Each Progress row is a name/value pair; index 1 holds the value, which is parsed as an
		// integer.
		temp = sql.Query("SELECT * from Progress WHERE Name='Killed'", 2);
		killed = int.Parse(temp[1]);
		temp = null;
		temp = sql.Query("SELECT * from Progress WHERE Name='Dead'", 2);
		dead = int.Parse(temp[1]);
		temp = null;
		temp = sql.Query("SELECT * from Progress WHERE Name='Day'", 2);
		day = int.Parse(temp[1]);
		temp = null;
		temp = sql.Query("SELECT * from Progress WHERE Name='Completed'", 2);
		completed = int.Parse(temp[1]);
		temp = null;
		temp = sql.Query("SELECT * from Progress WHERE Name='Raidtime'", 2);
		raidtime = int.Parse(temp[1]);
		daystext.text = gameObject.GetComponent<Translate3>().langdata[22] + " " + day;
		gameObject.GetComponent<DaysTimer>().day = day;
		// Completed = 1 means today's wave was already beaten, so the night phase resumes instead.
		// Otherwise Spawn is sized: day 1 gets 8 zombies and later days 5 × day, e.g. day 4 → 20.
		// Zombie health is 10 × day + 50, e.g. day 4 → 90.
		if (completed == 1)
		{
			gameObject.GetComponent<DaysTimer>().enabled = true;
		}
		else
		{
			if (day == 1)
			{
				gameObject.GetComponent<Spawn>().maxamount = 8;
			}
			else
			{
				gameObject.GetComponent<Spawn>().maxamount = 5 * day;
			}
			gameObject.GetComponent<Spawn>().zhealth = 10 * day + 50;
			gameObject.GetComponent<Spawn>().enabled = true;
		}
		temp = null;
		
		// Settings column 0 switches all sound through the AudioListener, column 3 picks the track
		// and column 1 decides whether it plays. A track value outside 1–3 leaves Music with
		// whatever clip it already had.
		temp = sql.Query("SELECT * from Settings", 4);
		if (temp[0] == "0")
		{
			Sounds.enabled = false;
		}

		switch (temp[3])
		{
			case "1":
				Music.clip = Resources.Load<AudioClip>("forest");
				Music.volume = 1.0f;
				break;
			case "2":
				Music.clip = Resources.Load<AudioClip>("epic");
				Music.volume = 0.5f;
				break;
			case "3":
				Music.clip = Resources.Load<AudioClip>("ska");
				Music.volume = 0.5f;
				break;
		}
		if (temp[1] == "0")
		{
			Music.Stop();
		}
		else
		{
			Music.Play();
		}

		LoadPlayer();
		LoadBlocks();
		LoadPins();
	}

	/// <summary>
	/// Type and health are written into the prefab's BlockScript before Instantiate, so the spawned
	/// copy starts with the saved values; a barricade with health 0 or less is not placed at all.
	/// </summary>
	public void LoadBlocks()
	{
		temp = null;
		temp = sql.Query("SELECT * from Defend WHERE Name='Block'", 3);
		blockScript = Block.GetComponent<BlockScript>();
		blockScript.type = temp[1];
		blockScript.curhealth = int.Parse(temp[2]);
		if (blockScript.curhealth > 0)
		{
			Instantiate(Block, BlockPoint.position, BlockPoint.rotation);
		}
	}

	/// <summary>
	/// Only the first object found with the Block tag is removed. Destroy takes effect at the end
	/// of the frame, so old and new both carry the tag until then.
	/// </summary>
	public void ReLoadBlocks()
	{
		GameObject temp = GameObject.FindGameObjectWithTag("Block");
		Destroy(temp);
		LoadBlocks();
	}

	/// <summary>
	/// The Pin row's type column ("1"–"3") selects one of three trap prefabs, which also receives
	/// that type string; any other value places no trap. As with the barricade, health is pushed
	/// into the prefab first, and nothing spawns at 0 or less.
	/// </summary>
	public void LoadPins()
	{
		temp = null;
		temp = sql.Query("SELECT * from Defend WHERE Name='Pin'", 3);
		switch (temp[1])
		{
			case "1":
				pinsScript = Pins1.GetComponent<PinsScript>();
				pinsScript.type = temp[1];
				pinsScript.curhealth = int.Parse(temp[2]);
				if (pinsScript.curhealth > 0)
				{
					Instantiate(Pins1, PinsPoint.position, PinsPoint.rotation);
				}
				break;
			case "2":
				pinsScript = Pins2.GetComponent<PinsScript>();
				pinsScript.type = temp[1];
				pinsScript.curhealth = int.Parse(temp[2]);
				if (pinsScript.curhealth > 0)
				{
					Instantiate(Pins2, PinsPoint.position, PinsPoint.rotation);
				}
				break;
			case "3":
				pinsScript = Pins3.GetComponent<PinsScript>();
				pinsScript.type = temp[1];
				pinsScript.curhealth = int.Parse(temp[2]);
				if (pinsScript.curhealth > 0)
				{
					Instantiate(Pins3, PinsPoint.position, PinsPoint.rotation);
				}
				break;
		}
	}

	/// <summary>
	/// Same pattern as ReLoadBlocks: the first Pins-tagged object is destroyed, then the trap is
	/// rebuilt from the Defend table.
	/// </summary>
	public void ReLoadPins()
	{
		GameObject temp = GameObject.FindGameObjectWithTag("Pins");
		Destroy(temp);
		LoadPins();
	}

	/// <summary>
	/// Reads the seven Resources columns in fixed order: bullets, food, water, wood, stone, metal,
	/// med. WriteRes writes them under the same names.
	/// </summary>
	public void LoadRes()
	{
		temp = null;
		temp = sql.Query("SELECT * from Resources", 7);
		bullets.text = temp[0].ToString();
		food.text = temp[1].ToString();
		water.text = temp[2].ToString();
		wood.text = temp[3].ToString();
		stone.text = temp[4].ToString();
		metal.text = temp[5].ToString();
		med.text = temp[6].ToString();
		string coun = sql.Request("Buildings", "SingleBed");
		temp2 = null;
		temp2 = sql.Query("SELECT COUNT(*) FROM People", 1);
		// Housing text shows occupied/capacity with the player counted in both: People rows + 1
		// over SingleBed + 3. Example: 2 survivors and 1 bed show "3/4".
		brains.text = (int.Parse(temp2[0]) + 1).ToString() + "/" + (int.Parse(coun) + 3).ToString();
	}

	/// <summary>
	/// Values come straight from the text fields, so any change to a resource must be shown in its
	/// field before this is called or it is not saved.
	/// </summary>
	public void WriteRes()
	{
		temp = null;
		sql.NonQuery("UPDATE Resources set Bullets='" + bullets.text + "', " +
					"Food='" + food.text + "', " +
					"Water='" + water.text + "', " +
					"Wood='" + wood.text + "', " +
					"Stone='" + stone.text + "', " +
					"Metal='" + metal.text + "', " +
					"Med='" + med.text + "'");
	}

	/// <summary>
	/// Spawns at most three survivors from the names returned for People. Each goes into the
	/// SurvPoint slot of the same index, so SurvPoint needs at least as many entries as survivors
	/// placed.
	/// </summary>
	public void LoadPeople()
	{
		names = null;
		names = sql.MassQuery("SELECT Name from People", 3);
		int max = 3;
		if (names.Length < max)
		{
			max = names.Length;
		}
		for (int i = 0; i < max; i++)
		{
			if (names[i] != null)
			{
				temp = null;
				// Apostrophes in the name are doubled so it stays one SQL string literal. Columns
				// used are 1 gun, 2 weapon level and 3 skin folder.
				temp = sql.Query("SELECT * from People WHERE Name='" + names[i].Replace("'", "''") + "'", 4);
				// The gun name picks the prefab, and that prefab's weapon component receives the
				// level before it is cloned.
				switch (temp[1])
				{
					case "AK47":
						Surv = SAK47;
						Surv.GetComponent<AK47>().lvl = int.Parse(temp[2]);
						break;
					case "DE":
						Surv = SDE;
						Surv.GetComponent<DE>().lvl = int.Parse(temp[2]);
						break;
					case "Dragunov":
						Surv = SDragunov;
						Surv.GetComponent<Dragunov>().lvl = int.Parse(temp[2]);
						break;
					case "Glock":
						Surv = SGlock;
						Surv.GetComponent<Glock>().lvl = int.Parse(temp[2]);
						break;
					case "Ingram":
						Surv = SIngram;
						Surv.GetComponent<Ingram>().lvl = int.Parse(temp[2]);
						break;
					case "Ithaca":
						Surv = SIthaca;
						Surv.GetComponent<Ithaca>().lvl = int.Parse(temp[2]);
						break;
					case "M16":
						Surv = SM16;
						Surv.GetComponent<M16>().lvl = int.Parse(temp[2]);
						break;
					case "M21":
						Surv = SM21;
						Surv.GetComponent<M21>().lvl = int.Parse(temp[2]);
						break;
					case "Makarov":
						Surv = SMakarov;
						Surv.GetComponent<Makarov>().lvl = int.Parse(temp[2]);
						break;
					case "Mossberg":
						Surv = SMossberg;
						Surv.GetComponent<Mossberg>().lvl = int.Parse(temp[2]);
						break;
					case "MP5":
						Surv = SMP5;
						Surv.GetComponent<MP5>().lvl = int.Parse(temp[2]);
						break;
					case "Remington":
						Surv = SRemington;
						Surv.GetComponent<Remington>().lvl = int.Parse(temp[2]);
						break;
					case "Winchester":
						Surv = SWinchester;
						Surv.GetComponent<Winchester>().lvl = int.Parse(temp[2]);
						break;
				}
				// Every body sprite for a survivor comes from the single skin folder in column 3.
				Surv.GetComponent<SurvScript>().survname = names[i];
				bodyparts = null;
				bodyparts = Surv.GetComponentsInChildren<SpriteRenderer>();
				for (int j = 0; j < bodyparts.Length; j++)
				{
					switch (bodyparts[j].name)
					{
						case "Head":
							bodyparts[j].sprite = Resources.Load<Sprite>("Characters/People/" + temp[3] + "/Head");
							break;
						case "Arm-1":
							bodyparts[j].sprite = Resources.Load<Sprite>("Characters/People/" + temp[3] + "/Arm-1");
							break;
						case "Arm-2":
							bodyparts[j].sprite = Resources.Load<Sprite>("Characters/People/" + temp[3] + "/Arm-2");
							break;
						case "Body":
							bodyparts[j].sprite = Resources.Load<Sprite>("Characters/People/" + temp[3] + "/Body");
							break;
						case "Leg-1":
							bodyparts[j].sprite = Resources.Load<Sprite>("Characters/People/" + temp[3] + "/Leg-1");
							break;
						case "Leg-2":
							bodyparts[j].sprite = Resources.Load<Sprite>("Characters/People/" + temp[3] + "/Leg-2");
							break;
					}
				}
				Instantiate(Surv, SurvPoint[i].position, SurvPoint[i].rotation);
			}
		}
	}

	/// <summary>
	/// Every Surv-tagged object is destroyed, then the current People rows are spawned again. This
	/// keeps the scene in step with deaths and recruits written to the database.
	/// </summary>
	public void ReloadPeople()
	{
		GameObject[] PeopleArray = GameObject.FindGameObjectsWithTag("Surv");
		for (int i = 0; i < PeopleArray.Length; i++)
		{
			Destroy(PeopleArray[i]);
		}
		LoadPeople();
	}

	/// <summary>
	/// Player row columns: 1 head, 2 body and 3 legs skin IDs, 4 gun, 5 level. Only Dragunov,
	/// Remington and M21 map to a prefab. Head, body with arms, and legs can each come from a
	/// different skin folder.
	/// </summary>
	public void LoadPlayer()
	{
		temp = null;
		temp = sql.Query("SELECT * from Player", 6);
		headID = temp[1];
		bodyID = temp[2];
		legsID = temp[3];
		gun = temp[4];
		lvl = temp[5];
		switch (gun)
		{
			case "Dragunov":
				Player = PlayerwithDragunov;
				Player.GetComponent<PDragunov>().lvl = int.Parse(lvl);
				break;
			case "Remington":
				Player = PlayerwithRemington;
				Player.GetComponent<PRemington>().lvl = int.Parse(lvl);
				break;
			case "M21":
				Player = PlayerwithM21;
				Player.GetComponent<PM21>().lvl = int.Parse(lvl);
				break;
		}
		bodyparts = null;
		bodyparts = Player.GetComponentsInChildren<SpriteRenderer>();
		for (int i = 0; i < bodyparts.Length; i++)
		{
			switch (bodyparts[i].name)
			{
				case "Head":
					bodyparts[i].sprite = Resources.Load<Sprite>("Characters/People/" + headID + "/Head");
					break;
				case "Arm-1":
					bodyparts[i].sprite = Resources.Load<Sprite>("Characters/People/" + bodyID + "/Arm-1");
					break;
				case "Arm-2":
					bodyparts[i].sprite = Resources.Load<Sprite>("Characters/People/" + bodyID + "/Arm-2");
					break;
				case "Body":
					bodyparts[i].sprite = Resources.Load<Sprite>("Characters/People/" + bodyID + "/Body");
					break;
				case "Leg-1":
					bodyparts[i].sprite = Resources.Load<Sprite>("Characters/People/" + legsID + "/Leg-1");
					break;
				case "Leg-2":
					bodyparts[i].sprite = Resources.Load<Sprite>("Characters/People/" + legsID + "/Leg-2");
					break;
			}
		}
		Instantiate(Player, PlayerPoint.position, PlayerPoint.rotation);
	}

	/// <summary>
	/// Destroys every Player-tagged object and spawns a fresh player from the Player row.
	/// </summary>
	public void ReloadPlayer()
	{
		GameObject[] PlayerArray = GameObject.FindGameObjectsWithTag("Player");
		for (int i = 0; i < PlayerArray.Length; i++)
		{
			Destroy(PlayerArray[i]);
		}
		LoadPlayer();
	}

	/// <summary>
	/// Refreshes the housing text, then returns true when another survivor fits: SingleBed + 2
	/// minus (People rows + Raidpeople rows) must be above 0. Example: 1 bed, 2 at home, 0 in
	/// Raidpeople → 1, true; a third survivor makes it 0, false. The +2 is the +3 capacity less the
	/// player's own place.
	/// </summary>
	public bool BrainsCount()
	{
		string coun = sql.Request("Buildings", "SingleBed");
		temp2 = null;
		temp2 = sql.Query("SELECT COUNT(*) FROM People", 1);
		brains.text = (int.Parse(temp2[0]) + 1).ToString() + "/" + (int.Parse(coun) + 3).ToString();
		if (int.Parse(coun) + 2 - (int.Parse(temp2[0]) + int.Parse(sql.Query("SELECT COUNT(*) FROM Raidpeople", 1)[0])) > 0)
		{
			return true;
		}
		return false;
	}
}
