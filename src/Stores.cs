/*
 * The save's schema and starting rows. Create builds a new save: the tables, the rows a fresh
 * game starts from (NewGame) and the rows that outlive a game (Settings, Premium, Highscore).
 * NewGame alone puts the game tables back to day 1 without touching Records or those rows.
 */
using System.Linq;

namespace Stores
{
	public static class Schema
	{
		// Таблицы одной игры и их начальные строки
		public static readonly string[] NewGame = {
			"DELETE FROM Resources", "DELETE FROM Buildings", "DELETE FROM People", "DELETE FROM Raidpeople",
			"DELETE FROM Guns", "DELETE FROM Raidguns", "DELETE FROM Defend", "DELETE FROM Player",
			"DELETE FROM Progress WHERE Name NOT IN ('Premium','Highscore')",
			"INSERT INTO Resources VALUES ('100','10','10','20','20','20','2')",
			"INSERT INTO Buildings VALUES ('0','0','0','0')",
			"INSERT INTO Defend VALUES ('Block','Wood','600'), ('Pin','0','0')",
			"INSERT INTO Player VALUES ('','1','1','1','','1')",
			"INSERT INTO Progress VALUES ('Killed','0'), ('Dead','0'), ('Day','1'), ('Completed','0'), ('Raidtime','6'), ('Prenight','0'), ('Actions','0')"
		};

		public static readonly string[] Create = new[] {
			"CREATE TABLE Resources (Bullets TEXT, Food TEXT, Water TEXT, Wood TEXT, Stone TEXT, Metal TEXT, Med TEXT)",
			"CREATE TABLE Buildings (SingleBed TEXT, CraftingTools TEXT, AnimalTrap TEXT, WaterFilter TEXT)",
			"CREATE TABLE People (Name TEXT, Gun TEXT, Lvl TEXT, Skin TEXT)",
			"CREATE TABLE Raidpeople (Name TEXT, Gun TEXT, Lvl TEXT, Skin TEXT)",
			"CREATE TABLE Guns (Gun TEXT, Lvl TEXT, Owner TEXT)",
			"CREATE TABLE Raidguns (Gun TEXT, Lvl TEXT, Owner TEXT)",
			"CREATE TABLE Progress (Name TEXT, Value TEXT)",
			"CREATE TABLE Settings (Sounds TEXT, Music TEXT, Lang TEXT, Track TEXT)",
			"CREATE TABLE Defend (Name TEXT, Type TEXT, Health TEXT)",
			"CREATE TABLE Player (Name TEXT, Head TEXT, Body TEXT, Legs TEXT, Gun TEXT, Lvl TEXT)",
			"CREATE TABLE Records (Name TEXT, Head TEXT, Days INTEGER, Killed INTEGER, Dead INTEGER, Score INTEGER)",
			"INSERT INTO Settings VALUES ('1','1','EN','1')",
			"INSERT INTO Progress VALUES ('Premium','0'), ('Highscore','0')"
		}.Concat (NewGame).ToArray ();
	}
}
