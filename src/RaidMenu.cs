/*
 * Drives the raid screen: it fills labels from the locale array on Start, keeps the ammo and
 * medicine counters within base stock, and keeps the three duration toggles mutually exclusive.
 * Squad choice is a round trip through the database: RaidChooseOpen builds a selectable row per
 * People record, MakeRaidChoose rewrites Raidpeople from the ticked rows, and RaidListLoad shows
 * Raidpeople as the current squad. RaidStart checks resources, squad and remaining raid hours,
 * then moves the squad and their guns out of the working tables and starts the slider timer. The
 * fields rowscount and actions are shared between these steps, so MakeRaidChoose depends on values
 * left by the last RaidChooseOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RaidMenu : MonoBehaviour {
     
    public Translate3 locale;
	public Text title;	//Заголовок
	public Text choosebtn; 	//Кнопка выбора
	public Text startbtn;	//Кнопка начала
	public Text bullets;	//Патроны
	public Text med;	//Медикаменты
	public Text duration;	//Длительность
	public Text h2;		//2ч 
	public Text h4;		//4ч
	public Text h6;		//6ч
	public Text bcount;	//Кол-во патронов
	public Text mcount;	//Кол-во медикаментов
 	public Text mainbullets;	//Патроны на главной
	public Text mainmeds;		//Медикаменты на главной
	
	public Text rctitle;	//Кнопка рейда - Имя
	public Text rcheader;	//Кнопка рейда - Выберите состав рейда
	public Text rcinfo;	//Осталось 6 гвардейцев
	public Text rcbutton;	//Принять
 	public Text tbullets;	//Патроны для рейда
	public Text tmeds;		//Медикаменты для рейда
	
	public Text comptitle;	//Результат - Завершено
	public Text complost;	//Ваши гвардейцы не вернулись
	public Text compfound;	//Члены вашей группы ничего не нашли
	public Text compres1;	//Результат - Очки
	public Text compres2;	//Результат - Очки
  	public Text compclose;	//Кнопка - Закрыть
	
	public RectTransform content1;	//Для группы
	public RectTransform content2;	//Для выбора
	public Toggle h2check;	//Первая кнопка
	public Toggle h4check;	//Вторая кнопка
	public Toggle h6check;	//Третья кнопка
	public GameObject slider;	//Слайдер
	public SQL sql;	//База данных
	public Canvas raidchcanv;	//Окно выбора состава
	public Canvas completecanv;	//Окно результата
	public GameObject raiditem1;	//Гвардеец 1
	public GameObject tempraiditem1;	//Временный гвардеец 1
	public GameObject raiditem2;	//Гвардеец 2
	public GameObject tempraiditem2;	//Временный гвардеец 2
  
	private string[] langdata;	//Массив языковых данных
  	private string[] names;	//Массив имен
  	private string[] guns;	//Массив оружия
	private string[] lvls;	//Массив уровней
	private GameObject[] raiditems; //Массив для рейда
	private int rowscount;	//Количество строк
	private int actions;	//Времени доступно
	private int raidtime;	//Продолжительность рейда
	
	void Start () {		//При запуске
		
		//Загружаем языковые данные
		langdata = null;
		// Start must run before any other method here, because every label and warning reads this
		// array by fixed index.
		langdata = locale.langdata;
		
		title.text = langdata[97];
		choosebtn.text = langdata[98];
		startbtn.text = langdata[99];
		bullets.text = langdata[100]+":";
		med.text = langdata[101]+":";
		duration.text = langdata[102]+":";
		h2.text = langdata[103];
		h4.text = langdata[104];
		h6.text = langdata[105];
		
		rctitle.text = langdata[106];
		rcheader.text = langdata[107];
		rcbutton.text = langdata[110];
		
		comptitle.text = langdata[115];
		complost.text = langdata[116];
		compfound.text = langdata[117];
		// Both result rows get the same label; only the values filled in elsewhere differ.
		compres1.text = langdata[119]+":";
		compres2.text = langdata[119]+":";
		compclose.text = langdata[120];
		//Загружаем языковые данные
		
	}
	
	/// <summary>
	/// Resets the form to zero ammo, zero medicine and the 2-hour option, then builds squad rows
	/// from whatever Raidpeople already holds.
	/// </summary>
	public void DefaultRaid(){	//Меняем вывод при открытии основной сцены
		
		bcount.text = "0";	//Патрорн
		mcount.text = "0";	//Медикаментво
		h2check.isOn = true;	//2ч
		h4check.isOn = false;	//4ч
		h6check.isOn = false;	//6ч
		
		RaidListLoad();			//Загружаем список
		
	}
	
	/// <summary>
	/// Counters are kept as text, so each press parses the label, changes it and writes it back.
	/// </summary>
	public void BulletsPlus(){	//Кнопка патронов +
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		// Caps the ammo taken at the base stock shown on the main screen; with 3 on the base and 3
		// chosen, a further press does nothing.
		if(int.Parse(bcount.text)+1 <= int.Parse(mainbullets.text)){	//Количество патронов не может быть выше, чем есть на базе
			
			bcount.text = (int.Parse(bcount.text)+1).ToString();	//Инкрементриуем
			
		}
		
		
	}
	
	public void BulletsMinus(){	//Кнопка патронов -
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		// Compares the text against "0" rather than parsing, so the counter stops at zero.
		if(bcount.text != "0"){	//Количество патронов не может быть меньше 0
			
			bcount.text = (int.Parse(bcount.text)-1).ToString();	//Декрементриуем
			
		}
		
	}
	
	public void MedsPlus(){	//Кнопка медикаментворв +
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		if(int.Parse(mcount.text)+1 <= int.Parse(mainmeds.text)){	//Количество медикаментворв не может быть выше, чем есть на базе
			
			mcount.text = (int.Parse(mcount.text)+1).ToString();	//Инкрементриуем
			
		}
		
	}
	
	public void MedsMinus(){	//Кнопка медикаментвор -
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		if(mcount.text != "0"){	//Количество медикаментвор не может быть меньше 0
			
			mcount.text = (int.Parse(mcount.text)-1).ToString();	//Декрементриуем
			
		}
		
	}
	
	/// <summary>
	/// Only switching a toggle on clears the other two; switching it off leaves all three off, and
	/// RaidStart then warns that no duration is chosen.
	/// </summary>
	public void H2On(){		//Кнопка 2ч
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		if(h2check.isOn){	//Только одна кнопка может быть активной
			
			h4check.isOn = false;
			h6check.isOn = false;
			
		}
		
	}
	
	public void H4On(){		//Кнопка 4ч
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		if(h4check.isOn){	//Только одна кнопка может быть активной
			
			h2check.isOn = false;
			h6check.isOn = false;
			
		}
		
	}
	
	public void H6On(){		//Кнопка 6ч
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		if(h6check.isOn){	//Только одна кнопка может быть активной
			
			h2check.isOn = false;
			h4check.isOn = false;
			
		}
		
	}
	
	/// <summary>
	/// Opens the squad picker with one toggle row per People record and shows how many guards may
	/// be sent.
	/// </summary>
	public void RaidChooseOpen(){	//Открытие Raidchooserwnd
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		raidchcanv.enabled = true;	//Показываем окно выбора рейда
		
		content2.offsetMax = new Vector2(0,0);	//Сдвиг скрола в начало
		// This count stays in rowscount and is read again by MakeRaidChoose to compute the same
		// cap.
		rowscount = int.Parse(sql.Query("SELECT COUNT(*) FROM People", 1)[0]);	//Кол-во строк в таблице People
		if(rowscount > 4){
			
			// Widens the scroll content by 32 units for each row past four; with 7 people
			// offsetMin.x becomes -96.
			content2.offsetMin = new Vector2(-32*(rowscount-4),0);	//Позиция контента по кол-ву строк
			
		}
		actions = GameObject.Find("Main Camera").GetComponent<DaysTimer>().actions;	//Доступно времени
		// The cap is actions when people are at least as many as actions, otherwise actions minus
		// one; with 5 people and 3 actions it shows 3, with 2 people and 3 actions it shows 2.
		if(rowscount >= actions){	//Меняем в зависимости от кол-ва строк (Если кол-во строк больше либо равно кол-ву свободного времени)
			
			rcinfo.text = langdata[108]+" "+actions+" "+langdata[109];	//Осталось N гвардейцев
			
		}else{	//Если кол-ва времени больше, чем кол-во строк
			
			rcinfo.text = langdata[108]+" "+(actions-1)+" "+langdata[109];	//Осталось N-1 гвардейцев
			
		}
		
		//Создаем временных гвардейцев для выбора
		names = null;
        names = sql.MassQuery("SELECT Name from People", 100);		//Заполняем массив имен
		guns = null;
		guns = sql.MassQuery("SELECT Gun from People", 100);	//Заполняем массив оружия
		lvls = null;
		lvls = sql.MassQuery("SELECT Lvl from People", 100);	//Заполняем массив уровней
		
		// The query results end at the first null entry, so the loop stops there and only filled
		// slots become rows.
		for(int i=0; i<names.Length; i++){
			
			if(names[i] == null){	//Если в массиве закончились данные
				
				break;	//Выходим из цикла
				
			}
			
			tempraiditem2 = Instantiate(raiditem2, raiditem2.transform.position, raiditem2.transform.rotation) as GameObject;	//Создаем временную копию реального
			tempraiditem2.GetComponent<Raiditem2>().gunname.text = guns[i];	//Вписываем пистолет
			tempraiditem2.GetComponent<Raiditem2>().gunlvl.text = lvls[i];	//Вписываем инфо
			tempraiditem2.GetComponent<Raiditem2>().gunowner.text = names[i];	//Вписываем имя
			tempraiditem2.GetComponent<Raiditem2>().survcheck.isOn = false;	//Выключаем тогл
			tempraiditem2.transform.SetParent(content2);	//Задаем родителя
			tempraiditem2.transform.localScale = new Vector3(1f, 1f, 1f);	//Задаем размеры
			// Rows are laid out 32 units apart along negative x, matching the content width set
			// above.
			tempraiditem2.transform.localPosition = new Vector3(-32*i, 0, 0);	//Задаем позицию
			
		}
		//Создаем временных гвардейцев для выбора
		
	}
	
	/// <summary>
	/// Destroys the picker rows, hides the picker, then rebuilds the squad list from Raidpeople so
	/// it reflects the new choice.
	/// </summary>
	public void RaidChooseClose(){	//Закрытие окна выбора рейда
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		RaidChooseClear();	//Удаляем временных гвардейцев
		raidchcanv.enabled = false;	//Скрываем окно
		//Обновляем состав рейда
		RaidListClear();
		RaidListLoad();
		
	}
	
	public void RaidChooseClear(){	//Удаление временных гвардейцев
		
		// Finds every object tagged Raiditem2, so the cloned picker rows must carry that tag to be
		// removed.
		raiditems = GameObject.FindGameObjectsWithTag("Raiditem2");	//Заполняем массив временными гвардейцами
		for(int i=0; i<raiditems.Length; i++){
			
			Destroy(raiditems[i]);	//Удаляем гвардейца
			
		}
		// Resets the content width so the next RaidChooseOpen starts from an unscrolled size.
		content2.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);	//Задаем позицию на позицию по умолчанию
		
	}
	
	/// <summary>
	/// Replaces the stored squad with the ticked picker rows, provided their count is within the
	/// cap.
	/// </summary>
	public void MakeRaidChoose(){	//Назначить в рейд
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		raiditems = GameObject.FindGameObjectsWithTag("Raiditem2");	//Заполняем массив временными гвардейцами
		
		int t=0;
		for(int i=0; i<raiditems.Length; i++){
			
			if(raiditems[i].GetComponent<Raiditem2>().survcheck.isOn){	//Проверяем, какие из гвардейцев выбраны для рейда
			
				t++;	//Счетчик
			
			}
			
		}
		
		// Repeats the cap rule from RaidChooseOpen using its rowscount and actions;
		// RaidChooseClose below calls RaidListLoad, which overwrites rowscount with the Raidpeople
		// count.
		int f = 0;
		if(rowscount >= actions){
			
			f = actions;
			
		}else{
			
			f = actions-1;
			
		}
		
		if(t <= f){	//Проверяем, не выходит ли кол-во выбранных гвардейцев за пределы свободного времени 
			
			// Raidpeople is emptied only for a choice within the cap, so the ticked rows replace the
			// previous squad rather than adding to it, and a refused choice keeps it.
			sql.NonQuery("DELETE FROM Raidpeople");	//Очищаем таблицу с рейдом
			
			for(int i=0; i<raiditems.Length; i++){	//Занесения данных в таблицу
				
				if(raiditems[i].GetComponent<Raiditem2>().survcheck.isOn){		//Проверяем, какие из гвардейцев выбраны для рейда
				
					// Copies the whole People row for the chosen name; the name is passed through
					// SqlText before it is put in the query.
					sql.NonQuery("INSERT INTO Raidpeople SELECT * FROM People WHERE Name='"+SqlText(raiditems[i].GetComponent<Raiditem2>().gunowner.text)+"'");	//Генерируем запрос
				
				}
				
			}
			
			RaidChooseClose();	//Закрываем выбор
			
		}else{
			
			GameObject.Find("Main Camera").GetComponent<InGameUI>().WarningOpen(langdata[111]);	//Выводим предупреждение
			
		}
		
	}
	
	/// <summary>
	/// Builds one display row per Raidpeople record under content1, using the same query-and-clone
	/// steps as the picker.
	/// </summary>
	public void RaidListLoad(){	//Метод загрузки состава (Аналогичен RaidChooseOpen)
		
		content1.offsetMax = new Vector2(0,0);	//Сдвиг скрола в начало
		rowscount = int.Parse(sql.Query("SELECT COUNT(*) FROM Raidpeople", 1)[0]);	//Кол-во строк в таблице Raidpeople
		if(rowscount > 9){
			
			// Here rows are 20 units wide and nine fit before scrolling; with 12 in the squad
			// offsetMin.x becomes -60.
			content1.offsetMin = new Vector2(-20*(rowscount-9),0);	//Позиция контента по кол-ву строк
			
		}
		names = null;
        names = sql.MassQuery("SELECT Name from Raidpeople", 100);	//Заполняем массив имен
		guns = null;
		guns = sql.MassQuery("SELECT Gun from Raidpeople", 100);	//Заполняем массив оружия
		lvls = null;
		lvls = sql.MassQuery("SELECT Lvl from Raidpeople", 100);	//Заполняем массив уровней
		
		for(int i=0; i<names.Length; i++){
			
			if(names[i] == null){	//Если в массиве закончились данные
				
				break;	//Выходим из цикла
				
			}
			
			tempraiditem1 = Instantiate(raiditem1, raiditem1.transform.position, raiditem1.transform.rotation) as GameObject;	//Создаем временную копию реального
			tempraiditem1.GetComponent<Raiditem1>().gunname.text = guns[i];	//Вписываем пистолет
			tempraiditem1.GetComponent<Raiditem1>().gunlvl.text = lvls[i];	//Вписываем инфо
			tempraiditem1.GetComponent<Raiditem1>().gunowner.text = names[i];	//Вписываем имя
			tempraiditem1.transform.SetParent(content1);	//Задаем родителя
			tempraiditem1.transform.localScale = new Vector3(1f, 1f, 1f);	//Задаем размеры
			tempraiditem1.transform.localPosition = new Vector3(-20*i, 0, 0);	//Задаем позицию
			
		}
		
	}
	
	/// <summary>
	/// Removes squad rows by the Raiditem1 tag and resets the content width; RaidChooseClose calls
	/// it before RaidListLoad so rows are not duplicated.
	/// </summary>
	public void RaidListClear(){	//Метод очистки состава (Аналогичен RaidChooseClear)
		
		raiditems = GameObject.FindGameObjectsWithTag("Raiditem1");	//Заполняем массив временными гвардейцами
		for(int i=0; i<raiditems.Length; i++){
			
			Destroy(raiditems[i]);	//Уничтожаем временного гвардейца
			
		}
		content1.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);	//Задаем позицию на позицию по умолчанию
		
	}
	
	/// <summary>
	/// Checks run in order: ammo and medicine, then squad size, then a duration, then remaining
	/// raid hours; each failure shows its own warning and changes nothing.
	/// </summary>
	public void RaidStart(){	//Запуск рейда
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		// Both counters must be above zero; the non-short-circuit & parses both labels every time.
		if(int.Parse(bcount.text) > 0 & int.Parse(mcount.text) > 0){	//Если кол-во патронво и медикаментов не равно 0
			
			raiditems = GameObject.FindGameObjectsWithTag("Raiditem1");	//Заполняем массив временными гвардейцами
			// The squad is judged by the Raiditem1 rows on screen, not by a fresh query of
			// Raidpeople.
			if(raiditems.Length > 0){	//Если в составе есть хотя бы 1 гвардеец
				
				bool q = false;	//Выбран ли рейд
				if(h2check.isOn){	//Если выбран первый рейд
					
					if(GameObject.Find("Main Camera").GetComponent<InGameUI>().premium){	//Если премиум
						
						// Premium players get a timer of 0 minutes 2 seconds for every duration
						// instead of the longer wait.
						slider.GetComponent<RaidTimer>().minutesTimer = 0;	//То ждать 2 секунды
						slider.GetComponent<RaidTimer>().secondsTimer = 2;	//
						
					}else{	//Иначе ждать
						
						slider.GetComponent<RaidTimer>().minutesTimer = 1;	//2ч
						slider.GetComponent<RaidTimer>().secondsTimer = 59;	//
						
					}
					
					// koeff is 1, 2 or 3 for the 2, 4 and 6 hour options and is handed to
					// RaidTimer with the timer values.
					slider.GetComponent<RaidTimer>().koeff = 1;	//Задаем коэффициент
					q = true;	//Выбран
					raidtime = 2;	//Записываем рейд в глобальную переменную
					
				}else if(h4check.isOn){	//Если выбран второй рейд
					
					if(GameObject.Find("Main Camera").GetComponent<InGameUI>().premium){	//Если премиум
						
						slider.GetComponent<RaidTimer>().minutesTimer = 0;	//То ждать 2 секунды
						slider.GetComponent<RaidTimer>().secondsTimer = 2;
						
					}else{	//Иначе ждать
						
						slider.GetComponent<RaidTimer>().minutesTimer = 3;	//4ч
						slider.GetComponent<RaidTimer>().secondsTimer = 59;
						
					}
					
					slider.GetComponent<RaidTimer>().koeff = 2;	//Задаем коэффициент
					q = true;	//Выбран
					raidtime = 4;	//Записываем рейд в глобальную переменную
					
				}else if(h6check.isOn){	//Если выбран третий рейд
					
					if(GameObject.Find("Main Camera").GetComponent<InGameUI>().premium){	//Если премиум
						
						slider.GetComponent<RaidTimer>().minutesTimer = 0;	//То ждать 2 секунды
						slider.GetComponent<RaidTimer>().secondsTimer = 2;
						
					}else{	//Иначе ждать
						
						slider.GetComponent<RaidTimer>().minutesTimer = 5;	//6ч
						slider.GetComponent<RaidTimer>().secondsTimer = 59;
						
					}
					
					slider.GetComponent<RaidTimer>().koeff = 3;	//Задаем коэффициент
					q = true;	//Выбран
					raidtime = 6;	//Записываем рейд в глобальную переменную
					
				}
				
				if(q){	//Если рейд был выбран
					
					// raidtime holds 2, 4 or 6 hours; with 5 hours left a 6-hour raid is refused
					// and the warning shows 5, while a 4-hour raid leaves 1.
					if(GameObject.Find("Main Camera").GetComponent<DataLoad>().raidtime-raidtime >= 0){	//Если осталось достаточно времени для рейда
						
						GameObject.Find("Main Camera").GetComponent<DataLoad>().raidtime = GameObject.Find("Main Camera").GetComponent<DataLoad>().raidtime-raidtime;	//Убавляем от своего кол-ва рейдового времени
						// The reduced hours are saved to the Progress table so they persist with
						// the game data.
						sql.NonQuery("UPDATE Progress set Value='"+GameObject.Find("Main Camera").GetComponent<DataLoad>().raidtime+"' WHERE Name='Raidtime'");	//Внесение изменений в БД
						
						names = null;
        				names = sql.MassQuery("SELECT Name from Raidpeople", 100);	//Заполняем массив имен
						for(int i=0; i<names.Length; i++){	//Выбираем пару гвардия - пистолет
							
							// For each squad member the person leaves People and the gun is copied
							// into Raidguns before being deleted from Guns; reversing the last two
							// steps would copy nothing.
							sql.NonQuery("DELETE FROM People Where Name='"+SqlText(names[i])+"'");	//Удаляем из рабочей таблицы
							sql.NonQuery("INSERT INTO Raidguns SELECT * FROM Guns WHERE Owner='"+SqlText(names[i])+"'");	//Перемещаем пистолет в временную таблицу
							sql.NonQuery("DELETE FROM Guns Where Owner='"+SqlText(names[i])+"'");	//Удаляем пистолет из рабочей таблицы
							
						}
						
						slider.GetComponent<RaidTimer>().mybullets = int.Parse(bcount.text);	//Записываем данные в слайдер
						slider.GetComponent<RaidTimer>().mymeds = int.Parse(mcount.text);	//Аналогично
						// The main-screen stock drops by what the raid took, for example 20
						// bullets with 5 taken leaves 15, and WriteRes then saves the new values.
						tbullets.text = (int.Parse(tbullets.text)-int.Parse(bcount.text)).ToString();	//Обновляем вывод в меню
						tmeds.text = (int.Parse(tmeds.text)-int.Parse(mcount.text)).ToString();	//Аналогично
						GameObject.Find("Main Camera").GetComponent<DataLoad>().WriteRes();	//Перезаписываем патроны и медикаменты
						
						// The timer is flagged to run before its object is activated.
						slider.GetComponent<RaidTimer>().run = true;	//Включаем слайдер
						slider.SetActive(true);	//Показываем его
						
						// One action is spent per squad member, counted from Raidpeople, so a
						// squad of 3 lowers actions by 3 before they are saved.
						GameObject.Find("Main Camera").GetComponent<DaysTimer>().actions = GameObject.Find("Main Camera").GetComponent<DaysTimer>().actions-int.Parse(sql.Query("SELECT COUNT(*) FROM Raidpeople", 1)[0]);	//Вычитаем кол-во времени
						GameObject.Find("Main Camera").GetComponent<DaysTimer>().WriteActions();	//Перезаписываем его
						// The people list is reloaded because the squad was just deleted from
						// People.
						GameObject.Find("Main Camera").GetComponent<DataLoad>().ReloadPeople();	//Перезагружаем состав
						
					}else{	//Если времени не осталось

						GameObject.Find("Main Camera").GetComponent<InGameUI>().WarningOpen(langdata[129]+" "+GameObject.Find("Main Camera").GetComponent<DataLoad>().raidtime);	//Предупреждение
						
					}
					
				}else{	//Если рейд не выбран
					
					GameObject.Find("Main Camera").GetComponent<InGameUI>().WarningOpen(langdata[112]);	//Предупреждение
					
				}
				
			}else{	//Если состав рейда пуст
				
				GameObject.Find("Main Camera").GetComponent<InGameUI>().WarningOpen(langdata[113]);	//Предупреждение
				
			}
			
		}else{	//Если кол-во патронво и/или медикаментов равно 0
			
			GameObject.Find("Main Camera").GetComponent<InGameUI>().WarningOpen(langdata[114]);	//Предупреждение
			
		}
		
	}
	
	/// <summary>
	/// Hides the results canvas opened when a raid ends.
	/// </summary>
	public void CloseComplete(){	//Закрытие окна с результатом
		
		GameObject.Find("Main Camera").GetComponent<InGameUI>().click.Play();	//Воспроизводим звук кнопки
		
		completecanv.enabled = false;	//Закрываем окно
		
	}
	
	/// <summary>
	/// Doubles single quotes so a name containing an apostrophe stays inside the quoted SQL string;
	/// null becomes an empty string.
	/// </summary>
	private static string SqlText(string value){	//Экранирование кавычек для запроса
		
		return value == null ? "" : value.Replace("'", "''");
		
	}
	
}
