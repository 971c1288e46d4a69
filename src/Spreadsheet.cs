using System;
using UnityEngine;

namespace Priralin {
	/// <summary>
	/// Cells of a text resource: one row a line, cells split by tabs.
	/// </summary>
	public class Spreadsheet {
		public string[][] cells;
		public static Spreadsheet FromResourcePath(string path) {
			TextAsset asset = Resources.Load(path) as TextAsset;
			if(asset == null) {
				Debug.LogError("Error loading spreadsheet " + path);
				return null;
			}
			string[] lines = asset.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			Spreadsheet sheet = new Spreadsheet();
			sheet.cells = new string[lines.Length][];
			for(int i=0;i<lines.Length;i++) {
				sheet.cells[i] = lines[i].Split('\t');
			}
			return sheet;
		}
	}
}
