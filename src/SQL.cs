/*
 * Reads and writes the save, a SQLite file game.db in Application.persistentDataPath. The file is
 * created with the Stores schema and starting rows the first time any method runs. Query gives the
 * first row's first n columns and MassQuery the first column of up to n rows, null past the last
 * one. Values after the SQL are bound to @0, @1 and so on.
 */
using System;
using System.IO;
using UnityEngine;
using Mono.Data.Sqlite;
using Stores;

public class SQL : MonoBehaviour {

	private SqliteConnection connection;

	// Открывает базу, при первом запуске создает таблицы
	SqliteConnection Open () {
		if (connection == null) {
			string path = Path.Combine (Application.persistentDataPath, "game.db");
			bool fresh = !File.Exists (path);
			connection = new SqliteConnection ("URI=file:" + path);
			connection.Open ();
			if (fresh) {
				foreach (string s in Schema.Create)
					NonQuery (s);
			}
		}
		return connection;
	}

	SqliteCommand Command (string sql, object[] args) {
		SqliteCommand command = Open ().CreateCommand ();
		command.CommandText = sql;
		for (int i = 0; i < args.Length; i++)
			command.Parameters.AddWithValue ("@" + i, args [i]);
		return command;
	}

	public string[] Query (string sql, int n, params object[] args) {
		string[] row = new string[n];
		using (SqliteCommand command = Command (sql, args))
		using (SqliteDataReader reader = command.ExecuteReader ()) {
			if (reader.Read ()) {
				for (int i = 0; i < n && i < reader.FieldCount; i++)
					row [i] = Convert.ToString (reader.GetValue (i));
			}
		}
		return row;
	}

	public string[] MassQuery (string sql, int n, params object[] args) {
		string[] column = new string[n];
		using (SqliteCommand command = Command (sql, args))
		using (SqliteDataReader reader = command.ExecuteReader ()) {
			for (int i = 0; i < n && reader.Read (); i++)
				column [i] = Convert.ToString (reader.GetValue (0));
		}
		return column;
	}

	public void NonQuery (string sql, params object[] args) {
		using (SqliteCommand command = Command (sql, args))
			command.ExecuteNonQuery ();
	}

	public string Request (string table, string column) {
		return Query ("SELECT " + column + " FROM " + table, 1) [0];
	}

	public void UpdateDB (string table, string column, string value) {
		NonQuery ("UPDATE " + table + " SET " + column + "=@0", value);
	}

	void OnDestroy () {
		if (connection != null)
			connection.Close ();
		connection = null;
	}
}
