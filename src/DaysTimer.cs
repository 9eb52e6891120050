/*
 * Runs the night phase that follows each zombie wave and then starts the next day. Update watches
 * for the first frame with no Enemy-tagged object. It then darkens the sky and unlocks the control
 * buttons. If the Prenight flag is 0, it settles the night once: it saves defences and resources,
 * adds trap and filter yield, feeds the group (possibly losing survivors), may recruit one, and
 * sets Prenight to 1 so a reload only restores the action count. A ten-minute countdown follows.
 * When the countdown ends, or through SkipDay, NextDay runs, but only while stack is 0. NextDay
 * resets state, raises the day and re-enables Spawn with a larger wave.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using Stores;
using Mono.Data.Sqlite;

public class DaysTimer : MonoBehaviour
{
	//Ссылки
	public GameObject deadcanvas;//Префаб проигрыша
	/// <summary>
	/// Overwritten by DataLoad with the saved day at scene start.
	/// </summary>
	public int day = 1;//День
	public int actions;//Количества действий
	public Text infotext;//Текст в интерфейсе
	public Text daystext;//Текст в интерфейсе
	public Text watercount;//Кол-во воды в интерфейсе
	public Text foodcount;//Кол-во еды в интерфейсе
	public Button skipbutton;//Кнопка проматывания времени
	public Button buildb;//Кнопка постройки
	public Button survb;//Кнопка жителей
	public Button gunsb;//Кнопка оружия
	public Button changeb;//Кнопка меню игрока
	public Button raidb;//Кнопка рейда
	public SpriteRenderer nsky;//Спрайт неба
	public AudioSource music;//Источник музыки
	public GameOver gameover;//Скрипт проигрыша
	public Translate3 locale;//Скрипт перевода
	//Переменные
	public int stack;//Стек действий
	/// <summary>
	/// Starts at DateTime's zero value; only its Minute and Second parts are read, so it serves as
	/// an elapsed-time clock.
	/// </summary>
	DateTime timer = new DateTime();//Таймер игрового дня
	/// <summary>
	/// The night ends when elapsed time reaches minutesTimer:secondsTimer, initially 9:59; each
	/// postponement adds one minute.
	/// </summary>
	int minutesTimer = 9;//Минуты для таймера дня
	int secondsTimer = 59;//Секунды для таймера дня
	/// <summary>
	/// Recruits draw an index from 0 to 2, so this needs at least three entries.
	/// </summary>
	public string[] GunsArray = { "Makarov", "Glock", "DE" };//Массив доступных для получения пистолетов
	GameObject[] enemies;//Массив нежити
	int amount;//Количество нежити
	int minutesLeft;//Таймер минут в игре
	int secondsLeft;//Таймер секунд в игре
	/// <summary>
	/// True while the countdown runs; it also stops the night setup from running again on later
	/// frames.
	/// </summary>
	bool run;//Проверка на запуск таймера
	SQL sql;//Ссылка на SQL
	string survname;//Имя будущего члена FDP
	string track;//Трэк
	string[] temp;//временная переменная
	string[] langdata;//Массив перевода
	GameObject dead;//Ссылка на объект проигрыша
	int trap;//Кол-во ловушек
	int filter;//Кол-во фильтров
	int peoplecount;//Кол-во людей

	/// <summary>
	/// The SQL component is taken from Main Camera. The Settings track is cached here for NextDay's
	/// music change.
	/// </summary>
	void Start()
	{
		sql = GameObject.Find("Main Camera").GetComponent<SQL>();//Получение скрипта SQL
		langdata = locale.langdata;//Присвоение языка
		track = sql.Request("Settings", "Track");//Определение трэка
	}
   

	void Update()
	{
		//Поиск нежити
		enemies = GameObject.FindGameObjectsWithTag("Enemy");//Поиск нежити
		amount = enemies.Length;//Их количество

		// The night begins on the first frame with no enemies while the countdown is off. Both
		// branches end by setting run, so this block runs once per night.
		if (amount == 0 & !run)//Если нежить отсутствует
		{
			StartCoroutine(NightSky());//Включаем ночь
			buildb.enabled = true;//Включаем кнопки управления
			survb.enabled = true;
			gunsb.enabled = true;
			changeb.enabled = true;
			raidb.enabled = true;
			// Prenight 0 means this night's bookkeeping has not been done yet. It is set to 1 when
			// finished, so reloading the scene mid-night takes the else branch and does not feed,
			// kill or recruit twice.
			if (sql.Query("SELECT * from Progress WHERE Name='Prenight'", 2)[1] == "0")//Если параметр Prenight равняется 0
			{
				//Сохранение здоровья блоков и шипов
				if (GameObject.FindGameObjectWithTag("Block") != null)
				{
					sql.NonQuery("UPDATE Defend set Health='" + GameObject.FindGameObjectWithTag("Block").GetComponent<BlockScript>().curhealth + "' WHERE Name='Block'");
				}

				if (GameObject.FindGameObjectWithTag("Pins") != null)
				{
					sql.NonQuery("UPDATE Defend set Health='" + GameObject.FindGameObjectWithTag("Pins").GetComponent<PinsScript>().curhealth + "' WHERE Name='Pin'");
				}

				daystext.color = new Color(1f, 1f, 1f);
				infotext.color = new Color(1f, 1f, 1f);
				daystext.text = langdata[23] + " " + day;//Присвоение текста
				temp = null;
				temp = sql.Query("SELECT COUNT(*) FROM People", 1);
				// One action per survivor plus one for the player, e.g. 3 People rows → 4 actions.
				actions = int.Parse(temp[0]) + 1;//Количество действий -> кол-во членов FDP + 1
				sql.NonQuery("UPDATE Progress set Value='" + actions + "' WHERE Name='Actions'");//Запись в БД
				// Completed = 1 makes DataLoad resume the night on the next load rather than spawn
				// a wave.
				sql.NonQuery("UPDATE Progress set Value='1' WHERE Name='Completed'");//Запись в БД
				sql.NonQuery("UPDATE Progress set Value='" + GameObject.Find("Main Camera").GetComponent<DataLoad>().killed + "' WHERE Name='Killed'");//Запись в БД
				GameObject.Find("Main Camera").GetComponent<DataLoad>().WriteRes();//Запись о всех ресурсах в БД
				infotext.enabled = true;//Включить текст действий
				trap = int.Parse(sql.Request("Buildings", "AnimalTrap"));//Определение кол-ва ловушек
				filter = int.Parse(sql.Request("Buildings", "WaterFilter"));//Определение кол-ва фильтров
				//Определить количество полученных еды и воды
				for (int i = 0; i < trap; i++)
				{
					foodcount.text = (int.Parse(foodcount.text) + UnityEngine.Random.Range(0, 3)).ToString();
				}
				for (int i = 0; i < filter; i++)
				{
					watercount.text = (int.Parse(watercount.text) + UnityEngine.Random.Range(0, 3)).ToString();
				}

				// Starts at the action count and drops with each death, which also shortens the
				// loop.
				peoplecount = actions;//Кол-во людей для обработки равняется кол-ву действий
				for (int i = 0; i < peoplecount; i++)//Для кол-ва людей проделать...
				{
					// Food rules per person, tested in order. At 0 with more than one left, a coin
					// flip (Range(0, 2) gives 0 or 1) may kill someone and nothing is eaten. At 1,
					// the last unit is eaten. At 0 with one left, the game ends. Otherwise 2 are
					// eaten. Example: 5 food, 3 people → 3, 1, 0.
					if (int.Parse(foodcount.text) == 0 & peoplecount != 1)//Если еды не хватает...
					{
						if (UnityEngine.Random.Range(0, 2) == 1)//Выбор случайного члена FDP на смерть
						{
							peoplecount = peoplecount - 1;
							// After the decrement, the offset is the new count minus 1. With the
							// player not in People, this selects the last row: 3 people and 2 rows
							// give offset 1, the second row.
							string[] words = sql.Query("SELECT * from People Limit 1 OFFSET " + (peoplecount - 1), 4);
							dead = Instantiate(deadcanvas, deadcanvas.transform.position, deadcanvas.transform.rotation) as GameObject;
							// Columns 0 and 3 (name and skin) feed the death screen along with
							// localized texts.
							dead.GetComponent<DeadMenu>().SurvDead(words[0], words[3], langdata[59], langdata[58]);//Создание проигрышного экрана
							sql.NonQuery("DELETE from People WHERE Name='" + words[0].Replace("'", "''") + "'");//Удаление из таблицы FDP
							// The dead survivor's guns return to the shared pool by setting Owner
							// to '0'.
							sql.NonQuery("UPDATE Guns set Owner = '0' where Owner = '" + words[0].Replace("'", "''") + "'");//Вернули оружие выжившего
							// The Dead counter lives on DataLoad and is saved to Progress right
							// away.
							GameObject.Find("Main Camera").GetComponent<DataLoad>().dead = GameObject.Find("Main Camera").GetComponent<DataLoad>().dead + 1;//Добавили к кол-ву умерших
							sql.NonQuery("UPDATE Progress set Value='" + GameObject.Find("Main Camera").GetComponent<DataLoad>().dead + "' WHERE Name='Dead'");//Записали данные об умерших
						}
					}
					else
						if (int.Parse(foodcount.text) == 1)//Если еды 1
					{
						foodcount.text = (int.Parse(foodcount.text) - 1).ToString();//Снижаем количество еды
					}
					else
						if (int.Parse(foodcount.text) == 0 & peoplecount == 1)//Если осталась последняя жизнь
						{
							gameover.EndGame("Food");//Конец игры
						}
					else
					{
						foodcount.text = (int.Parse(foodcount.text) - 2).ToString();//Снижаем еду
					}
					// Water follows the same thresholds with its own death roll, so a second
					// survivor can be lost in the same pass.
					if (int.Parse(watercount.text) == 0 & peoplecount != 1)//Тоже самое с водой
					{
						if (UnityEngine.Random.Range(0, 2) == 1)
						{
							peoplecount = peoplecount - 1;
							string[] words = sql.Query("SELECT * from People Limit 1 OFFSET " + (peoplecount - 1), 4);
							dead = Instantiate(deadcanvas, deadcanvas.transform.position, deadcanvas.transform.rotation) as GameObject;
							dead.GetComponent<DeadMenu>().SurvDead(words[0], words[3], langdata[60], langdata[58]);
							sql.NonQuery("DELETE from People WHERE Name='" + words[0].Replace("'", "''") + "'");
							sql.NonQuery("UPDATE Guns set Owner = '0' where Owner = '" + words[0].Replace("'", "''") + "'");
							GameObject.Find("Main Camera").GetComponent<DataLoad>().dead = GameObject.Find("Main Camera").GetComponent<DataLoad>().dead + 1;
							sql.NonQuery("UPDATE Progress set Value='" + GameObject.Find("Main Camera").GetComponent<DataLoad>().dead + "' WHERE Name='Dead'");
						}
					}
					else if (int.Parse(watercount.text) == 1)
					{
						watercount.text = (int.Parse(watercount.text) - 1).ToString();
					}
					else if (int.Parse(watercount.text) == 0 & peoplecount == 1)
					{
						gameover.EndGame("Water");
					}
					else
					{
						watercount.text = (int.Parse(watercount.text) - 2).ToString();
					}
				}

				// Actions now equal the people still alive after feeding.
				actions = peoplecount;//Кол-во действий равняется кол-ву людей после обработки

				// BrainsCount reports whether a bed is free; if so, one recruit joins tonight.
				if (gameObject.GetComponent<DataLoad>().BrainsCount())
				{
					// Range(0, 1218) yields 0 to 1217, so NamesArray needs at least 1218 entries.
					// A name already in People is redrawn until an unused one comes up.
					survname = gameObject.GetComponent<Names>().NamesArray[UnityEngine.Random.Range(0, 1218)];//Выбираем случайное имя
					while (sql.Query("SELECT COUNT(*) FROM People WHERE Name='" + survname.Replace("'", "''") + "'", 1)[0] != "0")//Если имя уже есть...
					{
						survname = gameObject.GetComponent<Names>().NamesArray[UnityEngine.Random.Range(0, 1218)];//Выбираем новое
					}
					// Skin folder 1 to 50 (upper bound excluded). The same number is stored as
					// Skin and passed to InGameUI for the arrival screen.
					int headid = UnityEngine.Random.Range(1, 51);//Выбираем голову
					int gunid = UnityEngine.Random.Range(0, 3);//Выбираем пистолет
					// The recruit starts at level 1 and owns a matching level-1 row in Guns.
					sql.NonQuery("INSERT INTO People (Name,Gun,Lvl,Skin) values ('" + survname.Replace("'", "''") + "','" + GunsArray[gunid] + "','1','" + headid + "')");//Добавляем члена FDP в БД
					sql.NonQuery("INSERT INTO Guns (Gun,Lvl,Owner) values ('" + GunsArray[gunid] + "','1','" + survname.Replace("'", "''") + "')");//Добавляем оружие члена FDP в БД
					gameObject.GetComponent<DataLoad>().BrainsCount();//Проверяем, влезает ли FDP в дом
					gameObject.GetComponent<InGameUI>().headID = headid;//Присваиваем данные UI
					gameObject.GetComponent<InGameUI>().survname.text = survname;
					gameObject.GetComponent<InGameUI>().survgun.text = langdata[57] + " " + GunsArray[gunid];
					gameObject.GetComponent<InGameUI>().NewSurvLoad();//Загружаем появление члена FDP
					actions = actions + 1;//Прибавляем нового члена к действиям
				}
				// Refreshes the housing text after any recruit or death.
				gameObject.GetComponent<DataLoad>().BrainsCount();//Еще одна проверка (для вмещения гг)
				sql.NonQuery("UPDATE Progress set Value='" + actions + "' WHERE Name='Actions'");//Записываем действия
				GameObject.Find("Main Camera").GetComponent<DataLoad>().WriteRes();//Записываеи ресурсы
				// Respawns survivors so recruits appear and the dead are removed from the scene.
				gameObject.GetComponent<DataLoad>().ReloadPeople();//Перезагружаем FDP с новыми данными
				// The raid timer is reset to 6 in both the database and DataLoad so the two agree.
				sql.NonQuery("UPDATE Progress set Value='6' WHERE Name='Raidtime'");//Записываем новый таймер рейда
				GameObject.Find("Main Camera").GetComponent<DataLoad>().raidtime = 6;
				stack = 0;//Обнуляем стек
				gameObject.GetComponent<InGameUI>().awardbutton.SetActive(true);//Ставим активной кнопку моральных улучшений
				sql.NonQuery("UPDATE Progress set Value='1' WHERE Name='Prenight'");//Записываем завершенный этап
				run = true;//Запускаем таймер
			}
			else//Если параметр Prenight равняется 1
			{
				daystext.color = new Color(1f, 1f, 1f);//Присваиваем цвета текста интерфейса
				infotext.color = new Color(1f, 1f, 1f);
				daystext.text = langdata[23] + " " + day;//Выводим текст дней
				actions = int.Parse(sql.Query("SELECT * from Progress WHERE Name='Actions'", 2)[1]);//Берем кол-во действий для вывода
				infotext.enabled = true;//Включаем текст
				stack = 0;//Стек в 0
				run = true;//Запускаем таймер
			}
		}

		if (run)//Если запущен таймер
		{
			// Elapsed time accumulates frame by frame. Example: after 75 s the clock reads 1:15,
			// so 8 minutes and 44 seconds are shown as left.
			timer = timer.AddSeconds(Time.deltaTime);//Складываем его
			minutesLeft = minutesTimer - timer.Minute;//Отсчет минут
			secondsLeft = secondsTimer - timer.Second;//Отсчет секунд
			// With less than a minute left, the minutes part is dropped from the text.
			if (minutesLeft > 0)//Если осталась хотя бы минута
			{
				infotext.text = langdata[35] + " " + actions + ". " + langdata[36] + " " + minutesLeft + " " + langdata[37] + " " + secondsLeft + " " + langdata[38];//Вывод текста
			}
			else
			{
				infotext.text = langdata[35] + " " + actions + ". " + langdata[36] + " " + secondsLeft + " " + langdata[38];//Вывод текста
			}
			//Если время истекло, и стек пустой
			if (minutesLeft == 0 && secondsLeft == 0)
			{
				if (stack == 0)
				{
					NextDay();//Запускаем день
				}
				else//Если стек не пустой, то переносим его истечение на минуту
				{
					minutesTimer++;
					secondsTimer = 59;
				}
			}
		}
	}

	/// <summary>
	/// Plays the click, then either ends the night at once or, while actions are pending, shows a
	/// warning and leaves the countdown running.
	/// </summary>
	public void SkipDay()//Пропуск дня
	{
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();
		if (stack == 0)//Если стек пустой
		{
			NextDay();//Запускаем день
		}
		else//Если запущены действия
		{
			GameObject.Find("Main Camera").GetComponent<InGameUI>().WarningOpen(langdata[122]);//Открываем предупреждения
		}
	}

	/// <summary>
	/// Prenight and Completed are set to 0 so the next night is settled afresh and a reload spawns
	/// the wave. The wave size uses the incremented day: day 2 → 10 zombies with health 70, and
	/// zcount is cleared.
	/// </summary>
	void NextDay()
	{
		gameObject.GetComponent<InGameUI>().awardbutton.SetActive(false);//Деактивируем кнопку моральных улучшений
		sql.NonQuery("UPDATE Progress set Value='0' WHERE Name='Prenight'");//Записываем этап "Пре-ночь"
		gameObject.GetComponent<DataLoad>().ReloadPeople();//Перезагружаем FDP с новыми данными
		gameObject.GetComponent<DataLoad>().ReloadPlayer();//Перезагружаем игрока
		run = false;//Запуск таймера выключаем
		StartCoroutine(DaySky());//Включаем день
		daystext.color = new Color(0.196f, 0.196f, 0.196f);//Перекрашиваем текст в интерфейсе
		infotext.color = new Color(0.196f, 0.196f, 0.196f);
		skipbutton.gameObject.SetActive(false);//Выключаем кнопку пропуска времени
		timer = new DateTime();//Обнуляем таймер
		// The limits go back to 9:59 for the next night, whether it ended by the clock or the skip
		// button.
		minutesTimer = 9;//Присваиваем переменным таймера изначальные значения
		secondsTimer = 59;
		infotext.enabled = false;//Отключаем текст
		day++;//День вверх
		gameObject.GetComponent<Spawn>().zcount = 0;//Присваиваем новые значения скрипту спавна
		gameObject.GetComponent<Spawn>().maxamount = 5 * day;
		gameObject.GetComponent<Spawn>().zhealth = 10 * day + 50;
		gameObject.GetComponent<Spawn>().enabled = true;
		daystext.text = langdata[22] + " " + day;//Выводим текст
		sql.NonQuery("UPDATE Progress set Value='" + day + "' WHERE Name='Day'");//Записываем новое значение дня
		sql.NonQuery("UPDATE Progress set Value='0' WHERE Name='Completed'");//Записываем новое значение этапа дня
		GameObject.Find("Main Camera").GetComponent<DataLoad>().WriteRes();//Записываем ресурсы
		// Disabling this component stops Update, so the no-enemy check does not run during the day
		// until the component is enabled again.
		gameObject.GetComponent<DaysTimer>().enabled = false;//Выключаем скрипт таймера дня
		buildb.enabled = false;//Выключаем кнопки управления
		survb.enabled = false;
		gunsb.enabled = false;
		changeb.enabled = false;
		raidb.enabled = false;
		// Day music replaces the night clip only if music was playing. The cached track picks the
		// clip and volume the same way DataLoad does.
		if (music.isPlaying)//Если играет музыка
		{
			switch (track)//Меняем на дневную музыку
			{
				case "1":
					music.clip = Resources.Load<AudioClip>(
						"forest");
					music.volume = 1.0f;
					break;
				case "2":
					music.clip = Resources.Load<AudioClip>(
						"epic");
					music.volume = 0.5f;
					break;
				case "3":
					music.clip = Resources.Load<AudioClip>(
						"ska");
					music.volume = 0.5f;
					break;
			}
			music.Play();
		}
	}

	/// <summary>
	/// Raises the sky overlay alpha by 0.02 fifty times, about 0.02 s apart, for +1.0 over roughly
	/// a second. After the last step it shows the skip button and, if music is playing, switches to
	/// the night clip.
	/// </summary>
	IEnumerator NightSky()//Ночь
	{
		for (int i = 1; i <= 50; i++)
		{
			Color color = nsky.color;
			color.a += 0.02f;
			nsky.color = color;
			yield return new WaitForSeconds(0.02f);
			if (i == 50)
			{
				skipbutton.gameObject.SetActive(true);//Как ночь наступила, активируем кнопку перепрыгивания времени
				if (music.isPlaying)
				{
					music.clip = Resources.Load<AudioClip>(
						"night");
					music.volume = 1.0f;
					music.Play();//Включаем ночную музыку
				}
			}
		}
	}

	/// <summary>
	/// Reverses NightSky with the same step size and count, lowering alpha by 1.0 in total.
	/// </summary>
	IEnumerator DaySky()//День
	{
		for (int i = 1; i <= 50; i++)
		{
			Color color = nsky.color;
			color.a -= 0.02f;
			nsky.color = color;
			yield return new WaitForSeconds(0.02f);
		}
	}

	/// <summary>
	/// Saves the current action count and registers one more pending action, which holds off
	/// NextDay until stack is back to 0.
	/// </summary>
	public void WriteActions()//Запись действий
	{
		sql.NonQuery("UPDATE Progress set Value='" + actions + "' WHERE Name='Actions'");
		stack++;//Добавляем к стеку 1
	}
}
