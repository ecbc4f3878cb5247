/*
 * Save turns FootarManege.Rows into SavedRow and SavedChild records and writes them as XML,
 * replacing the file. Load reads them back into savedGames, or leaves an empty list when there is
 * no file. Both start by putting an empty list in savedGames, so a read that throws leaves it
 * empty rather than holding the old rows.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the board between sessions in savedGames.nik: each row's y and, for each child, its tag and
/// world position, and for a block its label and which of color1 to color5 it has.
/// </summary>
public static class SaveLoad {

	public static Color color1;
	public static Color color2;
	public static Color color3;
	public static Color color4;
	public static Color color5;

	public static List<SavedRow> savedGames = new List<SavedRow> ();

	static string FilePath () {
		return Application.persistentDataPath + "/savedGames.nik";
	}

	public static void Save () {
		savedGames = new List<SavedRow> ();
		foreach (GameObject row in FootarManege.Rows) {
			SavedRow savedRow = new SavedRow ();
			savedRow.Y = row.transform.position.y;
			for (int i = 0; i < row.transform.childCount; i++) {
				Transform child = row.transform.GetChild (i);
				SavedChild savedChild = new SavedChild ();
				savedChild.Tag = child.tag;
				savedChild.X = child.position.x;
				savedChild.Y = child.position.y;
				if (child.tag == "Dusman") {
					savedChild.Value = child.Find ("Canvas").GetComponentInChildren<Text> ().text;
					Color[] colors = { color1, color2, color3, color4, color5 };
					// IndexOf compares with Color's Equals. A colour matching none gives -1 + 1 =
					// 0, and color3 gives 3, so 0 means no known colour.
					savedChild.Color = System.Array.IndexOf (colors, child.GetComponent<SpriteRenderer> ().color) + 1;
				}
				savedRow.ChildList.Add (savedChild);
			}
			savedGames.Add (savedRow);
		}
		using (FileStream file = File.Create (FilePath ())) {
			// XmlSerializer writes the public fields of SavedRow and SavedChild, which need the
			// parameterless constructors both have.
			new XmlSerializer (typeof (List<SavedRow>)).Serialize (file, savedGames);
		}
	}

	public static void Load () {
		savedGames = new List<SavedRow> ();
		if (File.Exists (FilePath ())) {
			using (FileStream file = File.OpenRead (FilePath ())) {
				savedGames = (List<SavedRow>) new XmlSerializer (typeof (List<SavedRow>)).Deserialize (file);
			}
		}
	}
}

public class SavedRow {
	public float Y;
	public List<SavedChild> ChildList = new List<SavedChild> ();
}

public class SavedChild {
	public string Tag;
	public float X;
	public float Y;
	public string Value;
	public int Color;
}
